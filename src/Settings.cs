/*
 * Shows a settings screen with a sound-effects checkbox and two avatar buttons, drawn with the
 * legacy immediate-mode GUI. Start reads the screen size once, scales every element from a 2048 by
 * 1536 design grid onto a centred 4:3 area, and loads the current sound setting. OnGUI draws every
 * GUI event and writes changes straight to PlayerPrefs under PlayerSound (0 or 1) and PlayerAvatar
 * (1 or 2). Phone and Politician read PlayerSound to decide whether to play sounds. Pausing or
 * resuming reloads the splash scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Settings : MonoBehaviour {

	float screen_width;
	float screen_height;
	
	float base_aspect_ratio = 4.0f / 3.0f;
	float aspect_ratio;
	int baseFontSize = 100;
	
	public GUISkin myGuiSkin;
	
	public Texture textureAvatarMale;
	public Texture textureAvatarFemale;
	public Texture textureAvatarMaleActive;
	public Texture textureAvatarFemaleActive;
	
	private Texture currentTextureMale;
	private Texture currentTextureFemale;
	private Texture textureCheckbox;
	
	public Texture checkboxFull;
	public Texture checkboxEmpty;
	
	/// <summary>
	/// Left margin that centres the 4:3 area; it is 0 on a 4:3 screen and 240 at 1920×1080.
	/// </summary>
	private float screenCorrection;
	//CHECK BOX TEXT
	private float checkboxTextBaseWidth = 1400f;
	private float checkboxTextBaseHeight = 200f;
	private float checkboxTextBasePositionX = 1400f;
	private float checkboxTextBasePositionY = 400f;
	
	private float checkboxTextWidth;
	private float checkboxTextHeight;
	private float checkboxTextPositionX;
	private float checkboxTextPositionY;
	
	//CHECK BOX
	private float checkboxBaseWidth = 220f;
	private float checkboxBaseHeight = 220f;
	
	private float checkboxBasePositionX = 1450f;
	private float checkboxBasePositionY = 400f;
	
	private float checkboxWidth;
	private float checkboxHeight;
	private float checkboxPositionX;
	private float checkboxPositionY;
	
	//AVATAR TEXT
	private float avatarTextBaseWidth = 1700f;
	private float avatarTextBaseHeight = 200f;
	
	private float avatarTextBasePositionX = 1700f;
	private float avatarTextBasePositionY = 700f;
	
	private float avatarTextWidth;
	private float avatarTextHeight;
	private float avatarTextPositionX;
	private float avatarTextPositionY;
	
	//AVATAR
	private float avatarBaseWidth = 356f;
	private float avatarBaseHeight = 356f;
	
	private float avatarBasePositionX1 = 900f;
	private float avatarBasePositionX2 = 1548f;
	private float avatarBasePositionY = 1000f;
	
	private float avatarWidth;
	private float avatarHeight;
	private float avatarPositionX1;
	private float avatarPositionX2;
	private float avatarPositionY;
	
	private int intSoundEffects;
	
	private int intAvatar;
	
	void Start ()
	{
		// The engine allows no screen read in a field initializer.
		screen_width = Screen.width;
		screen_height = Screen.height;
		
		//Set the font size according to actual resolution
		myGuiSkin.label.fontSize = (int)screen_width * baseFontSize / 2048;
		
		//Adapt GUI to any resolution
		aspect_ratio = screen_width / screen_height;
		
		// Equal to (width − height × 4/3) / 2, because screen_width / aspect_ratio equals
		// screen_height.
		screenCorrection = (screen_width - (screen_width * base_aspect_ratio / aspect_ratio)) / 2.0f;
		
		//CHECKBOX TEXT
		checkboxTextWidth = checkboxTextBaseWidth * screen_height * base_aspect_ratio / 2048.0f;
		checkboxTextHeight = checkboxTextBaseHeight * screen_height / 1536.0f;
		
		// Base X minus base width is 0 here, so the text starts exactly at the left margin.
		checkboxTextPositionX = (checkboxTextBasePositionX - checkboxTextBaseWidth) * screen_height * base_aspect_ratio / 2048.0f + screenCorrection;
		checkboxTextPositionY = checkboxTextBasePositionY  * screen_height / 1536.0f;
		
		// A missing key reads as 0, so the checkbox starts empty until the player enables sound;
		// any nonzero value shows as ticked.
		intSoundEffects = PlayerPrefs.GetInt("PlayerSound");
		if (intSoundEffects == 0)
		{
			textureCheckbox = checkboxEmpty;
		}
		else
		{
			textureCheckbox = checkboxFull;
		}
		
		//CHECKBOX
		checkboxWidth = checkboxBaseWidth * screen_height * base_aspect_ratio / 2048.0f;
		checkboxHeight = checkboxBaseHeight * screen_height / 1536.0f;
		
		// Unlike the labels, the checkbox X does not subtract its width; at 1920×1080 it is 1450 ×
		// 1440 / 2048 + 240 ≈ 1259.5.
		checkboxPositionX = checkboxBasePositionX  * screen_height * base_aspect_ratio / 2048.0f + screenCorrection;
		checkboxPositionY = checkboxBasePositionY * screen_height / 1536.0f;
		
		//AVATAR TEXT
		avatarTextWidth = avatarTextBaseWidth * screen_height * base_aspect_ratio / 2048.0f;
		avatarTextHeight = avatarTextBaseHeight * screen_height / 1536.0f;
		
		// Base X again equals base width, so this label also starts at the margin.
		avatarTextPositionX = (avatarTextBasePositionX - avatarTextBaseWidth) * screen_height * base_aspect_ratio / 2048.0f + screenCorrection;
		avatarTextPositionY = avatarTextBasePositionY  * screen_height / 1536.0f;
		
		//AVATAR
		avatarWidth = avatarBaseWidth * screen_height * base_aspect_ratio / 2048.0f;
		avatarHeight = avatarBaseHeight * screen_height / 1536.0f;
		
		// Both avatars share width, height and Y; only X differs, offset by (900 − 356) and (1548
		// − 356) grid units from the margin.
		avatarPositionX1 = (avatarBasePositionX1 - avatarBaseWidth) * screen_height * base_aspect_ratio / 2048.0f + screenCorrection;
		avatarPositionY = avatarBasePositionY  * screen_height / 1536.0f;
		
		avatarWidth = avatarBaseWidth * screen_height * base_aspect_ratio / 2048.0f;
		avatarHeight = avatarBaseHeight * screen_height / 1536.0f;
		
		avatarPositionX2 = (avatarBasePositionX2 - avatarBaseWidth) * screen_height * base_aspect_ratio / 2048.0f + screenCorrection;
		avatarPositionY = avatarBasePositionY * screen_height / 1536.0f;
	}
	
	void OnGUI()
	{

		GUI.Label(new Rect(checkboxTextPositionX, checkboxTextPositionY, checkboxTextWidth, checkboxTextHeight), "Sound effects?", myGuiSkin.GetStyle("Label"));

		// A click flips the value between 0 and 1 and saves it at once, and the texture follows
		// the new value.
		if (GUI.Button(new Rect(checkboxPositionX, checkboxPositionY, checkboxWidth, checkboxHeight), textureCheckbox, myGuiSkin.GetStyle("Label")))
		{
			if (intSoundEffects == 0)
			{
				intSoundEffects = 1;
				textureCheckbox = checkboxFull;
			}
			else
			{
				intSoundEffects = 0;
				textureCheckbox = checkboxEmpty;
			}
			
			//Save player's setting
			PlayerPrefs.SetInt("PlayerSound", intSoundEffects);
		}
		
		GUI.Label(new Rect(avatarTextPositionX, avatarTextPositionY, avatarTextWidth, avatarTextHeight), "Select your avatar", myGuiSkin.GetStyle("Label"));
		
		//AVATAR
			if (PlayerPrefs.GetInt("PlayerAvatar") == 1)
			{
				currentTextureMale = textureAvatarMaleActive;
				currentTextureFemale = textureAvatarFemale;
			}
			else if (PlayerPrefs.GetInt("PlayerAvatar") == 2)
			{
				currentTextureMale = textureAvatarMale;
				currentTextureFemale = textureAvatarFemaleActive;
			}
			else if (PlayerPrefs.GetInt("PlayerAvatar") == 0)
			{
				currentTextureMale = textureAvatarMale;
				currentTextureFemale = textureAvatarFemale;
			}
			
		if (GUI.Button(new Rect(avatarPositionX1, avatarPositionY, avatarWidth, avatarHeight), currentTextureMale, myGuiSkin.GetStyle("Button")))
		{
			//Save the player's avatar
			intAvatar = 1;
			PlayerPrefs.SetInt("PlayerAvatar", intAvatar);		
		}
		
		if (GUI.Button(new Rect(avatarPositionX2, avatarPositionY, avatarWidth, avatarHeight), currentTextureFemale, myGuiSkin.GetStyle("Button")))
		{
			//Save the player's avatar
			intAvatar = 2;
			PlayerPrefs.SetInt("PlayerAvatar", intAvatar);			
		}
	}

	/// <summary>
	/// The pause flag is ignored, so both pausing and resuming reload the splash scene.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		SceneManager.LoadScene("splash");
	}
}

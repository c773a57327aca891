/*
 * Keeps a ten-entry local high-score table in PlayerPrefs under keys score01 (best) to score10 and
 * draws it with the legacy immediate-mode GUI. When the shared state reaches END, Update inserts
 * the final score into the table, records in currentScoreRow which slot it landed in, and then
 * switches the state to SCORE_LOCAL so the insertion is not repeated. OnGUI draws all ten rows on
 * every GUI event and highlights that slot with a separate skin. Pausing or resuming reloads the
 * splash scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scores : MonoBehaviour {

	/// <summary>
	/// Screen size is read once in Start. Later resolution changes are not picked up.
	/// </summary>
	float screen_width;
	float screen_height;
	
	/// <summary>
	/// Layout is defined on a 2048 by 1536 design grid, which is 4:3; OnGUI scales positions from
	/// that grid onto the screen.
	/// </summary>
	float base_aspect_ratio = 4.0f / 3.0f;
	float aspect_ratio;
	int baseFontSize = 100;
	
	/// <summary>
	/// Skin for every row except the highlighted one; OnGUI overwrites its label font size on every
	/// call.
	/// </summary>
	public GUISkin myGuiSkin;
	/// <summary>
	/// Used only for the row holding this game's score; its font size is rescaled together with
	/// myGuiSkin.
	/// </summary>
	public GUISkin skinCurrentScore;

	/// <summary>
	/// Slot from 1 to 10 where this game's score was placed. It stays 0 when the score did not
	/// enter the table, and then no row is highlighted.
	/// </summary>
	private int currentScoreRow;

	void Start()
	{
		screen_width = Screen.width;
		screen_height = Screen.height;
	}

	void Update()
	{
		// The table is read and written only while END holds; the block's last step sets
		// SCORE_LOCAL, so the insertion runs once per END.
		if(GameState.Instance.GetState() == State.END) {
			//Check the score achieved
			if (GameState.Instance.GetScore() > PlayerPrefs.GetInt("score10"))
			{	
				// A missing key reads as 0, so on an empty table any positive score enters slot
				// 10. A score that is not above the current tenth is not inserted, and the later
				// blocks then leave a descending table unchanged.
				PlayerPrefs.SetInt("score10", GameState.Instance.GetScore());
				currentScoreRow = 10;
			}
			// Each block compares a slot with the one above. It moves the new score up one place,
			// so the score bubbles from slot 10 toward slot 1. Ties stay below the existing entry.
			// For example, a table of 50,40,30... with a score of 45 ends with 45 in slot 2 and
			// currentScoreRow 2.
			if (PlayerPrefs.GetInt("score10") > PlayerPrefs.GetInt("score09"))
			{
				// With the table kept in descending order, this block fires only right after the
				// score moved into slot 10, so writing GetScore() into slot 9 is the same as
				// moving that entry up.
				PlayerPrefs.SetInt("score10", PlayerPrefs.GetInt("score09"));
				PlayerPrefs.SetInt("score09", GameState.Instance.GetScore());
				currentScoreRow = 9;
			}
			if (PlayerPrefs.GetInt("score09") > PlayerPrefs.GetInt("score08"))
			{
				PlayerPrefs.SetInt("score09", PlayerPrefs.GetInt("score08"));
				PlayerPrefs.SetInt("score08", GameState.Instance.GetScore());
				currentScoreRow = 8;
			}
			if (PlayerPrefs.GetInt("score08") > PlayerPrefs.GetInt("score07"))
			{
				PlayerPrefs.SetInt("score08", PlayerPrefs.GetInt("score07"));
				PlayerPrefs.SetInt("score07", GameState.Instance.GetScore());
				currentScoreRow = 7;
			}
			if (PlayerPrefs.GetInt("score07") > PlayerPrefs.GetInt("score06"))
			{
				PlayerPrefs.SetInt("score07", PlayerPrefs.GetInt("score06"));
				PlayerPrefs.SetInt("score06", GameState.Instance.GetScore());
				currentScoreRow = 6;
			}
			if (PlayerPrefs.GetInt("score06") > PlayerPrefs.GetInt("score05"))
			{
				PlayerPrefs.SetInt("score06", PlayerPrefs.GetInt("score05"));
				PlayerPrefs.SetInt("score05", GameState.Instance.GetScore());
				currentScoreRow = 5;
			}
			if (PlayerPrefs.GetInt("score05") > PlayerPrefs.GetInt("score04"))
			{
				PlayerPrefs.SetInt("score05", PlayerPrefs.GetInt("score04"));
				PlayerPrefs.SetInt("score04", GameState.Instance.GetScore());
				currentScoreRow = 4;
			}
			if (PlayerPrefs.GetInt("score04") > PlayerPrefs.GetInt("score03"))
			{
				PlayerPrefs.SetInt("score04", PlayerPrefs.GetInt("score03"));
				PlayerPrefs.SetInt("score03", GameState.Instance.GetScore());
				currentScoreRow = 3;
			}
			if (PlayerPrefs.GetInt("score03") > PlayerPrefs.GetInt("score02"))
			{
				PlayerPrefs.SetInt("score03", PlayerPrefs.GetInt("score02"));
				PlayerPrefs.SetInt("score02", GameState.Instance.GetScore());
				currentScoreRow = 2;
			}
			if (PlayerPrefs.GetInt("score02") > PlayerPrefs.GetInt("score01"))
			{
				PlayerPrefs.SetInt("score02", PlayerPrefs.GetInt("score01"));
				PlayerPrefs.SetInt("score01", GameState.Instance.GetScore());
				currentScoreRow = 1;
			}
			// OnGUI does not check the state, so the table keeps drawing after this change.
			GameState.Instance.SetState(State.SCORE_LOCAL);
		}
	}
	
	/// <summary>
	/// Recomputes the layout on every GUI event from the screen size cached in Start, then draws
	/// ten rows of rank and score.
	/// </summary>
	void OnGUI()
	{
		// The cast applies to screen_width alone, so the rest is integer math; a 1024-pixel-wide
		// screen gives 1024 * 100 / 2048 = 50.
		myGuiSkin.label.fontSize = (int)screen_width * baseFontSize / 2048;
		skinCurrentScore.label.fontSize = (int)screen_width * baseFontSize / 2048;
		
		// These values are in the 2048-wide design grid; each label's X below is its base X minus
		// the label width.
		int baseTextFirstRowLabelPositionX = 600;
		int baseTextSecondRowLabelPositionX = 1100;
		int baseTextLabelWidth = 400;
		int baseTextLabelHeight = 200;
		
		aspect_ratio = screen_width / screen_height;
		
		// Horizontal margin that centres a 4:3 area as tall as the screen. Because screen_width /
		// aspect_ratio equals screen_height, this is (width − height × 4/3) / 2. At 1920×1080 it
		// is (1920 − 1440) / 2 = 240, and on a 4:3 screen it is 0.
		float screenCorrection = (screen_width - (screen_width * base_aspect_ratio / aspect_ratio)) / 2.0f;
		
		// X is mapped from the 2048 grid onto that 4:3 area, then shifted by the margin; at
		// 1920×1080 this is (600 − 400) × 1440 / 2048 + 240 = 380.625.
		float textFirstRowLabelPositionX = (baseTextFirstRowLabelPositionX - baseTextLabelWidth) * screen_height * base_aspect_ratio / 2048.0f + screenCorrection;
		float textSecondRowLabelPositionX = (baseTextSecondRowLabelPositionX - baseTextLabelWidth) * screen_height * base_aspect_ratio / 2048.0f + screenCorrection;
		// Widths scale with the 4:3 area width, giving 281.25 at 1080 high, while heights scale
		// with screen height over 1536, giving 140.625.
		float textLabelWidth = baseTextLabelWidth * screen_height * base_aspect_ratio / 2048.0f;
		float textLabelHeight = baseTextLabelHeight * screen_height / 1536.0f;
		
		//first row
		if (currentScoreRow == 1)
		{
			// Rows sit at 20% of the screen height plus 6% per row, down to 74% for row 10. The
			// row equal to currentScoreRow uses skinCurrentScore and the others use myGuiSkin.
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.2f, textLabelWidth, textLabelHeight), "1", skinCurrentScore.GetStyle("Label"));
			// Scores are read from PlayerPrefs on every draw, so an unset slot shows 0.
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.2f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score01"), skinCurrentScore.GetStyle("Label"));
		}
		else
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.2f, textLabelWidth, textLabelHeight), "1", myGuiSkin.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.2f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score01"), myGuiSkin.GetStyle("Label"));
		}
		
		//second row
		if (currentScoreRow == 2)
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.26f, textLabelWidth, textLabelHeight), "2", skinCurrentScore.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.26f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score02"), skinCurrentScore.GetStyle("Label"));
		}
		else
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.26f, textLabelWidth, textLabelHeight), "2", myGuiSkin.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.26f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score02"), myGuiSkin.GetStyle("Label"));
		}
		
		//third row
		if (currentScoreRow == 3)
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.32f, textLabelWidth, textLabelHeight), "3", skinCurrentScore.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.32f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score03"), skinCurrentScore.GetStyle("Label"));
		}
		else
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.32f, textLabelWidth, textLabelHeight), "3", myGuiSkin.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.32f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score03"), myGuiSkin.GetStyle("Label"));
		}
		
		//fourth row
		if (currentScoreRow == 4)
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.38f, textLabelWidth, textLabelHeight), "4", skinCurrentScore.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.38f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score04"), skinCurrentScore.GetStyle("Label"));
		}
		else
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.38f, textLabelWidth, textLabelHeight), "4", myGuiSkin.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.38f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score04"), myGuiSkin.GetStyle("Label"));
		}
		
		//fifth row
		if (currentScoreRow == 5)
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.44f, textLabelWidth, textLabelHeight), "5", skinCurrentScore.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.44f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score05"), skinCurrentScore.GetStyle("Label"));
		}
		else
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.44f, textLabelWidth, textLabelHeight), "5", myGuiSkin.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.44f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score05"), myGuiSkin.GetStyle("Label"));
		}
		
		//sixth row
		if (currentScoreRow == 6)
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.50f, textLabelWidth, textLabelHeight), "6", skinCurrentScore.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.50f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score06"), skinCurrentScore.GetStyle("Label"));
		}
		else
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.50f, textLabelWidth, textLabelHeight), "6", myGuiSkin.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.50f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score06"), myGuiSkin.GetStyle("Label"));
		}
		
		//seventh row
		if (currentScoreRow == 7)
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.56f, textLabelWidth, textLabelHeight), "7", skinCurrentScore.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.56f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score07"), skinCurrentScore.GetStyle("Label"));
		}
		else
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.56f, textLabelWidth, textLabelHeight), "7", myGuiSkin.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.56f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score07"), myGuiSkin.GetStyle("Label"));
		}
		
		//eighth row
		if (currentScoreRow == 8)
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.62f, textLabelWidth, textLabelHeight), "8", skinCurrentScore.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.62f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score08"), skinCurrentScore.GetStyle("Label"));
		}
		else
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.62f, textLabelWidth, textLabelHeight), "8", myGuiSkin.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.62f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score08"), myGuiSkin.GetStyle("Label"));
		}
		
		//ninth row
		if (currentScoreRow == 9)
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.68f, textLabelWidth, textLabelHeight), "9", skinCurrentScore.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.68f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score09"), skinCurrentScore.GetStyle("Label"));
		}
		else
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.68f, textLabelWidth, textLabelHeight), "9", myGuiSkin.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.68f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score09"), myGuiSkin.GetStyle("Label"));
		}
		
		//tenth row
		if (currentScoreRow == 10)
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.74f, textLabelWidth, textLabelHeight), "10", skinCurrentScore.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.74f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score10"), skinCurrentScore.GetStyle("Label"));
		}
		else
		{
			GUI.Label(new Rect(textFirstRowLabelPositionX, screen_height * 0.74f, textLabelWidth, textLabelHeight), "10", myGuiSkin.GetStyle("Label"));
			GUI.Label(new Rect(textSecondRowLabelPositionX, screen_height * 0.74f, textLabelWidth, textLabelHeight), "" + PlayerPrefs.GetInt("score10"), myGuiSkin.GetStyle("Label"));
		}
	}

	/// <summary>
	/// The pause flag is ignored, so both pausing and resuming the app reload the splash scene.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		SceneManager.LoadScene("splash");
	}
}

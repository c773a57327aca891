using UnityEngine;
using UnityEngine.UI;

public class Politician : MonoBehaviour {

	Image image;
	float timeToDisablePopup = 1.0f;

	void Awake () {
		image = GetComponent<Image>();
	}
	
	void Start () {
		//Disable image, as the popup is not shown now
		image.enabled = false;
	}
	
	void Update () {
		// The switch to ERROR_PAUSE in this same frame stops this block from running again, so the
		// sound and the Invoke fire once per popup.
		if (GameState.Instance.GetState() == State.POLITICIAN) {
			image.enabled = true;
			
			//play awww if the sound effect is active
			if (PlayerPrefs.GetInt("PlayerSound") == 1) 
			{
				GetComponent<AudioSource>().Play();
			}
			//close image
			Invoke("ClosePopup", timeToDisablePopup);
			
			//Stop game while the popup is shown
			GameState.Instance.SetState(State.ERROR_PAUSE);
		}
	}

	/*
	 * close image
	 */
	private void ClosePopup()
	{
		image.enabled = false;
		// Always resumes to PLAY, whatever state came before the popup.
		GameState.Instance.SetState(State.PLAY);
	}
}

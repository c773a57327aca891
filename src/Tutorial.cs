/*
 * Shows the first tutorial image on start. A click switches to the second image, and a click on
 * the second loads the menu. Pausing or resuming reloads the splash scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tutorial : MonoBehaviour {

	public Texture tutorial1;
	public Texture tutorial2;
	int page;

	void Start () {
		page = 1;
		this.GetComponent<GUITexture>().texture = tutorial1;
	}
	
	void OnMouseDown()
	{
		if (page == 1)
		{
			page = 2;
			this.GetComponent<GUITexture>().texture = tutorial2;	
		}
		else if (page == 2)
		{
			SceneManager.LoadScene("menu");
		}
	}

	void OnApplicationPause(bool pauseStatus) {
		SceneManager.LoadScene("splash");
	}
}

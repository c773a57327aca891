/*
 * Sets the shared state to MENU on start; pausing or resuming reloads the splash scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMenu : MonoBehaviour {

	void Start () {
		GameState.Instance.SetState(State.MENU);
	}

	void OnApplicationPause(bool pauseStatus) {
		SceneManager.LoadScene("splash");
	}
}

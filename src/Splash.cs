/*
 * After a three-second delay, keeps the GameState object across scene loads, resets its state to
 * INIT and opens the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

	private float timeToNextScene = 3.0f;

	void Update () {
		Invoke("NextScene", timeToNextScene);
	}
	
	private void NextScene()
	{
		DontDestroyOnLoad(GameState.Instance);
		GameState.Instance.SetState(State.INIT);
		SceneManager.LoadScene("menu");
	}
}

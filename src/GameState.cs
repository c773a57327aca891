using UnityEngine;

/// <summary>
/// The game's state and score, shared by every scene. Created on first use on a GameObject of its own.
/// </summary>
public class GameState : MonoBehaviour {

	private static GameState instance;

	private State state;
	private int score;

	public static GameState Instance {
		get {
			if (instance == null) {
				instance = new GameObject("GameState").AddComponent<GameState>();
			}
			return instance;
		}
	}

	public State GetState() {
		return state;
	}

	public void SetState(State newState) {
		// INIT starts a fresh game.
		if (newState == State.INIT) {
			score = 0;
		}
		state = newState;
	}

	public int GetScore() {
		return score;
	}

	/// <summary>
	/// Adds the points given, negative ones too.
	/// </summary>
	public void UpdateScore(int points) {
		score += points;
	}
}

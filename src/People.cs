/*
 * Runs a timed door event while the game is in PLAY or BOOSTER. After a random wait, a random
 * character walks in showing a point value, and if its button is clicked while the door is open,
 * that value is added to the game score. The door moves Init → Counting → Open, then back to Init
 * on timeout, or through Answered, which PeopleChar's click sets via SetDoorStateAnswered.
 */
using UnityEngine;
using UnityEngine.UI;

public enum DoorState {
	Init = 0,
	Counting = 1,
	Open = 2,
	Answered = 3,
	Inactive = 4
}

public class People : MonoBehaviour {

	public Animator[] anims;

	public Text[] texts;

	public AudioSource pointScoredAudioScource;

	public AudioSource pointLostAudioSource;

	public Color positiveColor;

	public Color negativeColor;
	
	private float maxTimeDoorOpen = 4.0f;

	private int score;
	private DoorState doorState;
	private float timeToNextDoor;
	private float timeDoor;
	private bool isPositive;

	void Start () {

		doorState = DoorState.Init;
		timeDoor = 0.0f;
		
	}

	void Update () {
		switch (GameState.Instance.GetState()) {
		case State.PLAY:
		case State.BOOSTER:
			UpdatePlay();
			break;
		}
	}

	public void SetDoorStateAnswered() {
		doorState = DoorState.Answered;
	}




	private void UpdatePlay() {
		switch(doorState) {
		case DoorState.Init:
			// The wait is a float between 13 and 23 seconds, and the countdown stops outside PLAY
			// and BOOSTER because Update skips this method then.
			timeToNextDoor = Random.Range(13.0f, 23.0f);
			doorState = DoorState.Counting;
			break;
		case DoorState.Counting:
			if(timeToNextDoor > 0.0f) {
				timeToNextDoor -= Time.deltaTime;
			} else {
				doorState = DoorState.Open;
				
				//Random person arrives
				int randomIndex = Random.Range(0, anims.Length);
				
				//Decide score and isPositive
				isPositive = Random.value <= 0.5f;
				// The int overload excludes the upper bound, so positive scores are 2 to 8 and
				// negative ones are -5 to -1.
				score = isPositive ? Random.Range(2, 9) : Random.Range(-5, 0);
				
				//Set animation, random speed and text
				anims[randomIndex].SetTrigger("Walk");
				anims[randomIndex].speed = Random.Range(0.8f, 1.2f);
				texts[randomIndex].text = (isPositive ? "+" + score : score.ToString());
				texts[randomIndex].color = (isPositive ? positiveColor : negativeColor);
				
				timeDoor = 0.0f;
			}
			break;
		case DoorState.Open:
			timeDoor += Time.deltaTime;
			if (timeDoor > maxTimeDoorOpen) {
				//If no one opens the door '''''on time''''' door close
				doorState = DoorState.Init;
			}
			break;
		case DoorState.Answered:
			GameState.Instance.UpdateScore(score);
			if(score>0)
			{
				pointScoredAudioScource.Play();
			}
			else
			{
				pointLostAudioSource.Play();
			}
			doorState = DoorState.Init;
			break;
		}
	}


}

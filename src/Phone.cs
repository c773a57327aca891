/*
 * Drives a phone that, during PLAY or BOOSTER, waits a random time, rings for up to five seconds
 * and awards its points if answered; PhoneMail's button calls AnswerPhone. Each cycle starts in
 * Init, which picks the wait and the score and shows the score before the phone rings. A timeout
 * or an answer returns to Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class Phone : MonoBehaviour {

	
	public Text text;

	public AudioSource pointScoredAudioScource;

	enum PhoneState {
		Init = 0,
		Counting = 1,
		Ringing = 2,
		Answered = 3,
		Inactive = 4
	};

	PhoneState phoneState;
	float timeToNextPhone;
	float timeRinging;
	Animator anim;
	AudioSource audioSource;

	int score;
	bool hasRung;

	float maxTimeRinging = 5.0f;

	void Awake () {
		anim = GetComponent<Animator>();
		audioSource = GetComponent<AudioSource>();
	}
	
	void Start () {
		phoneState = PhoneState.Init;
		timeRinging = 0.0f;
	}

	void Update () {
		switch (GameState.Instance.GetState()) {
		case State.PLAY:
		case State.BOOSTER:
			UpdatePlay();
			break;
		}
	}

	private void UpdatePlay() {
		switch(phoneState) {
		case PhoneState.Init:
			timeToNextPhone = Random.Range(5.0f, 15.0f);
			phoneState = PhoneState.Counting;
			anim.SetBool("Mail", false);
			// The int range excludes the top value, so a call is worth 1 to 4 points.
			score = Random.Range(1, 5);

			text.text = "+" + score;
			break;
		case PhoneState.Counting:
			if(timeToNextPhone > 0.0f) {
				timeToNextPhone -= Time.deltaTime;
			} else {
				phoneState = PhoneState.Ringing;
				timeRinging = 0.0f;
			}
			break;
		case PhoneState.Ringing:
			anim.SetBool("Mail", true);
			// The ring plays once per call and only when the PlayerPrefs sound setting is exactly
			// 1; hasRung keeps it from restarting on every frame while Ringing.
			if(PlayerPrefs.GetInt("PlayerSound") == 1)
			{
				if(!hasRung) {
					audioSource.PlayOneShot(audioSource.clip);
					hasRung = true;
				}
			}
			timeRinging += Time.deltaTime;
			if (timeRinging > maxTimeRinging) {
				//If no one answers the phone the phone rings off
				phoneState = PhoneState.Init;
				hasRung = false;
				audioSource.Stop();
			}
			break;
		case PhoneState.Answered:
			GameState.Instance.UpdateScore(score);
			anim.SetBool("Mail", false);

			pointScoredAudioScource.Play();
			phoneState = PhoneState.Init;
			break;
		}
	}

	public void AnswerPhone() {
		phoneState = PhoneState.Answered;
		// Cleared here and when a call rings off, so the next call can ring again.
		hasRung = false;
		audioSource.Stop();
	}
}

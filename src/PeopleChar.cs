/*
 * Wires this character's Button so a click plays its Click animation and marks the first People
 * found in the scene as answered.
 */
using UnityEngine;
using UnityEngine.UI;

public class PeopleChar : MonoBehaviour {

	Animator anim;
	People people;

	void Awake () {
		anim = GetComponent<Animator>();
		people = FindObjectOfType<People>();
	}

	void Start () {
		//Button behaviour
		Button button = GetComponent<Button>();
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener (delegate {
			anim.SetTrigger("Click");
			people.SetDoorStateAnswered();
		});
	}
}

/*
 * Replaces the listeners on this object's Button so a click answers the first Phone found in the
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhoneMail : MonoBehaviour {

	Phone phone;
	
	void Awake () {
		phone = FindObjectOfType<Phone>();
	}
	
	void Start () {
		//Change behaviour to answer the PHone
		Button button = GetComponent<Button>();
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener (delegate {
			phone.AnswerPhone();
		});
	}
}

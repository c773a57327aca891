using UnityEngine;

public class URL : MonoBehaviour {

	public string urlText;

	/// <summary>
	/// Opens urlText as set in the inspector. OnMouseDown needs a collider on this object.
	/// </summary>
	void OnMouseDown()
	{
		//Load the web link
		Application.OpenURL(urlText);
	}
}

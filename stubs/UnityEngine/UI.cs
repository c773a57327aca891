// A plain stand-in for the Unity engine, not the engine itself: the UI, event and scene members
// the scripts call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) => listeners.Add(call);

		public void RemoveAllListeners() => listeners.Clear();

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string shown;
		Color tint;

		public string text
		{
			get => shown;
			set { shown = value; Log("text \"" + value + "\""); }
		}

		public Color color
		{
			get => tint;
			set { tint = value; Log("colour " + value); }
		}
	}

	public class Image : Behaviour { }

	public class Button : Behaviour
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.Load(sceneName);
	}
}

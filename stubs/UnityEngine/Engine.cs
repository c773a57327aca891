// A plain stand-in for the Unity engine, not the engine itself: its objects and player loop.
// Scenes are built by the example; frames, OnGUI passes, clicks and pauses are run from it.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void DontDestroyOnLoad(Object target)
		{
			(target is Component c ? c.gameObject : (GameObject)target).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject o in Engine.objects)
				foreach (Component c in o.components)
					if (c is T t)
						return t;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c;
			Engine.constructing = true;
			try { c = new T(); }
			finally { Engine.constructing = false; }
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b)
				Engine.Created(b);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal void Log(string what) => System.Console.WriteLine(name + ": " + what);
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set { if (on != value) Log(GetType().Name + (value ? " enabled" : " disabled")); on = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Engine.time + time));
		}
	}

	/// <summary>
	/// The player loop. A scene's objects all exist before any Awake; Start runs before the first
	/// Update or input; a scene load takes effect when the frame or event that asked for it ends.
	/// </summary>
	public static class Engine
	{
		public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour b, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static double time;
		internal static bool tapped, constructing;
		internal static float tapX, tapY;
		internal static MonoBehaviour current;
		static List<MonoBehaviour> toAwake;
		static bool inEvent;
		static string pendingScene;

		internal static void Created(MonoBehaviour b)
		{
			if (toAwake != null)
				toAwake.Add(b);
			else
				Call(b, "Awake");
		}

		/// <summary>One frame: Start where due, Update, then the Invokes that have come due.</summary>
		public static void Step(float deltaTime)
		{
			Begin();
			Time.deltaTime = deltaTime;
			Send("Update");
			time += deltaTime;
			foreach (var i in invokes.ToArray())
				if (i.due <= time + 1e-6 && invokes.Remove(i))
					Call(i.b, i.method);
			End();
		}

		/// <summary>One OnGUI pass; with tap, GUI.Button is true where the point lies inside it.</summary>
		public static void Gui(bool tap, float x, float y)
		{
			Begin();
			tapped = tap;
			tapX = x;
			tapY = y;
			Send("OnGUI");
			tapped = false;
			End();
		}

		/// <summary>Clicks a named object: its Button's listeners, or else OnMouseDown.</summary>
		public static bool Click(string objectName)
		{
			GameObject o = objects.Find(g => g.name == objectName);
			if (o == null)
				return false;
			Begin();
			UI.Button button = o.GetComponent<UI.Button>();
			if (button != null)
				button.onClick.Invoke();
			else
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour b)
						Call(b, "OnMouseDown");
			End();
			return true;
		}

		public static void Pause()
		{
			Begin();
			Send("OnApplicationPause", true);
			End();
		}

		internal static void Load(string scene)
		{
			if (inEvent)
				pendingScene = scene;
			else
				Build(scene);
		}

		static void Begin()
		{
			inEvent = true;
			foreach (MonoBehaviour b in Live())
				if (!b.started && b.enabled)
				{
					b.started = true;
					Call(b, "Start");
				}
		}

		static void End()
		{
			inEvent = false;
			string scene = pendingScene;
			pendingScene = null;
			if (scene != null)
				Build(scene);
		}

		static void Build(string scene)
		{
			if (!scenes.TryGetValue(scene, out System.Action build))
			{
				System.Console.WriteLine("SceneManager: no scene " + scene);
				return;
			}
			objects.RemoveAll(o => !o.kept);
			invokes.RemoveAll(i => !i.b.gameObject.kept);
			toAwake = new List<MonoBehaviour>();
			build();
			List<MonoBehaviour> built = toAwake;
			toAwake = null;
			System.Console.WriteLine("SceneManager: scene " + scene + " loaded");
			foreach (MonoBehaviour b in built)
				Call(b, "Awake");
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour b)
						live.Add(b);
			return live;
		}

		static void Send(string method, params object[] args)
		{
			foreach (MonoBehaviour b in Live())
				if (b.enabled)
					Call(b, method, args);
		}

		static void Call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			current = b;
			m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
		}
	}
}

// A plain stand-in for the Unity engine, not the engine itself: the few engine types the scripts
// call. What a player would see or hear is printed as a line with the object's name.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Animator : Behaviour
	{
		float animSpeed = 1f;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public float speed
		{
			get => animSpeed;
			set { animSpeed = value; Log("speed " + value.ToString("0.00", CultureInfo.InvariantCulture)); }
		}

		public void SetTrigger(string trigger) => Log("trigger " + trigger);

		public void SetBool(string param, bool value)
		{
			bools.TryGetValue(param, out bool old);
			bools[param] = value;
			if (old != value)
				Log(param + " = " + (value ? "true" : "false"));
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;

		public void Play()
		{
			playing = true;
			Log("plays " + clip?.name);
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			playing = true;
			Log("plays " + oneShot?.name + " once");
		}

		public void Stop()
		{
			if (playing)
				Log("sound stops");
			playing = false;
		}
	}

	public class GUITexture : Behaviour
	{
		Texture shown;

		public Texture texture
		{
			get => shown;
			set { shown = value; Log("texture " + value?.name); }
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() =>
			string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() =>
			string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0}, {3:0.0})", x, y, width, height);
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		/// <summary>From 0 to 1, both included.</summary>
		public static float value => rng.Next(0, (1 << 24) + 1) / (float)(1 << 24);

		/// <summary>Both ends included.</summary>
		public static float Range(float min, float max) => min + value * (max - min);

		/// <summary>The upper end excluded.</summary>
		public static int Range(int min, int max) => rng.Next(min, max);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	/// <summary>As in the engine, the size can't be read while a component is constructed.</summary>
	public static class Screen
	{
		static int screenWidth = 1024, screenHeight = 768;

		public static int width { get => Read(screenWidth); set => screenWidth = value; }
		public static int height { get => Read(screenHeight); set => screenHeight = value; }

		static int Read(int size) => Engine.constructing
			? throw new System.InvalidOperationException("Screen read in a constructor or field initializer: read it in Awake or Start")
			: size;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		public static void OpenURL(string url) => System.Console.WriteLine("Application: opens " + url);
	}

	public class GUIStyle
	{
		public int fontSize;
		internal GUISkin skin;
	}

	public class GUISkin : Object
	{
		public GUIStyle label;
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUISkin()
		{
			label = GetStyle("Label");
		}

		public GUIStyle GetStyle(string styleName)
		{
			if (!styles.TryGetValue(styleName.ToLowerInvariant(), out GUIStyle style))
				styles[styleName.ToLowerInvariant()] = style = new GUIStyle { skin = this };
			return style;
		}
	}

	/// <summary>Prints each control of an OnGUI pass; a Button is true for a tap inside it.</summary>
	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) =>
			Print("label \"" + text + "\"", position, style);

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			bool hit = Engine.tapped && Engine.tapX >= position.x && Engine.tapX <= position.x + position.width
				&& Engine.tapY >= position.y && Engine.tapY <= position.y + position.height;
			Print("button " + image?.name + (hit ? " tapped" : ""), position, style);
			return hit;
		}

		static void Print(string what, Rect position, GUIStyle style) =>
			Engine.current.Log(what + " at " + position + " size " + style.fontSize + " skin " + style.skin.name);
	}
}

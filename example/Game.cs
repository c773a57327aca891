// The example: does the Unity engine's part for the scripts in src/. It builds each scene's
// objects with the inspector fields they need (placeholder clips, textures and skins are blank and
// named), opens "splash" and runs typed commands until standard input ends.
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
	const float FrameStep = 0.02f;

	static void Main()
	{
		Start();
		string line;
		while ((line = System.Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>Registers the scenes and opens "splash".</summary>
	public static void Start()
	{
		Engine.scenes["splash"] = () => Add<Splash>("Splash");
		Engine.scenes["menu"] = () =>
		{
			Add<SceneMenu>("Menu");
			Add<URL>("Link").urlText = "https://example.com/";
		};
		Engine.scenes["game"] = BuildGame;
		Engine.scenes["scores"] = () =>
		{
			Scores scores = Add<Scores>("ScoreTable");
			scores.myGuiSkin = new GUISkin { name = "scores" };
			scores.skinCurrentScore = new GUISkin { name = "scoresHighlight" };
		};
		Engine.scenes["settings"] = () =>
		{
			Settings settings = Add<Settings>("Settings");
			settings.myGuiSkin = new GUISkin { name = "settings" };
			settings.textureAvatarMale = new Texture { name = "avatarMale" };
			settings.textureAvatarFemale = new Texture { name = "avatarFemale" };
			settings.textureAvatarMaleActive = new Texture { name = "avatarMaleActive" };
			settings.textureAvatarFemaleActive = new Texture { name = "avatarFemaleActive" };
			settings.checkboxFull = new Texture { name = "checkboxFull" };
			settings.checkboxEmpty = new Texture { name = "checkboxEmpty" };
		};
		Engine.scenes["tutorial"] = () =>
		{
			GameObject page = new GameObject("Tutorial");
			page.AddComponent<GUITexture>();
			Tutorial tutorial = page.AddComponent<Tutorial>();
			tutorial.tutorial1 = new Texture { name = "tutorial1" };
			tutorial.tutorial2 = new Texture { name = "tutorial2" };
		};
		SceneManager.LoadScene("splash");
	}

	/// <summary>The office: the phone, three visitors at the door and the politician popup.</summary>
	static void BuildGame()
	{
		AudioSource scored = Add<AudioSource>("ScoreSound");
		scored.clip = new AudioClip { name = "score" };
		AudioSource lost = Add<AudioSource>("LostSound");
		lost.clip = new AudioClip { name = "lost" };

		GameObject phoneObject = new GameObject("Phone");
		phoneObject.AddComponent<Animator>();
		phoneObject.AddComponent<AudioSource>().clip = new AudioClip { name = "ring" };
		phoneObject.AddComponent<Button>();
		Phone phone = phoneObject.AddComponent<Phone>();
		phone.text = Add<Text>("PhoneLabel");
		phone.pointScoredAudioScource = scored;
		phoneObject.AddComponent<PhoneMail>();

		People people = Add<People>("Door");
		people.anims = new Animator[3];
		people.texts = new Text[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject visitor = new GameObject("Visitor" + (i + 1));
			people.anims[i] = visitor.AddComponent<Animator>();
			visitor.AddComponent<Button>();
			visitor.AddComponent<PeopleChar>();
			people.texts[i] = Add<Text>("VisitorLabel" + (i + 1));
		}
		people.pointScoredAudioScource = scored;
		people.pointLostAudioSource = lost;
		people.positiveColor = new Color(0f, 0.6f, 0f);
		people.negativeColor = new Color(0.8f, 0f, 0f);

		GameObject popup = new GameObject("Politician");
		popup.AddComponent<Image>();
		popup.AddComponent<AudioSource>().clip = new AudioClip { name = "aww" };
		popup.AddComponent<Politician>();
	}

	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>Runs one typed command, then prints GameState's state and score.</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		if (!Command(command, words))
			System.Console.WriteLine("commands: wait SECONDS, click NAME, tap X Y, gui, screen W H, load SCENE, state NAME, pause");
		System.Console.WriteLine("state " + GameState.Instance.GetState() + ", score " + GameState.Instance.GetScore());
	}

	static bool Command(string command, string[] words)
	{
		int args = words.Length - 1;
		switch (command)
		{
		case "wait" when args == 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
			for (int frame = (int)System.Math.Round(seconds / FrameStep); frame > 0; frame--)
				Engine.Step(FrameStep);
			return true;
		case "click" when args == 1:
			if (!Engine.Click(words[1]))
				System.Console.WriteLine("no object " + words[1]);
			return true;
		case "tap" when args == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y):
			Engine.Gui(true, x, y);
			return true;
		case "gui" when args == 0:
			Engine.Gui(false, 0f, 0f);
			return true;
		case "screen" when args == 2 && int.TryParse(words[1], out int width) && int.TryParse(words[2], out int height):
			Screen.width = width;
			Screen.height = height;
			return true;
		case "load" when args == 1:
			SceneManager.LoadScene(words[1]);
			return true;
		case "state" when args == 1 && System.Enum.TryParse(words[1], true, out State state) && System.Enum.IsDefined(state):
			GameState.Instance.SetState(state);
			return true;
		case "pause" when args == 0:
			Engine.Pause();
			return true;
		}
		return false;
	}
}

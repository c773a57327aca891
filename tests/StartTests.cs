// Tests through the example's own scenes: the engine stand-in is static, so they run one at a time.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Player
{
	/// <summary>Runs the example's commands and returns what they printed.</summary>
	public static string Play(params string[] commands)
	{
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		foreach (string command in commands)
			Game.Run(command);
		return output.ToString();
	}

	/// <summary>Runs frames until every text has shown, for at most the given seconds.</summary>
	public static string WaitFor(float seconds, params string[] texts)
	{
		string seen = "";
		for (float waited = 0f; waited < seconds && !System.Array.TrueForAll(texts, seen.Contains); waited += 0.1f)
			seen += Play("wait 0.1");
		foreach (string text in texts)
			Assert.Contains(text, seen);
		return seen;
	}

	/// <summary>Starts the game at the splash and opens a scene, as the menu's buttons would.</summary>
	public static string Open(string scene)
	{
		System.Console.SetOut(new StringWriter());
		Game.Start();
		return Play("load " + scene, "wait 0.02");
	}
}

public class StartTests
{
	[Fact]
	public void SplashOpensMenuAndKeepsGameStateWithFreshScore()
	{
		GameState state = GameState.Instance;
		state.UpdateScore(5);
		System.Console.SetOut(new StringWriter());
		Game.Start();
		string output = Player.Play("wait 3");
		Assert.Contains("scene menu loaded", output);
		Assert.Equal(State.INIT, state.GetState());
		Assert.Equal(0, state.GetScore());
		Player.Play("wait 0.02");
		Assert.Same(state, GameState.Instance);
		Assert.Equal(State.MENU, state.GetState());
	}
}

using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine's state is static: each test starts on empty prefs, time scale 1 and Play Games
// active, with the engine's printed lines in output.
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		PlayGamesPlatform.Activate();
		Input.SetKey(KeyCode.Escape, false);
		Scenes.Register();
	}

	protected static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds * 30); i > 0; i--)
			Engine.Frame(1 / 30f);
	}

	protected static string Scene => SceneManager.GetActiveScene().name;
}

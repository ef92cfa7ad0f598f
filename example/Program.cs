// The start: a text host that does the engine player's part. It loads the game's first scene on
// the stand-in engine and plays it from commands typed one a line.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		bool quit = false;
		// Quit only raises quitting here; the flag is tested before each read, so a command that
		// quits ends the loop before another line is read.
		Application.quitting += () => quit = true;
		// Registration comes first: LoadScene finds a scene only among registered builders.
		Scenes.Register();
		SceneManager.LoadScene("Splash");
		string line;
		while (!quit && (line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	// Runs one command; false on quit.
	public static bool Run(string line)
	{
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A missing argument, a bad number or an unknown key name throws and is printed, so one
		// bad line never stops the host.
		try
		{
			switch (word.Length == 0 ? "" : word[0])
			{
				case "":
					break;
				case "quit":
					return false;
				case "show":
					Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
					foreach (var o in Engine.Objects)
						if (o.transform.parent == null)
							Show(o.transform, "  ");
					break;
				case "click":
					Click(word[1]);
					break;
				case "wait":
					// Thirty 1/30 s frames per second, rounded: "wait 0.1" runs 3 frames and "wait
					// 4.1" runs 123. At Time.timeScale 0 the frames still run, but game time
					// stands still.
					for (int i = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) * 30); i > 0; i--)
						Engine.Frame(1 / 30f);
					Console.WriteLine("waited " + word[1] + " s");
					break;
				case "key":
					if (word[2] != "down" && word[2] != "up")
						throw new FormatException("down or up");
					Input.SetKey(Enum.Parse<KeyCode>(word[1]), word[2] == "down");
					Console.WriteLine("key " + word[1] + " " + word[2]);
					break;
				case "axis":
					Input.SetAxis(word[1], float.Parse(word[2], CultureInfo.InvariantCulture));
					Console.WriteLine("axis " + word[1] + " " + word[2]);
					break;
				case "touch":
					Touch(word[1], word[2]);
					break;
				case "prefs":
					foreach (var pref in Engine.Prefs)
						Console.WriteLine(pref.Key + " = " + pref.Value);
					break;
				default:
					Console.WriteLine("unknown command: " + word[0]);
					break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("cannot do '" + line + "': " + e.Message);
		}
		return true;
	}

	static void Show(Transform t, string indent)
	{
		// An inactive object is left out together with all its children.
		if (!t.gameObject.activeSelf)
			return;
		var text = t.GetComponent<Text>();
		Console.WriteLine(indent + t.gameObject.name + (text == null ? "" : ": " + text.text));
		for (int i = 0; i < t.childCount; i++)
			Show(t.GetChild(i), indent + "  ");
	}

	// A button press: the public method on the first active script that has it.
	static void Click(string method)
	{
		// The search follows creation order. Only a public, parameterless method declared on the
		// script's own class counts. SendMessage then calls it on each script of that object that
		// has it.
		foreach (var o in Engine.Objects)
			foreach (var script in o.GetComponents<MonoBehaviour>())
				if (script.isActiveAndEnabled && script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null)
				{
					Console.WriteLine("click " + method + " on " + o.name);
					o.SendMessage(method);
					return;
				}
		Console.WriteLine("no active script has " + method);
	}

	static void Touch(string a, string b)
	{
		// Find sees only objects active in the hierarchy. The message names a when it is absent or
		// lacks a collider, else b.
		GameObject first = GameObject.Find(a), second = GameObject.Find(b);
		if (first?.GetComponent<Collider>() == null || second?.GetComponent<Collider>() == null)
		{
			Console.WriteLine("no active object with a collider named " + (first?.GetComponent<Collider>() == null ? a : b));
			return;
		}
		Console.WriteLine(a + " touches " + b);
		Engine.Touch(first, second);
	}
}

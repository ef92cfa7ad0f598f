// Stand-in for Unity's engine (not to be had here): the player loop, coroutines, time and scene
// loading. Engine, SceneManager.Register and Input.SetKey/SetAxis are the stand-in's own host
// side: what the engine's player would do, a host does through them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		internal static double time;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
	}

	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool loading;
		internal static string pendingScene;

		public static IReadOnlyList<GameObject> Objects => objects;
		public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.values;

		// One frame: Start for new scripts, then FixedUpdate, Update, coroutines, LateUpdate, and
		// last a scene load asked for during the frame.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var script in Scripts())
				if (!script.started && script.isActiveAndEnabled)
				{
					script.started = true;
					Call(script, "Start");
				}
			Phase("FixedUpdate");
			Phase("Update");
			foreach (var c in coroutines.ToArray())
				if (Time.time >= c.resumeAt && coroutines.Contains(c))
					Step(c);
			Phase("LateUpdate");
			if (pendingScene != null)
				SceneManager.LoadScene(pendingScene);
		}

		// A contact: trigger messages when either collider is a trigger, else collision messages.
		public static void Touch(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca.isTrigger || cb.isTrigger)
			{
				Send(a, "OnTriggerEnter", cb);
				Send(b, "OnTriggerEnter", ca);
			}
			else
			{
				Send(a, "OnCollisionEnter", new Collision { collider = cb });
				Send(b, "OnCollisionEnter", new Collision { collider = ca });
			}
		}

		static void Send(GameObject o, string method, object arg)
		{
			foreach (var c in o.components.ToArray())
				if (c is MonoBehaviour script && script.isActiveAndEnabled)
					Call(script, method, arg);
		}

		static List<MonoBehaviour> Scripts()
		{
			var list = new List<MonoBehaviour>();
			foreach (var o in objects.ToArray())
				foreach (var c in o.components)
					if (c is MonoBehaviour script)
						list.Add(script);
			return list;
		}

		static void Phase(string method)
		{
			foreach (var script in Scripts())
				if (script.started && script.isActiveAndEnabled)
					Call(script, method);
		}

		internal static void Wake(MonoBehaviour script)
		{
			if (!script.awoken)
			{
				script.awoken = true;
				Call(script, "Awake");
			}
			if (script.enabled)
				Call(script, "OnEnable");
		}

		// An exception in a script is printed and the frame goes on, as in the engine.
		internal static void Call(MonoBehaviour script, string method, params object[] args)
		{
			var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			return c;
		}

		// Runs a coroutine to its next yield; WaitForSeconds counts scaled time.
		static void Step(Coroutine c)
		{
			coroutines.Remove(c);
			try
			{
				if (!c.routine.MoveNext() || !c.owner.gameObject.activeInHierarchy)
					return;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return;
			}
			c.resumeAt = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
			coroutines.Add(c);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Scene active;

		public static void Register(string name, Action build) => scenes[name] = build;

		public static Scene GetActiveScene() => active;

		public static void LoadSceneAsync(string sceneName) => Engine.pendingScene = sceneName;

		// Destroys the old scene's objects, builds the new one, then wakes its active scripts.
		public static void LoadScene(string sceneName)
		{
			Engine.pendingScene = null;
			if (!scenes.TryGetValue(sceneName, out var build))
			{
				Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded");
				return;
			}
			foreach (var o in Engine.objects)
				o.destroyed = true;
			Engine.objects.Clear();
			Engine.coroutines.Clear();
			active = new Scene { name = sceneName };
			Engine.loading = true;
			build();
			Engine.loading = false;
			foreach (var o in Engine.objects.ToArray())
				foreach (var c in o.components.ToArray())
					if (c is MonoBehaviour script && !script.awoken && o.activeInHierarchy)
						Engine.Wake(script);
		}
	}
}

// Stand-in for Unity's player loop and its static services (Time, Input, Screen, Application,
// PlayerPrefs, Resources, Debug): written from how the game's scripts call them. The host (the
// example) drives it: it builds each scene when asked, sets the input and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The frame loop that the host drives, and the objects of the loaded scenes.</summary>
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public float at;
			public string method;
			public IEnumerator routine;
		}

		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Timer> timers = new List<Timer>();
		internal static string pendingLevel;

		/// <summary>Builds the named scene's objects; set by the host.</summary>
		public static Action<string> sceneBuilder;

		/// <summary>Destroys every object and forgets all state, as a new launch.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
				Object.Destroy(go);
			timers.Clear();
			pendingLevel = null;
			Time.time = 0;
			Application.quitRequested = false;
			Application.loadedLevelName = null;
			PlayerPrefs.Reset();
			Resources.prefabs.Clear();
		}

		/// <summary>Runs one frame: Start where due, Update, invokes and coroutines, then a scene load.</summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour mb in live)
				if (!mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Call(mb, "Start", null);
				}
			foreach (MonoBehaviour mb in live)
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
					Call(mb, "Update", null);
			foreach (Timer t in timers.Where(t => t.at <= Time.time + 0.0001f).ToList())
			{
				timers.Remove(t);
				if (t.owner.destroyed)
					continue;
				if (t.routine == null)
					Call(t.owner, t.method, null);
				else if (t.owner.gameObject.activeInHierarchy)
					Resume(t);
			}
			if (pendingLevel != null)
				LoadPending();
		}

		internal static void Resume(Timer t)
		{
			if (!t.routine.MoveNext())
				return;
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.at = Time.time + (wait == null ? Time.deltaTime : wait.seconds);
			timers.Add(t);
		}

		/// <summary>Loads the scene that Application.LoadLevel asked for: all but the kept objects go.</summary>
		public static void LoadPending()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.persistent).ToList())
				Object.Destroy(go);
			Application.loadedLevelName = level;
			Debug.Log("scene " + level);
			sceneBuilder(level);
		}

		/// <summary>Calls a message method by name, public or not, with no parameter or one.</summary>
		public static object Call(object target, string method, object value)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != method)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0)
						return m.Invoke(target, null);
					if (ps.Length == 1)
					{
						object arg = value is string s && ps[0].ParameterType != typeof(string) ? Convert.ChangeType(s, ps[0].ParameterType) : value;
						return m.Invoke(target, new[] { arg });
					}
				}
			return null;
		}
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60f;
		public static float time;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>The key held down this frame; the host sets and clears it.</summary>
		public static KeyCode? keyDown;
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
		public static float dpi = 320;
	}

	public enum RuntimePlatform { Android }
	public enum SystemLanguage { English, Japanese }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string loadedLevelName;
		public static bool quitRequested;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void OpenURL(string url) { Debug.Log("open URL " + url); }
		public static void Quit()
		{
			Debug.Log("quit");
			quitRequested = true;
		}
	}

	/// <summary>Settings in memory; Save also writes them to the host's file, when it names one.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static string file;

		internal static void Reset()
		{
			values.Clear();
			file = null;
		}

		/// <summary>Reads the host's file, if it exists, and saves to it from then on.</summary>
		public static void Load(string path)
		{
			file = path;
			if (File.Exists(path))
				foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')))
					values[f[0]] = f[1] == "i" ? int.Parse(f[2]) : f[2];
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static IEnumerable<string> Lines()
		{
			return values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value);
		}
		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, Lines());
		}
	}

	/// <summary>The host registers prefabs by path; any other path gives a blank placeholder.</summary>
	public static class Resources
	{
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static void Register(string path, GameObject prefab)
		{
			prefabs[path] = Asset(prefab);
		}

		/// <summary>Takes an object out of the scene, to be copied by Instantiate.</summary>
		static GameObject Asset(GameObject go)
		{
			Engine.objects.Remove(go);
			go.asset = true;
			return go;
		}

		public static Object Load(string path)
		{
			return prefabs.TryGetValue(path, out GameObject prefab) ? prefab : Asset(new GameObject(path.Substring(path.LastIndexOf('/') + 1)));
		}

		public static T Load<T>(string path) where T : Object, new()
		{
			return new T { name = path.Substring(path.LastIndexOf('/') + 1) };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Console.WriteLine(message); }
	}
}

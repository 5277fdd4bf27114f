// Stand-in for the Unity engine (UnityEngine): the scene and frame loop that a host drives, and
// the engine's static services that the game's scripts call (Time, Application, PlayerPrefs,
// Input, Screen, GUI, GUILayout, Resources). Engine is the stand-in's own entry for the host; the
// rest keep the names the scripts use. Nothing is drawn: GUI calls are recorded as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The current scene and its frame loop. The host registers the build order and a builder that
	/// makes a scene's objects by name, then calls Load and Step.
	/// </summary>
	public static class Engine
	{
		public static string[] levels = new string[0];
		public static Action<string> builder;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> running = new List<Coroutine>();
		static readonly List<GameObject[]> contacts = new List<GameObject[]>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool live;
		static double now;
		internal static int pendingLevel = -1;

		public static GameObject[] Objects()
		{
			return objects.ToArray();
		}

		internal static void Add(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Remove(GameObject go)
		{
			objects.Remove(go);
			contacts.RemoveAll(c => c[0] == go || c[1] == go);
			StopInactive();
		}

		/// <summary>
		/// Replaces the scene with the one at that build index; its active objects wake.
		/// </summary>
		public static void Load(int index)
		{
			live = false;
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
			}
			objects.Clear();
			running.Clear();
			contacts.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = levels[index];
			builder(levels[index]);
			live = true;
			foreach (GameObject go in Objects())
			{
				Wake(go);
			}
		}

		/// <summary>
		/// Awake, once, for the scripts of an active object and its children, once the scene is
		/// built.
		/// </summary>
		internal static void Wake(GameObject go)
		{
			if (!live || !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && !m.awoken)
				{
					m.awoken = true;
					Call(m, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Wake(child.gameObject);
			}
		}

		/// <summary>
		/// One frame: Start for new scripts, FixedUpdate, trigger stays, Update, coroutines, OnGUI,
		/// then a level load that a script asked for.
		/// </summary>
		public static void Step(double step)
		{
			Time.frameCount++;
			Time.deltaTime = (float)(step * Time.timeScale);
			now += step * Time.timeScale;
			Time.time = (float)now;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour)
					{
						scripts.Add((MonoBehaviour)c);
					}
				}
			}
			foreach (MonoBehaviour m in scripts)
			{
				if (Runs(m) && !m.started)
				{
					m.started = true;
					Call(m, "Start");
				}
			}
			Each(scripts, "FixedUpdate");
			foreach (GameObject[] c in contacts.ToArray())
			{
				if (c[0].activeInHierarchy && c[1].activeInHierarchy)
				{
					Trigger(c[0], c[1], "OnTriggerStay");
				}
			}
			Each(scripts, "Update");
			for (int i = 0; i < running.Count; i++)
			{
				Coroutine c = running[i];
				if (!c.done && Time.frameCount > c.frame && now >= c.wakeAt - 1e-9)
				{
					Advance(c);
				}
			}
			running.RemoveAll(c => c.done);
			GUI.shown.Clear();
			Each(scripts, "OnGUI");
			Input.EndFrame();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		static bool Runs(MonoBehaviour m)
		{
			return !m.destroyed && m.enabled && m.awoken && m.gameObject.activeInHierarchy;
		}

		static void Each(List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour m in scripts)
			{
				if (Runs(m) && m.started)
				{
					Call(m, message);
				}
			}
		}

		internal static void Start(Coroutine c)
		{
			Advance(c);
			if (!c.done)
			{
				running.Add(c);
			}
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				Report(e, c.owner, "coroutine");
				c.done = true;
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.frame = Time.frameCount;
			c.wakeAt = now + (wait == null ? 0 : wait.seconds);
		}

		/// <summary>
		/// Coroutines end when their object is no longer active.
		/// </summary>
		internal static void StopInactive()
		{
			foreach (Coroutine c in running)
			{
				if (!c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
				}
			}
		}

		/// <summary>
		/// Two objects start touching: each one's scripts get OnTriggerEnter with the other's
		/// collider, then OnTriggerStay every frame until Exit.
		/// </summary>
		public static bool Enter(GameObject a, GameObject b)
		{
			if (!a.activeInHierarchy || !b.activeInHierarchy || Touching(a, b) != null)
			{
				return false;
			}
			contacts.Add(new GameObject[] { a, b });
			Trigger(a, b, "OnTriggerEnter");
			return true;
		}

		public static bool Exit(GameObject a, GameObject b)
		{
			GameObject[] c = Touching(a, b);
			if (c == null)
			{
				return false;
			}
			contacts.Remove(c);
			Trigger(a, b, "OnTriggerExit");
			return true;
		}

		static GameObject[] Touching(GameObject a, GameObject b)
		{
			return contacts.Find(c => (c[0] == a && c[1] == b) || (c[0] == b && c[1] == a));
		}

		static void Trigger(GameObject a, GameObject b, string message)
		{
			Send(a, message, ColliderOf(b));
			Send(b, message, ColliderOf(a));
		}

		static Collider ColliderOf(GameObject go)
		{
			return go.GetComponent<Collider>() ?? go.AddComponent<Collider>();
		}

		/// <summary>
		/// Calls the named method on every script of the object; false when none has it.
		/// </summary>
		internal static bool Send(GameObject go, string message, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && Find(m.GetType(), message, value == null ? 0 : 1) != null)
				{
					received = true;
					Call(m, message, value);
				}
			}
			return received;
		}

		internal static MethodInfo Find(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length == parameters)
						{
							found = m;
							break;
						}
					}
				}
				methods[key] = found;
			}
			return found;
		}

		static void Call(MonoBehaviour m, string message, object value = null)
		{
			MethodInfo method = Find(m.GetType(), message, value == null ? 0 : 1);
			if (method == null)
			{
				return;
			}
			try
			{
				object[] args = null;
				if (value != null)
				{
					Type p = method.GetParameters()[0].ParameterType;
					args = new object[] { p.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p) };
				}
				method.Invoke(m, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, m, message);
			}
		}

		/// <summary>
		/// A script's exception is printed, as the engine's console would, and the frame goes on.
		/// </summary>
		static void Report(Exception e, MonoBehaviour m, string where)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + m.GetType().Name + "." + where + " on " + m.name + ")");
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool quitRequested;
		public static string openedURL;

		/// <summary>
		/// The scene is replaced at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			LoadLevel(Array.IndexOf(Engine.levels, name), name);
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(index, index.ToString());
		}

		static void LoadLevel(int index, string name)
		{
			if (index < 0 || index >= Engine.levels.Length)
			{
				Console.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			quitRequested = true;
			Console.WriteLine("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("Application.OpenURL " + url);
		}
	}

	/// <summary>
	/// Held in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>
	/// Keys, buttons and touches as the host feeds them: Press and Release hold a key or button
	/// by name; Drag gives the next frame one moving touch.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly Dictionary<string, int> downFrame = new Dictionary<string, int>();
		static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		/// <summary>
		/// True only in the first frame that the key is held.
		/// </summary>
		public static bool GetKeyDown(string name)
		{
			int frame;
			return held.Contains(name) && downFrame.TryGetValue(name, out frame) && frame == Time.frameCount;
		}

		public static bool GetButton(string buttonName)
		{
			return held.Contains(buttonName);
		}

		public static void Press(string name)
		{
			if (held.Add(name))
			{
				downFrame[name] = Time.frameCount + 1;
			}
		}

		public static void Release(string name)
		{
			held.Remove(name);
		}

		public static void Drag(float dx, float dy)
		{
			touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, dy) });
		}

		internal static void EndFrame()
		{
			touches.Clear();
		}
	}

	public enum ScreenOrientation
	{
		Portrait,
		LandscapeLeft
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static ScreenOrientation orientation;
	}

	/// <summary>
	/// Each frame's labels, buttons and text areas are kept in shown as (kind, text); a button
	/// returns true once for a click that the host queued on its label.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static readonly List<string[]> shown = new List<string[]>();
		public static readonly List<string> clicks = new List<string>();

		public static void Label(Rect position, string text, string style)
		{
			shown.Add(new string[] { "label", text });
		}

		public static bool Button(Rect position, string text, string style)
		{
			return Pressed(text);
		}

		internal static bool Pressed(string text)
		{
			shown.Add(new string[] { "button", text });
			return clicks.Remove(text);
		}
	}

	public class GUILayoutOption
	{
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect)
		{
		}

		public static void EndArea()
		{
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}

		public static bool Button(string text, string style)
		{
			return GUI.Pressed(text);
		}

		public static string TextArea(string text)
		{
			GUI.shown.Add(new string[] { "textarea", text });
			return text;
		}
	}

	/// <summary>
	/// The game's Resources folder, copied beside the build.
	/// </summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (typeof(T) != typeof(Sprite) || !File.Exists(file))
			{
				return null;
			}
			return new Sprite { name = path } as T;
		}
	}
}

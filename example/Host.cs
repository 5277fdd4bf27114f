using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part of the engine: it loads the scenes of Scenes.cs, runs the stand-in engine's
/// frame loop and turns typed commands into what a player does. Run takes one command line.
/// </summary>
public static class Host
{
	/// <summary>
	/// The fixed frame step, in seconds.
	/// </summary>
	public const double Step = 0.02;

	/// <summary>
	/// Registers the scenes and starts, as the engine does, with scene 0. Every scene load, the
	/// host's or a script's, prints its index and name once it is built.
	/// </summary>
	public static void Start()
	{
		Engine.levels = Scenes.Order;
		Engine.builder = scene =>
		{
			Scenes.Build(scene);
			Console.WriteLine("scene " + Application.loadedLevel + ": " + scene);
		};
		Load(Scenes.Order[0], null);
	}

	/// <summary>
	/// Runs one command; false after quit.
	/// </summary>
	public static bool Run(string line)
	{
		List<string> words = Split(line);
		if (words.Count == 0)
		{
			return true;
		}
		Console.WriteLine("> " + line);
		try
		{
			switch (words[0])
			{
				case "load":
					Load(Word(words, 1), words.Count > 2 ? words[2] : null);
					break;
				case "wait":
					for (long i = (long)Math.Round(Number(Word(words, 1)) / Step); i > 0; i--)
					{
						Engine.Step(Step);
					}
					break;
				case "click":
					Click(Word(words, 1));
					break;
				case "press":
					Input.Press(Word(words, 1));
					break;
				case "release":
					Input.Release(Word(words, 1));
					break;
				case "touch":
					Input.Drag(Number(Word(words, 1)), Number(Word(words, 2)));
					Engine.Step(Step);
					break;
				case "enter":
					if (!Engine.Enter(Find(Word(words, 1)), Find(Word(words, 2))))
					{
						Console.WriteLine("no contact: both must be active and apart");
					}
					break;
				case "exit":
					if (!Engine.Exit(Find(Word(words, 1)), Find(Word(words, 2))))
					{
						Console.WriteLine("no contact: they are not touching");
					}
					break;
				case "call":
					Find(Word(words, 1)).SendMessage(Word(words, 2), words.Count > 3 ? Argument(words[3]) : null);
					break;
				case "show":
					Show(Word(words, 1));
					break;
				case "gui":
					foreach (string[] shown in GUI.shown)
					{
						Console.WriteLine(shown[0] + ": " + shown[1].Replace("\n", "\\n"));
					}
					break;
				case "quit":
					return false;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
		catch (ArgumentException e)
		{
			Console.WriteLine(e.Message);
		}
		return true;
	}

	/// <summary>
	/// Loads a scene as the level select would, with its arguments and name, and runs its first
	/// frame.
	/// </summary>
	static void Load(string scene, string arguments)
	{
		int index = Array.IndexOf(Scenes.Order, scene);
		if (index < 0)
		{
			throw new ArgumentException("no scene named " + scene);
		}
		MadLevel.arguments = arguments;
		MadLevel.currentLevelName = scene;
		Engine.Load(index);
		Engine.Step(Step);
	}

	/// <summary>
	/// A uGUI button by its object's name, else an OnGUI button by its label in the next frame;
	/// then one more frame shows what the click did.
	/// </summary>
	static void Click(string name)
	{
		GameObject go = Named(name);
		if (go != null && go.GetComponent<Button>() != null)
		{
			if (!go.GetComponent<Button>().Click())
			{
				Console.WriteLine(name + " can't be clicked now");
			}
		}
		else
		{
			GUI.clicks.Add(name);
		}
		Engine.Step(Step);
		if (GUI.clicks.Remove(name))
		{
			Console.WriteLine("no button " + name);
		}
		Engine.Step(Step);
	}

	static void Show(string name)
	{
		if (name == "prefs")
		{
			foreach (KeyValuePair<string, object> pref in PlayerPrefs.values)
			{
				Console.WriteLine(pref.Key + " = " + Format(pref.Value));
			}
			return;
		}
		GameObject go = Find(name);
		Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", tag " + go.tag + ", layer " + go.layer
			+ ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform)
			{
				continue;
			}
			StringBuilder line = new StringBuilder("  " + c.GetType().Name);
			FieldInfo enabled = c.GetType().GetField("enabled");
			if (enabled != null)
			{
				line.Append((bool)enabled.GetValue(c) ? " (enabled)" : " (disabled)");
			}
			string separator = ": ";
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
			{
				if (f.DeclaringType != typeof(Object) && f.Name != "enabled")
				{
					line.Append(separator + (f.IsStatic ? "static " : "") + f.Name + "=" + Format(f.GetValue(c)));
					separator = ", ";
				}
			}
			if (c is AudioSource)
			{
				line.Append(separator + "isPlaying=" + Format(((AudioSource)c).isPlaying));
			}
			Console.WriteLine(line);
		}
	}

	static string Format(object value)
	{
		if (value == null)
		{
			return "null";
		}
		if (value is Object)
		{
			return (Object)value ? ((Object)value).name : "destroyed";
		}
		if (value is Array)
		{
			return value.GetType().GetElementType().Name + "[" + ((Array)value).Length + "]";
		}
		if (value is string)
		{
			return "\"" + value + "\"";
		}
		if (value is bool)
		{
			return (bool)value ? "true" : "false";
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The object of that name in the current scene.
	/// </summary>
	public static GameObject Find(string name)
	{
		GameObject go = Named(name);
		if (go == null)
		{
			throw new ArgumentException("no object named " + name);
		}
		return go;
	}

	static GameObject Named(string name)
	{
		foreach (GameObject go in Engine.Objects())
		{
			if (go.name == name)
			{
				return go;
			}
		}
		return null;
	}

	static string Word(List<string> words, int index)
	{
		if (index >= words.Count)
		{
			throw new ArgumentException("missing word " + index + " of " + words[0]);
		}
		return words[index];
	}

	static float Number(string word)
	{
		float value;
		if (!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			throw new ArgumentException("not a number: " + word);
		}
		return value;
	}

	static object Argument(string word)
	{
		int whole;
		float value;
		if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
		{
			return whole;
		}
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			return value;
		}
		return word;
	}

	/// <summary>
	/// Words split at spaces; a word in double quotes may hold spaces.
	/// </summary>
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = null;
		bool quoted = false;
		foreach (char ch in line)
		{
			if (ch == '"')
			{
				quoted = !quoted;
				word = word ?? new StringBuilder();
			}
			else if (ch == ' ' && !quoted)
			{
				if (word != null)
				{
					words.Add(word.ToString());
				}
				word = null;
			}
			else
			{
				word = (word ?? new StringBuilder()).Append(ch);
			}
		}
		if (word != null)
		{
			words.Add(word.ToString());
		}
		return words;
	}
}

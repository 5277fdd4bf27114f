using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example host afresh, as a new run of the game would: no PlayerPrefs,
/// no key held, no attack under way, normal time, no menu visited.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		foreach (string key in new string[] { "Fire1", "Fire2", "Fire3", "space" })
		{
			Input.Release(key);
		}
		PlayerController.attack = PlayerController.attack2 = PlayerController.attack3 = false;
		Time.timeScale = 1;
		Application.quitRequested = false;
		Application.openedURL = null;
		MainMenu.unisc = null;
		gameplay.count = 0;
		Host.Start();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Host.Run(line);
		}
	}

	protected static GameObject Obj(string name)
	{
		return Host.Find(name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Host.Find(name).GetComponent<T>();
	}

	protected static string Text(string name)
	{
		return Get<Text>(name).text;
	}
}

// Stand-in for the Mad Level Manager store package (MadLevelManager): the level's arguments and
// name, which the host sets when it loads a level, and the profile's completion flags, kept in
// PlayerPrefs.
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public static string arguments;
		public static string currentLevelName;
	}

	public static class MadLevelProfile
	{
		public static void SetCompleted(string levelName, bool completed)
		{
			PlayerPrefs.SetInt(levelName + "_completed", completed ? 1 : 0);
		}
	}
}

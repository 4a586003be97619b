// Stand-in for the Unity engine: Application (level loading, the save folder the host sets, links).
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "PlayerData");
		public static int targetFrameRate { get; set; }

		public static void LoadLevel(string name)
		{
			SceneManager.LoadScene(name);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[Application] OpenURL " + url);
		}
	}
}

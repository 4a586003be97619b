// Stand-in for UnityEngine.SceneManagement: scenes are built by code the host registers under their names.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal string sceneName;

		public string name
		{
			get { return sceneName; }
		}
	}

	public static class SceneManager
	{
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string activeScene = "";
		static string pendingScene;

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { sceneName = activeScene };
		}

		//Loads at the end of the frame
		public static void LoadScene(string sceneName)
		{
			pendingScene = sceneName;
		}

		//Destroys every root object not kept by DontDestroyOnLoad, then builds the scene
		public static void LoadNow(string sceneName)
		{
			Action build = scenes[sceneName];
			foreach(GameObject go in GameObject.all.ToArray())
			{
				if(!go.destroyed && go.transform.parent == null && !go.isPrefab && !go.keepOnLoad)
					Engine.Kill(go);
			}
			activeScene = sceneName;
			Engine.Build(build);
		}

		internal static void EndOfFrame()
		{
			if(pendingScene == null)
				return;
			string sceneName = pendingScene;
			pendingScene = null;
			LoadNow(sceneName);
		}

		internal static void Reset()
		{
			scenes.Clear();
			activeScene = "";
			pendingScene = null;
		}
	}
}

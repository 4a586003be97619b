// Stand-in for the Unity engine: Resources, holding what the host registers under a path.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Object> registered = new Dictionary<string, Object>();

		public static void Register(string path, Object obj)
		{
			registered[path] = obj;
		}

		public static Object Load(string path)
		{
			Object obj;
			return registered.TryGetValue(path, out obj) ? obj : null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}

		public static void UnloadUnusedAssets()
		{
		}

		internal static void Reset()
		{
			registered.Clear();
		}
	}
}

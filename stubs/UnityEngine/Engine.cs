// Stand-in for the Unity engine's player loop: the host runs frames with Engine.Frame; scripts get their messages by name, as Unity finds them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<(Object, float)> destroys = new List<(Object, float)>();

		//Scripts waiting for Awake while a scene is being built (null when none is)
		static List<MonoBehaviour> waiting;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		//***************************
		//			HOST
		//***************************

		public static void Frame(float dt)
		{
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;

			List<MonoBehaviour> scripts = LiveScripts();
			foreach(MonoBehaviour script in scripts)
			{
				if(script.live && !script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
			}
			foreach(MonoBehaviour script in scripts)
			{
				if(script.live && script.started)
					Call(script, "Update");
			}
			//Physics runs in scaled time: nothing moves or touches while time is stopped
			if(Time.deltaTime > 0f)
				Physics.Step(Time.deltaTime);
			foreach(MonoBehaviour script in LiveScripts())
			{
				if(script.live && script.started)
					Call(script, "LateUpdate");
			}

			foreach(Invocation invocation in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
			{
				if(invokes.Remove(invocation) && !invocation.target.destroyed)
					Call(invocation.target, invocation.method);
			}

			List<(Object, float)> due = destroys.FindAll(d => d.Item2 <= Time.time);
			destroys.RemoveAll(d => d.Item2 <= Time.time);
			foreach((Object obj, float time) in due)
				Kill(obj);
			SceneManager.EndOfFrame();
			Input.EndFrame();
		}

		//Destroys everything (kept objects and prefabs too) and forgets scenes, resources, saved values read, time and input
		public static void Reset()
		{
			foreach(GameObject go in GameObject.all)
			{
				go.destroyed = true;
				foreach(Component component in go.components)
					component.destroyed = true;
			}
			GameObject.all.Clear();
			invokes.Clear();
			destroys.Clear();
			waiting = null;
			SceneManager.Reset();
			Resources.Reset();
			PlayerPrefs.Reset();
			Time.Reset();
			Input.EndFrame();
			LeanTween.Reset();
		}

		//A prefab is never in the scene: no Awake, Update or finds; its clones are
		public static GameObject CreatePrefab(string name)
		{
			GameObject prefab = new GameObject(name);
			prefab.isPrefab = true;
			return prefab;
		}

		//***************************
		//			LIFECYCLE
		//***************************

		static List<MonoBehaviour> LiveScripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach(GameObject go in GameObject.all)
			{
				foreach(Component component in go.components)
				{
					if(component is MonoBehaviour script && script.live)
						scripts.Add(script);
				}
			}
			return scripts;
		}

		//Brings a script in line with its object's state: Awake once active, then OnEnable/OnDisable with it
		internal static void Refresh(MonoBehaviour script)
		{
			if(script.destroyed)
				return;
			if(!script.gameObject.activeInHierarchy)
			{
				if(script.live)
				{
					script.live = false;
					Call(script, "OnDisable");
				}
				return;
			}
			if(waiting != null)
			{
				waiting.Add(script);
				return;
			}
			if(!script.awoken)
			{
				script.awoken = true;
				Call(script, "Awake");
			}
			if(!script.live && !script.destroyed && script.gameObject.activeInHierarchy)
			{
				script.live = true;
				Call(script, "OnEnable");
			}
		}

		internal static void RefreshTree(GameObject go)
		{
			foreach(Component component in go.components.ToArray())
			{
				if(component is MonoBehaviour script)
					Refresh(script);
			}
			foreach(Transform child in go.transform.children.ToArray())
				RefreshTree(child.gameObject);
		}

		//A scene's objects are all made before any of them gets Awake
		internal static void Build(Action build)
		{
			waiting = new List<MonoBehaviour>();
			build();
			List<MonoBehaviour> built = waiting;
			waiting = null;
			foreach(MonoBehaviour script in built)
				Refresh(script);
		}

		//Calls a script's method by name (private or public, no parameter or one); an exception is logged and the frame goes on, as in Unity
		internal static void Call(MonoBehaviour script, string name, object arg = null)
		{
			Type type = script.GetType();
			MethodInfo method;
			if(!methods.TryGetValue((type, name), out method))
			{
				for(Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == name && m.GetParameters().Length <= 1);
				methods[(type, name)] = method;
			}
			if(method == null)
				return;
			try
			{
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { arg }, null);
			}
			catch(Exception e)
			{
				Debug.LogError(e);
			}
		}

		//Destroys now: OnDisable and OnDestroy, then the object is gone and compares equal to null
		internal static void Kill(Object obj)
		{
			if(obj == null)
				return;
			if(obj is GameObject go)
			{
				go.transform.parentTransform?.children.Remove(go.transform);
				KillTree(go);
			}
			else if(obj is Component component)
			{
				if(component is Transform)
					return;
				KillComponent(component);
				component.gameObject.components.Remove(component);
			}
			else
				obj.destroyed = true;
		}

		static void KillTree(GameObject go)
		{
			foreach(Component component in go.components.ToArray())
				KillComponent(component);
			foreach(Transform child in go.transform.children.ToArray())
				KillTree(child.gameObject);
			go.destroyed = true;
			GameObject.all.Remove(go);
		}

		static void KillComponent(Component component)
		{
			if(component is MonoBehaviour script)
			{
				if(script.live)
				{
					script.live = false;
					Call(script, "OnDisable");
				}
				if(script.awoken)
					Call(script, "OnDestroy");
			}
			component.destroyed = true;
		}
	}
}

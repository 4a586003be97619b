// Stand-in for the Unity engine: GameObject, the named, tagged holder of components, and its finds by name and tag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		//Every GameObject not destroyed (prefabs too), in order of creation
		internal static List<GameObject> all = new List<GameObject>();

		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool isPrefab;
		internal bool keepOnLoad;

		public string tag { get; set; } = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			all.Add(this);
		}

		//A prefab and all under it are never active in the scene
		public bool activeInHierarchy
		{
			get { return active && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : !isPrefab); }
		}

		public void SetActive(bool value)
		{
			if(active == value)
				return;
			active = value;
			Engine.RefreshTree(this);
		}

		//Objects kept by DontDestroyOnLoad are in the "DontDestroyOnLoad" scene, as Unity shows them
		public SceneManagement.Scene scene
		{
			get { return keepOnLoad ? new SceneManagement.Scene { sceneName = "DontDestroyOnLoad" } : SceneManagement.SceneManager.GetActiveScene(); }
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		//***************************
		//			COMPONENTS
		//***************************

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		//A MonoBehaviour gets Awake at once when the object is active; a RectTransform takes the Transform's place
		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.go = this;
			if(component is Transform replacement)
			{
				transform.MoveTo(replacement);
				transform = replacement;
				components[0] = replacement;
				return replacement;
			}
			components.Add(component);
			if(component is MonoBehaviour behaviour)
				Engine.Refresh(behaviour);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach(Component component in components)
			{
				if(component is T found)
					return found;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach(Component component in components)
			{
				if(component is T c)
					found.Add(c);
			}
			return found.ToArray();
		}

		//Messages from physics (OnTriggerEnter, OnCollisionEnter) go to each awoken script of the object
		internal void SendLifecycle(string method, object arg)
		{
			foreach(Component component in components.ToArray())
			{
				if(component is MonoBehaviour behaviour && behaviour.awoken && !behaviour.destroyed)
					Engine.Call(behaviour, method, arg);
			}
		}

		//***************************
		//			FIND
		//***************************

		public static GameObject Find(string name)
		{
			return all.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return all.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}
	}
}

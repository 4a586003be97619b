// Stand-in for the Unity engine: Component and MonoBehaviour (scripts, their Invoke and print).
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return go.transform; }
		}

		public string tag
		{
			get { return go.tag; }
		}

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public T GetComponent<T>()
		{
			return go.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return go.GetComponents<T>();
		}

		public bool CompareTag(string tag)
		{
			return go.CompareTag(tag);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;			//Awake done
		internal bool started;			//Start done
		internal bool live;				//OnEnable done and not undone: gets Update and LateUpdate

		//Calls the method by name after time seconds of scaled time
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, time = Time.time + time });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}

// Stand-in for the Unity engine: UnityEngine.Object, the base of what the engine holds, with Instantiate, Destroy and the scene-wide finds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static Dictionary<Type, List<FieldInfo>> copiedFields = new Dictionary<Type, List<FieldInfo>>();

		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		//A destroyed object compares equal to null, as in Unity
		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : (object)a == b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		//***************************
		//			INSTANTIATE
		//***************************

		public static Object Instantiate(Object original)
		{
			Transform place = (original as GameObject ?? ((Component)original).gameObject).transform;
			return Instantiate(original, place.position, place.rotation);
		}

		//Clones the whole hierarchy, then points references into it at the clone's own parts; Awake runs once all is placed
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CopyTree(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach(KeyValuePair<Object, Object> pair in map)
			{
				if(pair.Key is Component component)
				{
					foreach(FieldInfo field in CopiedFields(component.GetType()))
						field.SetValue(pair.Value, Remap(field.GetValue(component), map));
				}
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.RefreshTree(clone);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.active = source.active;
			map[source] = go;
			for(int i = 0; i < source.components.Count; i++)
			{
				Component component = source.components[i];
				if(i == 0 && component.GetType() == typeof(Transform))
					map[component] = go.transform;
				else if(i == 0)
					map[component] = go.AddComponent(component.GetType());
				else
				{
					Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
					copy.go = go;
					go.components.Add(copy);
					map[component] = copy;
				}
			}
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			if(parent != null)
			{
				go.transform.parentTransform = parent;
				parent.children.Add(go.transform);
			}
			foreach(Transform child in source.transform.children)
				CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		//Unity copies what it serializes: public fields of the game's scripts; the engine's own components keep all they hold
		static List<FieldInfo> CopiedFields(Type type)
		{
			List<FieldInfo> list;
			if(!copiedFields.TryGetValue(type, out list))
			{
				list = new List<FieldInfo>();
				for(Type t = type; t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
				{
					foreach(FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// For the game's scripts the only test is public and not readonly, so a
						// private SerializeField is skipped and a public NonSerialized field is
						// copied, whereas Unity goes by those attributes.
						if(t.Assembly == typeof(Object).Assembly || (field.IsPublic && !field.IsInitOnly))
							list.Add(field);
					}
				}
				copiedFields[type] = list;
			}
			return list;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if(value is Object o)
				return map.TryGetValue(o, out mapped) ? mapped : value;
			if(value is Array array && array.Rank == 1)
			{
				Array copy = (Array)array.Clone();
				if(!array.GetType().GetElementType().IsValueType)
				{
					for(int i = 0; i < copy.Length; i++)
						copy.SetValue(Remap(array.GetValue(i), map), i);
				}
				return copy;
			}
			if(value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach(object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			// Any other reference, such as a serializable class of the game's, is shared by
			// original and clone here, whereas Unity gives the clone its own copy.
			return value;
		}

		//***************************
		//			DESTROY
		//***************************

		//Done at the end of the frame (after t seconds of scaled time)
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroys.Add((obj, Time.time + t));
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.Kill(obj);
		}

		/// <summary>
		/// This stub also marks a child object; Unity keeps only root GameObjects and warns for
		/// others.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).keepOnLoad = true;
		}

		//***************************
		//			FIND
		//***************************

		//Objects and components of the live scene whose object is active
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach(GameObject go in GameObject.all)
			{
				if(!go.activeInHierarchy)
					continue;
				if(go is T g)
					found.Add(g);
				foreach(Component component in go.components)
				{
					if(component is T c)
						found.Add(c);
				}
			}
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}
	}
}

// Stand-in for the Unity engine: Transform (local position, rotation and scale under a parent; world values through the parents) and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			// Here lossyScale is the plain product of the local scales and ignores rotation; Unity
			// derives it from the world matrix, so a rotated parent with non-uniform scale gives
			// other values there.
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			local = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}

		//***************************
		//			HIERARCHY
		//***************************

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 oldPosition = position;
			Quaternion oldRotation = rotation;
			Vector3 oldScale = lossyScale;
			parentTransform?.children.Remove(this);
			parentTransform = parent;
			parent?.children.Add(this);
			if(worldPositionStays)
			{
				position = oldPosition;
				rotation = oldRotation;
				Vector3 scale = parent == null ? Vector3.one : parent.lossyScale;
				localScale = new Vector3(oldScale.x / scale.x, oldScale.y / scale.y, oldScale.z / scale.z);
			}
			Engine.RefreshTree(gameObject);
		}

		//A direct child by name, or a path of names separated by '/'
		public Transform Find(string name)
		{
			Transform found = this;
			foreach(string part in name.Split('/'))
			{
				found = found.children.Find(child => child.name == part);
				if(found == null)
					return null;
			}
			return found;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		//Hands place, parent and children over to the Transform that replaces this one
		internal void MoveTo(Transform replacement)
		{
			replacement.localPosition = localPosition;
			replacement.localRotation = localRotation;
			replacement.localScale = localScale;
			replacement.parentTransform = parentTransform;
			if(parentTransform != null)
				parentTransform.children[parentTransform.children.IndexOf(this)] = replacement;
			replacement.children = children;
			foreach(Transform child in children)
				child.parentTransform = replacement;
			destroyed = true;
		}

		//***************************
		//			MOVE
		//***************************

		//In the object's own axes
		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if(direction != Vector3.zero)
				rotation = Quaternion.LookRotation(direction);
		}
	}

	//UI place: anchoredPosition is the local position (anchors and pivot at the centre)
	public sealed class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Vector3 anchoredPosition3D
		{
			get { return localPosition; }
			set { localPosition = value; }
		}
	}
}

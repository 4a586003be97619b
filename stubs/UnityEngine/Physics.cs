// Stand-in for Unity's physics: rigidbodies, colliders, their enter messages and raycasts, done plainly with world boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;		//Held only: bodies are not turned
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;	//Held only

		//A plain force acts over one physics step of Unity's fixedDeltaTime (0.02)
		public void AddForce(Vector3 force)
		{
			velocity += force / mass * 0.02f;
		}

		public void AddRelativeForce(Vector3 force)
		{
			AddForce(transform.rotation * force);
		}

		public void AddTorque(Vector3 torque)
		{
			angularVelocity += torque / mass * 0.02f;
		}

		public void AddTorque(float x, float y, float z)
		{
			AddTorque(new Vector3(x, y, z));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		//The rigidbody on this object or the nearest parent
		public Rigidbody attachedRigidbody
		{
			get
			{
				for(Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if(body != null)
						return body;
				}
				return null;
			}
		}

		//Centre and half size of the box in the object's own space
		internal virtual void LocalBox(out Vector3 center, out Vector3 half)
		{
			center = Vector3.zero;
			half = Vector3.zero;
		}

		//World box: the local box's corners through scale, rotation and position
		internal void WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 center, half;
			LocalBox(out center, out half);
			Transform t = transform;
			Vector3 scale = t.lossyScale;
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for(int i = 0; i < 8; i++)
			{
				Vector3 c = new Vector3(center.x + ((i & 1) == 0 ? -half.x : half.x), center.y + ((i & 2) == 0 ? -half.y : half.y), center.z + ((i & 4) == 0 ? -half.z : half.z));
				Vector3 p = t.position + t.rotation * new Vector3(c.x * scale.x, c.y * scale.y, c.z * scale.z);
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal override void LocalBox(out Vector3 c, out Vector3 half)
		{
			c = center;
			half = size * 0.5f;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;			//0 = x, 1 = y, 2 = z

		internal override void LocalBox(out Vector3 c, out Vector3 half)
		{
			c = center;
			float along = Math.Max(height * 0.5f, radius);
			half = new Vector3(direction == 0 ? along : radius, direction == 1 ? along : radius, direction == 2 ? along : radius);
		}
	}

	public class Collision
	{
		public Collider collider;
		public Rigidbody rigidbody;

		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		public Transform transform
		{
			get
			{
				Rigidbody body = collider.attachedRigidbody;
				return body != null ? body.transform : collider.transform;
			}
		}
	}

	public static class Physics
	{
		//Collider pairs (both orders) whose boxes overlapped at the last step
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		//Bodies pressing on a still collider at the last step: (body, its collider, the still one)
		static List<(Rigidbody, Collider, Collider)> resting = new List<(Rigidbody, Collider, Collider)>();

		internal static void Step(float dt)
		{
			//Move the bodies: gravity, no motion into what they rest on, then velocity
			Rigidbody[] bodies = Object.FindObjectsOfType<Rigidbody>();
			for(int i = 0; i < bodies.Length; i++)
			{
				if(!bodies[i].isKinematic && bodies[i].useGravity)
					bodies[i].velocity += new Vector3(0f, -9.81f * dt, 0f);
			}
			for(int i = 0; i < resting.Count; i++)
			{
				(Rigidbody body, Collider mine, Collider other) = resting[i];
				if(body != null && mine != null && other != null)
					Stop(body, mine, other);
			}
			for(int i = 0; i < bodies.Length; i++)
			{
				if(!bodies[i].isKinematic)
					bodies[i].transform.position += bodies[i].velocity * dt;
			}

			//Boxes of every live, enabled collider
			Collider[] colliders = Object.FindObjectsOfType<Collider>();
			Vector3[] min = new Vector3[colliders.Length];
			Vector3[] max = new Vector3[colliders.Length];
			for(int i = 0; i < colliders.Length; i++)
			{
				if(colliders[i].enabled)
					colliders[i].WorldBox(out min[i], out max[i]);
			}

			//Pairs that start to overlap, one side with a rigidbody, get the enter messages
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			resting.Clear();
			for(int i = 0; i < colliders.Length; i++)
			{
				for(int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					if(!a.enabled || !b.enabled || !Overlap(min[i], max[i], min[j], max[j]))
						continue;
					Rigidbody bodyA = a.attachedRigidbody;
					Rigidbody bodyB = b.attachedRigidbody;
					if(bodyA == bodyB)
						continue;

					now.Add((a, b));
					now.Add((b, a));
					bool trigger = a.isTrigger || b.isTrigger;
					bool movingA = bodyA != null && !bodyA.isKinematic;
					bool movingB = bodyB != null && !bodyB.isKinematic;
					if(!trigger)
					{
						if(movingA && !movingB)
							resting.Add((bodyA, a, b));
						if(movingB && !movingA)
							resting.Add((bodyB, b, a));
					}
					if(touching.Contains((a, b)))
						continue;

					if(trigger)
					{
						Send(a, "OnTriggerEnter", b);
						Send(b, "OnTriggerEnter", a);
					}
					else if(movingA || movingB)
					{
						Send(a, "OnCollisionEnter", new Collision { collider = b, rigidbody = bodyB });
						Send(b, "OnCollisionEnter", new Collision { collider = a, rigidbody = bodyA });
					}
				}
			}
			touching = now;
		}

		//Messages go to the collider's object and to its rigidbody's object when that is another one
		static void Send(Collider collider, string method, object arg)
		{
			collider.gameObject.SendLifecycle(method, arg);
			Rigidbody body = collider.attachedRigidbody;
			if(body != null && body.gameObject != collider.gameObject)
				body.gameObject.SendLifecycle(method, arg);
		}

		static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax)
		{
			return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
		}

		//The body loses its velocity into the other collider along the axis where their boxes overlap least,
		//and is set back to just touching it (still overlapping a little, so no new enter comes of it)
		static void Stop(Rigidbody body, Collider mine, Collider other)
		{
			Vector3 aMin, aMax, bMin, bMax;
			mine.WorldBox(out aMin, out aMax);
			other.WorldBox(out bMin, out bMax);
			if(!mine.enabled || !other.enabled || !Overlap(aMin, aMax, bMin, bMax))
				return;
			float x = Math.Min(aMax.x - bMin.x, bMax.x - aMin.x);
			float y = Math.Min(aMax.y - bMin.y, bMax.y - aMin.y);
			float z = Math.Min(aMax.z - bMin.z, bMax.z - aMin.z);
			Vector3 v = body.velocity;
			Vector3 shift = Vector3.zero;
			if(x <= y && x <= z)
				Push(ref v.x, ref shift.x, x, bMin.x + bMax.x > aMin.x + aMax.x);
			else if(y <= z)
				Push(ref v.y, ref shift.y, y, bMin.y + bMax.y > aMin.y + aMax.y);
			else
				Push(ref v.z, ref shift.z, z, bMin.z + bMax.z > aMin.z + aMax.z);
			body.velocity = v;
			body.transform.position += shift;
		}

		static void Push(ref float velocity, ref float shift, float depth, bool otherAhead)
		{
			if(otherAhead ? velocity < 0f : velocity > 0f)
				return;
			velocity = 0f;
			shift = (otherAhead ? -1f : 1f) * Math.Max(depth - 0.01f, 0f);
		}

		//Nearest collider box that the ray enters within maxDistance (not those it starts inside)
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			Vector3 d = direction / length;
			Collider[] colliders = Object.FindObjectsOfType<Collider>();
			for(int i = 0; i < colliders.Length; i++)
			{
				if(!colliders[i].enabled)
					continue;
				Vector3 min, max;
				colliders[i].WorldBox(out min, out max);
				float near = float.NegativeInfinity;
				float far = float.PositiveInfinity;
				if(!Slab(origin.x, d.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, d.y, min.y, max.y, ref near, ref far) || !Slab(origin.z, d.z, min.z, max.z, ref near, ref far))
					continue;
				if(near < 0f || near > far || near > maxDistance)
					continue;
				if(hitInfo.collider == null || near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = colliders[i], distance = near };
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float origin, float d, float min, float max, ref float near, ref float far)
		{
			if(d == 0f)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / d;
			float t2 = (max - origin) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return true;
		}
	}
}

// Stand-in for UnityEngine.Bounds, Ray and Rect.
using System;

namespace UnityEngine {
	public struct Bounds {
		public Vector3 center, extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 size { get => extents * 2f; set => extents = value * 0.5f; }
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;

		public bool Contains(Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;

		public bool Intersects(Bounds b) => min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;

		public void Encapsulate(Vector3 p) {
			Vector3 lo = Vector3.Min(min, p), hi = Vector3.Max(max, p);
			center = (lo + hi) * 0.5f;
			extents = (hi - lo) * 0.5f;
		}

		public bool IntersectRay(Ray ray) => IntersectRay(ray, out _);

		// distance is where the ray enters the box (negative when it starts inside)
		public bool IntersectRay(Ray ray, out float distance) {
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float oi = ray.origin[i], di = ray.direction[i], l = min[i], h = max[i];
				if (MathF.Abs(di) < 1e-12f) {
					if (oi < l || oi > h) { distance = 0f; return false; }
					continue;
				}
				float t1 = (l - oi) / di, t2 = (h - oi) / di;
				near = MathF.Max(near, MathF.Min(t1, t2));
				far = MathF.Min(far, MathF.Max(t1, t2));
			}
			distance = near;
			return near <= far && far >= 0f;
		}
	}

	public struct Ray {
		Vector3 dir;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }

		public Vector3 origin { get; set; }
		public Vector3 direction { get => dir; set => dir = value.normalized; }
		public Vector3 GetPoint(float distance) => origin + dir * distance;
	}

	public struct Rect {
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public float x { get; set; }
		public float y { get; set; }
		public float width { get; set; }
		public float height { get; set; }
	}
}

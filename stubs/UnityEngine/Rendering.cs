// Stand-in for Unity's cameras, lights and renderers: they hold what the game sets; nothing is drawn.
using System;

namespace UnityEngine
{
	public class Camera : Component
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;

		//Screen pixels (z: distance ahead of the camera) to world, looking down the camera's forward
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = orthographic ? orthographicSize : position.z * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * halfWidth, (position.y / Screen.height * 2f - 1f) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Light : Component
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public float intensity = 1f;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}

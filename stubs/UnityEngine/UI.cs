// Stand-in for Unity's UI (UnityEngine.UI): texts, images and controls hold what the game sets; nothing is drawn or clicked.
using System;

namespace UnityEngine.UI
{
	public class Graphic : Component
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public bool raycastTarget = true;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Slider : Component
	{
		float m_Value;

		//Kept within the default range, 0 to 1
		public float value
		{
			get { return m_Value; }
			set { m_Value = Math.Clamp(value, 0f, 1f); }
		}
	}
}

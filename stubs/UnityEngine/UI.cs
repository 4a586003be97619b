// Stand-in for Unity's UI (UnityEngine.UI): texts, images and controls hold what the game sets; nothing is drawn or clicked.
using System;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public bool raycastTarget = true;
	}

	public class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
	}

	public class Slider : Selectable
	{
		public float minValue;
		public float maxValue = 1f;
		float m_Value;

		//Kept between minValue and maxValue
		public float value
		{
			get { return m_Value; }
			set { m_Value = Math.Clamp(value, minValue, maxValue); }
		}
	}
}

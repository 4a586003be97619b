// What a scene file would hold for the UI and that the example host reads: a button's click target
// and the screen's touch panel (its event trigger).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The OnClick target of a Button, as "Type.Method", with its argument if it has one ("Type.Method 2")
public class ButtonClick : MonoBehaviour
{
	public string target;

	public static ButtonClick Find(string target)
	{
		return UnityEngine.Object.FindObjectsOfType<ButtonClick>().FirstOrDefault(b => b.target == target && b.gameObject.activeInHierarchy);
	}

	public bool Pressable()
	{
		Button button = GetComponent<Button>();
		return button == null || button.interactable;
	}
}

// The full-screen panel whose event trigger reports presses and releases
public class TouchPanel : MonoBehaviour
{
	public Action<bool> onPress;
}

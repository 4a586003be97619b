// What a scene file would hold for the UI and that the example host reads: a button's click target,
// the screen's touch panel (its event trigger) and the image that covers the screen.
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

	// Interactable, and not under a screen cover that catches raycasts
	public bool Pressable()
	{
		Button button = GetComponent<Button>();
		return (button == null || button.interactable) && !ScreenCover.Covering();
	}
}

// A full-screen image drawn above the UI (the scene's fader): while it catches raycasts, the buttons
// under it get no click
public class ScreenCover : MonoBehaviour
{
	public static bool Covering()
	{
		return UnityEngine.Object.FindObjectsOfType<ScreenCover>().Any(c => c.gameObject.activeInHierarchy && c.GetComponent<Image>().raycastTarget);
	}
}

// The full-screen panel whose event trigger reports presses and releases
public class TouchPanel : MonoBehaviour
{
	public Action<bool> onPress;
}

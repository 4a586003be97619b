// What the Unity editor does when a scene or prefab is laid out: objects, their children and the
// UI, with blank placeholders for art.
using UnityEngine;
using UnityEngine.UI;

public static class Make
{
	// A scene object (a child when parent is given)
	public static GameObject Object(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		return go;
	}

	public static GameObject Prefab(string name, string tag = null)
	{
		GameObject go = Engine.CreatePrefab(name);
		if (tag != null) go.tag = tag;
		return go;
	}

	// A prefab registered for Resources.Load
	public static GameObject Resource(string path, string tag = null)
	{
		GameObject go = Prefab(path.Substring(path.LastIndexOf('/') + 1), tag);
		Resources.Register(path, go);
		return go;
	}

	public static T With<T>(GameObject parent, string name) where T : Component
	{
		return Object(name, parent).AddComponent<T>();
	}

	public static Text Text(GameObject parent, string name, string text = "")
	{
		Text label = With<Text>(parent, name);
		label.text = text;
		return label;
	}

	// A button whose OnClick calls target ("Type.Method")
	public static Button Button(GameObject parent, string name, string target)
	{
		GameObject go = Object(name, parent);
		go.AddComponent<Image>();
		Button button = go.AddComponent<Button>();
		go.AddComponent<ButtonClick>().target = target;
		return button;
	}

	// The menus' sound effects (tag SfxController)
	public static MainMenuSfxController SfxController()
	{
		GameObject go = Object("SfxController", null, "SfxController");
		go.AddComponent<AudioSource>();
		MainMenuSfxController sfx = go.AddComponent<MainMenuSfxController>();
		sfx.sfx_button = Clip("sfx_button");
		sfx.sfx_switchChara = Clip("sfx_switchChara");
		sfx.sfx_unlockChara = Clip("sfx_unlockChara");
		sfx.sfx_earnStar = Clip("sfx_earnStar");
		sfx.sfx_collectCrystals = Clip("sfx_collectCrystals");
		sfx.sfx_buyUpgrade = Clip("sfx_buyUpgrade");
		return sfx;
	}

	// The scene's fader (tag FadeController) on a canvas of its own, or on the given one
	public static FaderScenes Fader(GameObject canvas = null)
	{
		GameObject go = Object("Fader", canvas ?? Object("CanvasFader"), "FadeController");
		go.AddComponent<Image>();
		go.AddComponent<ScreenCover>();
		FaderScenes fader = go.AddComponent<FaderScenes>();
		fader.isMusicPresent = true;
		return fader;
	}

	public static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	public static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = Clip(name + "_" + i);
		return clips;
	}

	// Blank art
	public static Sprite Sprite(string name)
	{
		return new Sprite { name = name };
	}
}

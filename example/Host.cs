// The example host: does Unity's part for the game in src/ (scenes, prefabs, the frame loop and the
// player's input) and reads the commands of README.md, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public static class Host
{
	public const float FrameTime = 1f / 30f;

	//***************************
	//			SCENES
	//***************************

	// Registers every scene and every resource src/ loads
	public static void RegisterAll()
	{
		Prefabs.Register();
		UnityEngine.SceneManagement.SceneManager.RegisterScene("LoadingScene", LoadingScene.Build);
		UnityEngine.SceneManagement.SceneManager.RegisterScene("MainScene", MainScene.Build);
		UnityEngine.SceneManagement.SceneManager.RegisterScene("CharacterSelection", CharacterSelectionScene.Build);
		UnityEngine.SceneManagement.SceneManager.RegisterScene("StreetScene", StreetScene.Build);
		UnityEngine.SceneManagement.SceneManager.RegisterScene("InsideScene", InsideScene.Build);
	}

	// The program's start: the save folder, the scenes, then the first scene
	public static void Start(string dataPath)
	{
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		RegisterAll();
		UnityEngine.SceneManagement.SceneManager.LoadNow("LoadingScene");
	}

	//***************************
	//			COMMANDS
	//***************************

	public static void Run(string line, TextWriter output)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		switch (words[0])
		{
			case "wait":
				Frames((int)Math.Round(Number(words[1]) * 30f));
				break;
			case "key":
				Input.SimulateKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				Frames(1);
				break;
			case "tap":
				Touches(new Vector2(Screen.width / 2f, Screen.height / 2f), Vector2.zero, 1);
				break;
			case "swipe":
				Touches(new Vector2(Screen.width / 2f, Screen.height / 2f), new Vector2(Number(words[1]), 0f), 5);
				break;
			case "drag":
				Touches(new Vector2(Screen.width / 2f, Screen.height / 2f), new Vector2(Number(words[1]), Number(words[2])), 5);
				break;
			case "pinch":
				Pinch(Number(words[1]));
				break;
			case "press":
				Press(words[1], words.Length > 2 ? words[2] : null, output);
				break;
			case "show":
				Show(output);
				break;
			case "prefs":
				foreach (var pair in PlayerPrefs.Entries.OrderBy(p => p.Key, StringComparer.Ordinal))
					output.WriteLine(pair.Key + " = " + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
				break;
			case "pref":
				SetPref(words[1], string.Join(" ", words.Skip(2)));
				break;
			case "load":
				UnityEngine.SceneManagement.SceneManager.LoadNow(words[1]);
				break;
			case "ad":
				Advertisement.NextResult = (ShowResult)Enum.Parse(typeof(ShowResult), words[1]);
				break;
			case "seed":
				UnityEngine.Random.InitState(int.Parse(words[1]));
				break;
			default:
				output.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame(FrameTime);
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	//***************************
	//			INPUT
	//***************************

	// One finger: touches at start, moves by delta over the given frames, and lifts. The scene's
	// touch panel (its event trigger) hears the press, and the release after the lifting frame,
	// unless the fader covers it.
	static void Touches(Vector2 start, Vector2 delta, int moves)
	{
		TouchPanel panel = ScreenCover.Covering() ? null : UnityEngine.Object.FindObjectOfType<TouchPanel>();
		if (panel != null) panel.onPress(true);
		Vector2 position = start;
		Finger(0, position, Vector2.zero, TouchPhase.Began);
		for (int i = 1; i < moves; i++)
		{
			position += delta / (moves - 1);
			Finger(0, position, delta / (moves - 1), TouchPhase.Moved);
		}
		Finger(0, position, Vector2.zero, TouchPhase.Ended);
		if (panel != null) panel.onPress(false);
	}

	static void Finger(int id, Vector2 position, Vector2 delta, TouchPhase phase)
	{
		Input.SimulateTouches(new Touch { fingerId = id, position = position, deltaPosition = delta, deltaTime = FrameTime, phase = phase });
		Frames(1);
	}

	// Two fingers spread apart by distance (negative: pinch together) over five frames
	static void Pinch(float distance)
	{
		TouchPanel panel = ScreenCover.Covering() ? null : UnityEngine.Object.FindObjectOfType<TouchPanel>();
		if (panel != null) panel.onPress(true);
		Vector2 center = new Vector2(Screen.width / 2f, Screen.height / 2f);
		float gap = 300f;
		for (int i = 0; i <= 5; i++)
		{
			TouchPhase phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved;
			float half = (gap + distance * i / 5f) / 2f;
			Vector2 step = new Vector2(i == 0 ? 0f : distance / 10f, 0f);
			Input.SimulateTouches(
				new Touch { fingerId = 0, position = center - new Vector2(half, 0f), deltaPosition = -step, deltaTime = FrameTime, phase = phase },
				new Touch { fingerId = 1, position = center + new Vector2(half, 0f), deltaPosition = step, deltaTime = FrameTime, phase = phase });
			Frames(1);
		}
		float end = (gap + distance) / 2f;
		Input.SimulateTouches(
			new Touch { fingerId = 0, position = center - new Vector2(end, 0f), deltaTime = FrameTime, phase = TouchPhase.Ended },
			new Touch { fingerId = 1, position = center + new Vector2(end, 0f), deltaTime = FrameTime, phase = TouchPhase.Ended });
		Frames(1);
		if (panel != null) panel.onPress(false);
	}

	//***************************
	//			BUTTONS
	//***************************

	// A UI button: the public method of the first active component of that type. A button that is
	// not shown or not interactable can't be pressed; one wired with an argument is found with it.
	static void Press(string target, string argument, TextWriter output)
	{
		ButtonClick wired = ButtonClick.Find(target + " " + argument) ?? ButtonClick.Find(target);
		if (wired == null || !wired.Pressable())
		{
			output.WriteLine("can't press " + target);
			return;
		}
		int dot = target.LastIndexOf('.');
		string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
		MonoBehaviour component = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
			.FirstOrDefault(c => c.GetType().Name == typeName && c.gameObject.activeInHierarchy);
		if (component == null)
		{
			output.WriteLine("no active " + typeName);
			return;
		}
		MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance);
		if (method == null)
		{
			output.WriteLine("no method " + target);
			return;
		}
		ParameterInfo[] parameters = method.GetParameters();
		object[] arguments = parameters.Length == 0 ? new object[0] : new[] { Argument(argument, parameters[0].ParameterType) };
		method.Invoke(component, arguments);
		Frames(1);
	}

	static object Argument(string word, Type type)
	{
		if (type.IsEnum) return Enum.Parse(type, word);
		return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	//***************************
	//			OUTPUT
	//***************************

	// The scene's name, the objects kept across loads, each active Text, Slider and Button, and each
	// playing AudioSource's clip
	static void Show(TextWriter output)
	{
		output.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		output.WriteLine("kept: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Transform>()
			.Where(t => t.parent == null && t.gameObject.scene.name == "DontDestroyOnLoad").Select(t => t.gameObject.name)));
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.gameObject.activeInHierarchy))
			output.WriteLine("text " + text.gameObject.name + ": " + text.text);
		foreach (Slider slider in UnityEngine.Object.FindObjectsOfType<Slider>().Where(s => s.gameObject.activeInHierarchy))
			output.WriteLine("slider " + slider.gameObject.name + ": " + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
		foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.gameObject.activeInHierarchy))
			output.WriteLine("button " + button.gameObject.name + (button.interactable ? "" : " (not interactable)"));
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying && a.clip != null))
			output.WriteLine("music " + source.gameObject.name + ": " + source.clip.name);
	}

	//***************************
	//			SAVE
	//***************************

	// Changes a saved value, keeping its kind, and reloads the game's saved state from it. A new
	// whole number too large for an int (a time in ticks) is saved as text.
	static void SetPref(string key, string value)
	{
		object old;
		PlayerPrefs.Entries.TryGetValue(key, out old);
		int number;
		float real;
		long whole;
		bool text = old is string || (old == null && !int.TryParse(value, out number) && long.TryParse(value, out whole));
		if (!text && !(old is float) && int.TryParse(value, out number)) PlayerPrefs.SetInt(key, number);
		else if (!text && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out real)) PlayerPrefs.SetFloat(key, real);
		else PlayerPrefs.SetString(key, value);
		PlayerPrefs.Save();
		Reinitialize(typeof(PlayerPrefsController));
	}

	// Runs a class's static constructor again, as a fresh start would: reflection's Invoke of it
	// runs it only the first time.
	public static void Reinitialize(Type type)
	{
		DynamicMethod method = new DynamicMethod("Reinitialize", null, Type.EmptyTypes, type.Module, true);
		ILGenerator il = method.GetILGenerator();
		il.Emit(OpCodes.Call, type.TypeInitializer);
		il.Emit(OpCodes.Ret);
		((Action)method.CreateDelegate(typeof(Action)))();
	}
}

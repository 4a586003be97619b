// Runs the program as example/ joins it: a fresh start on its own save folder, then commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TestHost : IDisposable
{
	public readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	public TestHost(params string[] prefs)
	{
		Engine.Reset();
		Directory.CreateDirectory(DataPath);
		Application.persistentDataPath = DataPath;
		for (int i = 0; i + 1 < prefs.Length; i += 2) Host.Run("pref " + prefs[i] + " " + prefs[i + 1], TextWriter.Null);
		Restart();
	}

	// Ends the program and starts it again on the same save, as a second run would
	public void Restart()
	{
		Engine.Reset();
		Type[] types = new[] { typeof(PlayerControl).Assembly, typeof(LeanTween).Assembly }.SelectMany(a => a.GetTypes())
			.Where(t => !t.IsGenericTypeDefinition && t.Namespace != "UnityEngine" && t.Namespace != "UnityEngine.UI" && t.Namespace != "UnityEngine.SceneManagement")
			.OrderBy(t => t == typeof(PlayerPrefsController)).ToArray();
		foreach (FieldInfo field in types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly))
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		foreach (Type type in types.Where(t => t.TypeInitializer != null))
			Host.Reinitialize(type);
		Host.Start(DataPath);
	}

	// Runs commands, one a line, and returns what the program printed
	public string Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (string command in commands) Host.Run(command, output);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(DataPath, true);
	}
}

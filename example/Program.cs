// The program's start: loads LoadingScene, then reads the commands of README.md from standard input.
using System;
using System.IO;

public static class Program
{
	public static void Main(string[] args)
	{
		string dataPath = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PaperRunner");
		Host.Start(dataPath);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Host.Run(line, Console.Out);
		}
	}
}

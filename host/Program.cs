using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: does the Unity player's part on a console. Options:
///   --data DIR        persistentDataPath (saved data, downloaded tables); default ~/.game-data
///   --resources DIR   the Resources folder; default the one beside the program
///   --lang NAME       the system language (English, Korean, ...); default from the environment
///   --seed N          seeds the random numbers
///   --speed F         runs the game clock F times faster than the device clock (a speed hack)
///   FILE              reads the commands from FILE instead of the terminal
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string file = null;
		float speed = 1f;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
			case "--data": Environment.SetEnvironmentVariable("GAME_DATA_PATH", args[++i]); break;
			case "--resources": Environment.SetEnvironmentVariable("GAME_RESOURCES", args[++i]); break;
			case "--lang": Environment.SetEnvironmentVariable("GAME_LANGUAGE", args[++i]); break;
			case "--seed": Environment.SetEnvironmentVariable("GAME_SEED", args[++i]); break;
			case "--speed": speed = float.Parse(args[++i], CultureInfo.InvariantCulture); break;
			default: file = args[i]; break;
			}
		}

		Scene scene = new Scene() { SpeedFactor = speed };
		scene.Start();
		scene.Changes();
		Console.Write(scene.Show());
		TextReader input = file == null ? Console.In : new StreamReader(file);
		string line;
		while (!scene.Quit && (line = input.ReadLine()) != null)
		{
			if (file != null)
				Console.WriteLine("> " + line);
			try
			{
				Console.Write(scene.Run(line));
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is System.Reflection.TargetInvocationException)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
		if (!scene.Quit)
			Application.Quit();
		return 0;
	}
}

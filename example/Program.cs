/*
 * Drives the engine from typed lines on standard input. Main fixes the culture, Start resets the
 * engine, registers both scene builders and loads the main menu, and then each line goes to Run
 * until input ends or Run returns false. A key from press and a click last only one frame, because
 * Engine.Frame clears them after its GUI pass; a key from hold lasts until release.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host: does the engine's part for the game's scripts, starting at the main menu and playing typed commands.
/// </summary>
public static class Program
{
	const string Usage = "commands: frames N | press KEY | hold KEY | release KEY | click X Y | touch X Y | untouch | tilt X Y | background on|off | screen | show NAME | quit";

	public static void Main(string[] args)
	{
		// Parsing and printed vectors then use a dot whatever the machine's locale, so "tilt 0.5
		// 0" reads the same everywhere.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Start(args.Length > 0 ? args[0] : "Android");
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
	}

	// The platform is Android or IPhonePlayer.
	public static void Start(string platform)
	{
		Engine.Reset();
		Application.platform = Enum.Parse<RuntimePlatform>(platform);
		Engine.Builders["Mainmenu"] = Scenes.Mainmenu;
		Engine.Builders["Modern"] = Scenes.Modern;
		Engine.Load("Mainmenu");
	}

	// Carries out one command; false once the game is to end.
	public static bool Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.Length > 0 ? w[0] : "")
			{
				case "quit": return false;
				case "frames":
					// "frames 50" runs up to 50 frames but stops early once a frame calls
					// Application.Quit.
					for (int i = int.Parse(w[1]); i > 0 && !Engine.Quitting; i--)
						Engine.Frame();
					break;
				case "press": Input.Pressed.Add(Enum.Parse<KeyCode>(w[1])); break;
				case "hold": Input.Held.Add(Enum.Parse<KeyCode>(w[1])); break;
				case "release": Input.Held.Remove(Enum.Parse<KeyCode>(w[1])); break;
				case "click": Engine.Click = new Vector2(float.Parse(w[1]), float.Parse(w[2])); break;
				case "touch": Input.touch = new Touch { position = new Vector2(float.Parse(w[1]), float.Parse(w[2])), phase = TouchPhase.Began }; break;
				case "untouch": Input.touch = null; break;
				case "tilt": Input.acceleration = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0); break;
				case "background": Engine.Broadcast("OnApplicationPause", w[1] == "on"); break;
				case "screen": Engine.Lines.ForEach(Console.WriteLine); break;
				case "show":
					// Dropping the first four characters keeps the spaces inside the name, so
					// "show Large Tent1" looks up "Large Tent1".
					string name = line.Trim().Substring(4).Trim();
					GameObject go = GameObject.Find(name);
					Console.WriteLine(go ? name + " at " + go.transform.position + ", angles " + go.transform.eulerAngles : name + " is not in the scene");
					break;
				default: throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// Each of these prints the usage: a missing argument, a bad number, an unknown key
			// name, or an empty or unknown command.
			Console.WriteLine(Usage);
		}
		return !Engine.Quitting;
	}
}

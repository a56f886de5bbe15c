using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program afresh, as a new run, and types commands into it.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut(output);
		typeof(MainMenu).GetField("showAd", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		MainMenu.isQuit = GameUI.IsPause = false;
		EngineScript.throtleValue = EngineScript.brakeValue = 0;
		Program.Start("Android");
	}

	// No callback may have thrown.
	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("Exception", output.ToString());
	}

	// Types the lines and returns what the program printed meanwhile.
	protected string Play(params string[] lines)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string line in lines)
			Program.Run(line);
		return output.ToString().Substring(from);
	}

	protected void ToModern() => Play("click 400 480", "frames 2");

	protected static string Screen() => string.Join("\n", Engine.Lines);

	protected static int Count(string text, string part) => text.Split(part).Length - 1;

	protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	protected static int Mode => ((GameUI)UnityEngine.Object.FindObjectOfType(typeof(GameUI))).Mode;

	// A "Bullet"-tagged body dropped onto the target: one collision.
	protected static void Shoot(string target)
	{
		GameObject shot = new GameObject("Shot") { tag = "Bullet" };
		shot.AddComponent<Collider>();
		shot.AddComponent<Rigidbody>();
		shot.transform.position = GameObject.Find(target).transform.position;
	}
}

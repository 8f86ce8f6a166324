using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as a first start: its own PlayerPrefs file, the scripts' statics and the plug-in's settings as new,
// what is printed kept; a script's exception fails the test, and so does an error that the engine logs.
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.GetTempFileName();
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so this constructor runs before every test.
	/// Console, environment variables and statics are shared by the whole process, which is why
	/// parallel runs are disabled.
	/// </summary>
	protected GameTest()
	{
		Console.SetOut(output);
		Environment.SetEnvironmentVariable("HELI_CHANNEL", null);
		Environment.SetEnvironmentVariable("HELI_REWARD", null);
		// These statics outlive a test, so they are reset here to their first-start values.
		MyAudioSettings.background = MyAudioSettings.soundEffects = 1;
		Game_Manager.isLevel_Continue = false;
		Store_Manager.plane_number = 0;
	}

	protected void Start() => Host.Start(prefs);

	// Quits, saving PlayerPrefs, and starts again.
	protected void Restart()
	{
		Play("quit");
		Start();
	}

	protected static void Play(params string[] lines)
	{
		foreach (var line in lines) Host.Do(line);
	}

	protected static void FlyLevel1() =>
		Play("send Store_Manager select_level_dialogue", "send Main_Menu load_level", "wait 2");

	protected static bool Shown(string name) => GameObject.Find(name) != null;

	protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

	public void Dispose()
	{
		// Console and the prefs file are restored before the assert, so a failing assert still
		// leaves them clean. Any "Error:" printed during the test fails it here.
		Console.SetOut(console);
		File.Delete(prefs);
		Assert.DoesNotContain("Error:", output.ToString());
	}
}

// Stand-in for Unity's small engine types that the game calls: Application, PlayerPrefs, Input, Time, Screen, Mathf, Vector3,
// Debug, AudioListener, AndroidJavaClass.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, Delete }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The load takes place at the end of the frame.
		public static void LoadLevel(int index) => PlayerLoop.levelToLoad = index;

		public static void Quit()
		{
			PlayerPrefs.Save();
			PlayerLoop.hasQuit = true;
		}
	}

	// Kept in a file, a line a key, so that a second start finds the first's progress.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		internal static void Load(string path)
		{
			file = path;
			prefs.Clear();
			if (!File.Exists(path)) return;
			foreach (var fields in File.ReadAllLines(path).Select(line => line.Split('\t', 3)))
				prefs[fields[0]] = fields[1] == "int" ? int.Parse(fields[2]) : fields[2];
		}

		public static void Save() =>
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));

		public static int GetInt(string key) => prefs.TryGetValue(key, out var value) && value is int number ? number : 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key) => prefs.TryGetValue(key, out var value) ? value as string ?? "" : "";
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Input
	{
		// True for the one frame in which the host presses the key.
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == PlayerLoop.keyDown;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) => Math.Min(Math.Max(value, min), max);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		internal static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// Calls the static method of that name on the stand-in class whose full name is the Java class name.
	public class AndroidJavaClass
	{
		readonly Type type;

		public AndroidJavaClass(string className)
		{
			type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
				?? throw new InvalidOperationException("java.lang.ClassNotFoundException: " + className);
		}

		public void CallStatic(string methodName, params object[] args) => type.GetMethod(methodName).Invoke(null, args);

		public T CallStatic<T>(string methodName, params object[] args) => (T)type.GetMethod(methodName).Invoke(null, args);
	}
}

// Does Unity's part for the game: starts it on the menu, then plays typed lines, each followed by at least one frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public const string usage = "lines: send OBJECT METHOD [ARG] | key KEY | set OBJECT VALUE | hit TAG | wait SECONDS | show | quit";

	public static void Main()
	{
		Start("PlayerPrefs.txt");
		Console.WriteLine(usage);
		string line;
		while (!PlayerLoop.hasQuit && (line = Console.ReadLine()) != null)
		{
			try { Do(line); }
			catch (Exception e) { Console.WriteLine(e); }
		}
		PlayerPrefs.Save();
	}

	public static void Start(string prefsFile)
	{
		Scenes.Register();
		PlayerLoop.Boot(prefsFile, 1);
		PlayerLoop.Run(PlayerLoop.frameTime);
	}

	public static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "send":  // a button's click, or the Android plug-in's call-back
				Find(words[1]).SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
				break;
			case "key":
				PlayerLoop.PressKey(Enum.Parse<KeyCode>(words[1]));
				break;
			case "set":  // the player drags a slider
				Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
				break;
			case "hit":  // the physics engine's part: the playing helicopter collides with an object of that tag
				var player = Game_Manager.instance?.player;
				if (!PlayerLoop.objects.Contains(player)) throw new InvalidOperationException("no helicopter is flying");
				var other = PlayerLoop.Prefab(words[1]);
				other.tag = words[1];
				player.SendMessage("OnCollisionEnter", new Collision(other), SendMessageOptions.DontRequireReceiver);
				break;
			case "wait":
				PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			case "quit":
				Application.Quit();
				return;
			case "show":
				foreach (var root in PlayerLoop.objects.Where(o => o.transform.parent == null)) Show(root, 0);
				break;
			default:
				Console.WriteLine(usage);
				break;
		}
		PlayerLoop.Run(PlayerLoop.frameTime);
	}

	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

	static object Argument(string word) =>
		int.TryParse(word, out int number) ? number : bool.TryParse(word, out bool flag) ? flag : word;

	// An active object a line, indented by depth, with what its components show.
	static void Show(GameObject o, int depth)
	{
		if (!o.activeSelf) return;
		var text = o.GetComponent<Text>();
		var slider = o.GetComponent<Slider>();
		var audio = o.GetComponent<AudioSource>();
		Console.WriteLine(new string(' ', 2 * depth) + o.name
			+ (text != null ? ": \"" + text.text + "\"" : "")
			+ (slider != null ? ": " + slider.value.ToString(CultureInfo.InvariantCulture) : "")
			+ (audio != null ? ": " + string.Join(" ", new[] { audio.clip?.name, audio.mute ? "muted" : null, audio.isPlaying ? "playing" : null }.Where(s => s != null)) : ""));
		foreach (Transform child in o.transform) Show(child.gameObject, depth + 1);
	}
}

// Stand-in for Unity's player loop: scenes loaded by index, Awake, Start and Update as Unity runs them, Invoke and coroutines
// on game time, animations, the key of the frame. Its host side (RegisterScene, Boot, Run, PressKey, Prefab, objects) is for the
// program that does Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float frameTime = 0.02f;
		const BindingFlags anyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Invocation { public MonoBehaviour target; public string method; public double due; public float repeat; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public double resumeTime; public long resumeFrame; }

		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static bool building;
		static long frame;
		static double time;
		internal static int levelToLoad = -1;
		internal static KeyCode keyDown;

		// The loaded scene's objects, in the order they were made.
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool hasQuit { get; internal set; }

		public static void RegisterScene(int index, Action build) => scenes[index] = build;

		// Starts the game: PlayerPrefs from their file, then the scene.
		public static void Boot(string prefsFile, int scene)
		{
			hasQuit = false;
			Time.timeScale = 1;
			time = frame = 0;
			levelToLoad = -1;
			PlayerPrefs.Load(prefsFile);
			Load(scene);
		}

		// Runs frames for that many seconds, or until the game quits.
		public static void Run(float seconds)
		{
			for (int i = Math.Max(1, (int)Math.Round(seconds / frameTime)); i > 0 && !hasQuit; i--) Frame();
		}

		// The key is down for the next frame.
		public static void PressKey(KeyCode key) => keyDown = key;

		// An object outside the scene, such as a prefab.
		public static GameObject Prefab(string name)
		{
			var prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		static void Frame()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			time += 0.02 * Time.timeScale;  // frameTime, kept in double so that timed calls fall on their frame
			try
			{
				var scripts = Live().OfType<MonoBehaviour>().ToList();
				foreach (var script in scripts.Where(s => !s.started && Runs(s)))
				{
					script.started = true;
					Call(script, "Start", null);
				}
				foreach (var script in scripts.Where(s => s.started && Runs(s))) Call(script, "Update", null);
				RunInvocations();
				RunRoutines();
				foreach (var animation in Live().OfType<Animation>()) animation.Tick(Time.deltaTime);
			}
			finally { keyDown = KeyCode.None; }
			if (levelToLoad >= 0) Load(levelToLoad);
		}

		static IEnumerable<Component> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();

		static bool Runs(Behaviour script) => script.enabled && script.gameObject.activeInHierarchy;

		// The old scene's objects are gone; the new one's are built, then woken.
		static void Load(int index)
		{
			levelToLoad = -1;
			objects.Clear();
			invocations.Clear();
			routines.Clear();
			Application.loadedLevel = index;
			building = true;
			try { scenes[index](); }
			finally { building = false; }
			foreach (var root in objects.Where(o => o.transform.parent == null).ToList()) Wake(root);
		}

		// Awake, once, on the scripts of an object that is active in the scene, and of those below it.
		internal static void Wake(GameObject gameObject)
		{
			if (building || !gameObject.activeInHierarchy || !objects.Contains(gameObject)) return;
			foreach (var script in gameObject.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
			{
				script.awoken = true;
				Call(script, "Awake", null);
			}
			foreach (var child in gameObject.transform.children.ToList()) Wake(child.gameObject);
		}

		// Calls a method by name, private ones too, with no argument or one; false when the script has none.
		internal static bool Call(MonoBehaviour script, string name, object value)
		{
			var method = script.GetType().GetMethods(anyMethod).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			if (method == null) return false;
			var parameters = method.GetParameters();
			object[] args = parameters.Length == 0 ? null : new[] { value == null ? null : Convert.ChangeType(value, parameters[0].ParameterType) };
			method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat) =>
			invocations.Add(new Invocation { target = target, method = method, due = time + delay, repeat = repeat });

		static void RunInvocations()
		{
			Invocation next;
			while ((next = invocations.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null)
			{
				if (next.repeat > 0) next.due += next.repeat;
				else invocations.Remove(next);
				if (!Call(next.target, next.method, null))
					Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		internal static void StopRoutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

		// Runs a coroutine to its next yield: a WaitForSeconds waits game time, anything else a frame.
		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			var wait = routine.body.Current as WaitForSeconds;
			routine.resumeTime = wait == null ? 0 : time + wait.seconds;
			routine.resumeFrame = wait == null ? frame + 1 : 0;
		}

		static void RunRoutines()
		{
			foreach (var routine in routines.ToList())
			{
				if (!routines.Contains(routine)) continue;
				if (!routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
				else if (frame >= routine.resumeFrame && time >= routine.resumeTime - 1e-6) Step(routine);
			}
		}
	}
}

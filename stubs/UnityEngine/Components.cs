// Stand-in for Unity's components that the game calls: Animation, Camera, AudioSource, AudioClip, Collision.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationState
	{
		public float speed = 1;
		public float time;
		public float length;
		internal bool playing;
	}

	// A state per clip name; a playing state moves its time by its speed and stops, rewound, past either end.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : null;

		// Host side: the clip that the scene gives this animation.
		public void AddClip(string name, float length) => states[name] = new AnimationState { length = length };

		public void Play(string animation) => Play(animation, PlayMode.StopSameLayer);

		public void Play(string animation, PlayMode mode)
		{
			if (!states.ContainsKey(animation))
			{
				Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
				return;
			}
			foreach (var state in states.Values) state.playing = false;
			states[animation].playing = true;
		}

		public bool IsPlaying(string name) => this[name]?.playing == true;

		internal void Tick(float deltaTime)
		{
			foreach (var state in states.Values)
			{
				if (!state.playing) continue;
				state.time += state.speed * deltaTime;
				if (state.time < 0 || state.time > state.length)
				{
					state.playing = false;
					state.time = 0;
				}
			}
		}
	}

	public class Camera : Behaviour { }

	public class AudioClip : Object
	{
		public AudioClip(string name) => this.name = name;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	public class Collision
	{
		public GameObject gameObject { get; }

		public Collision(GameObject other) => gameObject = other;
	}
}

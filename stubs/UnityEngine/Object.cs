// Stand-in for Unity (UnityEngine.Object, GameObject, Component, Transform, Behaviour, MonoBehaviour): written from the game's calls,
// doing the engine's work for real on the player loop of PlayerLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only null converts to false in this stub, whereas Unity's operator also gives false for
		/// destroyed objects.
		/// </summary>
		public static implicit operator bool(Object exists) => !(exists is null);

		// An active copy put into the scene, named as Unity names a copy.
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = original.Copy(original.name + "(Clone)");
			PlayerLoop.Wake(copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			PlayerLoop.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was) PlayerLoop.Wake(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			PlayerLoop.Wake(this);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Calls the method of that name, private ones too, with no argument or one, on every script of this object.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				received |= PlayerLoop.Call(script, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// SendMessage to this object and every active object below it.
		public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			SendMessage(methodName, null, options);
			foreach (var child in transform.children.ToList())
				if (child.gameObject.activeInHierarchy) child.gameObject.BroadcastMessage(methodName, SendMessageOptions.DontRequireReceiver);
		}

		// The first active object of that name in the scene.
		public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal GameObject Copy(string copyName)
		{
			var copy = new GameObject(copyName) { tag = tag, active = active };
			copy.transform.position = transform.position;
			foreach (var component in components.Where(c => !(c is Transform)))
				copy.components.Add(component.CopyTo(copy));
			foreach (var child in transform.children)
				child.gameObject.Copy(child.gameObject.name).transform.SetParent(copy.transform, false);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public void BroadcastMessage(string methodName, SendMessageOptions options) => gameObject.BroadcastMessage(methodName, options);

		internal Component CopyTo(GameObject owner)
		{
			// This is a shallow copy, so fields pointing at the original's objects still point
			// there. Unity's Instantiate instead redirects references inside the copied hierarchy
			// to the copies.
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour script) script.awoken = script.started = false;
			return copy;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// This stub ignores worldPositionStays, while Unity uses it to decide whether the world
		/// position or the local one is kept.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			bool was = gameObject.activeInHierarchy;
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
			if (!was) PlayerLoop.Wake(gameObject);
		}

		// Its children, as Unity's Transform enumerates them.
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field here, so setting it calls no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => PlayerLoop.Schedule(this, methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => PlayerLoop.Schedule(this, methodName, time, repeatRate);

		public void StartCoroutine(IEnumerator routine) => PlayerLoop.StartRoutine(this, routine);

		public void StopAllCoroutines() => PlayerLoop.StopRoutines(this);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}

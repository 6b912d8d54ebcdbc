// A plain stand-in for the Unity engine, not the engine: only the members that the scripts in src/
// call, and the few that the host (the tests and example/) needs to set a scene up and run frames.
// Nothing is drawn or heard: a source only knows whether it plays and whether it is muted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object o)
		{
			return o != null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		// This object's components and those of every object under it; nothing here is inactive.
		public T[] GetComponentsInChildren<T> (bool includeInactive) where T : Component
		{
			return GameObject.Scene.Where (o => o == gameObject || o.transform.IsUnder (transform))
				.SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		// Host side: every object that exists. Clear it to start from an empty scene.
		public static readonly List<GameObject> Scene = new List<GameObject> ();

		internal readonly List<Component> components = new List<Component> ();

		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name)
		{
			return Scene.FirstOrDefault (o => o.name == name);
		}

		// Calls the method of that name, private ones included, on each MonoBehaviour of this object.
		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke (behaviour, null);
			}
		}
	}

	public class Transform : Component
	{
		private Transform parent;

		// Angles add up axis by axis: exact while an object only turns about one axis, as the scripts
		// make it; Self and World space are taken alike.
		public Vector3 localEulerAngles { get; private set; }

		public void SetParent (Transform parent)
		{
			this.parent = parent;
		}

		public void Rotate (Vector3 eulers, Space relativeTo)
		{
			Vector3 a = localEulerAngles;
			localEulerAngles = new Vector3 ((a.x + eulers.x) % 360, (a.y + eulers.y) % 360, (a.z + eulers.z) % 360);
		}

		internal bool IsUnder (Transform ancestor)
		{
			return parent != null && (parent == ancestor || parent.IsUnder (ancestor));
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute;

		public bool isPlaying { get; private set; }

		// Starts the clip over, or from its beginning.
		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public enum Space { World, Self }

	public enum KeyCode { Space }

	public static class Input
	{
		// Host side: the keys pressed in this frame; the host clears it when the frame ends.
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return KeysDown.Contains (key);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}

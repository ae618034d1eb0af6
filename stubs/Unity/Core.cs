// Stand-in for the Unity engine: objects, components, behaviours and their coroutines, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Destroyed at the end of the frame, as Unity does.
		public static void Destroy(Object obj)
		{
			// Only a GameObject is removed at the frame's end; a destroyed component stays on its
			// object here, unlike Unity, which removes it.
			Engine.destroyed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components) {
				if (component is T) return (T)component;
			}
			return null;
		}

		// Calls the named method, private or not, on each of this object's behaviours that has it.
		public void SendMessage(string methodName, object value)
		{
			// A message that no behaviour on the object handles is dropped silently here, whereas
			// Unity by default logs an error for a message with no receiver.
			foreach (Component component in components.ToArray()) {
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null) behaviour.Call(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 forward { get { return rotation * Vector3.forward; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		readonly List<Coroutine> coroutines = new List<Coroutine>();

		// Runs the routine up to its first yield now, and on from there in later frames.
		public void StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			if (coroutine.Step()) coroutines.Add(coroutine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal void StepCoroutines()
		{
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (coroutine.frame < Engine.frame && Engine.time >= coroutine.resumeAt && !coroutine.Step()) {
					coroutines.Remove(coroutine);
				}
			}
		}

		internal void Call(string method, params object[] args)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) {
				// An exception thrown by the called method propagates out of the frame here; Unity
				// logs it and goes on.
				info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : args, null);
			}
		}

		class Coroutine
		{
			public IEnumerator routine;
			public float resumeAt;
			public int frame;

			// WaitForSeconds counts in scaled time; anything else yielded waits one frame.
			public bool Step()
			{
				if (!routine.MoveNext()) return false;
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				resumeAt = Engine.time + (wait == null ? 0 : wait.seconds);
				frame = Engine.frame;
				return true;
			}
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	public class GUIStyle
	{
		public string name = string.Empty;
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log(name + ": sound " + clip.name);
		}

		public void Stop()
		{
			Debug.Log(name + ": audio stopped");
		}
	}

	public class Animation : Component
	{
		public string clip = string.Empty;

		public void Play(string animation)
		{
			if (animation == clip) return;
			clip = animation;
			Debug.Log(name + ": animation " + animation);
		}
	}

	// A flat terrain at its object's height.
	public class Terrain : Component
	{
		public static Terrain activeTerrain;

		public Terrain() { activeTerrain = this; }

		public float SampleHeight(Vector3 worldPosition)
		{
			return transform.position.y;
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

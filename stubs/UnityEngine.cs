// Stand-in for the Unity engine, which is not rebuilt here: only the members the game's scripts call,
// plus the host's side that a scene and the engine would do (AddComponent, SendMessage, Tick).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 { public float x, y, z; }
	public struct Quaternion { public float x, y, z, w; }

	public class Object {
		public string name;
		static float clock;
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)> ();

		public static void Destroy (Object obj, float t = 0f) {
			destroys.Add ((obj, clock + t));
			Tick (0f);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name) { tag = ((GameObject)original).tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Host's side: moves the clock on and carries out the destroys that have come due.
		public static void Tick (float seconds) {
			clock += seconds;
			List<(Object obj, float due)> due = destroys.FindAll (d => d.due <= clock);
			destroys.RemoveAll (d => d.due <= clock);
			foreach ((Object obj, float _) in due) obj.Leave ();
		}

		internal virtual void Leave () { }
	}

	public class GameObject : Object {
		// The live scene, which the host fills and reads.
		public static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; } = new Transform ();

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () where T : class { return components.Find (c => c is T) as T; }

		public static GameObject FindGameObjectWithTag (string tag) { return scene.Find (o => o.tag == tag); }

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		// Host's side: calls the message, private or not, on each component that has it.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke (component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new [] { value }, null);
			}
		}

		internal override void Leave () { scene.Remove (this); }
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }

		internal override void Leave () { gameObject.components.Remove (this); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour { }

	public class Rigidbody : Component { public bool isKinematic; }

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public static class Debug {
		public static void Log (object message) { System.Console.WriteLine (message); }
	}
}

namespace UnityEngine.UI {
	public class Image : MonoBehaviour { public float fillAmount = 1f; }
}

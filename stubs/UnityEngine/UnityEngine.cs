// Stand-in for the Unity engine (UnityEngine), which these machines lack and which is not rebuilt:
// only the members that the game's scripts call, with their behaviour, and nothing is rendered.
// Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object {
		public string name;
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }

		public bool CompareTag (string tag) { return gameObject.CompareTag (tag); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field in this stub: switching it calls no OnEnable or OnDisable, unlike Unity.
		/// Host only checks it before Start and Update.
		/// </summary>
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) {
			Host.invokes.Add (new Host.Timer { script = this, method = methodName, at = Time.time + time });
		}

		public void StartCoroutine (IEnumerator routine) {
			Host.resume (new Host.Timer { script = this, routine = routine });
		}

		public void StartCoroutine (string methodName, object value) {
			StartCoroutine ((IEnumerator)Host.call (this, methodName, value));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
			Host.wake (this);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (component is Behaviour) {
				Host.scripts.Add ((Behaviour)component);
				Host.wake (this);
			}
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponentsInChildren<T> () {
			if (!activeInHierarchy)
				return new T[0];
			return components.OfType<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public bool CompareTag (string tag) { return this.tag == tag; }

		/// <summary>Calls methodName, whatever its access, on each script of this object.</summary>
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				Host.call (script, methodName, value);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			// Gives null when no active object has the tag, even for a tag that is not defined,
			// where Unity throws.
			return Host.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				// Setting parent to null throws here, while Unity moves the object to the scene
				// root.
				value.children.Add (this);
				Host.wake (gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance (Vector3 a, Vector3 b) {
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta)
				return target;
			float f = maxDistanceDelta / distance;
			return new Vector3 (current.x + (target.x - current.x) * f, current.y + (target.y - current.y) * f, current.z + (target.z - current.z) * f);
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class SphereCollider : Collider {
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> parameters = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) { parameters [name] = value; }
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) { Console.WriteLine ("sound: " + clip.name); }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Holds ints only, in memory for the process, while Unity keeps PlayerPrefs on disk across
		/// runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { return GetInt (key, 0); }

		public static int GetInt (string key, int defaultValue) {
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { ints [key] = value; }

		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Time {
		/// <summary>Scaled time: each frame adds its length times timeScale.</summary>
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application {
		/// <summary>
		/// Prints the address instead of opening it, and Quit prints a line instead of ending the
		/// app.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL: " + url); }

		public static void Quit () { Console.WriteLine ("Application.Quit"); }
	}

	public enum KeyCode {
		Escape = 27
	}

	public static class Input {
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
	}
}

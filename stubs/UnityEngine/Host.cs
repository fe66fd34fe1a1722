// Host side of the Unity stand-in: what the engine does around the scripts. It holds the open scene's
// objects, calls Awake, Start and Update, runs Invoke and coroutines in scaled time, holds a key down
// for one frame and loads scenes. The start (example/) gives it the scene builder and the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host {
		internal class Timer {
			public MonoBehaviour script;
			public string method;
			public IEnumerator routine;
			public float at;
		}

		/// <summary>Builds scene n's objects, as its scene file would.</summary>
		public static Action<int> build;
		public static int scene;
		internal static int loading = -1;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Behaviour> scripts = new List<Behaviour> ();
		internal static List<Timer> invokes = new List<Timer> (), routines = new List<Timer> ();

		/// <summary>Ends the open scene and builds scene n.</summary>
		public static void Open (int n) {
			loading = -1;
			scene = n;
			objects.Clear ();
			scripts.Clear ();
			invokes.Clear ();
			routines.Clear ();
			build (n);
		}

		/// <summary>One frame of the given length in seconds: Start where due, Update, then Invoke and coroutines.</summary>
		public static void Step (float seconds) {
			if (loading >= 0)
				Open (loading);
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			for (bool again = true; again;) {
				again = false;
				foreach (Behaviour script in scripts.ToList ()) {
					if (!script.started && running (script)) {
						script.started = again = true;
						call (script, "Start", null);
					}
				}
			}
			foreach (Behaviour script in scripts.ToList ())
				if (script.started && running (script))
					call (script, "Update", null);
			foreach (Timer timer in invokes.Where (t => t.at <= Time.time).ToList ()) {
				invokes.Remove (timer);
				call (timer.script, timer.method, null);
			}
			foreach (Timer timer in routines.Where (t => t.at <= Time.time).ToList ()) {
				routines.Remove (timer);
				resume (timer);
			}
		}

		/// <summary>One frame with the key held down.</summary>
		public static void Press (KeyCode key, float seconds) {
			Input.down.Add (key);
			Step (seconds);
			Input.down.Clear ();
		}

		static bool running (Behaviour script) {
			return script.enabled && script.gameObject.activeInHierarchy;
		}

		internal static void wake (GameObject o) {
			if (!o.activeInHierarchy)
				return;
			foreach (Behaviour script in o.components.OfType<Behaviour> ().Where (s => !s.awoken).ToList ()) {
				script.awoken = true;
				call (script, "Awake", null);
			}
			foreach (Transform child in o.transform.children.ToList ())
				wake (child.gameObject);
		}

		internal static void resume (Timer timer) {
			if (!timer.routine.MoveNext ())
				return;
			WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
			timer.at = Time.time + (wait != null ? wait.seconds : 0);
			routines.Add (timer);
		}

		internal static object call (object target, string method, object value) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			return m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new [] { value }, null);
		}
	}
}

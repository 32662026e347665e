// Stand-in for the part of the Unity engine that the game's scripts call: objects, scripts, the frame,
// input, time, scenes and saved prefs. For the host it adds a frame step, a scene-builder hook and
// input fields. No physics, rendering or sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// A component passed here is added as null, so nothing is removed, unlike Unity, which
		/// destroys the component. A GameObject goes at the end of the frame, as in Unity.
		/// </summary>
		public static void Destroy (Object obj) { Engine.doomed.Add (obj as GameObject); }
		public override string ToString () { return name; }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void Invoke (string methodName, float time) { Engine.invokes.Add ((this, methodName, Time.time + time)); }
		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll (i => i.script == this && i.method == methodName); }
		public static void print (object message) { Debug.Log (message); }

		internal void Call (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			Type p = m.GetParameters ().Select (a => a.ParameterType).FirstOrDefault ();
			object[] args = p == null ? null : new[] { value is IConvertible ? Convert.ChangeType (value, p) : value };
			m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T AddComponent<T> () where T : Component, new() {
			T c = new T { name = name, gameObject = this };
			components.Add (c);
			return c;
		}
		/// <summary>
		/// A message that no script handles is skipped silently here, unlike Unity, which by
		/// default logs an error for a message with no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) b.Call (methodName, value);
		}
		public static GameObject Find (string name) { return Active ().FirstOrDefault (o => o.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Active ().Where (o => o.tag == tag).ToArray (); }
		static IEnumerable<GameObject> Active () { return Engine.objects.Where (o => o.activeSelf); }
	}

	public class Transform : Component {
		public Vector3 position, localEulerAngles;

		/// <summary>
		/// Adds each angle to the Euler angles and wraps them to 0 to 360, unlike Unity, which
		/// composes the rotation as a quaternion about the local axes, so turns about more than one
		/// axis differ.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Vector3 e = localEulerAngles;
			localEulerAngles = new Vector3 (Wrap (e.x + xAngle), Wrap (e.y + yAngle), Wrap (e.z + zAngle));
		}
		static float Wrap (float angle) { return (angle % 360 + 360) % 360; }

		// Undoes the rotation, which turns about z, then x, then y.
		public Vector3 InverseTransformDirection (Vector3 d) {
			double r = Math.PI / 180, y = -localEulerAngles.y * r, x = -localEulerAngles.x * r, z = -localEulerAngles.z * r;
			d = new Vector3 ((float)(d.x * Math.Cos (y) + d.z * Math.Sin (y)), d.y, (float)(d.z * Math.Cos (y) - d.x * Math.Sin (y)));
			d = new Vector3 (d.x, (float)(d.y * Math.Cos (x) - d.z * Math.Sin (x)), (float)(d.y * Math.Sin (x) + d.z * Math.Cos (x)));
			return new Vector3 ((float)(d.x * Math.Cos (z) - d.y * Math.Sin (z)), (float)(d.x * Math.Sin (z) + d.y * Math.Cos (z)), d.z);
		}
	}

	public static class Engine {
		public static string[] levels;
		public static Action<string> build;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();
		internal static List<(MonoBehaviour script, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static string pending;

		public static void Load (string name) {
			if (!levels.Contains (name)) {
				Debug.Log ("error: no scene named " + name);
				return;
			}
			objects.Clear ();
			invokes.Clear ();
			Application.loadedLevel = Array.IndexOf (levels, name);
			Application.loadedLevelName = name;
			build (name);
			Start ();
		}

		public static void Frame () {
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Start ();
			foreach (string m in new[] { "FixedUpdate", "Update", "LateUpdate" })
				if (m != "FixedUpdate" || Time.timeScale > 0)
					foreach (MonoBehaviour b in Scripts ().Where (b => b.started)) b.Call (m);
			foreach (var i in invokes.Where (i => i.due <= Time.time).ToList ()) {
				invokes.Remove (i);
				i.script.Call (i.method);
			}
			objects.RemoveAll (doomed.Contains);
			doomed.Clear ();
			Input.key = null;
			if (Input.touch?.phase == TouchPhase.Ended) Input.touch = null;
			if (Input.touch != null) Input.touch.phase = TouchPhase.Stationary;
			string scene = pending;
			pending = null;
			if (scene != null) Load (scene);
		}

		static void Start () {
			foreach (MonoBehaviour b in Scripts ().Where (b => !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
		}

		static List<MonoBehaviour> Scripts () {
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
		}
	}

	public static class Time {
		public static float deltaTime = 0.02f, time, timeScale = 1;
	}

	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static string key;
		public static Touch touch;

		public static bool GetButton (string buttonName) { return GetAxis (buttonName) != 0; }
		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float value) ? value : 0; }
		public static bool GetKeyDown (string name) { return key == name; }
		/// <summary>
		/// There is at most one touch here, and GetTouch ignores its index, unlike Unity's list of
		/// one touch per finger.
		/// </summary>
		public static int touchCount { get { return touch == null ? 0 : 1; } }
		public static Touch GetTouch (int index) { return touch; }
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool quitting;

		public static void LoadLevel (int index) { Engine.pending = Engine.levels[index]; }
		public static void LoadLevel (string name) { Engine.pending = name; }
		public static void OpenURL (string url) { Debug.Log ("url: " + url); }
		public static void Quit () {
			Debug.Log ("quit");
			quitting = true;
		}
	}

	public static class PlayerPrefs {
		static string file { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Read () {
			return File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=', 2)).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
		}
		public static int GetInt (string key, int defaultValue) { return Read ().TryGetValue (key, out string value) ? int.Parse (value) : defaultValue; }
		public static void SetInt (string key, int value) {
			Dictionary<string, string> prefs = Read ();
			prefs[key] = value.ToString ();
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}
}

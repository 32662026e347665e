// Stand-in for Unity's components and value types that the game's scripts use: they hold what the
// scripts and the host set, with no physics, rendering or sound behind them.
using System;

namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 centerOfMass, velocity;
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class WheelCollider : Collider {
		public float rpm, radius = 0.5f, motorTorque, brakeTorque, steerAngle;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
		public float startSize = 1;
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class Animation : Behaviour {
		public bool isPlaying;
		public bool Play (string animation) { return isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUIStyle { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	/// <summary>
	/// A class here, so the host changes a touch's phase in place; in Unity, Touch is a struct that
	/// GetTouch copies.
	/// </summary>
	public class Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;
		public static float Round (float f) { return (float)Math.Round (f); }
		public static float Clamp (float value, float min, float max) { return Math.Min (Math.Max (value, min), max); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp (t, 0, 1); }
		public static int Max (int a, int b) { return Math.Max (a, b); }
		public static float Sqrt (float f) { return (float)Math.Sqrt (f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		/// <summary>
		/// An exact 180-degree difference gives -180 here, where Unity gives 180.
		/// </summary>
		public static float DeltaAngle (float current, float target) { return ((target - current) % 360 + 540) % 360 - 180; }
		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

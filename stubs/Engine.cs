// Stand-in for Unity's UnityEngine values, services and components that src/ calls (math types,
// Time, PlayerPrefs, Application, Physics, colliders, audio, animation). Unity can't run here.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Degrees, applied Z first, then X, then Y.
		public static Quaternion Euler(float x, float y, float z)
		{
			double h = Math.PI / 360;
			double sx = Math.Sin(x * h), cx = Math.Cos(x * h), sy = Math.Sin(y * h), cy = Math.Cos(y * h);
			double sz = Math.Sin(z * h), cz = Math.Cos(z * h);
			return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Ray
	{
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color green { get { return new Color(0, 1, 0, 1); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		// Nothing is drawn here.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// This stub returns a fixed identifier, while Unity reports the one set in the project's
		/// player settings.
		/// </summary>
		public static string bundleIdentifier { get { return "com.example.bus"; } }

		// The scene is swapped before the next frame.
		public static void LoadLevel(string name) { Host.pendingScene = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation();
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Host.quit = true;
		}

		/// <summary>
		/// This stub only logs the address, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Physics
	{
		// Nearest enabled collider of an active object along the ray; one whose box holds the
		// origin is skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Host.Colliders())
			{
				float distance;
				if (!c.Holds(origin) && c.Hit(origin, direction, out distance) && distance < best)
				{
					best = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// A box of size around its object's position.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>
		/// The box ignores the object's rotation in this stub, unlike Unity, where a box collider
		/// turns with its transform.
		/// </summary>
		float Low(int axis) { return Axis(transform.position, axis) - Axis(size, axis) / 2; }
		float High(int axis) { return Axis(transform.position, axis) + Axis(size, axis) / 2; }
		static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		internal bool Holds(Vector3 p)
		{
			for (int i = 0; i < 3; i++)
				if (Axis(p, i) < Low(i) || Axis(p, i) > High(i))
					return false;
			return true;
		}

		internal bool Overlaps(Collider other)
		{
			for (int i = 0; i < 3; i++)
				if (High(i) <= other.Low(i) || other.High(i) <= Low(i))
					return false;
			return true;
		}

		// Slab test; a zero direction component gives infinities that keep or rule out that axis.
		internal bool Hit(Vector3 origin, Vector3 direction, out float distance)
		{
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float o = Axis(origin, i), d = Axis(direction, i);
				float t1 = (Low(i) - o) / d, t2 = (High(i) - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near * direction.magnitude;
			return near <= far;
		}
	}

	public class CharacterController : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }

		internal override Component Copy()
		{
			Animator copy = (Animator)base.Copy();
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	public class AudioClip : Object
	{
	}

	// Prints what it plays.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() { Debug.Log("Music: " + clip.name); }
		/// <summary>
		/// Stop does nothing in this stub, while Unity halts playback. Play here also throws
		/// NullReferenceException when clip is null, where Unity just plays nothing.
		/// </summary>
		public void Stop() { }
		/// <summary>
		/// This stub ignores volumeScale, while Unity scales the sound's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { Debug.Log("Sound: " + clip.name); }
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class Sprite : Object
	{
	}
}

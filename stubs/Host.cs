// Stand-in for the Unity host: the player loop, scene loading and contact messages, with the few
// host calls that Unity has no name for (register a scene builder, run frames, start afresh).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pendingScene;
		internal static bool quit;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static bool building;
		static double time;
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
			public bool stopped;
		}

		public static bool Quit { get { return quit; } }

		// A fresh play: no objects, scenes or saved values, normal speed.
		public static void Reset()
		{
			objects.Clear();
			scenes.Clear();
			routines.Clear();
			touching.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			pendingScene = Application.loadedLevelName = null;
			quit = false;
			time = frame = 0;
		}

		// The host's view of the scene: every active object.
		public static List<GameObject> ActiveObjects()
		{
			return objects.Where(go => go.activeInHierarchy).ToList();
		}

		// The builder makes the scene's objects when the scene loads.
		public static void RegisterScene(string name, Action builder)
		{
			scenes[name] = builder;
		}

		public static void RunSeconds(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !quit; i--)
				Frame();
		}

		static void Frame()
		{
			if (pendingScene != null)
				Swap();
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			foreach (Behaviour b in Running())
				Begin(b);
			foreach (Behaviour b in Running())
				if (b.enabled && b.gameObject.activeInHierarchy)
				{
					Begin(b);
					Call(b, "Update");
				}
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && time + 1e-5 >= r.resumeAt)
					Step(r);
			Contacts();
		}

		// Every object not kept goes, then the scene's builder runs and its objects wake.
		static void Swap()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.Kept())
					go.Remove();
			int first = objects.Count;
			building = true;
			scenes[name]();
			building = false;
			Application.loadedLevelName = name;
			foreach (GameObject go in objects.Skip(first).ToArray())
				if (go.transform.parent == null && go.activeSelf)
					Activate(go);
		}

		// Awake and OnEnable for an object that has become active, and its active children.
		internal static void Activate(GameObject go)
		{
			if (building)
				return;
			foreach (Component c in go.components.ToArray())
				if (!go.destroyed)
					Wake(c as Behaviour);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Activate(child.gameObject);
		}

		internal static void Wake(Behaviour b)
		{
			if (b == null || building)
				return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled)
				Call(b, "OnEnable");
		}

		static List<Behaviour> Running()
		{
			return ActiveObjects().SelectMany(go => go.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();
		}

		static void Begin(Behaviour b)
		{
			if (!b.started && b.gameObject.activeInHierarchy)
			{
				b.started = true;
				Call(b, "Start");
			}
		}

		internal static IEnumerable<Collider> Colliders()
		{
			return ActiveObjects().SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled);
		}

		// Boxes that start to overlap: OnTriggerEnter to both if either is a trigger, else
		// OnCollisionEnter.
		static void Contacts()
		{
			List<Collider> all = Colliders().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			touching = now;
		}

		// Calls the method, any access, on each component that has it; false when none has.
		internal static bool Send(GameObject go, string method, object value)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
				found |= c is MonoBehaviour && Call(c, method, value);
			return found;
		}

		static bool Call(Component c, string method, object value = null)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
			return true;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { owner = owner, body = body });
		}

		internal static void StopRoutines(MonoBehaviour owner)
		{
			foreach (Routine r in routines.Where(r => r.owner == owner).ToArray())
			{
				r.stopped = true;
				routines.Remove(r);
			}
		}

		// Runs to the next yield; a coroutine of an inactive object ends, as in Unity.
		static void Step(Routine r)
		{
			routines.Remove(r);
			if (r.stopped || !r.owner.gameObject.activeInHierarchy)
				return;
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return;
			}
			if (!more || r.stopped)
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			routines.Add(r);
		}
	}
}

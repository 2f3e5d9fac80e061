// Stand-in for Unity's UnityEngine object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that src/ calls. Unity can't run here; the player
// loop that drives these is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Clones a GameObject with its components and children, placed at position.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// This stub casts the original to GameObject, so passing a component throws
			// InvalidCastException, unlike Unity, which clones the component's object and returns
			// the clone's component.
			GameObject source = (GameObject)original;
			GameObject clone = source.Clone(source.name + "(Clone)", null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (clone.activeInHierarchy)
				Host.Activate(clone);
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// Removal here is immediate, while Unity destroys the object at the end of the frame.
			// This stub also throws for a component, which Unity would remove from its object.
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			go.Remove();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Host.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c))
							return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		// Active only while every parent is active too.
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Host.Activate(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (activeInHierarchy)
				Host.Wake(c as Behaviour);
			return c;
		}

		// Finds an active object by name.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Host.Send(this, methodName, value))
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal GameObject Clone(string cloneName, Transform parent)
		{
			GameObject copy = new GameObject(cloneName);
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components)
				if (c != transform)
					copy.Attach(c.Copy());
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone(child.gameObject.name, copy.transform);
			return copy;
		}

		internal void Remove()
		{
			destroyed = true;
			Host.objects.Remove(this);
			foreach (Transform child in transform.children)
				child.gameObject.Remove();
		}

		internal bool Kept()
		{
			return kept || (transform.parent != null && transform.parent.gameObject.Kept());
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;

		internal override Component Copy()
		{
			Behaviour copy = (Behaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Runs the coroutine to its first yield; the player loop resumes it.
		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartRoutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Host.StopRoutines(this);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	// Positions are world positions; the parent only keeps the hierarchy.
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		// A direct child by name, active or not.
		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.gameObject.name == name)
					return child;
			return null;
		}
	}
}

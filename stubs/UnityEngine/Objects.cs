// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, MonoBehaviour): only what src/ calls, run by the frames of Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Unity's rule: a destroyed object compares equal to null and converts to false.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj)
		{
			if (obj) Engine.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)", source.scene);
			clone.transform.localScale = source.transform.localScale;
			clone.transform.position = position;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is MonoBehaviour) ((MonoBehaviour)copy).awoken = ((MonoBehaviour)copy).started = false;
				clone.Attach(copy);
			}
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, scene;

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) : this(name, false) { }

		// A scene object (a placeholder, or one the host creates) gets blank engine and 2D Toolkit
		// components on first use; one that the code makes with new GameObject does not.
		internal GameObject(string name, bool scene)
		{
			this.name = name;
			this.scene = scene;
			Engine.objects.Add(this);
			Engine.heldNames.Add(name);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public static GameObject Find(string name)
		{
			GameObject found = Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
			if (found == null && !Engine.heldNames.Contains(name)) found = new GameObject(name, true);
			return found;
		}

		public void SetActive(bool value)
		{
			if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Activate(this, value);
		}

		public T GetComponent<T>() where T : Component
		{
			Component c = Engine.Find(this, typeof(T));
			if (ReferenceEquals(c, null) && scene && Engine.IsEngineType(typeof(T))) c = AddComponent(typeof(T));
			return (T)c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className) { return AddComponent(typeof(GameObject).Assembly.GetType(className)); }

		internal Component AddComponent(Type type)
		{
			if (type == typeof(Renderer)) type = typeof(MeshRenderer);
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (ReferenceEquals(Engine.Find(this, r.type), null)) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy) Engine.Enable((MonoBehaviour)c);
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value)) Engine.Error("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
	}

	/// <summary>
	/// Position, scale and rotation (Euler angles); children move and scale with their parent.
	/// </summary>
	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Engine.Scale(parentTransform.lossyScale, localPosition); }
			set { localPosition = parentTransform == null ? value : Engine.Unscale(value - parentTransform.position, parentTransform.lossyScale); }
		}

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Engine.Scale(parentTransform.lossyScale, localScale); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void Rotate(Vector3 eulers) { eulerAngles += eulers; }
		public void Translate(Vector3 translation) { position += translation; }
	}
}

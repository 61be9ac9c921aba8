// Stands in for the engine's object tree; it is not the engine's own code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		static bool isNull(Object o) { return (object)o == null || o.destroyed; }
		/// <summary>A destroyed object counts as null, as src's checks expect.</summary>
		public static bool operator ==(Object a, Object b)
		{
			if (isNull(a) || isNull(b)) return isNull(a) && isNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Only a GameObject can be copied here; a component throws InvalidCastException, where
		/// Unity clones the component along with its object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			return Instantiate(source, source.transform.position, source.transform.rotation);
		}

		/// <summary>Copies the object with its children and their components' public fields (what a scene saves), then
		/// wakes the copies.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = copyTree(source, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Value is Component && !(pair.Value is Transform)) copyFields((Component)pair.Key, (Component)pair.Value, copies);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.wake(copy);
			return copy;
		}

		static GameObject copyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.SetParent(parent);
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (!(c is Transform)) copies[c] = copy.add(c.GetType(), false);
			}
			foreach (Transform child in source.transform.children) copyTree(child.gameObject, copy.transform, copies);
			return copy;
		}

		static void copyFields(Component from, Component to, Dictionary<Object, Object> copies)
		{
			foreach (System.Reflection.FieldInfo f in from.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
			{
				if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				object value = f.GetValue(from);
				Object reference = value as Object;
				if ((object)reference != null && copies.ContainsKey(reference)) value = copies[reference];
				f.SetValue(to, value);
			}
		}

		/// <summary>Done at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.destroyQueue.Add((GameObject)obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null) go = ((Component)target).gameObject;
			go.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keep;
		Transform ownTransform;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			ownTransform = (Transform)add(typeof(Transform), false);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = ownTransform; t != null; t = t.parent)
				{
					if (!t.gameObject.active) return false;
				}
				return !destroyed;
			}
		}

		/// <summary>Inactive objects get no messages and lose their coroutines; activating wakes what never woke.</summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.wake(this);
			else Engine.stopCoroutines();
		}

		internal Component add(Type type, bool wake)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			if (wake && !Engine.building && activeInHierarchy) Engine.awake(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)add(typeof(T), true); }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T) return (T)(object)c;
			}
			return default(T);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		/// <summary>Calls the method on every component that has it.</summary>
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			// The options argument is ignored, so with RequireReceiver a missing method is skipped
			// in silence, where Unity logs an error.
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray()) Engine.call(c, methodName);
		}

		/// <summary>Finds only active objects.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public MonoBehaviour() { }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine); }

		/// <summary>To standard error: the engine's log, not the screen.</summary>
		public static void print(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>Holds the world position; moving an object moves its children with it.</summary>
	public class Transform : Component
	{
		Vector3 worldPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// A plain field: setting it neither turns nor moves the children, unlike Unity, where the
		/// children follow the parent's rotation.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position = child.position + delta;
			}
		}

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }

		public void SetParent(Transform newParent)
		{
			if ((object)parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if ((object)newParent != null) newParent.children.Add(this);
		}

		public Transform GetChild(int index) { return children[index]; }
	}
}

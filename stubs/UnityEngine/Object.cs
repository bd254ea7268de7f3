// Stand-in for the Unity 4 engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that the game's scripts, the other stand-ins and the
// host call. Unity can't be had here; the host in host/ runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		bool destroyed;
		static List<Object> pendingDestroy = new List<Object>();

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A destroyed object tests false and equals null.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = !a, bGone = !b;
			if (aGone || bGone) return aGone && bGone;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>Takes effect at the end of the frame, when the host calls DestroyPending.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) pendingDestroy.Add(obj);
		}

		/// <summary>Host side: carries out the Destroy calls of the frame.</summary>
		public static void DestroyPending()
		{
			List<Object> now = pendingDestroy;
			pendingDestroy = new List<Object>();
			foreach (Object obj in now) obj.DestroyNow();
		}

		internal virtual void DestroyNow() { destroyed = true; }

		/// <summary>Copies a GameObject with its children and components, at the original's world pose.</summary>
		public static Object Instantiate(Object original)
		{
			// Unlike Unity, which also clones the object of a Component passed in and returns the
			// matching component of the clone, this stub takes only a GameObject and throws for
			// anything else.
			GameObject source = original as GameObject;
			if (!source) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject copy = source.CopyTree(null);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		/// <summary>Host side: every live object, in the order they were made.</summary>
		public static readonly List<GameObject> all = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			Attach(new Transform());
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Only the flag changes here; Unity's SetActive also sends OnEnable or OnDisable to the
		/// object's scripts, which this stub never does.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			c.Added();
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type, true)); }

		/// <summary>Finds the class by its name in the loaded assemblies.</summary>
		public Component AddComponent(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type type in assembly.GetTypes())
					if (type.Name == className && typeof(Component).IsAssignableFrom(type))
						return AddComponent(type);
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string className)
		{
			foreach (Component c in components)
				if (c.GetType().Name == className) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T) found.Add((T)c);
			return found.ToArray();
		}

		/// <summary>This object's and its active descendants' components of the type.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			CollectInChildren(type, found);
			return found.ToArray();
		}

		void CollectInChildren(Type type, List<Component> found)
		{
			if (!activeSelf) return;
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) found.Add(c);
			foreach (Transform child in transform)
				child.gameObject.CollectInChildren(type, found);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		/// <summary>Calls the method of that name, private ones included, on each component.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A component without the method is skipped silently here, while Unity by default
				// logs an error when no component receives the message.
				if (method == null) continue;
				method.Invoke(c, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in all)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		internal GameObject CopyTree(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.layer = layer;
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (!(c is Transform)) copy.Attach(c.Copy());
			foreach (Transform child in transform)
				child.gameObject.CopyTree(copy.transform);
			return copy;
		}

		internal override void DestroyNow()
		{
			if (!this) return;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyNow();
			transform.parent = null;
			// Components are dropped without any OnDestroy call, unlike Unity, which sends
			// OnDestroy to the scripts of a destroyed object.
			foreach (Component c in components.ToArray())
				c.DestroyNow();
			all.Remove(this);
			base.DestroyNow();
		}
	}

	public class Component : Object
	{
		GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string className) { return owner.GetComponent(className); }
		public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }

		/// <summary>Runs once the component is on its object.</summary>
		internal virtual void Added() { }

		/// <summary>A shallow copy for Instantiate; the copy is attached to the new object.</summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }

		internal override void DestroyNow()
		{
			if (owner) owner.components.Remove(this);
			base.DestroyNow();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub, so setting it calls no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	/// <summary>The host calls Start, Update and OnGUI of each enabled one on an active object.</summary>
	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 scale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.localToWorldMatrix.MultiplyPoint3x4(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.worldToLocalMatrix.MultiplyPoint3x4(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(localPos, localRot, scale);
				return parentTransform == null ? local : parentTransform.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		/// <summary>Setting a parent keeps the world position, rotation and (as near as it can) scale.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPos = position;
				Quaternion worldRot = rotation;
				Vector3 worldScale = lossyScale;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPos;
				rotation = worldRot;
				Vector3 p = value == null ? Vector3.one : value.lossyScale;
				scale = new Vector3(worldScale.x / p.x, worldScale.y / p.y, worldScale.z / p.z);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		/// <summary>A child by name, or by a path of names split by '/'.</summary>
		public Transform Find(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.children)
					if (child.name == part) { next = child; break; }
				if (next == null) return null;
				current = next;
			}
			return current;
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

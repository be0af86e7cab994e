// Plain stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Scene state is static, as in the engine; Engine.cs runs it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// Only a GameObject can be cloned here; a component passed in fails the cast, unlike
		/// Unity, which clones that component's object and returns the copy's component.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			GameObject clone = Engine.Clone ((GameObject)(Object)original, null);
			Engine.AwakeAll ();
			return (T)(Object)clone;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Engine.Clone ((GameObject)original, null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.AwakeAll ();
			return clone;
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0);
		}

		// Each call schedules its own destroy, t seconds of game time from now.
		public static void Destroy (Object obj, float t)
		{
			if (obj != null)
				Engine.destroys.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (GameObject go in Engine.scene)
				if (go.active)
					foreach (Component c in go.components)
						if (c is T)
							found.Add ((T)c);
			return found.ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool inScene;
		internal bool destroyed;
		internal bool activeSelf = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			inScene = true;
			Engine.scene.Add (this);
		}

		// Active when it and all its parents are.
		public bool active
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set { activeSelf = value; }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		/// <summary>
		/// Adds the component only, unlike Unity, which runs Awake at once on a script added to an
		/// active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Matches the whole name only, where Unity also reads slashes as a path through parents.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.scene)
				if (go.name == name && go.active)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			GameObject[] found = FindGameObjectsWithTag (tag);
			return found.Length > 0 ? found [0] : null;
		}

		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject go in Engine.scene)
				if (go.tag == tag && go.active)
					found.Add (go);
			return found.ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		// Runs the named method on the invoke pass once `time` seconds of game time have passed.
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Invocation (this, methodName, Time.time + time));
		}

		// Calls the script's method of that name, if it has one; an exception is logged, as the
		// engine does, and the frame goes on.
		internal void Send (string methodName, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.LogError (GetType ().Name + "." + methodName + ": " + e.InnerException);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent
		{
			get { return parentTransform; }
			// Keeps the local position and rotation, so the object moves in the world with its new
			// parent; Unity's parent setter keeps the world ones instead.
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.Inverse () * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : parent.rotation.Inverse () * value; }
		}

		// The scripts only turn about y, so only y is read back (0 to 360).
		public Vector3 eulerAngles
		{
			get {
				Quaternion q = rotation;
				float y = (float)(Math.Atan2 (q.y, q.w) * 360 / Math.PI);
				return new Vector3 (0, y < 0 ? y + 360 : y, 0);
			}
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public void Translate (Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 TransformDirection (float x, float y, float z)
		{
			return rotation * new Vector3 (x, y, z);
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type)
		{
		}
	}
}

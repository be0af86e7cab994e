// Plain stand-in for the Unity engine: the host side that runs the scene. The host registers the
// scenes, sets the screen and each frame's input, and calls Frame; tests call Reset first.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour behaviour;
			public string method;
			public float time;

			public Invocation (MonoBehaviour behaviour, string method, float time)
			{
				this.behaviour = behaviour;
				this.method = method;
				this.time = time;
			}
		}

		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Invocation> invokes = new List<Invocation> ();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static string pendingLevel;
		static List<KeyValuePair<BoxCollider, BoxCollider>> overlaps = new List<KeyValuePair<BoxCollider, BoxCollider>> ();

		public static void RegisterScene (string name, Action build)
		{
			scenes [name] = build;
		}

		// Takes an object and its children out of the scene: a prefab is never found, updated or
		// counted, only cloned.
		public static GameObject Prefab (GameObject go)
		{
			scene.Remove (go);
			go.inScene = false;
			foreach (Transform child in go.transform.children)
				Prefab (child.gameObject);
			return go;
		}

		public static void Reset ()
		{
			scene.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			scenes.Clear ();
			overlaps.Clear ();
			pendingLevel = null;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.Set (new Touch[0]);
			Application.loadedLevelName = null;
			Application.quitRequested = false;
			PlayerPrefs.Unload ();
		}

		// One frame: Awake for what is new, Start for what has not started, Update, due invokes,
		// the engine's own steps, due destroys, then a pending level load.
		public static void Frame (float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			AwakeAll ();
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && Live (b)) {
					b.started = true;
					b.Send ("Start");
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && Live (b))
					b.Send ("Update");
			foreach (Invocation i in invokes.ToArray ())
				if (i.time <= Time.time) {
					invokes.Remove (i);
					if (i.behaviour.gameObject.inScene && i.behaviour.gameObject.components.Contains (i.behaviour))
						i.behaviour.Send (i.method);
				}
			foreach (GameObject go in scene.ToArray ())
				if (go.active) {
					NavMeshAgent agent = go.GetComponent<NavMeshAgent> ();
					if (agent != null && agent.enabled)
						agent.Walk ();
					ParticleEmitter emitter = go.GetComponent<ParticleEmitter> ();
					if (emitter != null && emitter.emit)
						emitter.Emit ();
				}
			Triggers ();
			foreach (KeyValuePair<Object, float> d in destroys.ToArray ())
				if (d.Value <= Time.time) {
					destroys.Remove (d);
					DestroyNow (d.Key);
				}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in scene.ToArray ())
					DestroyNow (go);
				overlaps.Clear ();
				Application.loadedLevelName = level;
				scenes [level] ();
				AwakeAll ();
			}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject go in scene)
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						found.Add ((MonoBehaviour)c);
			return found;
		}

		static bool Live (MonoBehaviour b)
		{
			return b.enabled && b.gameObject.inScene && b.gameObject.active && b.gameObject.components.Contains (b);
		}

		internal static void AwakeAll ()
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.awoken && b.gameObject.inScene && b.gameObject.active) {
					b.awoken = true;
					b.Send ("Awake");
				}
		}

		internal static void SendToScripts (GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour)
					((MonoBehaviour)c).Send (message, arg);
		}

		// The enabled box colliders of active scene objects.
		internal static List<BoxCollider> Boxes ()
		{
			List<BoxCollider> found = new List<BoxCollider> ();
			foreach (GameObject go in scene)
				if (go.active)
					foreach (Component c in go.components)
						if (c is BoxCollider && ((BoxCollider)c).enabled)
							found.Add ((BoxCollider)c);
			return found;
		}

		internal static GameObject Clone (GameObject original, Transform parent)
		{
			GameObject go = new GameObject (parent == null ? original.name + " (Clone)" : original.name);
			go.tag = original.tag;
			go.activeSelf = original.activeSelf;
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components)
				if (!(c is Transform)) {
					Component copy = c.Copy ();
					copy.gameObject = go;
					if (copy is MonoBehaviour) {
						((MonoBehaviour)copy).awoken = false;
						((MonoBehaviour)copy).started = false;
					}
					go.components.Add (copy);
				}
			foreach (Transform child in original.transform.children)
				Clone (child.gameObject, go.transform);
			return go;
		}

		static void DestroyNow (Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				if (c.gameObject.components.Remove (c) && c is MonoBehaviour && ((MonoBehaviour)c).awoken)
					((MonoBehaviour)c).Send ("OnDestroy");
				return;
			}
			if (go.destroyed)
				return;
			go.destroyed = true;
			go.inScene = false;
			scene.Remove (go);
			foreach (Component c in go.components)
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
					((MonoBehaviour)c).Send ("OnDestroy");
			foreach (Transform child in go.transform.children.ToArray ())
				DestroyNow (child.gameObject);
		}

		// A trigger box and another box whose boxes start to overlap tell the scripts of both.
		static void Triggers ()
		{
			List<BoxCollider> boxes = Boxes ();
			List<KeyValuePair<BoxCollider, BoxCollider>> now = new List<KeyValuePair<BoxCollider, BoxCollider>> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes [i].isTrigger || boxes [j].isTrigger) && boxes [i].Overlaps (boxes [j])) {
						KeyValuePair<BoxCollider, BoxCollider> pair = new KeyValuePair<BoxCollider, BoxCollider> (boxes [i], boxes [j]);
						now.Add (pair);
						// Only OnTriggerEnter is sent, once when a pair starts to overlap, and no
						// Rigidbody is needed. Unity also sends OnTriggerStay and OnTriggerExit,
						// and it sends trigger messages only when one of the two objects has a
						// Rigidbody.
						if (!overlaps.Contains (pair)) {
							SendToScripts (boxes [i].gameObject, "OnTriggerEnter", boxes [j]);
							SendToScripts (boxes [j].gameObject, "OnTriggerEnter", boxes [i]);
						}
					}
			overlaps = now;
		}
	}
}

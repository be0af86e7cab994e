// Plain stand-in for the Unity engine: the components the scripts use. They hold state; the little
// the engine does with them (agents walking, particles reaching colliders) is done in its plainest
// form. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	// A blank placeholder for art.
	public class Texture : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		// Inside the inset, placed from the object's position on the screen.
		public bool HitTest (Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains (screenPosition);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public Vector2 pixelOffset;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag ("MainCamera")) {
					Camera camera = go.GetComponent<Camera> ();
					if (camera != null && camera.enabled)
						return camera;
				}
				return null;
			}
		}

		// Orthographic: from the camera, shifted by the point's offset from the screen centre.
		public Ray ScreenPointToRay (Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 offset = new Vector3 ((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray (transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);

		static float Axis (Vector3 v, int axis)
		{
			return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		}

		internal bool Overlaps (BoxCollider other)
		{
			Vector3 a = transform.position + center;
			Vector3 b = other.transform.position + other.center;
			for (int axis = 0; axis < 3; axis++)
				if (Mathf.Abs (Axis (a, axis) - Axis (b, axis)) >= (Axis (size, axis) + Axis (other.size, axis)) / 2)
					return false;
			return true;
		}

		// How far along the ray it enters the box (axis-aligned), or -1: missed, or starts inside.
		internal float Enter (Vector3 origin, Vector3 direction)
		{
			Vector3 c = transform.position + center;
			float enter = float.MinValue;
			float exit = float.MaxValue;
			for (int axis = 0; axis < 3; axis++) {
				float o = Axis (origin, axis);
				float d = Axis (direction, axis);
				float low = Axis (c, axis) - Axis (size, axis) / 2;
				float high = Axis (c, axis) + Axis (size, axis) / 2;
				if (d == 0) {
					if (o < low || o > high)
						return -1;
				} else {
					float t1 = (low - o) / d;
					float t2 = (high - o) / d;
					enter = System.Math.Max (enter, System.Math.Min (t1, t2));
					exit = System.Math.Min (exit, System.Math.Max (t1, t2));
				}
			}
			return enter > exit || enter < 0 ? -1 : enter;
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	public class MeshRenderer : Component
	{
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		// Nothing moves the body: the force only changes its velocity, as an impulse.
		public void AddForce (Vector3 force)
		{
			velocity = velocity + force / mass;
		}

		public void AddForce (Vector3 force, ForceMode mode)
		{
			AddForce (force);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		Dictionary<string, int> ints = new Dictionary<string, int> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}

		public void SetInteger (string name, int value)
		{
			ints [name] = value;
		}

		public int GetInteger (string name)
		{
			int value;
			return ints.TryGetValue (name, out value) ? value : 0;
		}

		internal override Component Copy ()
		{
			Animator copy = (Animator)base.Copy ();
			copy.bools = new Dictionary<string, bool> (bools);
			copy.ints = new Dictionary<string, int> (ints);
			return copy;
		}
	}

	// No nav mesh: the agent walks its object straight to the destination.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 target;
		bool walking;

		public Vector3 destination
		{
			get { return target; }
			set {
				target = value;
				walking = true;
			}
		}

		public void Stop ()
		{
			walking = false;
		}

		internal void Walk ()
		{
			if (!walking)
				return;
			Vector3 way = target - transform.position;
			float step = speed * Time.deltaTime;
			if (way.Length () <= step) {
				transform.position = target;
				walking = false;
			} else
				transform.position = transform.position + way * (step / way.Length ());
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public Vector3 localVelocity;
		public Vector3 worldVelocity;
		public float minEnergy;
		public float maxEnergy;
		public float maxEmission;

		// The particles reach maxEnergy × speed: each other active object with a collider within
		// that reach is hit once.
		public void Emit ()
		{
			if (!gameObject.inScene || !gameObject.active)
				return;
			float reach = maxEnergy * (localVelocity.Length () + worldVelocity.Length ());
			List<GameObject> hit = new List<GameObject> ();
			foreach (BoxCollider box in Engine.Boxes ())
				if (box.gameObject != gameObject && !hit.Contains (box.gameObject) && Vector3.Distance (box.transform.position, transform.position) <= reach)
					hit.Add (box.gameObject);
			foreach (GameObject other in hit)
				Engine.SendToScripts (gameObject, "OnParticleCollision", other);
		}
	}
}

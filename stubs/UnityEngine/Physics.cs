// Plain stand-in for the Unity engine: rays against box colliders (3D, axis-aligned) and against
// the rects of 2D box colliders (a tap test).
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo);
		}

		// The nearest box the ray enters.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			direction = direction / direction.Length ();
			foreach (BoxCollider box in Engine.Boxes ()) {
				float distance = box.Enter (origin, direction);
				if (distance >= 0 && (hitInfo.transform == null || distance < hitInfo.distance)) {
					hitInfo.transform = box.transform;
					hitInfo.distance = distance;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public static class Physics2D
	{
		// The enabled 2D box of an active object whose rect holds the origin.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D ();
			foreach (GameObject go in Engine.scene)
				if (go.active) {
					BoxCollider2D box = go.GetComponent<BoxCollider2D> ();
					Vector3 p = go.transform.position;
					if (box != null && box.enabled && Mathf.Abs (origin.x - p.x) <= box.size.x / 2 && Mathf.Abs (origin.y - p.y) <= box.size.y / 2) {
						hit.collider = box;
						return hit;
					}
				}
			return hit;
		}
	}
}

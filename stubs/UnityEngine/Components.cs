// Stand-in for the Unity engine (it is not rebuilt here): the components the scripts use and the
// assets they point at. There is no physics simulation: a Rigidbody only keeps its velocity, which
// forces change, and contacts come from the host (Engine.Contact).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class GUITexture : Component
	{
		public Color color = Color.white;
	}

	public class FixedJoint : Component
	{
	}

	public class Animator : Component
	{
		// A new array each time, so a copy made by Instantiate keeps its own.
		internal string[] triggers = new string[0];

		public void SetTrigger(string name)
		{
			triggers = triggers.Append(name).ToArray();
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;

		// Distance from a point to the collider's surface, 0 inside it.
		internal virtual float Distance(Vector3 point)
		{
			return (point - transform.position).magnitude;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override float Distance(Vector3 point)
		{
			return Math.Max(0, base.Distance(point) - radius);
		}
	}

	// Its box is aligned with the world axes.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override float Distance(Vector3 point)
		{
			Vector3 d = point - transform.position;
			return new Vector3(Outside(d.x, size.x), Outside(d.y, size.y), Outside(d.z, size.z)).magnitude;
		}

		static float Outside(float d, float size)
		{
			return Math.Max(0, Math.Abs(d) - size / 2);
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public enum ForceMode
	{
		Force,
		Impulse
	}

	// Mass 1; a force acts for one frame, an impulse at once; a kinematic body takes neither.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if(!isKinematic)
				velocity += mode == ForceMode.Impulse ? force : force * Engine.FrameTime;
		}

		// Pushes away from a point `upwardsModifier` below the centre, weaker with the distance to
		// the body's collider.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Collider shape = GetComponent<Collider>();
			float distance = shape != null ? shape.Distance(explosionPosition) : (transform.position - explosionPosition).magnitude;
			Vector3 from = explosionPosition - new Vector3(0, upwardsModifier, 0);
			AddForce((transform.position - from).normalized * explosionForce * Math.Max(0, 1 - distance / explosionRadius));
		}
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c => c.Distance(position) <= radius).ToArray();
		}

		// The ray goes into the screen (+z); the nearest collider under its origin is hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			hitInfo.collider = Colliders().Where(c => c.Distance(new Vector3(ray.origin.x, ray.origin.y, c.transform.position.z)) == 0)
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
			return hitInfo.collider != null;
		}

		static IEnumerable<Collider> Colliders()
		{
			return Engine.Active().SelectMany(o => o.components.OfType<Collider>());
		}
	}

	// Orthographic, looking into the screen; the screen shows 2 * orthographicSize world units high.
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Engine.Active().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		Vector3 View { get { return new Vector3(2 * orthographicSize * Screen.width / Screen.height, 2 * orthographicSize, 1); } }

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x - 0.5f) * View.x, p.y + (position.y - 0.5f) * View.y, p.z + position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3((d.x / View.x + 0.5f) * Screen.width, (d.y / View.y + 0.5f) * Screen.height, d.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(position), new Vector3(0, 0, 1));
		}
	}
}

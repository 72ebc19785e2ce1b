// Stand-in for the Unity engine's physics and navigation (colliders, rays, rigidbodies, the character
// controller, the nav mesh agent): plain kinematics, no physics engine. Colliders are axis-aligned
// boxes, the ground is the plane y = 0 and the nav mesh is open space.
using System;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public virtual Bounds bounds { get { return new Bounds(transform.position, new Vector3(1, 1, 1)); } }
	}

	public class BoxCollider : Collider {
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
		public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public class CharacterController : Collider {
		public bool isGrounded { get; private set; }
		public override Bounds bounds { get { return new Bounds(transform.position, new Vector3(1, 2, 1)); } }

		public void Move(Vector3 motion) {
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0f;
			if (isGrounded) p.y = 0f;
			transform.position = p;
		}
	}

	public class Rigidbody : Component {
		Vector3 velocity;
		public bool useGravity { get; set; } = true;

		// A force acts on a mass of 1 for one physics step of 0.02 s.
		public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }

		internal override void Tick(float dt) {
			if (useGravity) velocity.y -= 9.81f * dt;
			transform.position = transform.position + velocity * dt;
		}
	}

	public class NavMeshAgent : Behaviour {
		bool hasDestination;
		Vector3 target;
		public float speed = 3.5f;
		public bool autoBraking = true;

		public Vector3 destination {
			get { return hasDestination ? target : transform.position; }
			set { target = value; hasDestination = true; }
		}
		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public float remainingDistance { get { return Vector3.Distance(transform.position, destination); } }

		// Walks straight toward the destination at its speed while enabled.
		internal override void Tick(float dt) {
			float left = remainingDistance;
			if (!enabled || left < 1e-5f) return;
			transform.position = left <= speed * dt ? destination : transform.position + (destination - transform.position) / left * (speed * dt);
		}
	}

	public static class Physics {
		// The nearest collider whose bounds the ray enters within maxDistance; a collider that holds
		// the ray's origin is passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			float best = maxDistance;
			Vector3 dir = direction.normalized;
			foreach (var c in Host.objects.Where(o => o.live).SelectMany(o => o.components.OfType<Collider>())) {
				Bounds b = c.bounds;
				if (!b.Contains(origin) && b.IntersectRay(origin, dir, out float d) && d <= best) {
					best = d;
					hitInfo = new RaycastHit { collider = c, distance = d };
				}
			}
			return hitInfo.collider != null;
		}
	}
}

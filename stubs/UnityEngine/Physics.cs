// Stand-in for Unity's physics (Rigidbody, colliders, Physics queries, collision data, NavMeshAgent): no gravity, no collision detection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1
	}

	public enum RigidbodyConstraints
	{
		None = 0
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		// Sum of the ForceMode.Force pushes, applied at the next fixed step.
		Vector3 _force;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic)
			{
				return;
			}
			if (mode == ForceMode.Impulse)
			{
				velocity += force / mass;
			}
			else
			{
				_force += force;
			}
		}

		public void MovePosition(Vector3 position)
		{
			// The transform moves at once here, where Unity applies MovePosition during the next
			// physics step.
			transform.position = position;
		}

		void FixedUpdate()
		{
			float dt = Time.fixedDeltaTime;
			if (isKinematic)
			{
				_force = Vector3.zero;
				return;
			}
			velocity += _force / mass * dt;
			_force = Vector3.zero;
			transform.position += velocity * dt;
			velocity *= Math.Max(0f, 1f - drag * dt);
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
	}

	public static class Physics
	{
		static readonly List<Collider[]> _ignored = new List<Collider[]>();

		// Enabled colliders of active objects whose position lies within radius of position.
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> hits = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (c.enabled && c.gameObject.activeInHierarchy && Vector3.Distance(c.transform.position, position) <= radius)
				{
					hits.Add(c);
				}
			}
			return hits.ToArray();
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			if (collider1 == null || collider2 == null)
			{
				throw new ArgumentNullException(collider1 == null ? "collider1" : "collider2");
			}
			int i = Find(collider1, collider2);
			if (ignore && i < 0)
			{
				_ignored.Add(new Collider[] { collider1, collider2 });
			}
			else if (!ignore && i >= 0)
			{
				_ignored.RemoveAt(i);
			}
		}

		public static bool GetIgnoreCollision(Collider collider1, Collider collider2)
		{
			return Find(collider1, collider2) >= 0;
		}

		static int Find(Collider a, Collider b)
		{
			_ignored.RemoveAll(p => p[0] == null || p[1] == null);
			for (int i = 0; i < _ignored.Count; i++)
			{
				Collider[] p = _ignored[i];
				if ((ReferenceEquals(p[0], a) && ReferenceEquals(p[1], b)) || (ReferenceEquals(p[0], b) && ReferenceEquals(p[1], a)))
				{
					return i;
				}
			}
			return -1;
		}
	}

	// What OnCollisionEnter receives; the host builds one for the object that was hit.
	public class Collision
	{
		public Collision(GameObject other, Vector3 relativeVelocity = default(Vector3))
		{
			gameObject = other;
			collider = other != null ? other.GetComponent<Collider>() : null;
			this.relativeVelocity = relativeVelocity;
		}

		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject != null ? gameObject.transform : null; } }
		public Collider collider { get; private set; }
		public Vector3 relativeVelocity { get; set; }
	}

	// What OnControllerColliderHit receives; the host builds one for the object that was hit.
	public class ControllerColliderHit
	{
		public ControllerColliderHit(GameObject other)
		{
			gameObject = other;
			collider = other != null ? other.GetComponent<Collider>() : null;
		}

		public GameObject gameObject { get; private set; }
		public Collider collider { get; private set; }
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		/// <summary>
		/// A fixed true here, where Unity reports whether the agent is actually placed on a
		/// NavMesh.
		/// </summary>
		public bool isOnNavMesh { get { return true; } }

		Vector3 _destination;
		bool _hasDestination;

		public Vector3 destination
		{
			get { return _hasDestination ? _destination : transform.position; }
			set { SetDestination(value); }
		}

		public bool SetDestination(Vector3 target)
		{
			_destination = target;
			_hasDestination = true;
			return true;
		}

		void Update()
		{
			if (_hasDestination)
			{
				// The agent slides in a straight line at full speed, with no path, acceleration or
				// stopping distance, unlike Unity's agent.
				transform.position = Vector3.MoveTowards(transform.position, _destination, speed * Time.deltaTime);
			}
		}
	}
}

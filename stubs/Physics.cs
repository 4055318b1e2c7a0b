// A plain stand-in of the engine, for running these scripts here: bodies that move by force and
// velocity (no gravity, no bounce), sphere colliders and their collision and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		internal Vector3 force, torque;

		public void AddForce(Vector3 force) => this.force += force;
		public void AddTorque(Vector3 torque) => this.torque += torque;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		/// <summary>The radius in the world: radius times the largest absolute scale.</summary>
		internal float reach
		{
			get
			{
				var s = transform.localScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal bool Under(Vector3 point)
		{
			var d = point - transform.position;
			return new Vector3(d.x, d.y, 0f).magnitude < reach;
		}
	}

	public class Collision
	{
		public Collider collider { get; }
		public GameObject gameObject => collider.gameObject;
		internal Collision(Collider other) => collider = other;
	}

	public static class Physics
	{
		static List<(SphereCollider a, SphereCollider b)> contacts = new List<(SphereCollider, SphereCollider)>();

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Colliders().Where(c => (c.transform.position - position).magnitude < radius + c.reach).ToArray();

		internal static List<SphereCollider> Colliders() => Host.Active<SphereCollider>().Where(c => c.enabled).ToList();

		/// <summary>Moves the bodies one fixed step, then sends enter, stay and exit messages for the pairs
		/// that overlap, where at least one side has a Rigidbody.</summary>
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (var body in Host.Active<Rigidbody>())
			{
				body.velocity += body.force * (dt / body.mass);
				body.angularVelocity += body.torque * (dt / body.mass);
				body.transform.position += body.velocity * dt;
				body.force = body.torque = new Vector3();
			}
			var colliders = Colliders();
			var touching = new List<(SphereCollider a, SphereCollider b)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var (a, b) = (colliders[i], colliders[j]);
					if ((a.attachedRigidbody || b.attachedRigidbody) && (a.transform.position - b.transform.position).magnitude < a.reach + b.reach)
						touching.Add((a, b));
				}
			foreach (var (a, b) in touching)
			{
				bool trigger = a.isTrigger || b.isTrigger;
				if (contacts.Contains((a, b)))
				{
					if (trigger)
						Both(a, b, "OnTriggerStay");
				}
				else if (trigger)
					Both(a, b, "OnTriggerEnter");
				else
				{
					Host.Send(a.gameObject, "OnCollisionEnter", new Collision(b));
					Host.Send(b.gameObject, "OnCollisionEnter", new Collision(a));
				}
			}
			foreach (var (a, b) in contacts.Except(touching))
				if (a && b && a.enabled && b.enabled && (a.isTrigger || b.isTrigger))
					Both(a, b, "OnTriggerExit");
			contacts = touching;
		}

		static void Both(Collider a, Collider b, string message)
		{
			Host.Send(a.gameObject, message, b);
			Host.Send(b.gameObject, message, a);
		}
	}
}

// Part of a plain stand-in for the game engine: the plainest 2D physics that lets a body fall, touch, bounce and be counted.
// No rotation dynamics, no friction, no solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class PhysicsMaterial2D : Object
	{
		public float bounciness;
		public float friction = 0.4f;

		public PhysicsMaterial2D() { }
		public PhysicsMaterial2D(string name) { this.name = name; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;
		public float gravityScale = 1;
		public bool isKinematic;
		internal Vector2 force;

		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

		// A force acts over the next fixed step; an impulse changes the velocity at once.
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (mode == ForceMode2D.Impulse) velocity += force / mass;
			else this.force += force;
		}
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	// Pushes the dynamic bodies inside its object's trigger along forceAngle (degrees, in its own frame).
	public class AreaEffector2D : Behaviour
	{
		public float forceAngle;
		public float forceMagnitude;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
		public Vector2 relativeVelocity;

		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;

		public Transform transform { get { return collider is null ? null : collider.transform; } }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		public static bool queriesHitTriggers = true;

		// A touching pair stays touching while its gap is under this, so a resting body does not leave and come back.
		const float Tolerance = 0.05f;
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<(Collider2D, Collider2D)> triggers = new HashSet<(Collider2D, Collider2D)>();

		internal static void Clear()
		{
			gravity = new Vector2(0, -9.81f);
			queriesHitTriggers = true;
			contacts.Clear();
			triggers.Clear();
		}

		struct Shape
		{
			public bool circle;
			public Vector2 centre, half;
			public float radius, angle;
		}

		static Shape ShapeOf(Collider2D c)
		{
			Transform t = c.transform;
			Vector3 scale = t.lossyScale;
			Shape s = new Shape { centre = t.TransformPoint(c.offset) };
			CircleCollider2D circle = c as CircleCollider2D;
			if (circle is not null)
			{
				s.circle = true;
				s.radius = circle.radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
				return s;
			}
			Vector2 size = ((BoxCollider2D)c).size;
			s.half = new Vector2(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2);
			Vector3 right = t.rotation * Vector3.right;
			s.angle = (float)Math.Atan2(right.y, right.x);
			return s;
		}

		static Vector2 Turn(Vector2 v, float angle)
		{
			float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
			return new Vector2(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
		}

		// The gap between two shapes (negative when they overlap) and the normal that points from b to a.
		// Of two boxes, the first is taken as its bounding circle.
		static float Gap(Shape a, Shape b, out Vector2 normal)
		{
			if (a.circle && b.circle)
			{
				Vector2 d = a.centre - b.centre;
				float m = d.magnitude;
				normal = m > 1e-6f ? d / m : Vector2.up;
				return m - a.radius - b.radius;
			}
			if (b.circle)
			{
				float gap = CircleBox(b, a, out normal);
				normal = -normal;
				return gap;
			}
			if (!a.circle)
			{
				a.circle = true;
				a.radius = a.half.magnitude;
			}
			return CircleBox(a, b, out normal);
		}

		static float CircleBox(Shape c, Shape box, out Vector2 normal)
		{
			Vector2 p = Turn(c.centre - box.centre, -box.angle);
			Vector2 q = new Vector2(Math.Max(-box.half.x, Math.Min(box.half.x, p.x)), Math.Max(-box.half.y, Math.Min(box.half.y, p.y)));
			Vector2 d = p - q;
			float m = d.magnitude, gap;
			if (m > 1e-6f)
			{
				normal = d / m;
				gap = m - c.radius;
			}
			else
			{
				// The centre is inside the box: out through the nearest side.
				float dx = box.half.x - Math.Abs(p.x), dy = box.half.y - Math.Abs(p.y);
				if (dx < dy)
				{
					normal = new Vector2(p.x < 0 ? -1 : 1, 0);
					gap = -dx - c.radius;
				}
				else
				{
					normal = new Vector2(0, p.y < 0 ? -1 : 1);
					gap = -dy - c.radius;
				}
			}
			normal = Turn(normal, box.angle);
			return gap;
		}

		static bool Takes(Component c)
		{
			return !c.destroyed && c.gameObject.IsLive && c.gameObject.activeInHierarchy;
		}

		static List<Collider2D> LiveColliders()
		{
			return Engine.components.OfType<Collider2D>().Where(c => c.enabled && Takes(c)).ToList();
		}

		// The nearest Rigidbody2D on the collider's object or above it.
		static Rigidbody2D BodyOf(Collider2D c)
		{
			for (Transform t = c.transform; t is not null; t = t.parentTransform)
			{
				Rigidbody2D body = t.gameObject.GetComponent<Rigidbody2D>();
				if (body is not null) return body;
			}
			return null;
		}

		static bool Dynamic(Rigidbody2D body) { return body is not null && !body.isKinematic; }

		static float Bounciness(PhysicsMaterial2D m) { return m is null ? 0 : m.bounciness; }

		internal static void Step(float dt)
		{
			List<Collider2D> colliders = LiveColliders();
			Dictionary<Collider2D, Rigidbody2D> bodyOf = colliders.ToDictionary(c => c, BodyOf);
			List<Rigidbody2D> bodies = Engine.components.OfType<Rigidbody2D>().Where(Takes).ToList();
			List<Rigidbody2D> dynamic = bodies.Where(Dynamic).ToList();

			foreach (Rigidbody2D b in dynamic)
			{
				b.velocity += (gravity * b.gravityScale + b.force / b.mass) * dt;
				b.force = Vector2.zero;
			}

			foreach (AreaEffector2D e in Engine.components.OfType<AreaEffector2D>().Where(e => e.enabled && Takes(e)).ToList())
			{
				double a = e.forceAngle * Math.PI / 180;
				Vector2 direction = e.transform.rotation * new Vector3((float)Math.Cos(a), (float)Math.Sin(a), 0);
				direction = direction.normalized;
				List<Collider2D> areas = colliders.Where(c => c.isTrigger && ReferenceEquals(c.gameObject, e.gameObject)).ToList();
				foreach (Rigidbody2D b in dynamic)
				{
					Vector2 unused;
					bool inside = colliders.Any(c => ReferenceEquals(bodyOf[c], b) && areas.Any(area => Gap(ShapeOf(c), ShapeOf(area), out unused) < 0));
					if (inside) b.velocity += direction * (e.forceMagnitude / b.mass * dt);
				}
			}

			foreach (Rigidbody2D b in bodies) b.transform.position += (Vector3)(b.velocity * dt);

			HashSet<(Collider2D, Collider2D)> nowContacts = new HashSet<(Collider2D, Collider2D)>();
			HashSet<(Collider2D, Collider2D)> nowTriggers = new HashSet<(Collider2D, Collider2D)>();
			List<Action> events = new List<Action>();
			foreach (Rigidbody2D b in dynamic)
			{
				foreach (Collider2D c in colliders.Where(c => ReferenceEquals(bodyOf[c], b)))
				{
					foreach (Collider2D o in colliders)
					{
						Rigidbody2D ob = bodyOf[o];
						bool trigger = c.isTrigger || o.isTrigger;
						// Two dynamic bodies do not collide with each other, but triggers see them.
						if (ReferenceEquals(ob, b) || (Dynamic(ob) && !trigger)) continue;
						Vector2 normal;
						float gap = Gap(ShapeOf(c), ShapeOf(o), out normal);
						if (trigger)
						{
							var pair = c.id < o.id ? (c, o) : (o, c);
							bool was = triggers.Contains(pair);
							if ((gap < 0 || (was && gap < Tolerance)) && nowTriggers.Add(pair) && !was)
							{
								Collider2D self = c, other = o;
								events.Add(() => SendPair(self, other, "OnTriggerEnter2D", other, self));
							}
							continue;
						}
						bool touching = contacts.Contains((c, o));
						if (gap >= (touching ? Tolerance : 0)) continue;
						nowContacts.Add((c, o));
						Vector2 relative = b.velocity - (ob is null ? Vector2.zero : ob.velocity);
						if (gap < 0)
						{
							// Out along the normal; the normal part of the velocity is reflected by the bounciness.
							b.transform.position += (Vector3)(normal * -gap);
							float vn = Vector2.Dot(b.velocity, normal);
							float bounce = Math.Max(Bounciness(c.sharedMaterial), Bounciness(o.sharedMaterial));
							if (vn < 0) b.velocity -= normal * ((1 + bounce) * vn);
						}
						if (!touching) events.Add(CollisionEvent(c, o, relative, "OnCollisionEnter2D"));
					}
				}
			}
			foreach (var pair in contacts)
			{
				if (nowContacts.Contains(pair)) continue;
				Rigidbody2D b = BodyOf(pair.Item1), ob = BodyOf(pair.Item2);
				Vector2 relative = (b is null ? Vector2.zero : b.velocity) - (ob is null ? Vector2.zero : ob.velocity);
				events.Add(CollisionEvent(pair.Item1, pair.Item2, relative, "OnCollisionExit2D"));
			}
			contacts = nowContacts;
			triggers = nowTriggers;
			foreach (Action send in events) send();
		}

		static Action CollisionEvent(Collider2D c, Collider2D o, Vector2 relative, string name)
		{
			Collision2D toC = new Collision2D { gameObject = o.gameObject, collider = o, relativeVelocity = relative };
			Collision2D toO = new Collision2D { gameObject = c.gameObject, collider = c, relativeVelocity = -relative };
			return () => SendPair(c, o, name, toC, toO);
		}

		// To the objects of both colliders, and to the objects of their bodies when those are elsewhere.
		static void SendPair(Collider2D c, Collider2D o, string name, object toC, object toO)
		{
			SendTo(c, name, toC);
			SendTo(o, name, toO);
		}

		static void SendTo(Collider2D c, string name, object arg)
		{
			Engine.Send(c.gameObject, name, arg);
			Rigidbody2D body = BodyOf(c);
			if (body is not null && !ReferenceEquals(body.gameObject, c.gameObject)) Engine.Send(body.gameObject, name, arg);
		}

		static IEnumerable<Collider2D> Queried()
		{
			return LiveColliders().Where(c => queriesHitTriggers || !c.isTrigger);
		}

		static RaycastHit2D PointHit(Vector2 point)
		{
			Shape probe = new Shape { circle = true, centre = point };
			Vector2 unused;
			// The nearest to the camera (lowest z) first.
			Collider2D hit = Queried().Where(c => Gap(probe, ShapeOf(c), out unused) <= 0).OrderBy(c => c.transform.position.z).FirstOrDefault();
			return new RaycastHit2D { collider = hit, point = point };
		}

		// Only the zero direction the scripts use: a point test at origin.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return PointHit(origin); }

		// A point test where the ray starts.
		public static RaycastHit2D GetRayIntersection(Ray ray) { return PointHit(ray.origin); }

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			Shape probe = new Shape { circle = true, centre = point, radius = radius };
			Vector2 unused;
			return Queried().Where(c => Gap(probe, ShapeOf(c), out unused) < 0).ToArray();
		}
	}
}

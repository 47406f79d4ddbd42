// Stand-in for the Unity engine: plain 2D physics. Box, circle and polygon colliders (a polygon
// by its bounds; a box meets a circle in its own turned frame), scaled with their transform. Dynamic bodies take velocity, forces and gravity
// and stop on solid colliders; triggers and collisions follow Unity's Rigidbody2D rule.
using System;
using System.Collections.Generic;

namespace UnityEngine
{

    /// <summary>
    /// There is no mass here: AddForce collects the force and Step adds it to the velocity as if
    /// the mass were 1, which is Unity's default. Unity divides the force by the body's mass.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool isKinematic;
        internal Vector2 force;
        public void AddForce(Vector2 f) { force += f; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent) { Rigidbody2D rb = t.gameObject.GetComponent<Rigidbody2D>(); if (rb != null) return rb; }
                return null;
            }
        }

        internal virtual Vector3 Center { get { return transform.position; } }
        internal Vector3 Scale { get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), 1); } }
        internal virtual bool IsCircle { get { return false; } }
        internal virtual float Radius { get { return 0; } }
        internal virtual Vector2 LocalSize { get { return new Vector2(1, 1); } }

        // The world box that the collider fills (the bounds of a rotated box).
        public Bounds bounds
        {
            get
            {
                Vector3 c = Center;
                if (IsCircle) return new Bounds(c, new Vector3(Radius * 2, Radius * 2, 0));
                Vector3 s = Scale;
                float ex = LocalSize.x * s.x / 2, ey = LocalSize.y * s.y / 2;
                float a = transform.rotation.eulerAngles.z * Mathf.Deg2Rad;
                float cos = Math.Abs((float)Math.Cos(a)), sin = Math.Abs((float)Math.Sin(a));
                return new Bounds(c, new Vector3(2 * (cos * ex + sin * ey), 2 * (sin * ex + cos * ey), 0));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 LocalSize { get { return size; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override bool IsCircle { get { return true; } }
        internal override float Radius { get { Vector3 s = Scale; return radius * Math.Max(s.x, s.y); } }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
        internal override Vector2 LocalSize { get { Bounds b = PointBounds(); return new Vector2(b.extents.x * 2, b.extents.y * 2); } }
        internal override Vector3 Center { get { return transform.TransformPoint(PointBounds().center); } }

        Bounds PointBounds()
        {
            Vector2 min = points[0], max = points[0];
            foreach (Vector2 p in points) { min = new Vector2(Math.Min(min.x, p.x), Math.Min(min.y, p.y)); max = new Vector2(Math.Max(max.x, p.x), Math.Max(max.y, p.y)); }
            return new Bounds((min + max) / 2, max - min);
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        // The body's object where the collider has one, as in Unity.
        public GameObject gameObject { get { Rigidbody2D rb = collider.attachedRigidbody; return rb != null ? rb.gameObject : collider.gameObject; } }
    }

    /// <summary>
    /// Carries only the collider. Unity's hit also gives the point, normal, distance and fraction.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Fixed here, while Unity's Physics2D.gravity is a settable property with this value as
        /// its default.
        /// </summary>
        static readonly Vector2 gravity = new Vector2(0, -9.81f);

        static HashSet<(Collider2D, Collider2D)> triggers = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider2D, Collider2D)> collisions = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset() { triggers.Clear(); collisions.Clear(); }

        static List<Collider2D> Colliders()
        {
            List<Collider2D> list = new List<Collider2D>();
            foreach (GameObject g in Engine.ActiveSceneObjects())
                foreach (Component c in g.components) if (c is Collider2D col && col.enabled && !col.isDestroyed) list.Add(col);
            return list;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a.IsCircle && b.IsCircle) return (a.Center - b.Center).sqrMagnitude2D() < (a.Radius + b.Radius) * (a.Radius + b.Radius);
            if (a.IsCircle || b.IsCircle)
            {
                Collider2D circle = a.IsCircle ? a : b, box = a.IsCircle ? b : a;
                Bounds bb = box.bounds; Vector3 c = circle.Center - bb.center, half = bb.extents;
                if (box is BoxCollider2D)
                {
                    // A box is tested in its own frame: the circle's centre turned back by the box's rotation.
                    float angle = -box.transform.rotation.eulerAngles.z * Mathf.Deg2Rad, cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
                    c = new Vector3(c.x * cos - c.y * sin, c.x * sin + c.y * cos, 0);
                    half = new Vector3(box.LocalSize.x * box.Scale.x / 2, box.LocalSize.y * box.Scale.y / 2, 0);
                }
                float dx = c.x - Mathf.Clamp(c.x, -half.x, half.x), dy = c.y - Mathf.Clamp(c.y, -half.y, half.y);
                return dx * dx + dy * dy < circle.Radius * circle.Radius;
            }
            // Two non-circle colliders meet when their axis-aligned world boxes overlap, so two
            // turned boxes can touch here where Unity, which tests the real shapes, finds a gap.
            Bounds ab = a.bounds, b2 = b.bounds;
            return ab.min.x < b2.max.x && b2.min.x < ab.max.x && ab.min.y < b2.max.y && b2.min.y < ab.max.y;
        }

        static float sqrMagnitude2D(this Vector3 v) { return v.x * v.x + v.y * v.y; }

        internal static bool Contains(Collider2D c, Vector2 p)
        {
            if (c.IsCircle) return (new Vector3(p.x, p.y, 0) - c.Center).sqrMagnitude2D() <= c.Radius * c.Radius;
            Bounds b = c.bounds;
            return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y;
        }

        // The front-most enabled collider under a point (nearest the camera, then the newest).
        internal static Collider2D PickAt(Vector3 point)
        {
            Collider2D best = null;
            foreach (Collider2D c in Colliders())
                if (Contains(c, point) && (best == null || c.transform.position.z <= best.transform.position.z)) best = c;
            return best;
        }

        static (Collider2D, Collider2D) Key(Collider2D a, Collider2D b)
        {
            return a.id < b.id ? (a, b) : (b, a);
        }

        internal static void Step(float dt)
        {
            List<Collider2D> all = Colliders();
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

            // Bodies move by their velocity; dynamic ones also take gravity and forces and stop on solid colliders.
            foreach (GameObject g in new List<GameObject>(Engine.ActiveSceneObjects()))
            {
                Rigidbody2D rb = g.GetComponent<Rigidbody2D>();
                if (rb == null) continue;
                bool dynamic = !rb.isKinematic;
                if (dynamic) { rb.velocity += (gravity * rb.gravityScale + rb.force) * dt; }
                rb.force = Vector2.zero;
                if (rb.velocity.x == 0 && rb.velocity.y == 0) continue;
                List<Collider2D> own = all.FindAll(c => !c.isTrigger && c.attachedRigidbody == rb);
                MoveAxis(rb, new Vector3(rb.velocity.x * dt, 0, 0), dynamic, own, all, touching);
                MoveAxis(rb, new Vector3(0, rb.velocity.y * dt, 0), dynamic, own, all, touching);
            }

            HashSet<(Collider2D, Collider2D)> nowTriggers = new HashSet<(Collider2D, Collider2D)>();
            // Sweep along x: each collider's box is worked out once a step.
            Bounds[] boxes = all.ConvertAll(c => c.bounds).ToArray();
            Collider2D[] sorted = all.ToArray();
            Array.Sort(boxes, sorted, Comparer<Bounds>.Create((a, b) => a.min.x.CompareTo(b.min.x)));
            for (int i = 0; i < sorted.Length; i++)
            {
                Collider2D a = sorted[i];
                float maxX = boxes[i].max.x;
                for (int j = i + 1; j < sorted.Length && boxes[j].min.x < maxX; j++)
                {
                    Collider2D b = sorted[j];
                    Rigidbody2D ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
                    if ((ra == null && rbb == null) || ra == rbb || !Overlap(a, b)) continue;
                    if (a.isTrigger || b.isTrigger) nowTriggers.Add(Key(a, b));
                    else if ((ra != null && !ra.isKinematic) || (rbb != null && !rbb.isKinematic)) touching.Add(Key(a, b));
                }
            }

            var oldTriggers = triggers; var oldCollisions = collisions;
            triggers = nowTriggers; collisions = touching;
            foreach (var p in nowTriggers) SendPair(p, oldTriggers.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D", false);
            foreach (var p in oldTriggers) if (!nowTriggers.Contains(p)) SendPair(p, "OnTriggerExit2D", false);
            // Only the start of a collision is reported. Unity also sends OnCollisionStay2D each
            // step while the colliders touch, and OnCollisionExit2D when they part.
            foreach (var p in touching) if (!oldCollisions.Contains(p)) SendPair(p, "OnCollisionEnter2D", true);
        }

        static void MoveAxis(Rigidbody2D rb, Vector3 delta, bool dynamic, List<Collider2D> own, List<Collider2D> all, HashSet<(Collider2D, Collider2D)> touching)
        {
            if (delta.x == 0 && delta.y == 0) return;
            Transform t = rb.transform;
            // A kinematic body moves straight through solid colliders and pushes nothing, whereas
            // in Unity it shoves dynamic bodies out of its way.
            if (!dynamic || own.Count == 0) { t.position += delta; return; }
            // A collider already overlapped may be left or slid along, but not gone deeper into.
            Dictionary<(Collider2D, Collider2D), float> before = new Dictionary<(Collider2D, Collider2D), float>();
            foreach (Collider2D o in all) if (!o.isTrigger && o.attachedRigidbody != rb) foreach (Collider2D c in own) if (Overlap(c, o)) before[(c, o)] = Depth(c, o, delta);
            Vector3 start = t.position;
            t.position = start + delta;
            foreach (Collider2D o in all)
            {
                if (o.isTrigger || o.attachedRigidbody == rb) continue;
                foreach (Collider2D c in own)
                {
                    // A dynamic body here stops on any solid collider, another dynamic body
                    // included, where Unity would push that body aside.
                    if (!Overlap(c, o) || (before.TryGetValue((c, o), out float depth) && Depth(c, o, delta) <= depth + 1e-4f)) continue;
                    // Stopped: a body that was clear comes to rest against the collider, so that the contact stays.
                    float free = 0, blocked = 1;
                    for (int i = 0; i < 10 && !before.ContainsKey((c, o)); i++)
                    {
                        float mid = (free + blocked) / 2;
                        t.position = start + delta * mid;
                        if (Overlap(c, o)) blocked = mid; else free = mid;
                    }
                    t.position = start + delta * free;
                    // Only the velocity along the blocked axis is zeroed, with no friction or
                    // bounce, while Unity's default 2D material has a friction of 0.4.
                    rb.velocity = delta.x != 0 ? new Vector2(0, rb.velocity.y) : new Vector2(rb.velocity.x, 0);
                    touching.Add(Key(c, o));
                    return;
                }
            }
        }

        // How far two colliders' bounds overlap along the axis of a move.
        static float Depth(Collider2D a, Collider2D b, Vector3 delta)
        {
            Bounds p = a.bounds, q = b.bounds;
            return delta.x != 0 ? Math.Min(p.max.x, q.max.x) - Math.Max(p.min.x, q.min.x) : Math.Min(p.max.y, q.max.y) - Math.Max(p.min.y, q.min.y);
        }

        static void SendPair((Collider2D, Collider2D) pair, string message, bool collision)
        {
            Deliver(pair.Item1, pair.Item2, message, collision);
            Deliver(pair.Item2, pair.Item1, message, collision);
        }

        static void Deliver(Collider2D self, Collider2D other, string message, bool collision)
        {
            object arg = collision ? new Collision2D { collider = other } : (object)other;
            Engine.Send(self.gameObject, message, arg);
            Rigidbody2D rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) Engine.Send(rb.gameObject, message, arg);
        }

        /// <summary>
        /// There is no layer mask: any enabled collider can be hit, while Unity's default mask
        /// skips the Ignore Raycast layer.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            RaycastHit2D best = new RaycastHit2D();
            Vector2 d = direction.normalized;
            float bestDist = distance;
            foreach (Collider2D c in Colliders())
            {
                float hit = RayDistance(c, origin, d);
                if (hit >= 0 && hit <= bestDist) { bestDist = hit; best = new RaycastHit2D { collider = c }; }
            }
            return best;
        }

        // Distance along a unit ray to a collider, 0 from inside, -1 for a miss.
        static float RayDistance(Collider2D c, Vector2 o, Vector2 d)
        {
            if (Contains(c, o)) return 0;
            if (c.IsCircle)
            {
                Vector3 center = c.Center;
                float fx = o.x - center.x, fy = o.y - center.y;
                float b = fx * d.x + fy * d.y, cc = fx * fx + fy * fy - c.Radius * c.Radius;
                float disc = b * b - cc;
                if (disc < 0) return -1;
                float t = -b - (float)Math.Sqrt(disc);
                return t >= 0 ? t : -1;
            }
            // Boxes and polygons are hit by their axis-aligned bounds, so a turned box can be
            // struck here where Unity, which casts against the shape, would miss.
            Bounds bb = c.bounds;
            float tMin = 0, tMax = float.PositiveInfinity;
            if (!Slab(o.x, d.x, bb.min.x, bb.max.x, ref tMin, ref tMax) || !Slab(o.y, d.y, bb.min.y, bb.max.y, ref tMin, ref tMax)) return -1;
            return tMin;
        }

        static bool Slab(float o, float d, float min, float max, ref float tMin, ref float tMax)
        {
            if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
            tMin = Math.Max(tMin, t1); tMax = Math.Min(tMax, t2);
            return tMin <= tMax;
        }
    }
}

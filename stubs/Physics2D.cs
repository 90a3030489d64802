// Stand-in for Unity's 2D physics, plain: bodies fall with gravity and are pushed out of the solid colliders
// that have no body; colliders are axis-aligned boxes in world space; overlapping or touching pairs get the
// trigger and collision messages. Only the members that the game scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Bodies never rotate in this stub and freezeRotation is never read, unlike Unity, where a
    /// body whose rotation is not frozen turns under torque and contacts.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool freezeRotation;
        [NonSerialized] internal Vector2 force;

        public void AddForce(Vector2 f) { force += f; }
        /// <summary>
        /// The position argument is ignored here, so an off-centre force gives no torque, unlike
        /// Unity, which also turns the body when the force acts away from its centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector2 f, Vector2 position) { force += f; }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal abstract Vector2 HalfSize { get; }

        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.gameObject.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
                return null;
            }
        }

        /// <summary>
        /// These bounds ignore the transform's rotation, unlike Unity, whose colliders turn with
        /// their object.
        /// </summary>
        internal void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector2 c = transform.TransformPoint(offset);
            var s = transform.lossyScale;
            var h = HalfSize;
            h = new Vector2(h.x * Math.Abs(s.x), h.y * Math.Abs(s.y));
            min = c - h;
            max = c + h;
        }

        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.destroyed; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 HalfSize { get { return size / 2; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// A circle acts as a square whose side is twice the radius in this stub, unlike Unity,
        /// which tests the true circle.
        /// </summary>
        internal override Vector2 HalfSize { get { return new Vector2(radius, radius); } }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        /// <summary>
        /// A layer name that is not defined is added here and gets a new index, unlike Unity, which
        /// returns -1 for it.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName)) names.Add(layerName);
            return names.IndexOf(layerName);
        }
    }

    public static class Physics2D
    {
        static readonly Vector2 gravity = new Vector2(0, -9.81f);
        const float Touch = 1e-4f, MaxMove = 0.1f;
        static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// The default mask of -1 includes the Ignore Raycast layer, unlike Unity, whose default
        /// raycast layers leave that layer out.
        /// </summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = -1)
        {
            var hit = new RaycastHit2D();
            var best = float.MaxValue;
            foreach (var c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                c.Bounds(out var min, out var max);
                if (Segment(start, end, min, max, out var t) && t < best)
                {
                    best = t;
                    hit.collider = c;
                }
            }
            return hit;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            var m = direction.magnitude;
            if (m == 0) return new RaycastHit2D();
            return Linecast(origin, origin + direction / m * Math.Min(distance, 1e6f), layerMask);
        }

        // The segment's first point within the box (touching counts), as a fraction of its length.
        static bool Segment(Vector2 a, Vector2 b, Vector2 min, Vector2 max, out float t)
        {
            float t0 = 0, t1 = 1;
            t = 0;
            for (var axis = 0; axis < 2; axis++)
            {
                float p = axis == 0 ? a.x : a.y, d = (axis == 0 ? b.x : b.y) - p;
                float lo = (axis == 0 ? min.x : min.y) - Touch, hi = (axis == 0 ? max.x : max.y) + Touch;
                if (d == 0)
                {
                    if (p < lo || p > hi) return false;
                    continue;
                }
                float u = (lo - p) / d, v = (hi - p) / d;
                t0 = Math.Max(t0, Math.Min(u, v));
                t1 = Math.Min(t1, Math.Max(u, v));
                if (t0 > t1) return false;
            }
            t = t0;
            return true;
        }

        static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (var go in EngineHost.Scene())
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is Collider2D col && col.Live) list.Add(col);
            return list;
        }

        static bool Overlap(Collider2D a, Collider2D b, float margin)
        {
            a.Bounds(out var amin, out var amax);
            b.Bounds(out var bmin, out var bmax);
            return amin.x < bmax.x + margin && bmin.x < amax.x + margin && amin.y < bmax.y + margin && bmin.y < amax.y + margin;
        }

        internal static void Clear() { contacts.Clear(); }

        // One fixed step: move the bodies (in short moves, so none passes through a wall), then send the messages.
        internal static void Step(float dt)
        {
            var colliders = Colliders();
            var solids = colliders.FindAll(c => !c.isTrigger && c.attachedRigidbody == null);
            foreach (var go in EngineHost.Scene())
            {
                if (!go.activeInHierarchy || !(go.GetComponent<Rigidbody2D>() is Rigidbody2D rb)) continue;
                rb.velocity += (gravity * rb.gravityScale + rb.force) * dt;
                rb.force = Vector2.zero;
                var own = colliders.FindAll(c => !c.isTrigger && c.attachedRigidbody == rb);
                var move = rb.velocity * dt;
                var n = own.Count == 0 ? 1 : (int)Math.Ceiling(move.magnitude / MaxMove) + 1;
                for (var i = 0; i < n; i++)
                {
                    rb.transform.position += (Vector3)(move / n);
                    foreach (var c in own)
                        foreach (var s in solids)
                            PushOut(rb, c, s);
                }
            }

            var now = new List<(Collider2D, Collider2D)>();
            var bodies = colliders.ConvertAll(c => c.attachedRigidbody);
            for (var i = 0; i < colliders.Count; i++)
            {
                if (bodies[i] == null) continue;
                for (var j = 0; j < colliders.Count; j++)
                    if (j != i && bodies[j] != bodies[i] && (bodies[j] == null || j > i) && Overlap(colliders[i], colliders[j], Touch))
                        now.Add(i < j ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]));
            }
            var previous = new HashSet<(Collider2D, Collider2D)>(contacts);
            contacts.Clear();
            foreach (var pair in now)
            {
                if (!pair.Item1.Live || !pair.Item2.Live) continue;
                contacts.Add(pair);
                Send(pair, previous.Contains(pair) ? "Stay2D" : "Enter2D");
            }
            foreach (var pair in previous)
                if (!contacts.Contains(pair)) Send(pair, "Exit2D");
        }

        static void PushOut(Rigidbody2D rb, Collider2D c, Collider2D s)
        {
            if (!Overlap(c, s, 0)) return;
            c.Bounds(out var cmin, out var cmax);
            s.Bounds(out var smin, out var smax);
            float right = smax.x - cmin.x, left = cmax.x - smin.x, up = smax.y - cmin.y, down = cmax.y - smin.y;
            var least = Math.Min(Math.Min(right, left), Math.Min(up, down));
            var v = rb.velocity;
            Vector2 push;
            if (least == up) { push = new Vector2(0, up); v.y = Math.Max(v.y, 0); }
            else if (least == down) { push = new Vector2(0, -down); v.y = Math.Min(v.y, 0); }
            else if (least == right) { push = new Vector2(right, 0); v.x = Math.Max(v.x, 0); }
            else { push = new Vector2(-left, 0); v.x = Math.Min(v.x, 0); }
            rb.transform.position += (Vector3)push;
            rb.velocity = v;
        }

        static void Send((Collider2D, Collider2D) pair, string phase)
        {
            var (a, b) = pair;
            var trigger = a.isTrigger || b.isTrigger;
            Deliver(a, b, trigger, phase);
            Deliver(b, a, trigger, phase);
        }

        static void Deliver(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            if (self.gameObject.destroyed || other.gameObject.destroyed) return;
            object arg = trigger ? (object)other : new Collision2D { gameObject = other.gameObject };
            var targets = new List<GameObject> { self.gameObject };
            var rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
            foreach (var go in targets)
                if (go.activeInHierarchy)
                    foreach (var c in go.components.ToArray())
                        if (c is MonoBehaviour mb) Messages.Send(mb, (trigger ? "OnTrigger" : "OnCollision") + phase, arg);
        }
    }
}

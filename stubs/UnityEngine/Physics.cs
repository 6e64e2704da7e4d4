// Stand-in for Unity physics as triggers only: colliders have bounds from their transform and size; each fixed step the
// overlapping pairs of live colliders get OnTriggerEnter(2D)/OnTriggerExit(2D) (and Stay) on both GameObjects. Overlap in x/y.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Step sorts the live colliders by left edge and sweeps them for overlapping pairs of the same
    /// dimension on separate, unrelated objects. It compares these pairs with the last step's
    /// pairs, keyed by ordered ids, to send Exit, Enter or Stay to both sides.
    /// </summary>
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum ForceMode2D { Force, Impulse }
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum RigidbodyConstraints { None = 0, FreezeRotation = 112, FreezeAll = 126 }
    public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4, FreezeAll = 7 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1;
        public float drag { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector3 p) => transform.position = p;
        /// <summary>
        /// Force and Acceleration leave velocity unchanged here, unlike Unity, which applies them
        /// over the simulation step.
        /// </summary>
        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) { if (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange) velocity += f / (mode == ForceMode.Impulse ? mass : 1); }
        public void Sleep() { }
        public void WakeUp() { }
    }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float mass { get; set; } = 1;
        public float gravityScale { get; set; } = 1;
        public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        public RigidbodyType2D bodyType { get; set; }
        public bool simulated { get; set; } = true;
        public RigidbodyConstraints2D constraints { get; set; }
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        public void MovePosition(Vector2 p) => position = p;
        /// <summary>
        /// ForceMode2D.Force changes nothing here, unlike Unity, which applies it over the step.
        /// </summary>
        public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force) { if (mode == ForceMode2D.Impulse) velocity += f / mass; }
    }

    /// <summary>What the colliders have in common; Box and Circle shapes, tested on x and y.</summary>
    public abstract class ColliderBase : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal abstract bool Is2D { get; }
        internal abstract Vector2 Center { get; }
        internal abstract Vector2 HalfSize { get; }  // half extents, or (radius, radius) for a circle
        internal virtual bool IsCircle => false;
        internal bool Live => enabled && !destroyed && (object)go != null && go.activeInHierarchy;
        internal Vector3 Scale { get { var s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
        /// <summary>
        /// The depth is always zero here, unlike Unity's 3D collider bounds, which span the shape
        /// in z.
        /// </summary>
        public Bounds bounds { get { var c = Center; var h = HalfSize; return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(h.x * 2, h.y * 2, 0)); } }
        internal bool Overlaps(ColliderBase o) => Overlaps(Center, HalfSize, o, o.Center, o.HalfSize);
        internal bool Overlaps(Vector2 a, Vector2 ha, ColliderBase o, Vector2 b, Vector2 hb)
        {
            if (IsCircle && o.IsCircle) return (a - b).sqrMagnitude < (ha.x + hb.x) * (ha.x + hb.x);
            if (IsCircle || o.IsCircle)
            {
                var (cc, r, bc, bh) = IsCircle ? (a, ha.x, b, hb) : (b, hb.x, a, ha);
                var q = new Vector2(Mathf.Clamp(cc.x, bc.x - bh.x, bc.x + bh.x), Mathf.Clamp(cc.y, bc.y - bh.y, bc.y + bh.y));
                return (q - cc).sqrMagnitude < r * r;
            }
            return Math.Abs(a.x - b.x) < ha.x + hb.x && Math.Abs(a.y - b.y) < ha.y + hb.y;
        }
        public Vector3 ClosestPoint(Vector3 p) { var c = Center; var h = HalfSize; return new Vector3(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y), p.z); }
    }

    public abstract class Collider : ColliderBase
    {
        internal override bool Is2D => false;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
        internal override Vector2 Center => transform.TransformPoint(center);
        internal override Vector2 HalfSize => Vector2.Scale(size, Scale) * 0.5f;
    }
    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; }
        internal override bool IsCircle => true;
        internal override Vector2 Center => transform.TransformPoint(center);
        /// <summary>
        /// Only x and y scale count here, unlike Unity, which scales a sphere's radius by the
        /// largest of all three axes.
        /// </summary>
        internal override Vector2 HalfSize { get { var r = radius * Math.Max(Scale.x, Scale.y); return new Vector2(r, r); } }
    }

    public abstract class Collider2D : ColliderBase
    {
        internal override bool Is2D => true;
        public Vector2 offset { get; set; }
        public bool usedByEffector { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal override Vector2 Center => transform.TransformPoint(offset);
        public bool IsTouching(Collider2D other) => Live && other != null && other.Live && Overlaps(other);
        /// <summary>
        /// This box test also serves circles here, unlike Unity, which tests the circle itself.
        /// </summary>
        public bool OverlapPoint(Vector2 p) { var c = Center; var h = HalfSize; return Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y; }
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 HalfSize => Vector2.Scale(size, Scale) * 0.5f;
    }
    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override bool IsCircle => true;
        internal override Vector2 HalfSize { get { var r = radius * Math.Max(Scale.x, Scale.y); return new Vector2(r, r); } }
    }
    /// <summary>
    /// These shapes collide as boxes of their size here, unlike Unity, which uses their real
    /// outlines.
    /// </summary>
    public class CapsuleCollider2D : BoxCollider2D { }
    public class PolygonCollider2D : BoxCollider2D { }

    public static class Physics2D
    {
        static readonly Dictionary<(int, int), (ColliderBase a, ColliderBase b)> touching = new Dictionary<(int, int), (ColliderBase, ColliderBase)>();
        internal static readonly List<ColliderBase> colliders = new List<ColliderBase>();
        internal static void Reset() { touching.Clear(); colliders.Clear(); }

        /// <summary>Runs in the fixed step: Enter for new overlaps, Stay for lasting ones, Exit for ended ones (2D also when one side went away).</summary>
        internal static void Step()
        {
            colliders.RemoveAll(c => c.destroyed);
            var live = colliders.Where(c => c.Live).Select(c => (c, at: c.Center, h: c.HalfSize)).Select(x => (x.c, x.at, x.h, min: x.at.x - x.h.x, max: x.at.x + x.h.x)).OrderBy(x => x.min).ToList();
            var now = new Dictionary<(int, int), (ColliderBase a, ColliderBase b)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count && live[j].min <= live[i].max; j++)
                {
                    ColliderBase a = live[i].c, b = live[j].c;
                    // Neither isTrigger nor a rigidbody is checked here, unlike Unity, which sends
                    // trigger messages only when a trigger and a rigidbody are involved.
                    if (a.Is2D != b.Is2D || a.go == (object)b.go || !a.Overlaps(live[i].at, live[i].h, b, live[j].at, live[j].h) || a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)) continue;
                    now[a.id < b.id ? (a.id, b.id) : (b.id, a.id)] = a.id < b.id ? (a, b) : (b, a);
                }
            foreach (var kv in touching.ToArray())
            {
                if (now.ContainsKey(kv.Key)) continue;
                touching.Remove(kv.Key);
                var (a, b) = kv.Value;
                if (!a.Is2D && !(a.Live && b.Live)) continue;
                Send(a, b, "OnTriggerExit"); Send(b, a, "OnTriggerExit");
            }
            foreach (var kv in now)
            {
                var (a, b) = kv.Value;
                var what = touching.TryAdd(kv.Key, kv.Value) ? "OnTriggerEnter" : "OnTriggerStay";
                if (!a.Live || !b.Live) continue;
                Send(a, b, what); if (b.Live && a.Live) Send(b, a, what);
            }
        }
        static void Send(ColliderBase self, ColliderBase other, string what)
        {
            if ((object)self.go == null || self.go.destroyed || !self.go.activeInHierarchy) return;
            var name = self.Is2D ? what + "2D" : what;
            var args = new object[] { other };
            foreach (var c in self.go.comps.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && (mb.enabled || what != "OnTriggerStay")) Engine.Call(mb, name, args);
        }
    }
}

// Stand-in for Unity's 2D physics (UnityEngine): bodies and colliders keep their state, the driver moves
// bodies by their velocity each fixed step, and Physics2D.Raycast tests a ray against the active colliders'
// circles and boxes. Contacts are not simulated: the example or a test reports them through Frame.Send.
using System;
using System.Linq;

namespace UnityEngine
{
    [Flags] public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }
    public enum RigidbodyInterpolation2D { None, Interpolate }
    public enum RigidbodySleepMode2D { NeverSleep }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float gravityScale { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool simulated { get; set; } = true;
        public RigidbodyConstraints2D constraints { get; set; }
        public RigidbodyInterpolation2D interpolation { get; set; }
        public RigidbodySleepMode2D sleepMode { get; set; }
        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }

        public void AddForce(Vector2 force)
        {
            if (isKinematic) return;
            velocity += force / (mass <= 0 ? 1 : mass) * Time.fixedDeltaTime;
        }
        /// <summary>
        /// Bodies never sleep in this stub, so this does nothing; in Unity it wakes a sleeping
        /// body.
        /// </summary>
        public void WakeUp() { }

        internal void Step(float dt)
        {
            if (isKinematic || !simulated || !gameObject.activeInHierarchy) return;
            velocity += Physics2D.gravity * gravityScale * dt;
            if (drag > 0) velocity *= 1f / (1f + drag * dt);
            var v = velocity;
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0;
            transform.position += (Vector3)(v * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody => (Rigidbody2D)transform.GetComponentInParent(typeof(Rigidbody2D));
        /// <summary>Distance along the ray where it enters this collider, or null.</summary>
        internal virtual float? Hit(Vector2 origin, Vector2 dir, float max) => null;
        internal Vector2 Center => transform.TransformPoint(offset);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override float? Hit(Vector2 origin, Vector2 dir, float max)
        {
            var s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            Vector2 m = origin - Center;
            float c = m.sqrMagnitude - r * r;
            if (c <= 0) return 0f;
            float b = m.x * dir.x + m.y * dir.y, disc = b * b - c;
            if (b > 0 || disc < 0) return null;
            float t = -b - (float)Math.Sqrt(disc);
            return t <= max ? t : (float?)null;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override float? Hit(Vector2 origin, Vector2 dir, float max)
        {
            // Slab test in the box's own frame.
            var inv = Quaternion.Inverse(transform.rotation);
            Vector2 o = inv * (Vector3)(origin - Center), d = inv * (Vector3)dir;
            var s = transform.lossyScale;
            float hx = Math.Abs(size.x * s.x) / 2, hy = Math.Abs(size.y * s.y) / 2;
            float t0 = 0, t1 = max;
            for (int i = 0; i < 2; i++)
            {
                float oi = o[i], di = d[i], h = i == 0 ? hx : hy;
                if (Math.Abs(di) < 1e-8f) { if (oi < -h || oi > h) return null; continue; }
                float a = (-h - oi) / di, b = (h - oi) / di;
                if (a > b) (a, b) = (b, a);
                t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
                if (t0 > t1) return null;
            }
            return t0;
        }
    }

    /// <summary>
    /// Nothing overrides Hit here, so Physics2D.Raycast never hits an edge collider in this stub,
    /// unlike Unity, where a ray hits the edge's line segments.
    /// </summary>
    public class EdgeCollider2D : Collider2D
    {
        Vector2[] pts = new Vector2[0];
        /// <summary>As in Unity, a copy each way: writing into the array got does not change the collider.</summary>
        public Vector2[] points { get { return (Vector2[])pts.Clone(); } set { pts = (Vector2[])value.Clone(); } }
    }

    public struct JointAngleLimits2D
    {
        public float min { get; set; }
        public float max { get; set; }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
    }

    public class HingeJoint2D : Joint2D
    {
        public JointAngleLimits2D limits { get; set; }
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; set; }
    }

    /// <summary>What the engine passes to OnCollisionEnter2D and friends: <c>collider</c> is the other one.</summary>
    public class Collision2D
    {
        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
            // The single contact point is just the other collider's transform position, not where
            // the shapes touch as in Unity.
            contacts = new[] { new ContactPoint2D { point = collider.transform.position } };
        }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public ContactPoint2D[] contacts { get; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public float distance { get; set; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Read-only and fixed in this stub, unlike Unity, where scripts can assign
        /// Physics2D.gravity.
        /// </summary>
        public static Vector2 gravity { get; } = new Vector2(0, -9.81f);

        /// <summary>Every layer but 2, "Ignore Raycast": Unity's mask when a cast names none.</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = DefaultRaycastLayers)
        {
            var dir = direction.normalized;
            RaycastHit2D best = default;
            float bestT = float.PositiveInfinity;
            foreach (var go in GameObject.live)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (var c in go.components)
                    if (c is Collider2D col && col.enabled && !col.destroyed)
                    {
                        var t = col.Hit(origin, dir, distance);
                        if (t.HasValue && t.Value < bestT) { bestT = t.Value; best = new RaycastHit2D { collider = col, distance = t.Value, point = origin + dir * t.Value }; }
                    }
            }
            return best;
        }

        internal static void Step(float dt)
        {
            foreach (var go in GameObject.live.ToList())
                foreach (var c in go.components.ToList())
                    if (c is Rigidbody2D body && !body.destroyed) body.Step(dt);
        }
    }
}

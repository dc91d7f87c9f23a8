// Unity engine stand-in: box colliders (bounds, ray test, trigger enter), Rigidbody state, Ray, RaycastHit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Ray, there is no Ray(origin, direction) constructor, so origin and direction
    /// must be set one by one.
    /// </summary>
    public struct Ray
    {
        Vector3 o;
        Vector3 d;

        public Vector3 origin
        {
            get { return o; }
            set { o = value; }
        }

        public Vector3 direction
        {
            get { return d; }
            set { d = value.normalized; }
        }

        public Vector3 GetPoint(float distance)
        {
            return o + d * distance;
        }

        public override string ToString()
        {
            return "Origin: " + o + ", Dir: " + d;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // World axis-aligned bounds.
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        // Against the world bounds; a ray starting inside the collider does not hit it, as in Unity.
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            if (isDestroyed || !enabled || !go.activeInHierarchy) return false;
            // A rotated BoxCollider is therefore hit anywhere in its larger axis-aligned box,
            // where Unity tests the collider's real shape, and the normal is that of the nearest
            // face of this box.
            Bounds b = bounds;
            if (b.Contains(ray.origin)) return false;
            float d;
            if (!b.IntersectRay(ray, out d) || d > distance) return false;
            Vector3 p = ray.GetPoint(d);
            hitInfo.point = p;
            hitInfo.distance = d;
            hitInfo.normal = Normal(b, p);
            hitInfo.collider = this;
            return true;
        }

        static Vector3 Normal(Bounds b, Vector3 p)
        {
            Vector3 min = b.min, max = b.max;
            float best = float.MaxValue;
            Vector3 n = Vector3.up;
            void Try(float dist, Vector3 dir) { if (dist < best) { best = dist; n = dir; } }
            Try(Math.Abs(p.x - min.x), Vector3.left);
            Try(Math.Abs(p.x - max.x), Vector3.right);
            Try(Math.Abs(p.y - min.y), Vector3.down);
            Try(Math.Abs(p.y - max.y), Vector3.up);
            Try(Math.Abs(p.z - min.z), Vector3.back);
            Try(Math.Abs(p.z - max.z), Vector3.forward);
            return n;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        // The eight corners through the transform (position, rotation, lossy scale), as an AABB.
        public override Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 h = size * 0.5f;
                Bounds b = new Bounds(t.TransformPoint(center - h), Vector3.zero);
                for (int i = 1; i < 8; i++)
                {
                    Vector3 corner = new Vector3(
                        (i & 1) != 0 ? h.x : -h.x,
                        (i & 2) != 0 ? h.y : -h.y,
                        (i & 4) != 0 ? h.z : -h.z);
                    b.Encapsulate(t.TransformPoint(center + corner));
                }
                return b;
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1f;
        public Vector3 velocity { get; set; }

        /// <summary>
        /// Only VelocityChange and Impulse have an effect, and they change velocity at once; Force
        /// and Acceleration do nothing here, where Unity applies them over the physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            if (mode == ForceMode.VelocityChange) velocity += force;
            else if (mode == ForceMode.Impulse) velocity += force / (mass > 0f ? mass : 1f);
        }

        /// <summary>
        /// The position is ignored, so only the linear change is made and no torque is added, as
        /// Unity would add it.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            AddForce(force, mode);
        }
    }

    // Trigger checks of the frame (the stand-in's whole physics step).
    internal static class Triggers
    {
        static HashSet<(int, int)> overlapping = new HashSet<(int, int)>();

        // A pair of enabled colliders on active objects, at least one a trigger, whose bounds begin
        // to overlap: OnTriggerEnter(other) to the MonoBehaviours of both objects.
        internal static void CheckTriggers(Component[] components)
        {
            List<Collider> cols = new List<Collider>();
            List<Bounds> bounds = new List<Bounds>();
            foreach (Component c in components)
            {
                Collider col = c as Collider;
                if ((object)col == null || col.isDestroyed || !col.enabled || !col.go.activeInHierarchy) continue;
                cols.Add(col);
                bounds.Add(col.bounds);
            }
            HashSet<(int, int)> now = new HashSet<(int, int)>();
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // No Rigidbody is needed on either object here, where Unity sends trigger
                    // messages only when at least one of the two has a Rigidbody.
                    if (ReferenceEquals(a.go, b.go) || !(a.isTrigger || b.isTrigger)) continue;
                    if (!bounds[i].Intersects(bounds[j])) continue;
                    int ia = a.GetInstanceID(), ib = b.GetInstanceID();
                    (int, int) key = ia < ib ? (ia, ib) : (ib, ia);
                    now.Add(key);
                    if (!overlapping.Contains(key)) entered.Add((a, b));
                }
            }
            overlapping = now;
            // Only OnTriggerEnter is sent; OnTriggerStay and OnTriggerExit, which Unity also
            // sends, are never raised.
            foreach (var (a, b) in entered)
            {
                SendTrigger(a, b);
                SendTrigger(b, a);
            }
        }

        static void SendTrigger(Collider self, Collider other)
        {
            if (self.isDestroyed || other.isDestroyed) return;
            foreach (Component c in self.go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.isDestroyed || !mb.awoken) continue;
                if (Messages.Methods(mb.GetType(), "OnTriggerEnter").Length == 0) continue;
                Messages.Call(mb, "OnTriggerEnter", other, true, false);
            }
        }

        internal static void Clear()
        {
            overlapping.Clear();
        }
    }
}

// Plain stand-in for Unity's engine, so that these scripts run here; it is not Unity.
// Colliders, rigidbodies and the ray cast; each collider is taken as a sphere about its object.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual float Radius { get { return 0.5f; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        /// <summary>
        /// A box counts as a sphere around the object's position, as wide as its largest side: size
        /// (1, 2, 1) gives radius 1. Unity tests against the box itself.
        /// </summary>
        internal override float Radius { get { return Math.Max(size.x, Math.Max(size.y, size.z)) / 2; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool detectCollisions = true;
        public Vector3 velocity;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Collision(Collider collider) { this.collider = collider; }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public struct LayerMask
    {
        public int value;
    }

    public static class Physics
    {
        // The nearest enabled collider of an active object along the ray, leaving out those the ray starts inside.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (GameObject g in Engine.Active())
                foreach (Collider c in g.GetComponents<Collider>())
                {
                    Vector3 o = origin - g.transform.position;
                    float r = c.Radius;
                    if (!c.enabled || o.sqrMagnitude <= r * r) continue;
                    float b = Vector3.Dot(o, d);
                    float disc = b * b - (o.sqrMagnitude - r * r);
                    if (disc < 0) continue;
                    float t = -b - (float)Math.Sqrt(disc);
                    if (t < 0 || t > maxDistance || t >= best) continue;
                    best = t;
                    hitInfo = new RaycastHit { transform = g.transform };
                }
            return best != float.MaxValue;
        }
    }
}

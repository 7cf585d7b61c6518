// A plain stand-in for the Unity engine's physics and camera, not Unity itself: only the members
// that the game's scripts, the example host and the tests call. Colliders are axis-aligned boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        internal abstract Vector3 HalfSize { get; }
        internal Vector3 Min => transform.position + center - HalfSize;
        internal Vector3 Max => transform.position + center + HalfSize;

        internal bool Overlaps(Collider other) =>
            Min.x <= other.Max.x && Max.x >= other.Min.x && Min.y <= other.Max.y && Max.y >= other.Min.y && Min.z <= other.Max.z && Max.z >= other.Min.z;

        internal float DistanceTo(Vector3 p)
        {
            Vector3 min = Min, max = Max;
            var closest = new Vector3(Math.Clamp(p.x, min.x, max.x), Math.Clamp(p.y, min.y, max.y), Math.Clamp(p.z, min.z, max.z));
            return Vector3.Distance(p, closest);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 HalfSize => size * 0.5f;
    }

    /// <summary>
    /// A sphere is tested as the cube around it here, in overlaps, distances and raycasts, unlike
    /// Unity, which uses the true sphere.
    /// </summary>
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 HalfSize => Vector3.one * radius;
    }

    /// <summary>Upright; its bounding box stands for it.</summary>
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 HalfSize => new Vector3(radius, Math.Max(height / 2, radius), radius);
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public bool useGravity = true;
        public Vector3 velocity;

        /// <summary>A force over Unity's fixed step of 0.02 s.</summary>
        public void AddForce(Vector3 force) => velocity += force / mass * 0.02f;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static IEnumerable<Collider> Colliders() =>
            PlayerLoop.Live<Collider>().Where(c => c.enabled);

        /// <summary>
        /// The mask ~0 keeps every layer here, unlike Unity's default mask, which leaves out the
        /// Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Ray ray) => Raycast(ray, out _, float.PositiveInfinity, ~0);

        /// <summary>The nearest solid collider on a layer the mask keeps; none that the ray starts in.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            bool found = false;
            // Triggers are never hit here, unlike Unity, whose Raycast hits triggers by default
            // unless queriesHitTriggers is turned off.
            foreach (var collider in Colliders().Where(c => !c.isTrigger && (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                float near = 0, far = maxDistance;
                int axis = -1;
                Vector3 min = collider.Min, max = collider.Max;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Math.Abs(d[i]) < 1e-9f) { miss = o[i] < lo[i] || o[i] > hi[i]; continue; }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (miss || axis < 0 || (found && near >= hit.distance)) continue;
                var normal = new float[3];
                normal[axis] = d[axis] > 0 ? -1 : 1;
                hit = new RaycastHit { point = ray.origin + ray.direction * near, normal = new Vector3(normal[0], normal[1], normal[2]), distance = near, collider = collider };
                found = true;
            }
            return found;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders().Where(c => c.DistanceTo(position) <= radius).ToArray();

        /// <summary>Moves the rigidbodies, then calls OnTriggerEnter once for each new overlap of a
        /// rigidbody's collider with another collider, either of them a trigger.</summary>
        internal static void Step(float deltaTime)
        {
            foreach (var body in PlayerLoop.Live<Rigidbody>())
            {
                if (body.useGravity) body.velocity += gravity * deltaTime;
                body.transform.position += body.velocity * deltaTime;
            }
            var colliders = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in colliders.Where(c => c.GetComponent<Rigidbody>() != null))
                foreach (var b in colliders.Where(c => c.gameObject != a.gameObject && (a.isTrigger || c.isTrigger) && a.Overlaps(c)))
                {
                    var pair = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
                    if (now.Add(pair) && !touching.Contains(pair))
                    {
                        a.SendMessage("OnTriggerEnter", b);
                        b.SendMessage("OnTriggerEnter", a);
                    }
                }
            touching.Clear();
            touching.UnionWith(now);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>A perspective view from the camera's position along its rotation.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float half = MathF.Tan(fieldOfView * MathF.PI / 360f), h = Screen.height / 2f;
            var local = new Vector3((position.x - Screen.width / 2f) / h * half, (position.y - h) / h * half, 1);
            // The ray starts at the camera's own position here, unlike Unity, which starts it on
            // the near clip plane.
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}

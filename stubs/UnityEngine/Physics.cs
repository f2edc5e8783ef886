// Stand-in of Unity 4's cameras and physics (namespace UnityEngine), not the engine: a perspective
// camera's ray through a screen point, and rays tested against the world bounds of colliders.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        internal float distance;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>From the camera through a point in screen pixels (origin bottom left).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
            Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * tan * Screen.width / Screen.height, (2 * position.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>Corners of the local box: a unit cube unless the collider says otherwise.</summary>
        internal virtual Vector3[] LocalCorners()
        {
            return Corners(new Vector3(-0.5f, -0.5f, -0.5f), new Vector3(0.5f, 0.5f, 0.5f));
        }

        internal static Vector3[] Corners(Vector3 min, Vector3 max)
        {
            return Enumerable.Range(0, 8).Select(i => new Vector3((i & 1) == 0 ? min.x : max.x, (i & 2) == 0 ? min.y : max.y, (i & 4) == 0 ? min.z : max.z)).ToArray();
        }

        /// <summary>Distance along the ray to the world bounds, or -1.</summary>
        internal float Hit(Ray ray)
        {
            Vector3[] world = LocalCorners().Select(c => transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, c)).ToArray();
            float near = 0, far = float.MaxValue;
            for (int axis = 0; axis < 3; axis++)
            {
                float min = world.Min(p => Axis(p, axis)), max = world.Max(p => Axis(p, axis));
                float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis);
                if (Math.Abs(d) < 1e-7f)
                {
                    if (o < min || o > max) return -1;
                    continue;
                }
                float t1 = (min - o) / d, t2 = (max - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }

        static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
    }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }

        internal override Vector3[] LocalCorners()
        {
            if (sharedMesh == null || sharedMesh.vertices.Length == 0) return base.LocalCorners();
            Vector3[] v = sharedMesh.vertices;
            return Corners(new Vector3(v.Min(p => p.x), v.Min(p => p.y), v.Min(p => p.z)), new Vector3(v.Max(p => p.x), v.Max(p => p.y), v.Max(p => p.z)));
        }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation { get; set; }
    }

    public static class Physics
    {
        /// <summary>Against enabled colliders on active objects; the nearest wins.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
            {
                float d = c.enabled ? c.Hit(ray) : -1;
                if (d >= 0 && d < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = d };
            }
            return hitInfo.collider != null;
        }
    }
}

// Stand-in for UnityEngine's physics (the Unity engine does not run here). Nothing is simulated:
// a Rigidbody keeps what is set on it and collision messages come only from the host.
// Physics.Raycast tests the ray against each enabled BoxCollider of an active object in the
// layer mask (its centre and size on its transform) and reports the nearest hit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>What OnCollisionEnter receives: the other object.</summary>
    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Vector3 point { get; internal set; }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public struct LayerMask
    {
        private static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public int value { get; set; }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

        public static int NameToLayer(string layerName)
        {
            // Only these built-in names are known here, so a layer named in the project's settings
            // gives -1, where Unity returns its index.
            return Array.IndexOf(builtIn, layerName);
        }
    }

    public static class Physics
    {
        private static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        /// <summary>Kept for the record; no collision is simulated here.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return Raycast(origin, direction, out RaycastHit hit, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction.normalized;
            if (dir.sqrMagnitude == 0f) return false;
            bool found = false;
            foreach (GameObject go in EngineLoop.Live())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is BoxCollider box) || !box.enabled || box.destroyed) continue;
                    if (Hit(box, origin, dir, out float distance, out Vector3 normal) && distance <= maxDistance && (!found || distance < hitInfo.distance))
                    {
                        found = true;
                        hitInfo = new RaycastHit { collider = box, distance = distance, normal = normal, point = origin + dir * distance };
                    }
                }
            }
            return found;
        }

        // Slab test in the box's own space.
        private static bool Hit(BoxCollider box, Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
        {
            Transform t = box.transform;
            Quaternion inverse = Quaternion.Inverse(t.rotation);
            Vector3 scale = t.lossyScale;
            Vector3 half = Vector3.Scale(box.size, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z))) * 0.5f;
            Vector3 o = inverse * (origin - t.TransformPoint(box.center));
            Vector3 d = inverse * dir;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int axis = -1;
            float[] oa = { o.x, o.y, o.z }, da = { d.x, d.y, d.z }, ha = { half.x, half.y, half.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(da[i]) < 1E-08f)
                {
                    if (Math.Abs(oa[i]) > ha[i]) { distance = 0f; normal = Vector3.zero; return false; }
                    continue;
                }
                float t1 = (-ha[i] - oa[i]) / da[i], t2 = (ha[i] - oa[i]) / da[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                if (t1 > near) { near = t1; axis = i; }
                if (t2 < far) far = t2;
            }
            distance = Math.Max(near, 0f);
            normal = Vector3.zero;
            // A ray that starts inside the box still hits here, at distance 0 with a zero normal,
            // since near is below 0 and far above it. Unity's raycasts do not detect colliders
            // that contain the ray's origin.
            if (near > far || far < 0f) return false;
            if (axis >= 0 && near >= 0f)
            {
                float[] n = new float[3];
                n[axis] = -Math.Sign(da[axis]);
                normal = (t.rotation * new Vector3(n[0], n[1], n[2])).normalized;
            }
            return true;
        }
    }
}

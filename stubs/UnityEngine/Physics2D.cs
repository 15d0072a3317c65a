/*
 * Stand-in for the engine's 2D physics: box colliders (default 1 by 1) around their object's
 * position, queries by layer mask, and a Rigidbody2D that keeps its values and moves nothing.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        // Host side: the box's width and height.
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 Min => (Vector2)transform.position - size * 0.5f;
        internal Vector2 Max => (Vector2)transform.position + size * 0.5f;

        internal bool Overlaps(Vector2 min, Vector2 max) =>
            Min.x <= max.x && min.x <= Max.x && Min.y <= max.y && min.y <= Max.y;

        internal bool Holds(Vector2 p) => p.x > Min.x && p.x < Max.x && p.y > Min.y && p.y < Max.y;
    }

    /// <summary>
    /// An empty subclass, so it is tested as the inherited box and not as a capsule shape.
    /// </summary>
    public class CapsuleCollider2D : Collider2D
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class PlatformEffector2D : Behaviour
    {
        public float rotationalOffset;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }

    public static class Physics2D
    {
        public static bool queriesStartInColliders = true;
        // Host side: the layer pairs told to ignore each other.
        public static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) ignored.Add((layer1, layer2));
            else ignored.Remove((layer1, layer2));
        }

        static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            foreach (GameObject go in Engine.Live())
                if (go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                    foreach (Component c in go.components)
                        if (c is Collider2D col && col.enabled) yield return col;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            Collider2D[] all = OverlapCircleAll(point, radius, layerMask);
            return all.Length > 0 ? all[0] : null;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            var found = new List<Collider2D>();
            foreach (Collider2D c in Colliders(layerMask))
            {
                var nearest = new Vector2(Mathf.Clamp(point.x, c.Min.x, c.Max.x), Mathf.Clamp(point.y, c.Min.y, c.Max.y));
                if (Vector2.Distance(nearest, point) <= radius) found.Add(c);
            }
            return found.ToArray();
        }

        /// <summary>
        /// The angle is ignored and the box stays aligned with the axes, unlike Unity, which
        /// rotates it.
        /// </summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            var found = new List<Collider2D>();
            foreach (Collider2D c in Colliders(layerMask))
                if (c.Overlaps(point - size * 0.5f, point + size * 0.5f)) found.Add(c);
            return found.ToArray();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = -1)
        {
            // With no hit the result keeps a null collider and distance float.MaxValue, while
            // Unity returns a default hit with distance 0.
            var hit = new RaycastHit2D { distance = float.MaxValue };
            foreach (Collider2D c in Colliders(layerMask))
            {
                if (!queriesStartInColliders && c.Holds(origin)) continue;
                // Slab test of the ray against the box.
                float near = 0, far = distance;
                bool misses = false;
                for (int axis = 0; axis < 2 && !misses; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y;
                    float lo = axis == 0 ? c.Min.x : c.Min.y, hi = axis == 0 ? c.Max.x : c.Max.y;
                    if (Math.Abs(d) < 1e-9f) misses = o < lo || o > hi;
                    else
                    {
                        float t1 = (lo - o) / d, t2 = (hi - o) / d;
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                        misses = near > far;
                    }
                }
                if (!misses && near < hit.distance)
                    hit = new RaycastHit2D { collider = c, distance = near, point = origin + direction * near };
            }
            return hit;
        }
    }
}

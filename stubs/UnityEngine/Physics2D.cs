// Stand-in for Unity written for this project: 2D colliders as axis-aligned boxes, Rigidbody2D, and the Physics2D queries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>轴对齐的盒子</summary>
    internal struct Box
    {
        public float minX, minY, maxX, maxY;
        public Box(Vector2 center, Vector2 size)
        {
            float hx = Math.Abs(size.x) / 2, hy = Math.Abs(size.y) / 2;
            minX = center.x - hx; maxX = center.x + hx; minY = center.y - hy; maxY = center.y + hy;
        }
        /// <summary>连同这一帧刚体走过的路（快的子弹不会穿过去）</summary>
        public Box Swept(Vector2 back) => new Box
        {
            minX = Math.Min(minX, minX + back.x), maxX = Math.Max(maxX, maxX + back.x),
            minY = Math.Min(minY, minY + back.y), maxY = Math.Max(maxY, maxY + back.y)
        };
        public bool Overlaps(Box o) => minX < o.maxX && o.minX < maxX && minY < o.maxY && o.minY < maxY;
        public bool Contains(Vector2 p) => p.x >= minX && p.x <= maxX && p.y >= minY && p.y <= maxY;
        public bool TouchesCircle(Vector2 c, float r)
        {
            float dx = c.x - Math.Clamp(c.x, minX, maxX), dy = c.y - Math.Clamp(c.y, minY, maxY);
            return dx * dx + dy * dy <= r * r;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        internal virtual Vector2 LocalSize => Vector2.zero;
        internal Box Box()
        {
            Vector3 s = transform.lossyScale, p = transform.position;
            Vector2 size = LocalSize;
            return new Box(new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y), new Vector2(size.x * s.x, size.y * s.y));
        }
        internal bool Usable => !destroyed && enabled && gameObject.activeInHierarchy;
        public Bounds bounds
        {
            get
            {
                Box b = Box();
                return new Bounds(new Vector3((b.minX + b.maxX) / 2, (b.minY + b.maxY) / 2, transform.position.z), new Vector3(b.maxX - b.minX, b.maxY - b.minY, 0));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        internal override Vector2 LocalSize => size;
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(0.5f, 1);
        internal override Vector2 LocalSize => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        /// <summary>
        /// Unlike Unity, which tests the true circle, this stub collides a circle as the square
        /// that encloses it, so queries near the square's corners report hits that Unity would not.
        /// </summary>
        internal override Vector2 LocalSize => new Vector2(radius * 2, radius * 2);
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
        internal override Vector2 LocalSize
        {
            get
            {
                float w = points.Max(p => p.x) - points.Min(p => p.x), h = points.Max(p => p.y) - points.Min(p => p.y);
                // Reading the size also overwrites offset with the centre of the points, so an
                // offset set by hand is lost; in Unity, offset keeps the value assigned to it.
                offset = new Vector2((points.Max(p => p.x) + points.Min(p => p.x)) / 2, (points.Max(p => p.y) + points.Min(p => p.y)) / 2);
                return new Vector2(w, h);
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;
    }

    /// <summary>
    /// Only collider is filled in here; Unity's hit also reports point, normal, distance and
    /// fraction.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static IEnumerable<Collider2D> Query(int layerMask, Func<Box, bool> hit) =>
            EngineLoop.Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && hit(c.Box()));

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers) =>
            Query(layerMask, b => b.Contains(point)).FirstOrDefault();
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) =>
            Query(layerMask, b => b.TouchesCircle(point, radius)).FirstOrDefault();
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) =>
            Query(layerMask, b => b.TouchesCircle(point, radius)).ToArray();
        /// <summary>
        /// Here and in OverlapBoxAll the angle argument is ignored, so the box stays axis-aligned;
        /// Unity rotates the box by angle degrees.
        /// </summary>
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers) =>
            Query(layerMask, b => b.Overlaps(new Box(point, size))).FirstOrDefault();
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers) =>
            Query(layerMask, b => b.Overlaps(new Box(point, size))).ToArray();
        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask = DefaultRaycastLayers) =>
            OverlapBoxAll((pointA + pointB) * 0.5f, new Vector2(Math.Abs(pointA.x - pointB.x), Math.Abs(pointA.y - pointB.y)), 0, layerMask);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            Vector2 d = direction.normalized;
            var best = new RaycastHit2D();
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in Query(layerMask, b => true))
            {
                Box b = c.Box();
                float t0 = 0, t1 = distance;
                if (!Slab(origin.x, d.x, b.minX, b.maxX, ref t0, ref t1) || !Slab(origin.y, d.y, b.minY, b.maxY, ref t0, ref t1)) continue;
                if (t0 < bestT) { bestT = t0; best = new RaycastHit2D { collider = c }; }
            }
            return best;
        }

        static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
        {
            if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
            float a = (min - o) / d, b = (max - o) / d;
            if (a > b) (a, b) = (b, a);
            t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
            return t0 <= t1;
        }
    }
}

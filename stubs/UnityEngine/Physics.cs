// Stand-in for the game engine's physics, plain contact tests and no physics engine: colliders keep
// their state, a BoxCollider fills its box (center/size placed and scaled by its transform, rotation
// ignored), casts find nothing. A CharacterController moves by its motion one axis at a time (x, y, z),
// its capsule taken as its bounding box: it stops against the enabled solid boxes of active objects
// and against the ground plane at y = 0. Its object's scripts get OnControllerColliderHit for each box
// it is stopped by (point = the box's point nearest the capsule's center), and OnTriggerEnter(Collider)
// for each trigger box its way overlaps that it did not overlap in its last Move.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        // The box in the world as its center and half sizes.
        internal void Box(float[] c, float[] h)
        {
            Vector3 s = transform.lossyScale;
            Vector3 p = transform.position + Vector3.Scale(center, s);
            Vector3 e = Vector3.Scale(size, s) * 0.5f;
            c[0] = p.x; c[1] = p.y; c[2] = p.z;
            h[0] = Math.Abs(e.x); h[1] = Math.Abs(e.y); h[2] = Math.Abs(e.z);
        }
    }

    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;

        // Whether the last Move ended on the ground.
        public bool isGrounded { get; private set; }

        // The trigger boxes the last Move overlapped.
        readonly List<Collider> inside = new List<Collider>();

        public CollisionFlags Move(Vector3 motion)
        {
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (GameObject g in Scene.objects)
            {
                if (!g.destroyed && g.activeInHierarchy && g != go)
                {
                    g.components.ForEach(c => { if (c is BoxCollider b && b.enabled) boxes.Add(b); });
                }
            }
            float[] m = { motion.x, motion.y, motion.z };
            Vector3 c0 = transform.position + center;
            float[] start = { c0.x, c0.y, c0.z };
            float[] p = (float[])start.Clone();
            float[] h = { radius, height * 0.5f, radius };
            float[] bc = new float[3], bh = new float[3];
            CollisionFlags flags = CollisionFlags.None;
            List<ControllerColliderHit> hits = new List<ControllerColliderHit>();
            for (int a = 0; a < 3; a++)
            {
                float was = p[a];
                p[a] += m[a];
                foreach (BoxCollider b in boxes)
                {
                    b.Box(bc, bh);
                    if (b.isTrigger || m[a] == 0f || !Overlap(p, h, bc, bh))
                    {
                        continue;
                    }
                    float now = p[a];
                    p[a] = was;
                    bool before = Overlap(p, h, bc, bh);
                    p[a] = before ? now : bc[a] + (m[a] > 0f ? -1f : 1f) * (bh[a] + h[a]);
                    if (!before)
                    {
                        flags |= a != 1 ? CollisionFlags.Sides : m[a] > 0f ? CollisionFlags.Above : CollisionFlags.Below;
                        Vector3 point = new Vector3(Near(p, bc, bh, 0), Near(p, bc, bh, 1), Near(p, bc, bh, 2));
                        hits.Add(new ControllerColliderHit { collider = b, point = point });
                    }
                }
                // The ground plane holds the capsule's bottom at y = 0.
                if (a == 1 && (p[1] < h[1] || p[1] <= h[1] && m[1] <= 0f))
                {
                    p[1] = h[1];
                    flags |= CollisionFlags.Below;
                }
            }
            isGrounded = (flags & CollisionFlags.Below) != 0;
            transform.position = new Vector3(p[0], p[1], p[2]) - center;

            // The way from the old place to the new one, as one box.
            float[] wc = new float[3], wh = new float[3];
            for (int a = 0; a < 3; a++)
            {
                wc[a] = (start[a] + p[a]) * 0.5f;
                wh[a] = h[a] + Math.Abs(p[a] - start[a]) * 0.5f;
            }
            List<Collider> entered = new List<Collider>();
            List<Collider> last = new List<Collider>(inside);
            inside.Clear();
            foreach (BoxCollider b in boxes)
            {
                b.Box(bc, bh);
                if (b.isTrigger && Overlap(wc, wh, bc, bh))
                {
                    inside.Add(b);
                    if (!last.Contains(b))
                    {
                        entered.Add(b);
                    }
                }
            }
            hits.ForEach(hit => Tell("OnControllerColliderHit", hit));
            entered.ForEach(c => Tell("OnTriggerEnter", c));
            return flags;
        }

        // Boxes overlap when they share more than a hair on every axis, so a box stopped at a face is out.
        static bool Overlap(float[] c, float[] h, float[] bc, float[] bh)
        {
            for (int a = 0; a < 3; a++)
            {
                if (Math.Abs(c[a] - bc[a]) >= h[a] + bh[a] - 1e-4f)
                {
                    return false;
                }
            }
            return true;
        }

        static float Near(float[] p, float[] bc, float[] bh, int a)
        {
            return Mathf.Clamp(p[a], bc[a] - bh[a], bc[a] + bh[a]);
        }

        void Tell(string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    Scene.Send(b, message, arg);
                }
            }
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; }
        public Vector3 point { get; }
        public float distance { get; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
    }
}

// Stand-in for the game engine's physics: colliders keep their state, casts find nothing, and a
// CharacterController moves by its motion with nothing to hit but the ground plane at y = 0.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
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

        // The capsule's bottom stops on the ground plane.
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            float bottom = p.y + center.y - height * 0.5f;
            isGrounded = bottom < 0f || bottom <= 0f && motion.y <= 0f;
            if (isGrounded)
            {
                p.y -= bottom;
            }
            transform.position = p;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; }
        public Vector3 point { get; }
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

// A plain stand-in for the Unity engine, not the engine: colliders that report touching and bodies
// that hold a velocity. There is no physics simulation: nothing moves by velocity.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        // No solid contact is simulated, so there is nothing to turn off.
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) { }
        public static void IgnoreLayerCollision(int layer1, int layer2) { }

        // The first active collider on a layer in the mask whose box comes within radius of point.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            GameObject.all.Where(g => g.Live && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<Collider2D>())
                .FirstOrDefault(c => c.Gap(point, new Vector2(0, 0)) is var gap && gap.x * gap.x + gap.y * gap.y <= radius * radius);
    }

    // A box around its transform's position.
    public abstract class Collider2D : Component
    {
        internal abstract Vector2 Half { get; }

        // How far apart, on each axis, this box and a box of the given half size at point are.
        internal Vector2 Gap(Vector2 point, Vector2 half)
        {
            Vector2 centre = transform.position;
            return new Vector2(Math.Max(Math.Abs(point.x - centre.x) - Half.x - half.x, 0), Math.Max(Math.Abs(point.y - centre.y) - Half.y - half.y, 0));
        }

        internal bool Touches(Collider2D other) => Gap(other.transform.position, other.Half) is var gap && gap.x == 0 && gap.y == 0;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Half => size * 0.5f;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Half => new Vector2(radius, radius);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // One 0.02 s physics step of the force on a mass of 1.
        public void AddForce(Vector2 force) => velocity += force * 0.02f;
    }
}

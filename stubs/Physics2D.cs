// Stand-in for Unity's 2D physics: axis-aligned boxes only. It leaves out rotation, shapes other
// than boxes, joints, collisions between two bodies and collision (non-trigger) messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force, Impulse
    }

    /// <summary>Mass 1; its position is the transform's.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position => transform.position;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float scale = mode == ForceMode2D.Impulse ? 1 : Time.deltaTime;
            velocity.x += force.x * scale;
            velocity.y += force.y * scale;
        }
    }

    /// <summary>An axis-aligned box of size, centred on the transform; solid unless isTrigger.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal float Gap(int axis, Collider2D other) => (axis == 0 ? size.x + other.size.x : size.y + other.size.y) / 2
            - System.Math.Abs(axis == 0 ? transform.position.x - other.transform.position.x : transform.position.y - other.transform.position.y);
    }

    /// <summary>
    /// Holds only the collider and distance, while Unity's RaycastHit2D also carries point, normal
    /// and fraction and converts to bool.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
    }

    public static class LayerMask
    {
        private static readonly List<string> names = new List<string> { "Default" };

        /// <summary>
        /// An unknown name is added and gets the next index, so the first new name, such as
        /// Platform, becomes 1; Unity returns -1 for a layer not defined in the project.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName))
            {
                names.Add(layerName);
            }
            return names.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layerName in layerNames)
            {
                mask |= 1 << NameToLayer(layerName);
            }
            return mask;
        }
    }

    public static class Physics2D
    {
        private const float gravity = 9.81f, friction = 0.4f;
        private static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        private static HashSet<(Collider2D trigger, Collider2D body)> touching = new HashSet<(Collider2D, Collider2D)>();

        private static List<Collider2D> Colliders() => GameObject.Active().SelectMany(g => g.components.OfType<Collider2D>()).ToList();

        /// <summary>
        /// Moves every body, pushes it out of solid colliders without a body along the shallower
        /// axis, then sends the trigger messages.
        /// </summary>
        internal static void Step()
        {
            float dt = Time.deltaTime;
            List<Collider2D> solids = Colliders().Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null).ToList();
            foreach (Rigidbody2D body in GameObject.Active().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
            {
                // Every body falls at 9.81 with no gravity scale, drag or body type here, so even
                // a body that Unity would treat as kinematic or static keeps falling.
                body.velocity.y -= gravity * dt;
                Transform transform = body.transform;
                transform.position.x += body.velocity.x * dt;
                transform.position.y += body.velocity.y * dt;
                Collider2D box = body.GetComponent<Collider2D>();
                bool resting = false;
                foreach (Collider2D solid in box == null || box.isTrigger ? new List<Collider2D>() : solids)
                {
                    float gapX = box.Gap(0, solid), gapY = box.Gap(1, solid);
                    if (gapX <= 0 || gapY <= 0)
                    {
                        continue;
                    }
                    bool alongY = gapY <= gapX;
                    float side = System.Math.Sign(alongY ? transform.position.y - solid.transform.position.y : transform.position.x - solid.transform.position.x);
                    if (alongY)
                    {
                        transform.position.y += side * gapY;
                        body.velocity.y = body.velocity.y * side < 0 ? 0 : body.velocity.y;
                        resting |= side > 0;
                    }
                    else
                    {
                        transform.position.x += side * gapX;
                        body.velocity.x = body.velocity.x * side < 0 ? 0 : body.velocity.x;
                    }
                }
                if (resting)
                {
                    float slow = friction * gravity * dt;
                    body.velocity.x = System.Math.Abs(body.velocity.x) <= slow ? 0 : body.velocity.x - System.Math.Sign(body.velocity.x) * slow;
                }
            }
            Triggers();
        }

        private static void Triggers()
        {
            List<Collider2D> colliders = Colliders();
            HashSet<(Collider2D trigger, Collider2D body)> now = new HashSet<(Collider2D, Collider2D)>();
            foreach (Collider2D trigger in colliders.Where(c => c.isTrigger))
            {
                foreach (Collider2D body in colliders.Where(c => c.gameObject != trigger.gameObject && c.GetComponent<Rigidbody2D>() != null))
                {
                    if (trigger.Gap(0, body) > 0 && trigger.Gap(1, body) > 0 && !ignored.Contains((trigger, body)))
                    {
                        now.Add((trigger, body));
                    }
                }
            }
            foreach ((Collider2D trigger, Collider2D body) in touching.Where(p => !now.Contains(p)).ToList())
            {
                Send(trigger, body, "OnTriggerExit2D");
            }
            foreach ((Collider2D trigger, Collider2D body) in now)
            {
                Send(trigger, body, touching.Contains((trigger, body)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }
            touching = now;
        }

        /// <summary>To each side that is still active, with the other's collider.</summary>
        private static void Send(Collider2D a, Collider2D b, string message)
        {
            foreach ((Collider2D to, Collider2D other) in new[] { (a, b), (b, a) })
            {
                if (to != null && to.gameObject.activeInHierarchy)
                {
                    to.gameObject.SendMessage(message, other);
                }
            }
        }

        /// <summary>The nearest active collider on a layer in the mask that the segment meets.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 step = direction.normalized;
            RaycastHit2D nearest = default;
            foreach (Collider2D box in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                float enter = 0, leave = distance;
                for (int axis = 0; axis < 2; axis++)
                {
                    float from = axis == 0 ? origin.x : origin.y, along = axis == 0 ? step.x : step.y;
                    float centre = axis == 0 ? box.transform.position.x : box.transform.position.y;
                    float half = (axis == 0 ? box.size.x : box.size.y) / 2;
                    if (System.Math.Abs(along) < 1e-6f)
                    {
                        leave = System.Math.Abs(from - centre) > half ? -1 : leave;
                        continue;
                    }
                    float t1 = (centre - half - from) / along, t2 = (centre + half - from) / along;
                    enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                    leave = System.Math.Min(leave, System.Math.Max(t1, t2));
                }
                if (enter <= leave && (nearest.collider == null || enter < nearest.distance))
                {
                    nearest = new RaycastHit2D { collider = box, distance = enter };
                }
            }
            return nearest;
        }

        /// <summary>Every active collider whose box comes within the radius of the point.</summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => Colliders().Where(box =>
        {
            float dx = System.Math.Max(0, System.Math.Abs(point.x - box.transform.position.x) - box.size.x / 2);
            float dy = System.Math.Max(0, System.Math.Abs(point.y - box.transform.position.y) - box.size.y / 2);
            return dx * dx + dy * dy <= radius * radius;
        }).ToArray();

        /// <summary>
        /// Ignored pairs only silence trigger messages here; Step still pushes a body out of a
        /// solid it ignores, unlike Unity, where the two colliders pass through each other.
        /// </summary>
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            foreach ((Collider2D, Collider2D) pair in new[] { (collider1, collider2), (collider2, collider1) })
            {
                if (ignore)
                {
                    ignored.Add(pair);
                }
                else
                {
                    ignored.Remove(pair);
                }
            }
        }
    }
}

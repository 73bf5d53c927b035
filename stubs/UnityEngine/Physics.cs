// Stand-in for Unity's camera and 2D physics: plain axis-aligned boxes, no rotation, friction or bounce.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A body's box is carried from one step to the next with no contact data: each step sends
    /// OnCollisionStay2D with an empty Collision2D and never OnCollisionEnter2D or
    /// OnCollisionExit2D. Unity sends all three, with contacts.
    /// </summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float nearClipPlane = 0.3f;
        public Color backgroundColor;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        /// <summary>The camera tagged "MainCamera".</summary>
        public static Camera main {
            get { var o = GameObject.FindGameObjectWithTag("MainCamera"); return o == null ? null : o.GetComponent<Camera>(); }
        }

        /// <summary>Maps a screen pixel to the world around the camera's position; z is the distance from the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) {
            float unit = 2 * orthographicSize / pixelHeight;
            var c = transform.position;
            return new Vector3(c.x + (p.x - pixelWidth / 2f) * unit, c.y + (p.y - pixelHeight / 2f) * unit, c.z + p.z);
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
    }

    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        public bool isTrigger;

        internal float Min(int axis) { return Center(axis) - (axis == 0 ? size.x : size.y) / 2; }
        internal float Max(int axis) { return Center(axis) + (axis == 0 ? size.x : size.y) / 2; }
        float Center(int axis) { return axis == 0 ? transform.position.x + offset.x : transform.position.y + offset.y; }

        /// <summary>How far the two boxes reach into each other along an axis; below zero they are apart.</summary>
        internal float Overlap(BoxCollider2D other, int axis) {
            return Math.Min(Max(axis), other.Max(axis)) - Math.Max(Min(axis), other.Min(axis));
        }
    }

    public class Collision2D
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    /// <summary>A body moves by its velocity each step; a solid box stops it, zeroing the velocity into it.</summary>
    public static class Physics2D
    {
        /// <summary>
        /// Gravity is fixed here at -9.81 on y. In Unity, Physics2D.gravity is a vector that can be
        /// set, with this as its default.
        /// </summary>
        const float gravity = -9.81f, skin = 0.001f;
        static HashSet<KeyValuePair<Collider2D, Collider2D>> overlapping = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        static List<BoxCollider2D> Colliders() {
            return Engine.Active().Select(o => o.GetComponent<BoxCollider2D>()).Where(c => c != null).ToList();
        }

        internal static void Step(float dt) {
            var colliders = Colliders();
            var now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            foreach (var body in Engine.Active().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null)) {
                if (!body || !body.gameObject.activeInHierarchy) continue;
                body.velocity.y += gravity * body.gravityScale * dt;
                var box = body.GetComponent<BoxCollider2D>();
                var others = colliders.Where(c => c != box && c.gameObject.activeInHierarchy).ToList();
                for (int axis = 0; axis < 2; axis++) {
                    float move = (axis == 0 ? body.velocity.x : body.velocity.y) * dt;
                    body.transform.Translate(axis == 0 ? new Vector3(move, 0) : new Vector3(0, move));
                    if (box == null || box.isTrigger) continue;
                    foreach (var solid in others.Where(c => !c.isTrigger && box.Overlap(c, 0) > skin && box.Overlap(c, 1) > skin)) {
                        float back = move > 0 ? solid.Min(axis) - box.Max(axis) : solid.Max(axis) - box.Min(axis);
                        body.transform.Translate(axis == 0 ? new Vector3(back, 0) : new Vector3(0, back));
                        if (axis == 0) body.velocity.x = 0; else body.velocity.y = 0;
                    }
                }
                if (box == null) continue;
                foreach (var other in others.Where(c => box.Overlap(c, 0) >= -skin && box.Overlap(c, 1) >= -skin)) {
                    if (!other.isTrigger && !box.isTrigger) {
                        body.gameObject.SendMessage("OnCollisionStay2D", new Collision2D());
                        other.gameObject.SendMessage("OnCollisionStay2D", new Collision2D());
                    } else if (other.isTrigger && box.Overlap(other, 0) > skin && box.Overlap(other, 1) > skin) {
                        var pair = new KeyValuePair<Collider2D, Collider2D>(box, other);
                        now.Add(pair);
                        if (overlapping.Contains(pair)) continue;
                        body.gameObject.SendMessage("OnTriggerEnter2D", other);
                        // Only entry is reported here. A trigger pair that stays or separates gets
                        // no OnTriggerStay2D or OnTriggerExit2D, both of which Unity sends.
                        other.gameObject.SendMessage("OnTriggerEnter2D", box);
                    }
                }
            }
            overlapping = now;
        }

        /// <summary>A collider on those layers that the circle touches.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
            return Colliders().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && Distance(c, point, 0) * Distance(c, point, 0)
                + Distance(c, point, 1) * Distance(c, point, 1) <= radius * radius);
        }

        static float Distance(BoxCollider2D c, Vector2 p, int axis) {
            float v = axis == 0 ? p.x : p.y;
            return Math.Max(0, Math.Max(c.Min(axis) - v, v - c.Max(axis)));
        }
    }
}

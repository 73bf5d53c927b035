// Stand-in for Unity's camera and 2D physics: plain axis-aligned boxes, no rotation, friction or bounce.
using System;
using System.Linq;

namespace UnityEngine
{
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
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public static class Physics2D
    {
        internal static void Step(float dt) { }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
            return null;
        }
    }
}

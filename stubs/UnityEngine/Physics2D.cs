// Stands in for the Unity engine: Collider2D, BoxCollider2D, Physics2D.OverlapPoint, LayerMask.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual bool OverlapPoint(Vector2 p) { return false; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
        public Vector2 offset { get; set; }

        // the box in world space (scaled by the object's scale)
        internal override bool OverlapPoint(Vector2 p)
        {
            // Rotation is ignored here, unlike Unity, whose box turns with the object's rotation.
            Vector3 c = transform.position, s = transform.lossyScale;
            float cx = c.x + offset.x * s.x, cy = c.y + offset.y * s.y;
            float hw = System.Math.Abs(size.x * s.x) / 2f, hh = System.Math.Abs(size.y * s.y) / 2f;
            return p.x >= cx - hw && p.x <= cx + hw && p.y >= cy - hh && p.y <= cy + hh;
        }
    }

    public struct LayerMask
    {
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) { return mask.value; }
    }

    public static class Physics2D
    {
        // every object is on the Default layer (0)
        public static Collider2D OverlapPoint(Vector2 point, int layerMask = -5)
        {
            if ((layerMask & 1) == 0) return null;
            foreach (GameObject go in Engine.objects) {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (c is Collider2D col && !c.destroyed && col.enabled && col.OverlapPoint(point)) return col;
            }
            return null;
        }
    }
}

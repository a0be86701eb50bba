// Stands in for the Unity engine: Sprite, Renderer, SpriteRenderer, Camera, Screen. Nothing is drawn.
namespace UnityEngine
{
    // a blank placeholder: only its name
    public class Sprite : Object
    {
        internal Sprite(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public Vector2 size { get; set; }
    }

    public static class Screen
    {
        // the host's window
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 480;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        // the object tagged MainCamera (or named "Main Camera")
        public static Camera main
        {
            get {
                foreach (GameObject go in Engine.objects) {
                    if (go.destroyed || !go.activeInHierarchy || (go.tag != "MainCamera" && go.name != "Main Camera")) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // orthographic: the screen shows 2*orthographicSize world units high, centred on the camera
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float h = 2f * orthographicSize, w = h * Screen.width / Screen.height;
            return new Vector3(p.x + (position.x / Screen.width - 0.5f) * w, p.y + (position.y / Screen.height - 0.5f) * h, p.z + position.z);
        }
    }
}

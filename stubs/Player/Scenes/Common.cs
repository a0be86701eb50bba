// The host's part (stands in for what every Unity scene file holds): the main camera, the SoundManager and the
// FadeChange overlay that each scene has, and the helpers the scene builders make their object trees with.
using UnityEngine;

namespace Player
{
    public static class Common
    {
        // the three objects of every scene, in this order; returns the fade overlay
        public static FadeChange Basics()
        {
            // the game's 400x240 screen: 240 pixels high at 100 pixels a unit
            GameObject cam = new GameObject("Main Camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>().orthographicSize = 1.2f;
            cam.transform.position = new Vector3(0f, 0f, -10f);

            new GameObject("SoundManager").AddComponent<SoundManager>();
            GameObject fade = new GameObject("FadeChange");
            fade.AddComponent<SpriteRenderer>();
            return fade.AddComponent<FadeChange>();
        }

        // an empty object under parent
        public static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go;
        }

        // an object with a SpriteRenderer under parent
        public static GameObject SR(GameObject parent, string name)
        {
            GameObject go = Child(parent, name);
            go.AddComponent<SpriteRenderer>();
            return go;
        }
    }
}

// The host's part (stands in for the Unity scene file): the logo scene, the first scene of the game.
using UnityEngine;

namespace Player
{
    public static class LogoScene
    {
        [Scene("logo")]
        public static void Logo()
        {
            GameObject cam = new GameObject("Main Camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>().orthographicSize = 1.2f;
            cam.transform.position = new Vector3(0f, 0f, -10f);

            new GameObject("SoundManager").AddComponent<SoundManager>();
            GameObject fade = new GameObject("FadeChange");
            fade.AddComponent<SpriteRenderer>();
            fade.AddComponent<FadeChange>();

            new GameObject("rogo").AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Images/rogo");
            new GameObject("RogoTimer").AddComponent<RogoTimer>().Chr = Resources.LoadAll<Sprite>("Images/rogo_chr");
            new GameObject("ResourcesLoader").AddComponent<ResourcesLoader>();
        }
    }
}

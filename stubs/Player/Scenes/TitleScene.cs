// The host's part (stands in for the Unity scene file): the title scene. Its menu code is not in the project;
// what its scripts look up: the privacy link with its collider (lower right of the screen) and the main camera.
using UnityEngine;

namespace Player
{
    public static class TitleScene
    {
        [Scene("title")]
        public static void Title()
        {
            Common.Basics();

            // 800x480 screen, 200 pixels a unit: the box spans pixels 620..780 x 20..60
            GameObject link = new GameObject("Title_PrivacyLink");
            link.transform.position = new Vector3(1.5f, -1f, 0f);
            link.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.2f);
            link.AddComponent<Title_PrivacyLink>();
        }
    }
}

// The host's part (stands in for the Unity scene file): the logo scene, the first scene of the game.
using UnityEngine;

namespace Player
{
    public static class LogoScene
    {
        [Scene("logo")]
        public static void Logo()
        {
            Common.Basics();

            new GameObject("rogo").AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Images/rogo");
            new GameObject("RogoTimer").AddComponent<RogoTimer>().Chr = Resources.LoadAll<Sprite>("Images/rogo_chr");
            new GameObject("ResourcesLoader").AddComponent<ResourcesLoader>();
        }
    }
}

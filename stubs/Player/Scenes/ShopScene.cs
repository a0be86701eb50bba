// The host's part (stands in for the Unity scene file): the shop; no script of the project runs in it.
namespace Player
{
    public static class ShopScene
    {
        [Scene("shop")]
        public static void Shop() { }
    }
}

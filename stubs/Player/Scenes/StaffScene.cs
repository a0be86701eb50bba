// The host's part (stands in for the Unity scene file): the staff roll; no script of the project runs in it.
namespace Player
{
    public static class StaffScene
    {
        [Scene("staff")]
        public static void Staff() { }
    }
}

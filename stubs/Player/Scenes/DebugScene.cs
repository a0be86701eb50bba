// The host's part (stands in for the Unity scene file): the debug launcher scene. Its key and volume fields start
// from the game's current settings (the defaults in a new process); set others with Host.Set (the CLI's --set)
// before its Start copies them.
using UnityEngine;

namespace Player
{
    public static class DebugScene
    {
        [Scene("debug")]
        public static void Debug()
        {
            _Debug_Status debug = new GameObject("_Debug_Status").AddComponent<_Debug_Status>();
            for (int i = 0; i < 11; i++) {
                debug.lKey[i] = Title_ButtonCtrl.keyconf[0, i];
                debug.rKey[i] = Title_ButtonCtrl.keyconf[1, i];
            }
            for (int i = 0; i < 7; i++) {
                debug.lPad[i] = Title_ButtonCtrl.padconf[0, i];
                debug.rPad[i] = Title_ButtonCtrl.padconf[1, i];
            }
            debug.bgmVolume = Title_ButtonCtrl.bgmvol;
            debug.seVolume = Title_ButtonCtrl.sevol;
        }
    }
}

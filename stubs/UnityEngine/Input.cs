// Stands in for the Unity engine: Input (fed by the host's key script each frame), KeyCode with Unity's numbers, Touch.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds only some of Unity's KeyCode members (no Space, Escape, shift keys or F keys, for
    /// instance), though each one shown keeps Unity's number.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Keypad0 = 256,
        Keypad1 = 257,
        Keypad2 = 258,
        Keypad3 = 259,
        Keypad4 = 260,
        Keypad5 = 261,
        Keypad6 = 262,
        Keypad7 = 263,
        Keypad8 = 264,
        Keypad9 = 265,
        KeypadPeriod = 266,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Joystick1Button0 = 350,
        Joystick1Button1 = 351,
        Joystick1Button2 = 352,
        Joystick1Button3 = 353,
        Joystick1Button4 = 354,
        Joystick1Button5 = 355,
        Joystick1Button6 = 356,
        Joystick1Button7 = 357,
        Joystick1Button8 = 358,
        Joystick1Button9 = 359,
        Joystick1Button10 = 360,
        Joystick1Button11 = 361,
        Joystick1Button12 = 362,
        Joystick1Button13 = 363,
        Joystick1Button14 = 364,
        Joystick1Button15 = 365,
        Joystick1Button16 = 366,
        Joystick1Button17 = 367,
        Joystick1Button18 = 368,
        Joystick1Button19 = 369,
        Joystick2Button0 = 370,
        Joystick2Button1 = 371,
        Joystick2Button2 = 372,
        Joystick2Button3 = 373,
        Joystick2Button4 = 374,
        Joystick2Button5 = 375,
        Joystick2Button6 = 376,
        Joystick2Button7 = 377,
        Joystick2Button8 = 378,
        Joystick2Button9 = 379,
        Joystick2Button10 = 380,
        Joystick2Button11 = 381,
        Joystick2Button12 = 382,
        Joystick2Button13 = 383,
        Joystick2Button14 = 384,
        Joystick2Button15 = 385,
        Joystick2Button16 = 386,
        Joystick2Button17 = 387,
        Joystick2Button18 = 388,
        Joystick2Button19 = 389,
    }

    /// <summary>
    /// Only position exists here, unlike Unity's Touch, which also carries fingerId, phase,
    /// deltaPosition and more.
    /// </summary>
    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool[] mouse = new bool[3], lastMouse = new bool[3];
        static Vector3 mousePos;

        // the host gives the state of the next frame
        internal static void NextFrame(HashSet<KeyCode> keys, Dictionary<string, float> axisValues, bool[] buttons, Vector3? mouseAt)
        {
            last = held;
            held = keys;
            axes = axisValues;
            lastMouse = mouse;
            mouse = buttons;
            if (mouseAt.HasValue) mousePos = mouseAt.Value;
        }

        internal static void Clear()
        {
            NextFrame(new HashSet<KeyCode>(), new Dictionary<string, float>(), new bool[3], new Vector3(0f, 0f, 0f));
            NextFrame(new HashSet<KeyCode>(), new Dictionary<string, float>(), new bool[3], null);
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !last.Contains(key); }

        public static float GetAxisRaw(string axisName)
        {
            float v;
            // An axis name the host did not send gives 0 here, unlike Unity, which throws an
            // ArgumentException for an axis not set up in its Input Manager.
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        public static Vector3 mousePosition { get { return mousePos; } }
        public static bool GetMouseButton(int button) { return mouse[button]; }
        public static bool GetMouseButtonDown(int button) { return mouse[button] && !lastMouse[button]; }

        public static bool anyKeyDown
        {
            get {
                foreach (KeyCode k in held) if (!last.Contains(k)) return true;
                for (int i = 0; i < mouse.Length; i++) if (mouse[i] && !lastMouse[i]) return true;
                return false;
            }
        }

        // no touch screen on the desktop
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }
    }
}

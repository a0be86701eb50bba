/*
 * Holds the effect and music volumes and the keyboard and gamepad bindings for both players as
 * static fields, so every scene reads and changes the same values without needing an instance.
 */
using UnityEngine;

/// <summary>
/// タイトル画面
/// 音量とキー設定は全シーンから参照される (既定値はSaveDataCtrlのVolumeLoad・KeyPadLoadと同じ)
/// </summary>
public class Title_ButtonCtrl : MonoBehaviour
{
    /// <summary>
    /// Sounds are played at 0.075 × sevol, so the default of 10 gives 0.75.
    /// </summary>
    public static int sevol = 10;  //効果音の音量 (0～15)
    public static int bgmvol = 10; //BGMの音量 (0～15)

    //上下左右 + ボタン7つ
    public static KeyCode[,] keyconf = new KeyCode[2, 11] {
        { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.C, KeyCode.X, KeyCode.Z, KeyCode.D, KeyCode.S, KeyCode.A, KeyCode.Return },
        { KeyCode.Keypad8, KeyCode.Keypad2, KeyCode.Keypad4, KeyCode.Keypad6, KeyCode.Keypad3, KeyCode.Keypad1, KeyCode.Keypad5, KeyCode.Keypad9, KeyCode.Keypad7, KeyCode.KeypadPeriod, KeyCode.KeypadEnter }
    };
    //ボタン7つ
    public static KeyCode[,] padconf = new KeyCode[2, 7] {
        { KeyCode.Joystick1Button3, KeyCode.Joystick1Button2, KeyCode.Joystick1Button5, KeyCode.Joystick1Button4, KeyCode.Joystick1Button6, KeyCode.Joystick1Button7, KeyCode.Joystick1Button8 },
        { KeyCode.Joystick2Button3, KeyCode.Joystick2Button2, KeyCode.Joystick2Button5, KeyCode.Joystick2Button4, KeyCode.Joystick2Button6, KeyCode.Joystick2Button7, KeyCode.Joystick2Button8 }
    };
}

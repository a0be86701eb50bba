/*
 * On Android or iOS, sets the camera's orthographic size from the screen proportions each frame,
 * never below 1.2.
 */
using UnityEngine;
public class CameraSizeSet : MonoBehaviour {

    //解像度比率を調整するスクリプト
    public static  int screenw;
    public static int screenh;
    void Update()
    {
        //android iOSで実行した場合のみ処理を通す
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            screenw = Screen.width;
            screenh = Screen.height;

            //異常値は処理なしに設定
            if ((screenh / 30f / (screenw / 50f))  <= 1)
            {
                gameObject.GetComponent<Camera>().orthographicSize = 1.2f;

            }
            else
            {
                gameObject.GetComponent<Camera>().orthographicSize = (screenh / 30f / (screenw / 50f))  * 1.2f;

            }
        }
    }
}

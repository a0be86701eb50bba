/*
 * Draws a full-screen black sprite whose alpha moves 1/30 per frame toward 1 while the static
 * isFadeOut is set, or toward 0 while isFadeIn is set. Each flag is cleared when its fade arrives.
 */
using UnityEngine;

/// <summary>
/// 画面のフェードイン・フェードアウト
/// isFadeIn / isFadeOut をtrueにすると始まり、終わるとfalseに戻る
/// </summary>
public class FadeChange : MonoBehaviour
{
    public static bool isFadeIn = false;
    public static bool isFadeOut = false;

    private const int FADETIME = 30; //フェードにかかるフレーム数 (40以下)

    private float alpha = 1f; //暗幕の濃さ (シーン開始時は真っ暗)
    private SpriteRenderer fadeSR;

    void Awake()
    {
        fadeSR = GetComponent<SpriteRenderer>();
        SetAlpha();
    }

    void Update()
    {
        // If both flags are set, the fade-out runs first.
        if (isFadeOut) {
            alpha = Mathf.Min(1f, alpha + 1f / FADETIME);
            if (alpha >= 1f)
                isFadeOut = false;
        } else if (isFadeIn) {
            alpha = Mathf.Max(0f, alpha - 1f / FADETIME);
            if (alpha <= 0f)
                isFadeIn = false;
        }
        SetAlpha();
    }

    private void SetAlpha()
    {
        if (fadeSR != null)
            fadeSR.color = new Color(0f, 0f, 0f, alpha);
    }
}

/*
 * Shows the startup logo, starts the startup BGM and sets the default difficulty, then uses a
 * frame counter in Update to fade the logo in, fade it out and load the title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// ロゴの表示など
/// </summary>
public class RogoTimer : MonoBehaviour
{
    private int rogocnt;

    [SerializeField]
    public Sprite[] Chr;   //ロゴの画像

    void Start()
    {
        if (PlayerPrefs.HasKey("F1_GoalFlag_0") || PlayerPrefs.HasKey("F2_GoalFlag_0") || PlayerPrefs.HasKey("F3_GoalFlag_0") || PlayerPrefs.HasKey("F4_GoalFlag_0")) {
            // Random.Range with integers excludes the upper bound, so an index from 0 to 11 is
            // picked and Chr needs at least 12 sprites.
            GameObject.Find("rogo").GetComponent<SpriteRenderer>().sprite = Chr[Random.Range(0,12)];
        }
        // Volume is 0.05 per BGMVolume step; the default of 10 gives 0.5.
        GameObject.Find("SoundManager").GetComponent<SoundManager>().bgmPlay(0, Enum.BGM.O_TJ_001951, 0.05f * PlayerPrefs.GetInt("BGMVolume", 10)); //起動時BGM
        rogocnt = 0;
        Game_WarpJudge.diff = Enum.Diffs.Easy;   //デフォルトの難易度設定
    }

    void Update()
    {
        // Counts frames, not seconds, so the timing depends on the frame rate.
        rogocnt++;
        if (rogocnt == 1) {
            FadeChange.isFadeIn = true; // ロゴ回転開始
        } else if (rogocnt == 200) {
            FadeChange.isFadeOut = true; // ロゴ回転終わり
        } else if (rogocnt == 240) { //タイトル画面へ
            SceneManager.LoadScene("title");
        }
    }
}

/*
 * Each frame sets this object's sprite from Game_WarpJudge's static flags: Chr[1] on a miss with
 * at most one zanki left, which outranks pause, Chr[0] while paused, and otherwise the renderer is
 * hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game_PauseDraw : MonoBehaviour
{
    Game_MyCtrl[] myMC = new Game_MyCtrl[2];

    int anit;
    public Sprite[] Chr;

    // 起動時処理
    void Awake(){
        // If ScrollParent or its child My_1P or My_2P is missing, Find returns null and this line
        // throws.
        this.myMC[0] = GameObject.Find("ScrollParent").transform.Find("My_1P").GetComponent<Game_MyCtrl>();
        this.myMC[1] = GameObject.Find("ScrollParent").transform.Find("My_2P").GetComponent<Game_MyCtrl>();
    }

    // 起動時1度だけ処理
    void Start()
    {
        this.anit = -1;
    }

    void Update(){
        this.anit++;
        // Keeps the counter in 0 to 11; starting at -1 makes the first Update give 0.
        if(this.anit >= 12){
            this.anit -= 12;
        }

        if(Game_WarpJudge.missflag && Game_WarpJudge.zanki <= 1){
            this.transform.GetComponent<SpriteRenderer>().enabled = true;
            this.transform.GetComponent<SpriteRenderer>().sprite = this.Chr[1];
        }else if(Game_WarpJudge.pauseflag){
            this.transform.GetComponent<SpriteRenderer>().enabled = true;
            this.transform.GetComponent<SpriteRenderer>().sprite = this.Chr[0];
        }else{
            this.transform.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

}

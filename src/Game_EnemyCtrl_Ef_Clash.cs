/*
 * A short-lived smoke puff that moves in a straight line without any terrain check, stops, and
 * removes itself. It has no collider and no hit types, so it never touches players or attacks and
 * only plays its animation.
 */
using UnityEngine;
using UnityEngine.UI;

//煙エフェクト: 角度act[1]に速さact[2]で広がり、9チックで止まって18チックで消える
public class Game_EnemyCtrl_Ef_Clash : Game_EnemyCtrl
{

    //固有の挙動
    protected override void Unique()
    {
        //初回処理
        if (this.time == 0)
        {
            //角度はラジアンを変換して代入
            this.cvx = Mathf.Cos((act[1] / 24) * Mathf.PI) * act[2];
            this.cvy = Mathf.Sin((act[1] / 24) * Mathf.PI) * act[2];
        }

        this.vx = 0;
        this.vy = 0;

        //減速
        if (this.time == 9)
        {
            // Speed is zeroed on the tenth running frame, so the puff travels for frames 0 to 8
            // only.
            this.cvx = 0;
            this.cvy = 0;
        }

        // DestroyEnemy is reached at time 18, so frames 0 to 17 are drawn.
        if (this.time >= 18)
        {
            DestroyEnemy();
            return;
        }

        this.vx += cvx;
        this.vy += cvy;

        //動く
        this.x += this.vx;
        this.y += this.vy;

        if (this.die == false)
        {
            //---------アニメーション用のカウンタを修正 0-2
            if (this.time < 9)
            {
                // Frames grow 0,0,0,1,1,1,2,2,2 during time 0 to 8 and then shrink again: time 9
                // gives (17 - 9) / 3 = 2 and time 17 gives 0.
                this.anchr = this.time / 3;
            }
            else
            {
                this.anchr = (17 - this.time) / 3;
            }

            //---------画像を変更
            if (this.anchr == -1)
            {
                //非表示
                this.enSR.sprite = this.noneChr;
                this.enSR.flipX = false;
                this.enSR.flipY = false;

            }
            else
            {
                this.enSR.sprite = this.Chr[this.anchr % 100];
                this.enSR.flipX = (this.anchr / 100) % 2 == 1;
                this.enSR.flipY = (this.anchr / 200) % 2 == 1;
            }

            //---------座標の更新(スクロール用)
            UpdateSpritePos(0, 0);
        }
    }

    protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
    {
        this.pffl = 20f;
        this.pffd = 0.25f;               //運動方程式用係数
        this.pfsh = new float[] { 36f, 54f };

        this.enhittype = Enum.EnemyHits.None;
        this.athittype = Enum.AttackHits.None;
        this.atpower = 0;
        this.atnum = Enum.MyDamageNums.Normal_Front;
        this.jumpweight = Enum.EnemyJumpWeights.VLight;
        this.hitbevel = false;
        this.cliff = Enum.EnemyCliffs.None;

        //---------当たり判定初期化
        this.UpdateHit(
            -1, 0, 0, -1, 0, 0,
            0, 0, 2, 2
        );
        // The disabled collider also keeps it out of HitPlayer and HitAttack, which both skip
        // disabled colliders.
        this.enBC.enabled = false;

        //---------座標の修正

        this.x += 0;
        this.y += 0;

        this.act = new float[10];
        this.act[0] = 0;
        this.act[1] = _settei[0];
        this.act[2] = _settei[1];

        this.jump = Enum.MyJumps.Jump;
        this.life = 1;
        this.hoko = 1;
        this.sidewall = 0;

        //---------画像の修正
        this.Chr = _Chr;

        //---------アニメーション用
        this.antime = new int[1];
        this.antime[0] = -1;

        this.anchr = 0;

        if (this.anchr == -1)
        {
            //非表示
            this.enSR.sprite = this.noneChr;
            this.enSR.flipX = false;
            this.enSR.flipY = false;

        }
        else
        {
            this.enSR.sprite = this.Chr[this.anchr % 100];
            this.enSR.flipX = (this.anchr / 100) % 2 == 1;
            this.enSR.flipY = (this.anchr / 200) % 2 == 1;
        }

        //---------座標の更新(スクロール用)
        UpdateSpritePos(0, 0);

        this.enSR.color = new Color(1f, 1f, 1f, 1f);
        // A higher sorting order draws in front of lower ones in the same sorting layer, so the
        // puff appears above the flames using 371.
        this.enSR.sortingOrder = 373;

        //運動座標の更新(自由に動ける方法)
        UpdatePos();
    }
}

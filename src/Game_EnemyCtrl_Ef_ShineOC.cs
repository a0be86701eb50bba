/*
 * Animates a sparkle tied to a parent object. It travels outward from its spawn point along a set
 * angle while moving along with the parent, and pulses through three sprite frames for a chosen
 * number of 12-frame cycles. Unique first removes the sparkle if the parent is gone or if a
 * non-enemy parent reports itself disabled. It then handles the start delay, the one-time velocity
 * setup, the lifetime check, motion and animation. EBUnique copies the angle, speed, phase, cycle
 * count and delay from settei into act.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_EnemyCtrl_Ef_ShineOC : Game_EnemyCtrl
{

    //固有の挙動
    protected override void Unique()
    {
        //親がいない場合は消失
        if (parent[0] == null)
        {
            // These checks come before the delay, so a waiting sparkle is also removed if its
            // parent disappears.
            DestroyEnemy();
            return;
        }

        //親キャラを取得
        Game_MyCtrl my;
        Game_EnemyCtrl ee;
        // Tag Enemy means the parent's velocity comes from Game_EnemyCtrl. Anything else is read
        // as Game_MyCtrl, and its GetEnabled(true) result can also end the sparkle.
        if (parent[0].tag == "Enemy")
        {
            my = null;
            ee = parent[0].GetComponent<Game_EnemyCtrl>();
        }
        else
        {
            my = parent[0].GetComponent<Game_MyCtrl>();
            //親が無効な状態になったら
            if (my.GetEnabled(true) == false)
            {
                DestroyEnemy();
                return;
            }
            ee = null;
        }

        //初回処理
        if (this.time - this.act[5] == 0)
        {
            //角度はラジアンを変換して代入
            this.cvx = Mathf.Cos((act[1] / 24) * Mathf.PI) * act[2];
            // Angles are in steps of π/24, so act[1] = 36 gives 3π/2, straight along −y. Over its
            // lifetime the sparkle drifts act[2] × (act[4] × 12 + 2) away from its start relative
            // to the parent. For example, act[2] = 2 and act[4] = 1 give 2 × 14 = 28.
            this.cvy = Mathf.Sin((act[1] / 24) * Mathf.PI) * act[2];
        }

        this.vx = 0;
        this.vy = 0;

        if (this.time - this.act[5] < 0)
        {
            return;
        }

        // The lifetime is act[4] * 12 + 2 frames, and it is checked before motion, so the final
        // frame still moves and draws.
        if (this.time - this.act[5] >= this.act[4] * 12 + 2)
        {
            DestroyEnemy();
            return;
        }

        //親キャラから速度を得る
        if (ee != null)
        {
            // The parent's velocity is added before the sparkle's own, so the outward drift is
            // measured relative to the moving parent.
            this.vx += ee.GetVecX();
            this.vy += ee.GetVecY();
        }
        else
        {
            this.vx += my.GetVecX();
            this.vy += my.GetVecY();
        }

        this.vx += cvx;
        this.vy += cvy;

        //動く
        this.x += this.vx;
        this.y += this.vy;

        if (this.die == false)
        {
            //---------アニメーション用のカウンタを修正 0-9
            int tantemp = (int)(this.act[4] * 12 + 2 - (this.time - this.act[5]) - 1);
            if (this.act[3] == 0)
            {
                if (tantemp % 12 < 6)
                {
                    this.anchr = tantemp % 12 / 2;
                }
                else
                {
                    this.anchr = (11 - tantemp % 12) / 2;
                }
            }
            else
            {
                if ((tantemp + 6) % 12 < 6)
                {
                    this.anchr = (tantemp + 6) % 12 / 2;
                }
                else
                {
                    this.anchr = (11 - (tantemp + 6) % 12) / 2;
                }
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
        this.enBC.enabled = false;

        //---------座標の修正

        this.x += 0;
        this.y += 0;

        this.act = new float[10];
        this.act[0] = 0;
        // act[1] is the angle step, act[2] the speed, act[3] the phase flag, act[4] the cycle
        // count and act[5] the start frame.
        this.act[1] = _settei[0];
        this.act[2] = _settei[1];
        this.act[3] = _settei[2];
        this.act[4] = _settei[3];
        this.act[5] = _settei[4];

        this.jump = Enum.MyJumps.Jump;
        this.life = 1;
        this.hoko = 1;
        this.sidewall = 0;

        //---------画像の修正
        this.Chr = _Chr;

        //---------アニメーション用
        this.antime = new int[1];
        this.antime[0] = -1;

        this.anchr = -1;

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
        this.enSR.sortingOrder = 372;

        //運動座標の更新(自由に動ける方法)
        UpdatePos();
    }
}

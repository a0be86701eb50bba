/*
 * Animates one piece of debris. It waits out a start delay, then flies with a set launch velocity
 * plus gravity and tumbles through four flip states of a single sprite. EBUnique copies the spawn
 * settings into act and picks the sprite. Unique then runs every frame: it sets cvx and cvy once
 * on the first active frame, adds them into vx and vy, and moves x and y. Its hit types are None,
 * its attack power is 0 and its collider is turned off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_EnemyCtrl_Ef_Debris : Game_EnemyCtrl
{

    //固有の挙動
    protected override void Unique()
    {
        //初回処理
        if (this.time - this.act[5] == 0)
        {
            // This runs only on the frame where the elapsed time equals the delay act[5]. act[2]
            // is scaled by pffd, so act[2] = 8 with pffd 0.3125 gives a starting cvy of 2.5.
            cvx = this.act[1];
            cvy = this.act[2] * pffd;
        }

        this.vx = 0;
        this.vy = 0;

        if (this.time - this.act[5] < 0)
        {
            // Until the delay runs out the piece does not move, and it keeps the hidden sprite
            // that EBUnique set.
            return;
        }

        AddGravity(pffl, pffd);

        this.vx += cvx;
        this.vy += cvy;

        //動く
        this.x += this.vx;
        this.y += this.vy;

        if (this.die == false)
        {
            //---------アニメーション用のカウンタを修正 0-9
            this.antime[0] = (this.antime[0] + 1) % 8;

            //---------アニメーション用のカウンタを配置換え
            switch ((this.antime[0] / 2))
            {
                // antime[0] starts at -1, so the first active frame gives 0. The counter then runs
                // 0 to 7, and halving it holds each of the four states for two frames.
                case 0:
                    this.anchr = 0;
                    break;
                case 1:
                    this.anchr = 200;
                    break;
                case 2:
                    this.anchr = 300;
                    break;
                case 3:
                    this.anchr = 100;
                    break;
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
                // Chr holds one sprite, so anchr % 100 is always 0 and only the flips change. 0
                // draws it plain, 200 flips Y, 300 flips both and 100 flips X.
                this.enSR.sprite = this.Chr[this.anchr % 100];
                this.enSR.flipX = (this.anchr / 100) % 2 == 1;
                this.enSR.flipY = (this.anchr / 200) % 2 == 1;
                this.enSR.flipX = this.enSR.flipX ^ (this.hoko == -1);
            }

            //---------座標の更新(スクロール用)
            UpdateSpritePos(0, 0);
        }
    }

    protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
    {
        this.pffl = 20f;
        this.pffd = 0.3125f;               //運動方程式用係数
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
        // act[1] is the horizontal launch speed and act[2] the vertical launch value before pffd
        // scaling. act[5] is the frame on which motion starts.
        this.act[1] = _settei[0];
        this.act[2] = _settei[1];
        this.act[5] = _settei[3];

        this.jump = Enum.MyJumps.Jump;
        this.life = 1;
        // Mathf.Sign returns 1 for zero, so a piece with no horizontal speed counts as facing
        // right.
        this.hoko = (int)Mathf.Sign(_settei[0]);
        this.sidewall = 0;

        //---------画像の修正

        this.Chr = new Sprite[1];
        // Picks one sprite from blocks of 23, chosen by settei[2] and offset by bpal. For
        // settei[2] = 2 and bpal = 1 the index is 47.
        this.Chr[0] = _Chr[(int)_settei[2] * 23 + (int)Game_StageInit.bpal];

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
            this.enSR.flipX = this.enSR.flipX ^ (this.hoko == -1);
        }

        //---------座標の更新(スクロール用)
        UpdateSpritePos(0, 0);

        this.enSR.color = new Color(1f, 1f, 1f, 1f);
        // 370 is the lowest sorting order among these effects, so debris draws beneath splashes,
        // shines and hit sparks.
        this.enSR.sortingOrder = 370;

        //運動座標の更新(自由に動ける方法)
        UpdatePos();
    }
}

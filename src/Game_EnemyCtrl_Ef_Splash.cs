/*
 * Plays a 12-frame splash animation after a start delay. It can be pinned to the lake surface
 * height, and it chooses between two frame patterns and a set of five sprites. EBUnique copies the
 * settings and the starting jump state from settei. Each frame, Unique handles the delay and the
 * lifetime and moves by cvx and cvy. It then builds the sprite index from the pattern and the
 * sprite-set offset. Unlike the other effects here, it sets no first-frame velocity of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_EnemyCtrl_Ef_Splash : Game_EnemyCtrl
{

    //固有の挙動
    protected override void Unique()
    {
        this.vx = 0;
        this.vy = 0;

        if (this.time - this.act[5] < 0)
        {
            // Before the start frame the splash stays still and shows the hidden sprite from
            // EBUnique.
            return;
        }

        // The splash lasts from elapsed frame 0 to 11 and is removed at 12.
        if (this.time - this.act[5] >= 12)
        {
            DestroyEnemy();
            return;
        }

        if (this.act[1] == 1)
        {
            // When act[1] is 1, cvy becomes the gap to Game_FieldScrl.lakeh, so after the move
            // below y lands on that height every frame. For y = 100 and lakeh = 96, cvy is −4.
            this.cvy = Game_FieldScrl.lakeh - this.y;
        }

        this.vx += cvx;
        this.vy += cvy;

        //動く
        this.x += this.vx;
        this.y += this.vy;

        if (this.die == false)
        {
            switch ((int)this.act[2])
            {
                case 0:
                    // Elapsed / 2 runs from 0 to 5, and each frame is held for two ticks. Pattern
                    // 0 gives frames 1, 3, 4, 4, 3, 1 and pattern 1 gives 0, 1, 2, 2, 1, 0. Only
                    // act[2] values 0 and 1 assign anchr.
                    switch ((this.time - (int)this.act[5]) / 2)
                    {
                        case 0:
                        case 5:
                            this.anchr = 1;
                            break;
                        case 1:
                        case 4:
                            this.anchr = 3;
                            break;
                        case 2:
                        case 3:
                            this.anchr = 4;
                            break;
                    }
                    break;
                case 1:
                    switch ((this.time - (int)this.act[5]) / 2)
                    {
                        case 0:
                        case 5:
                            this.anchr = 0;
                            break;
                        case 1:
                        case 4:
                            this.anchr = 1;
                            break;
                        case 2:
                        case 3:
                            this.anchr = 2;
                            break;
                    }
                    break;
            }

            // Each sprite set is five frames wide. So act[0] = 2 with pattern 0 at elapsed 4 gives
            // 4 + 10, which is Chr[14].
            this.anchr += (int)this.act[0] * 5;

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
        this.act[0] = _settei[1];
        // settei[1] is the sprite set, settei[2] the lake-pin flag, settei[3] the pattern and
        // settei[4] the start frame.
        this.act[1] = _settei[2];
        this.act[2] = _settei[3];
        this.act[5] = _settei[4];

        // settei[0] is cast to the MyJumps value this splash starts with.
        this.jump = (Enum.MyJumps)(int)(_settei[0]);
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
        // Sorting order 371 draws splashes above debris (370) and below shines (372).
        this.enSR.sortingOrder = 371;

        //運動座標の更新(自由に動ける方法)
        UpdatePos();
    }
}

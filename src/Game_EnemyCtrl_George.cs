/*
 * Drives an enemy that turns to face its target player and periodically throws an Ee_Boomerang.
 * Between throws it stands under gravity, lake and lift handling with background collision. Unique
 * counts act[2] down each frame. At 8 it plays a sound and spawns the boomerang, at 0 it reloads
 * the timer based on difficulty, and the count in between picks the wind-up frame. antime[0] is a
 * 0 to 7 turn counter that walks toward the side the enemy faces. SHB.SpHitBG resolves each
 * frame's movement. EBUnique sets the combat stats, the hit box and an initial placement against
 * the background.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Game_EnemyCtrl_George : Game_EnemyCtrl
{
    /*
    Debug_EnemyMakerから製造された
    の行動ルーチンです。
    */

    //固有の挙動
    protected override void Unique()
    {
        //初回処理
        if (this.time == 0)
        {
            this.cvx = 0;
            this.cvy = 0;

            // The first throw comes sooner than later ones. The 30 is decremented to 29 on this
            // same frame and reaches 8 on frame 21.
            this.act[2] = 30;
        }
            
        this.vx = 0;
        this.vy = 0;

        /*------------座標計算------------ここから*/
        if (this.die == false)
        {
            // Mathf.Sign gives 1 when the target's x equals this x, so a tie faces right.
            this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);

            /*設定3に基づく処理を行います。*/

            this.act[2]--;
            if (this.act[2] == 8)
            {
                soundM.sePlay(Enum.SE.Pl_Wheel, Title_ButtonCtrl.sevol * 0.075f);
                // The boomerang spawns at x + obhitx + hoko * 10 and y + obhity + 4, with this
                // object as its first parent. Its first setting is 0 when facing right and 24 when
                // facing left.
                this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Boomerang, this.layer, this.x + this.obhitx + this.hoko * 10, this.y + this.obhity + 4, new GameObject[]{ this.gameObject, null }, new float[] { (-this.hoko + 1) * 12, 7.5f, 30 });
            }
            if (this.act[2] <= 0)
            {
                switch (Game_WarpJudge.diff)
                {
                    case Enum.Diffs.Easy:
                    case Enum.Diffs.Normal:
                        // Reloading at 0 means the next decrement gives 89, and the next throw
                        // comes 82 frames later. Throws therefore come every 90 frames on Easy and
                        // Normal and every 45 otherwise.
                        this.act[2] = 30 * 3;
                        break;
                    default:
                        this.act[2] = 30 * 3 / 2;
                        break;
                }
            }

            // These three adjustments run before cvx and cvy are added into vx and vy.
            AddGravity(pffl, pffd);
            HitLake();
            OffsetLift();

            this.vx += cvx;
            this.vy += cvy;

            // SpHitBG takes the proposed motion and state and returns corrected values. These
            // thirteen results are copied back, so the next frame starts from the resolved state.
            SHB.SpHitBG(num, x, y, vx, vy, cvx, cvy,
                    layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity,
                    obhitx, obhity, obhitw, obhith, borningflag);
            this.x = SHB.ret_x;
            this.y = SHB.ret_y;
            this.vx = SHB.ret_vx;
            this.vy = SHB.ret_vy;
            this.cvx = SHB.ret_cvx;
            this.cvy = SHB.ret_cvy;
            this.layer = SHB.ret_layer;
            this.hoko = SHB.ret_hoko;
            this.bevel = SHB.ret_bevel;
            this.jump = SHB.ret_jump;
            this.lake = SHB.ret_lake;
            this.conv = SHB.ret_conv;
            this.wind = SHB.ret_wind;

            //---------アニメーション用のカウンタを修正 0-9
            if (this.act[2] <= 3 * 8 || this.antime[1] > 0)
            {
                // During the wind-up (act[2] at most 24), or while antime[1] is positive, the turn
                // counter snaps to 7 when facing right or 0 when facing left instead of turning.
                if (this.hoko == 1)
                {
                    this.antime[0] = 7;
                }
                else
                {
                    this.antime[0] = 0;
                }
            }
            else
            {
                if (this.antime[0] == -1)
                {
                    if (this.hoko == 1 && this.antime[0] < 7)
                    {
                        this.antime[0] = 7;
                    }
                    else
                    {
                        this.antime[0] = 0;
                    }
                }
                else
                {
                    if (this.hoko == 1 && this.antime[0] < 7)
                    {
                        // Otherwise the counter steps by one per frame, toward 7 when facing right
                        // or toward 0 when facing left, so a full turn takes seven frames.
                        this.antime[0] = Mathf.Min(this.antime[0] + 1, 7);
                    }
                    else if (this.hoko == -1 && this.antime[0] > 0)
                    {
                        this.antime[0] = Mathf.Max(this.antime[0] - 1, 0);
                    }
                }
            }
            /*アニメーション用変数のカウントを更新します*/
            
            
            //---------画像を配布
            if (1 <= this.antime[0] && this.antime[0] < 4)
            {
                // Counter values 1 to 3 show turn sprite 0 flipped and values 4 to 6 show it
                // unflipped, for either facing. With hoko 1, anchr 100 sets flipX. With hoko −1,
                // anchr 0 gets flipped by the XOR below, and the 4 to 6 cases cancel out the same
                // way.
                this.anchr = 0;
                if (this.hoko == 1)
                {
                    this.anchr += 100;
                }
            }
            else if (4 <= this.antime[0] && this.antime[0] < 7)
            {
                this.anchr = 0;
                if (this.hoko == -1)
                {
                    this.anchr += 100;
                }
            }
            else if (this.antime[1] > 0)
            {
                // An antime[1] above 4 shows frame 7, and values 1 to 4 show frame 2.
                if (this.antime[1] > 2 * 2)
                {
                    this.anchr = 3 * 2 + 1;
                }
                else
                {
                    this.anchr = 2;
                }
            }
            else if (this.act[2] > 3 * 8)
            {
                // The wind-up timer picks the frame: above 24 gives frame 1, 13 to 24 gives frame
                // 2 and 9 to 12 gives frame 3. 5 to 8 gives frame 4, which includes the throw at
                // 8, and 4 or less gives frame 5.
                this.anchr = 1;
            }
            else if (this.act[2] > 3 * 4)
            {
                this.anchr = 2;
            }
            else if (this.act[2] > 8)
            {
                this.anchr = 3;
            }
            else if (this.act[2] > 4)
            {
                this.anchr = 4;
            }
            else
            {
                this.anchr = 5;
            }
            // antime[1] counts down by one each frame and stops at 0.
            this.antime[1] = Mathf.Max(this.antime[1] - 1, 0);
            /*----------
            アニメーション用変数、その他情報によって、
            このキャラが表示する画像を決定します。
            ----------*/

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
                this.enSR.flipX = this.enSR.flipX ^ (this.hoko == -1);
            }

            //---------座標の更新(スクロール用)
            UpdateSpritePos(0, 0);
        }
        else
        {
            // Once die is set, DeadZako replaces all of the movement and animation above.
            DeadZako();
        }

        /*------------座標計算------------ここまで*/
    }

    /*---個別生成処理------ここから*/
    protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
    {
        this.pffl = 20f;
        this.pffd = 0.25f;               //運動方程式用係数
        this.pfsh = new float[] { 36f, 54f };

        this.enhittype = Enum.EnemyHits.Enemy;
        this.athittype = Enum.AttackHits.Damage;
        // Contact deals 30 damage, and the enemy has 176 life (44 × 4).
        this.atpower = 30;
        this.atnum = Enum.MyDamageNums.Normal_Front;
        this.jumpweight = Enum.EnemyJumpWeights.Light;
        this.hitbevel = true;
        this.cliff = Enum.EnemyCliffs.None;

        //---------当たり判定初期化
        this.UpdateHit(
            -8, 0, 7, -16, -2, 11, 0, -2, 16, 28
        );

        //---------座標の修正

        this.x += 0;
        // Shifts y by +8 before the initial placement below.
        this.y += 8;

        this.act = new float[10];

        this.jump = Enum.MyJumps.Stand;
        this.life = 44 * 4;
        // Facing starts toward the target, and a tie faces right, as in Unique.
        this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
        this.sidewall = 0;

        //---------画像の修正
        this.Chr = _Chr;

        //---------アニメーション用
        this.antime = new int[2];
        this.antime[0] = -1;
        this.antime[1] = 0;

        if (this.hoko == 1)
        {
            // hoko 1 starts the turn counter at 7 and hoko −1 at 0, so the enemy begins fully
            // turned toward its target.
            this.antime[0] = 7;
        }
        else
        {
            this.antime[0] = 0;
        }

        // anchr 1 is the same frame the wind-up timer uses above 24.
        this.anchr = 1;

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

        /*----------
        初回の挙動制御を行います。
        ----------*/
        SHB.SpHitBG(num, x, y, 0, -pffd, 0, 0,
                layer, hoko, bevel, jump, Enum.MyLakes.On, 0, 0, bghitx, bghity,
                obhitx, obhity, obhitw, obhith, borningflag);
        this.x = SHB.ret_x;
        this.y = SHB.ret_y;
        this.layer = SHB.ret_layer;
        this.hoko = SHB.ret_hoko;
        this.bevel = SHB.ret_bevel;
        this.jump = SHB.ret_jump;
        this.lake = SHB.ret_lake;
        this.conv = SHB.ret_conv;
        this.wind = SHB.ret_wind;

        //運動座標の更新(自由に動ける方法)
        UpdatePos();
    }
}

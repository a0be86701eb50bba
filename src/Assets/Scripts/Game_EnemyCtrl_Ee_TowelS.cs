/*
 * Flies a towel shot in a straight line at a fixed angle and speed, with no gravity. The shot ends
 * with a hit effect when the SHB background check returns cvx of exactly 100. EBUnique stores the
 * angle (_settei[0]) and speed (_settei[1]) in act[1] and act[2], and takes power from _settei[2].
 * Unique builds cvx, cvy from them on the first frame and lets only the lake effect and SHB change
 * them afterwards. Its four-step animation loop runs in one order or the other depending on the
 * sign of cvx.
 */
using UnityEngine;

public class Game_EnemyCtrl_Ee_TowelS : Game_EnemyCtrl
{
    //========================================
    //ユニークの更新
    //はい一色
    //========================================
    protected override void Unique()
    {
        if (time == 0)
        {
            // act[1] counts in 48ths of a full turn and act[2] scales it: act[1] 12 with act[2] 4
            // gives cvx near 0 and cvy 4, while act[1] 24 gives cvx -4 and cvy near 0.
            cvx = Mathf.Cos(act[1] / 24.0f * Mathf.PI) * act[2];
            cvy = Mathf.Sin(act[1] / 24.0f * Mathf.PI) * act[2];
        }

        // vx and vy restart from zero each frame; cvx and cvy carry the motion.
        vx = 0;
        vy = 0;
        if (!die)
        {
            if (cvx != 100)
            {
                HitLake();

                vx += cvx;
                vy += cvy;
                SHB.SpHitBG(num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
                x = SHB.ret_x;
                y = SHB.ret_y;
                vx = SHB.ret_vx;
                vy = SHB.ret_vy;
                cvx = SHB.ret_cvx;
                cvy = SHB.ret_cvy;
                layer = SHB.ret_layer;
                hoko = SHB.ret_hoko;
                bevel = SHB.ret_bevel;
                jump = SHB.ret_jump;
                lake = SHB.ret_lake;
                conv = SHB.ret_conv;
                wind = SHB.ret_wind;
            }

            // Ends the shot on the frame SHB reports the hit: Ef_Hit is spawned at the hit box
            // offset, then the return skips drawing.
            if (cvx == 100)
            {
                enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x + obhitx, y + obhity, new GameObject[2], new float[3]);
                DeadShot();
                return;
            }

            // antime runs 0 to 11, so each of the four phases below lasts three frames.
            antime[0] = (antime[0] + 1) % 12;
            // A cvx of 0 or more plays 0, 1, 2, 101; a negative cvx plays 0, 101, 2, 1, the same
            // loop run backwards. 101 shows Chr[1] mirrored horizontally.
            if (cvx >= 0)
            {
                switch (antime[0] / 3)
                {
                    case 0:
                        anchr = 0;
                        break;
                    case 1:
                        anchr = 1;
                        break;
                    case 2:
                        anchr = 2;
                        break;
                    case 3:
                        anchr = 101;
                        break;
                }
            }
            else
            {
                switch (antime[0] / 3)
                {
                    case 0:
                        anchr = 0;
                        break;
                    case 1:
                        anchr = 101;
                        break;
                    case 2:
                        anchr = 2;
                        break;
                    case 3:
                        anchr = 1;
                        break;
                }
            }

            if (anchr == -1)
            {
                enSR.sprite = noneChr;
                enSR.flipX = false;
                enSR.flipY = false;
            }
            else
            {
                // No hoko-based flip is applied here; mirroring comes only from anchr.
                enSR.sprite = Chr[anchr % 100];
                enSR.flipX = (anchr / 100) % 2 == 1;
                enSR.flipY = (anchr / 200) % 2 == 1;
            }
            UpdateSpritePos(0.0f, 0.0f);
        }
        else
        {
            DeadShot();
        }
    }

    //========================================
    //固有の敵生成
    //========================================
    protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
    {
        pffl = 20.0f;
        pffd = 0.25f;
        pfsh = new float[2] { 36.0f, 54.0f };
        enhittype = Enum.EnemyHits.Enemy;
        athittype = Enum.AttackHits.Damage;
        // Attack power comes from _settei[2], truncated to an int.
        atpower = (int)_settei[2];
        atnum = Enum.MyDamageNums.Normal_Front;
        jumpweight = Enum.EnemyJumpWeights.VLight;

        hitbevel = false;
        cliff = Enum.EnemyCliffs.None;
        UpdateHit(-3.0f, 0.0f, 2.0f, -3.0f, 0.0f, 2.0f, 0.0f, 0.0f, 12.0f, 12.0f);
        x += 0.0f;
        y += 0.0f;
        // act[1] is the angle step and act[2] the speed, read once on the first frame.
        act = new float[10] { 0.0f, _settei[0], _settei[1], 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f };
        jump = Enum.MyJumps.Jump;
        life = 1;
        hoko = 1;
        sidewall = 0;
        Chr = _Chr;
        antime = new int[1] { -1 };
        anchr = 0;
        if (anchr == -1)
        {
            enSR.sprite = noneChr;
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            enSR.sprite = Chr[anchr % 100];
            enSR.flipX = (anchr / 100) % 2 == 1;
            enSR.flipY = (anchr / 200) % 2 == 1;

            enSR.flipX = (enSR.flipX ^ (hoko == -1));
        }
        UpdateSpritePos(0.0f, 0.0f);
        enSR.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        UpdatePos();
    }
}

/*
 * Moves a bubble enemy in a fixed direction, at a speed set by its size and the difficulty. When
 * it dies with a size above 0, it bursts into three bubbles one size smaller that fan out around
 * its last heading. EBUnique stores the size (_settei[0]) in act[0] and a direction (_settei[1])
 * in act[1], and sets the hit box, power, life and the two animation sprites for that size. Unique
 * turns the direction into the carried velocity cvx, cvy on its first frame. Each frame it then
 * applies lake and wind effects and the SHB background check. Children are spawned as this same
 * enemy type, so splitting repeats down to size 0.
 */
using UnityEngine;

public class Game_EnemyCtrl_Ee_SyobondamaBubble : Game_EnemyCtrl
{
    //========================================
    //ユニークの更新
    //はい一色
    //========================================
    protected override void Unique()
    {
        if (time == 0)
        {
            // act[1] counts in 32nds of a full turn: 0 gives cvx 1, cvy 0, and 8 gives an angle of
            // PI/2, so cvx 0, cvy 1, before the size scaling below.
            cvx = Mathf.Cos(act[1] / 16.0f * Mathf.PI);
            cvy = Mathf.Sin(act[1] / 16.0f * Mathf.PI);
            // Cleared once read, so after the first frame the heading exists only in cvx and cvy.
            act[1] = 0.0f;
            // Smaller sizes move faster, and harder settings speed every size up: size 0 moves
            // 2.75 per frame on Easy or Normal and 3.75 otherwise, while size 3 moves 1.25 or 1.5.
            // A size outside 0 to 3 keeps the unit-length vector.
            switch (Game_WarpJudge.diff)
            {
                case Enum.Diffs.Easy:
                case Enum.Diffs.Normal:
                    switch ((int)act[0])
                    {
                        case 0:
                            cvx *= 2.75f;
                            cvy *= 2.75f;
                            break;
                        case 1:
                            cvx *= 2.25f;
                            cvy *= 2.25f;
                            break;
                        case 2:
                            cvx *= 1.75f;
                            cvy *= 1.75f;
                            break;
                        case 3:
                            cvx *= 1.25f;
                            cvy *= 1.25f;
                            break;
                    }
                    break;
                default:
                    switch ((int)act[0])
                    {
                        case 0:
                            cvx *= 3.75f;
                            cvy *= 3.75f;
                            break;
                        case 1:
                            cvx *= 3.0f;
                            cvy *= 3.0f;
                            break;
                        case 2:
                            cvx *= 2.25f;
                            cvy *= 2.25f;
                            break;
                        case 3:
                            cvx *= 1.5f;
                            cvy *= 1.5f;
                            break;
                    }
                    break;
            }
        }
        // vx and vy restart from zero every frame, so cvx and cvy are the only velocity carried
        // between frames.
        vx = 0;
        vy = 0;
        if (!die)
        {
            // From frame 16 on, the bubble deals damage on contact; only size 3 is given that from
            // spawn.
            if (time == 16)
            {
                athittype = Enum.AttackHits.Damage;
            }
            HitLake();
            HitWind();

            vx += cvx;
            vy += cvy;
            // SHB takes the whole movement state and hands results back through its ret_ fields;
            // every one is copied back so position, velocity and flags match what it computed.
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

            // antime runs 0 to 11, so anchr is 0 for six frames and 1 for six, alternating the
            // pair of sprites picked in EBUnique.
            antime[0] = (antime[0] + 1) % 12;
            anchr = antime[0] / 6;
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

                // Mirrors the sprite when hoko is -1.
                enSR.flipX = (enSR.flipX ^ (hoko == -1));
            }
            UpdateSpritePos(0.0f, 0.0f);
        }
        else
        {
            // A size-0 bubble just dies; larger ones split first.
            if (act[0] != 0)
            {
                soundM.sePlay(Enum.SE.En_Bubble, 0.075f * Title_ButtonCtrl.sevol);
                // Rounds the last heading to 32nds of a turn: for cvx 0 and cvy 2.25, atan2 gives
                // PI/2, so _rot is 8.
                int _rot = Mathf.RoundToInt(Mathf.Atan2(cvy, cvx) / Mathf.PI * 16.0f);
                // Spawns three children headed at _rot-2, _rot and _rot+2. Adding 32 before the
                // modulo keeps these in 0 to 31, because _rot stays within -16 to 16. For _rot 8
                // the children get 6, 8 and 10, each with size act[0]-1 and the same parent[0].
                for (int i = -1; i < 2; i++)
                {
                    enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_SyobondamaBubble, layer, x, y, new GameObject[2] { parent[0], null }, new float[2] { act[0] - 1.0f, (_rot + 32 + i * 2) % 32 });
                }
            }
            DeadZako();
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
        // Size 3 harms from the start; smaller sizes start harmless until Unique switches them on
        // at frame 16.
        if (_settei[0] == 3)
        {
            athittype = Enum.AttackHits.Damage;
        }
        else
        {
            athittype = Enum.AttackHits.None;
        }
        // Size 0 hits for 20, every larger size for 30.
        if (_settei[0] == 0)
        {
            atpower = 20;
        }
        else
        {
            atpower = 30;
        }
        atnum = Enum.MyDamageNums.Normal_Front;
        jumpweight = Enum.EnemyJumpWeights.Light;
        hitbevel = false;
        cliff = Enum.EnemyCliffs.None;

        // The box grows with size: 8 by 8 for size 0, then 16, 28 and 56 square for sizes 1 to 3.
        switch ((int)_settei[0])
        {
            case 0:
                UpdateHit(-4.0f, 0.0f, 3.0f, -4.0f, 0.0f, 3.0f, 0.0f, 0.0f, 8.0f, 8.0f);
                break;
            case 1:
                UpdateHit(-8.0f, 0.0f, 7.0f, -8.0f, 0.0f, 7.0f, 0.0f, 0.0f, 16.0f, 16.0f);
                break;
            case 2:
                UpdateHit(-14.0f, 0.0f, 13.0f, -14.0f, 0.0f, 13.0f, 0.0f, 0.0f, 28.0f, 28.0f);
                break;
            case 3:
                UpdateHit(-28.0f, 0.0f, 27.0f, -28.0f, 0.0f, 27.0f, 0.0f, 0.0f, 56.0f, 56.0f);
                break;
        }

        x += 0.0f;
        y += 0.0f;
        // act[0] keeps the size for the whole life; act[1] carries the direction only to Unique's
        // first frame.
        act = new float[10] { _settei[0], _settei[1], 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f };
        jump = Enum.MyJumps.Jump;
        // Life grows with size: 24, 80, 120 and 160.
        switch ((int)_settei[0])
        {
            case 0:
                life = 24;
                break;
            case 1:
                if (Game_WarpJudge.stage == Enum.StageZS.Extra)
                {
                    life = 80;
                }
                else
                {
                    life = 80;
                }
                break;
            case 2:
                if (Game_WarpJudge.stage == Enum.StageZS.Extra)
                {
                    life = 120;
                }
                else
                {
                    life = 120;
                }
                break;
            case 3:
                if (Game_WarpJudge.stage == Enum.StageZS.Extra)
                {
                    life = 160;
                }
                else
                {
                    life = 160;
                }
                break;
        }
        // Faces the target player; Mathf.Sign returns 1 when the target's x equals this x.
        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
        sidewall = 0;
        // Size 0 uses one sprite twice, so its animation shows no change; sizes 1 to 3 take pairs
        // from _Chr[1] through _Chr[6].
        switch ((int)_settei[0])
        {
            case 0:
                Chr = new Sprite[2] { _Chr[0], _Chr[0] };
                break;
            case 1:
                Chr = new Sprite[2] { _Chr[1], _Chr[2] };
                break;
            case 2:
                Chr = new Sprite[2] { _Chr[3], _Chr[4] };
                break;
            case 3:
                Chr = new Sprite[2] { _Chr[5], _Chr[6] };
                break;
        }
        // Starts at -1 so the first increment in Unique makes it 0.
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
        enSR.sortingOrder = 349;

        UpdatePos();
    }
}

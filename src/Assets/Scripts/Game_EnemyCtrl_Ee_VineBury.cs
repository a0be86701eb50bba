/*
 * Runs a vine that waits buried, then grows out of the ground in five height steps and holds
 * still. act[1] is the state (InEarth, Out, Spin) and act[2] its frame counter. The Out steps
 * enlarge the hit box through UpdateHit and turn enBC on, and enBC's state also decides whether
 * the grown sprites are drawn. The vine moves only by its own cvx, cvy, without the SHB background
 * check.
 */
using UnityEngine;

public class Game_EnemyCtrl_Ee_VineBury : Game_EnemyCtrl
{
    //========================================
    //ユニークの更新
    //はい一色
    //========================================
    protected override void Unique()
    {
        if (time == 0)
        {
            cvx = 0.0f;
            cvy = 0.0f;
            // Starts in state 0, InEarth, with a countdown of 9.
            act[1] = 0.0f;
            act[2] = 9.0f;
        }

        vx = 0;
        vy = 0;
        if (!die)
        {
            if (cvx != 100)
            {
                switch ((Enum.EnemyEeVineBuryActs)(int)act[1])
                {
                    case Enum.EnemyEeVineBuryActs.InEarth:
                        // The countdown is first decremented on frame 0 and reaches 0 on frame 8,
                        // so the vine stays buried for nine frames.
                        act[2]--;
                        if (act[2] <= 0.0f)
                        {
                            soundM.sePlay(Enum.SE.En_Leek, 0.075f * Title_ButtonCtrl.sevol);
                            act[1] = 1.0f;
                            // Set to -1 so the first Out increment gives 0.
                            act[2] = -1.0f;
                            hoko = 1;
                        }
                        break;
                    case Enum.EnemyEeVineBuryActs.Out:
                        act[2]++;
                        // act[2] only takes whole values here, so this is true on every Out frame.
                        if ((act[2] % 1.0f) == 0.0f)
                        {
                            // The height is (act[2]+1)*8 with a y offset of half that: act[2] 0 to
                            // 4 give heights 8, 16, 24, 32 and 40, each 10 wide.
                            UpdateHit(-1.0f, 0.0f, 0.0f, -1.0f, 0.0f, 0.0f, 0.0f, (int)(act[2] / 1.0f + 1.0f) * 4.0f, 10.0f, (int)(act[2] / 1.0f + 1.0f) * 8.0f);
                            enBC.enabled = true;
                        }
                        // After the 40-high step the state moves to Spin, which changes nothing,
                        // so the box stays at full height.
                        if (act[2] >= 4.0f)
                        {
                            act[1] = 2.0f;
                            act[2] = 0.0f;
                        }
                        break;
                    case Enum.EnemyEeVineBuryActs.Spin:
                        break;
                }
                vx += cvx;
                vy += cvy;
                // Position is advanced directly by the velocity, without the background check.
                x += vx;
                y += vy;
            }

            // No return follows, so the drawing below still runs this frame.
            if (cvx == 100)
            {
                enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x + obhitx, y + obhity, new GameObject[2], new float[3]);
                DeadZako();
            }

            switch ((Enum.EnemyEeVineBuryActs)(int)act[1])
            {
                case Enum.EnemyEeVineBuryActs.InEarth:
                    // The countdown is whole-valued: 7 or 8 shows Chr[0], 4 to 6 shows Chr[1], and
                    // 3 down to 0 shows Chr[2].
                    if (act[2] > 6.0f)
                    {
                        anchr = 0;
                    }
                    else if (act[2] > 3.0f)
                    {
                        anchr = 1;
                    }
                    else
                    {
                        anchr = 2;
                    }
                    break;
                case Enum.EnemyEeVineBuryActs.Out:
                case Enum.EnemyEeVineBuryActs.Spin:
                    // On the frame the state turns to Out, enBC is still off from spawn, so anchr
                    // -1 hides the sprite for that frame.
                    if (enBC.enabled)
                    {
                        // The frame index follows obhith: 8 gives 3 and 40 gives 7, so Chr needs
                        // at least 8 sprites.
                        anchr = (int)(obhith / 8.0f) - 1 + 3;
                    }
                    else
                    {
                        anchr = -1;
                    }
                    break;
            }

            if (anchr == -1)
            {
                enSR.sprite = noneChr;
                enSR.flipX = false;
                enSR.flipY = false;
            }
            else
            {
                enSR.sprite = Chr[anchr % 100];
                enSR.flipX = anchr / 100 % 2 == 1;
                enSR.flipY = anchr / 200 % 2 == 1;

                // While buried the flip follows hoko from _settei[0]; on emerging, hoko is set to
                // 1, so the grown vine is never mirrored.
                enSR.flipX = (enSR.flipX ^ (hoko == -1));
            }
            UpdateSpritePos(0.0f, 0.0f);
        }
        else
        {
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
        athittype = Enum.AttackHits.Damage;
        atpower = (int)_settei[1];
        atnum = Enum.MyDamageNums.Slash_Front;
        jumpweight = Enum.EnemyJumpWeights.VLight;

        hitbevel = false;
        cliff = Enum.EnemyCliffs.None;
        // A 2 by 2 box with enBC disabled, so the vine has no active collider until it starts
        // growing.
        UpdateHit(-1.0f, 0.0f, 0.0f, -1.0f, 0.0f, 0.0f, 0.0f, 0.0f, 2.0f, 2.0f);
        enBC.enabled = false;
        x += 0.0f;
        y += 0.0f;
        act = new float[10] { 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f };
        jump = Enum.MyJumps.Stand;
        life = 88;
        // hoko comes from _settei[0] and only affects the buried frames.
        hoko = (int)_settei[0];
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
            enSR.flipX = anchr / 100 % 2 == 1;
            enSR.flipY = anchr / 200 % 2 == 1;

            enSR.flipX = (enSR.flipX ^ (hoko == -1));
        }
        UpdateSpritePos(0.0f, 0.0f);
        enSR.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        UpdatePos();
    }
}

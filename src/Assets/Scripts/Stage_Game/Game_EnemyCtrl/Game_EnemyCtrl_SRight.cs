/*
 * A flying enemy that always faces its target player and drifts vertically toward that player's
 * height. It has a Wait state and a homing Dash state, kept in act[1] with a countdown in act[2].
 * Unlike the ground enemies, Unique applies no gravity or terrain collision: after HitLake it adds
 * the velocity straight to x and y. Sprite selection uses the same anchr code, with flip bits in
 * the hundreds. EBUnique sets stats and the first frame without any terrain pass.
 */
using UnityEngine;
using Enum;

public class Game_EnemyCtrl_SRight : Game_EnemyCtrl
{
    protected override void Unique()
    {
        if (time == 0)
        {
            // At the start there is no horizontal speed. The vertical drift is 1.5 (Easy/Normal)
            // or 2.25 (Hard/Super), toward the target player's y.
            cvx = 0;
            switch (Game_WarpJudge.diff)
            {
                case (Diffs.Easy):
                case (Diffs.Normal):
                    cvy = Mathf.Sign(myMC[target].GetPosY() - y) * 1.5f;
                    break;
                case (Diffs.Hard):
                case (Diffs.Super):
                    cvy = Mathf.Sign(myMC[target].GetPosY() - y) * 2.25f;
                    break;
            }
            act[1] = (float)EnemySRightActs.Wait;
            act[2] = 0;
        }
        vx = 0f;
        vy = 0f;
        if (!die)
        {
            // Facing is refreshed every tick before the state logic, so it tracks the target in
            // every state.
            hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

            #region Act
            switch ((EnemySRightActs)act[1])
            {
                case (EnemySRightActs.Wait):
                    switch (Game_WarpJudge.diff)
                    {
                        case (Diffs.Easy):
                        case (Diffs.Normal):
                            // The time > 0 guard skips tick 0, which was already handled above.
                            // The drift direction is then rechecked every 60 ticks (every 30 on
                            // Hard/Super).
                            if ((time > 0) && ((time % 60) == 0))
                            {
                                cvy = Mathf.Sign(myMC[target].GetPosY() - y) * 1.5f;
                            }
                            break;
                        case (Diffs.Hard):
                        case (Diffs.Super):
                            if ((time > 0) && ((time % 30) == 0))
                            {
                                cvy = Mathf.Sign(myMC[target].GetPosY() - y) * 2.25f;
                            }
                            break;
                    }
                    break;
                case (EnemySRightActs.Dash):
                    act[2] -= 1;
                    // Dash timeline, counting down: the charge sound plays at 239, and also at 209
                    // on Hard/Super. The dash sound plays at 180.
                    if ((act[2] == 239) || (((Game_WarpJudge.diff == Diffs.Hard) || (Game_WarpJudge.diff == Diffs.Super)) && (act[2] == 209)))
                    {
                        soundM.sePlay(SE.En_Charge, 0.075f * Title_ButtonCtrl.sevol);
                    }
                    if (act[2] == 180)
                    {
                        soundM.sePlay(SE.En_Dash, 0.075f * Title_ButtonCtrl.sevol);
                    }
                    // From 180 down to 1 the enemy accelerates toward the target by 0.1875 per
                    // tick on each axis, capped at ±6 horizontally and ±1 vertically. From rest it
                    // takes 6 / 0.1875 = 32 ticks to reach full horizontal speed. Hard/Super uses
                    // 0.3125 per tick with caps of ±7.75 and ±1.25.
                    if ((180 >= act[2]) && (act[2] > 0))
                    {
                        switch (Game_WarpJudge.diff)
                        {
                            case (Diffs.Easy):
                            case (Diffs.Normal):
                                cvx = Mathf.Min(Mathf.Max(-6f, cvx + Mathf.Sign(myMC[target].GetPosX() - x) * 0.1875f), 6f);
                                cvy = Mathf.Min(Mathf.Max(-1f, cvy + Mathf.Sign(myMC[target].GetPosY() - y) * 0.1875f), 1f);
                                break;
                            case (Diffs.Hard):
                            case (Diffs.Super):
                                cvx = Mathf.Min(Mathf.Max(-(6f + 1.75f), cvx + Mathf.Sign(myMC[target].GetPosX() - x) * 0.3125f), 6f + 1.75f);
                                cvy = Mathf.Min(Mathf.Max(-(1f + 0.25f), cvy + Mathf.Sign(myMC[target].GetPosY() - y) * 0.3125f), 1f + 0.25f);
                                break;
                        }
                    }
                    // When the dash ends the enemy goes back to Wait with no horizontal speed and
                    // a fresh vertical drift. The guard flags are cleared, and the hitbox is reset
                    // to the same values set at spawn.
                    if (act[2] <= 0)
                    {
                        UpdateTarget(EnemyTargetUpdates.XNear);
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
                        act[1] = (float)EnemySRightActs.Wait;
                        act[2] = 0;
                        cvx = 0;
                        switch (Game_WarpJudge.diff)
                        {
                            case (Diffs.Easy):
                            case (Diffs.Normal):
                                cvy = Mathf.Sign(myMC[target].GetPosY() - y) * 1.5f;
                                break;
                            case (Diffs.Hard):
                            case (Diffs.Super):
                                cvy = Mathf.Sign(myMC[target].GetPosY() - y) * 2.25f;
                                break;
                        }
                        guard[0] = false;
                        guard[1] = false;

                        UpdateHit(-1f, 0f, 0f, -1f, -0f, 0f, 0f, -2, 16f, 28f);//Bodycheck
                    }
                    break;
            }

            // No collision pass follows, so the enemy moves straight through terrain by its
            // velocity.
            HitLake();

            vx += cvx;
            vy += cvy;
            x += vx;
            y += vy;

            switch ((EnemySRightActs)act[1])
            {
                case (EnemySRightActs.Wait):
                    if (hoko == 1)
                    {
                        antime[0] = 7;
                    }
                    else
                    {
                        antime[0] = 0;
                    }
                    // Wait animation loops over 24 ticks, three ticks per frame. Ticks 0..11 show
                    // frames 0..3. Ticks 12..23 give codes 104 down to 101, which are frames 4..1
                    // with the flip bit set.
                    antime[1] = (antime[1] + 1) % 24;
                    antime[2] = -1;
                    if (antime[1] < 12)
                    {
                        anchr = (antime[1] / 3);
                    }
                    else
                    {
                        anchr = ((23 - antime[1]) / 3) + 101;
                    }
                    break;
                case (EnemySRightActs.Dash):
                    // Same turn counter as the walking enemies: it runs from 0 (left) to 7
                    // (right), one step per tick, and -1 snaps it to the end for hoko.
                    if (antime[0] == -1)
                    {
                        if ((hoko == 1) && (antime[0] < 7))
                        {
                            antime[0] = 7;
                        }
                        else
                        {
                            antime[0] = 0;
                        }
                    }
                    else if ((hoko == 1) && (antime[0] < 7))
                    {
                        antime[0] = Mathf.Min(antime[0] + 1, 7);
                    }
                    else if ((hoko == -1) && (antime[0] > 0))
                    {
                        antime[0] = Mathf.Max(antime[0] - 1, 0);
                    }
                    antime[1] = -1;
                    antime[2] = (antime[2] + 1) % 6;
                    // Mid-turn shows frame 5. The +100 bit and the facing XOR make counts 1..3
                    // draw flipped and counts 4..6 draw unflipped.
                    if ((1 <= antime[0]) && (antime[0] < 4))
                    {
                        anchr = 5;
                        if (hoko == 1)
                        {
                            anchr += 100;
                        }
                    }
                    else if ((4 <= antime[0]) && (antime[0] < 7))
                    {
                        anchr = 5;
                        if (hoko == -1)
                        {
                            anchr += 100;
                        }
                    }
                    else
                    {
                        // At rest, antime[2] loops 0..5, so the enemy alternates frame 6 and frame
                        // 7, three ticks each.
                        anchr = (antime[2] / 3) + 6;
                    }
                    break;
            }
            #endregion

            #region DecideChr
            if (anchr == -1)
            {
                enSR.sprite = noneChr;
                enSR.flipX = false; enSR.flipY = false;
            }
            else
            {
                enSR.sprite = Chr[anchr % 100];
                enSR.flipX = (anchr / 100) % 2 == 1; enSR.flipY = (anchr / 200) % 2 == 1;
                enSR.flipX = enSR.flipX ^ (hoko == -1);
            }
            #endregion

            UpdateSpritePos();
        }
        else
        {
            DeadZako();
        }
    }

    /// <summary>
    /// Runs once at spawn. It sets the stats and the first frame; no SpHitBG pass is made, unlike
    /// the walker's setup.
    /// </summary>
    protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref EnemyNums _num, ref GameObject _layer,
ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
    {
        pffl = 20f;
        pffd = 0.25f;
        pfsh = new float[2] { 36, 54 };
        enhittype = EnemyHits.Enemy;
        athittype = AttackHits.Damage;
        atpower = 30;
        atnum = MyDamageNums.Normal_Front;
        jumpweight = EnemyJumpWeights.Light;
        hitbevel = false;
        cliff = EnemyCliffs.None;

        UpdateHit(-1f, 0f, 0f, -1f, -0f, 0f, 0f, -2, 16f, 28f);//Bodycheck
        x += 0;
        y += 2;
        act = new float[10];
        jump = MyJumps.Jump;

        life = 4 * 22;

        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
        sidewall = 0;
        
        // The sprite set comes from the spawner, and anchr indexes into it.
        Chr = _Chr;

        antime = new int[3] { -1, -1, -1 };
        // All counters start at -1, and the first frame is 0, facing as hoko says.
        anchr = 0 + 0;
        if (anchr == -1)
        {
            enSR.sprite = noneChr;
            enSR.flipX = false; enSR.flipY = false;
        }
        else
        {
            enSR.sprite = Chr[anchr % 100];
            enSR.flipX = (anchr / 100) % 2 == 1; enSR.flipY = (anchr / 200) % 2 == 1;
            enSR.flipX = enSR.flipX ^ (hoko == -1);
        }
        UpdateSpritePos();
        enSR.color = new Color(1f, 1f, 1f, 1f);

        UpdatePos();
    }
}

/*
 * A ground enemy that walks along its facing and slashes when either player comes near. Unique
 * runs a small state machine kept in act[1], with a countdown in act[2]. It then adds gravity and
 * field effects to the velocity and passes everything through SHB.SpHitBG, copying each ret_ value
 * back. Last, it picks a sprite code anchr from the antime counters and draws it. EBUnique runs
 * first, at spawn: it sets stats, the hitbox, the facing and the first frame, then makes one
 * SpHitBG pass. Throughout, anchr packs a frame index in its last two digits and flip bits in its
 * hundreds.
 */
using UnityEngine;
using Enum;

public class Game_EnemyCtrl_SLeft : Game_EnemyCtrl
{
    protected override void Unique()
    {
        // On the first tick (time 0) the walk speed is set from difficulty, signed by hoko: 0.75
        // on Easy/Normal and 1 on Hard/Super. The enemy then starts in Walk with a zero timer.
        if (time == 0)
        {
            switch (Game_WarpJudge.diff)
            {
                case (Diffs.Easy):
                case (Diffs.Normal):
                    cvx = hoko * 0.75f;
                    break;
                case (Diffs.Hard):
                case (Diffs.Super):
                    cvx = hoko * 1f;
                    break;
            }
            cvy = 0;
            act[1] = (float)EnemySLeftActs.Walk;
            act[2] = 0;
        }
        // vx/vy are rebuilt every tick from gravity, field effects and cvx/cvy, so they start from
        // zero here.
        vx = 0f;
        vy = 0f;
        if (!die)
        {
            #region Act
            switch ((EnemySLeftActs)act[1])
            {
                case (EnemySLeftActs.Walk):
                    // Fires when either player's hitbox centre (position plus the mean of its two
                    // background-hit x offsets) is horizontally within 32 of this enemy's centre
                    // on Easy/Normal, or within 48 on Hard/Super. Both entries of myMC are
                    // checked, through target and (target + 1) % 2.
                    if ((((Game_WarpJudge.diff == Diffs.Easy) || (Game_WarpJudge.diff == Diffs.Normal)) && ((Mathf.Abs((myMC[target].GetPosX() + (myMC[target].GetBGHitX(0) + myMC[target].GetBGHitX(1)) / 2f) - (x + (bghitx[0] + bghitx[1]) / 2f)) < 32f) || (Mathf.Abs((myMC[(target + 1) % 2].GetPosX() + (myMC[(target + 1) % 2].GetBGHitX(0) + myMC[(target + 1) % 2].GetBGHitX(1)) / 2f) - (x + (bghitx[0] + bghitx[1]) / 2f)) < 32f))) || (((Game_WarpJudge.diff == Diffs.Hard) || (Game_WarpJudge.diff == Diffs.Super)) && ((Mathf.Abs((myMC[target].GetPosX() + (myMC[target].GetBGHitX(0) + myMC[target].GetBGHitX(1)) / 2f) - (x + (bghitx[0] + bghitx[1]) / 2f)) < 48f) || (Mathf.Abs((myMC[(target + 1) % 2].GetPosX() + (myMC[(target + 1) % 2].GetBGHitX(0) + myMC[(target + 1) % 2].GetBGHitX(1)) / 2f) - (x + (bghitx[0] + bghitx[1]) / 2f)) < 48f))))
                    {
                        // Retargeting comes before the facing is computed, so hoko points at the
                        // player who will be slashed.
                        UpdateTarget(EnemyTargetUpdates.XNear);
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
                        act[1] = (float)EnemySLeftActs.Slash;
                        // The slash timer starts at 4*15 = 60 and the enemy stands still for the
                        // whole slash.
                        act[2] = 4 * 15;

                        cvx = 0;
                        cvy = 0;
                    }
                    break;
                case (EnemySLeftActs.Slash):
                    act[2] -= 1;
                    // The timer drops to 59 on the first Slash tick, so it reaches 52 (4*13) on
                    // the eighth. The sword sound and the single Ee_Sword spawn happen then.
                    if (act[2] == 4 * 13)
                    {
                        soundM.sePlay(SE.Pl_Sword, 0.075f * Title_ButtonCtrl.sevol);
                        switch (Game_WarpJudge.diff)
                        {
                            case (Diffs.Easy):
                            case (Diffs.Normal):
                                // Ee_Sword is spawned at this enemy's object-hit offset with
                                // settings {hoko, 0, 30}. Hard/Super passes 1 instead of 0 in the
                                // second slot.
                                enpEB.EnemyBorn(-1, null, -1, EnemyNums.Ee_Sword, layer, x + obhitx, y + obhity, new GameObject[2], new float[] { hoko, 0, 30 });
                                break;
                            case (Diffs.Hard):
                            case (Diffs.Super):
                                enpEB.EnemyBorn(-1, null, -1, EnemyNums.Ee_Sword, layer, x + obhitx, y + obhity, new GameObject[2], new float[] { hoko, 1, 30 });
                                break;
                        }
                    }
                    // The slash normally ends when the timer hits 0. On Hard/Super it ends at 12
                    // (4*3), cutting the last 12 ticks.
                    if ((act[2] <= 0) || (((Game_WarpJudge.diff == Diffs.Hard) || (Game_WarpJudge.diff == Diffs.Super)) && (act[2] <= 4 * 3)))
                    {
                        UpdateTarget(EnemyTargetUpdates.XNear);
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
                        // On return to Walk the enemy faces the nearer player again and gets back
                        // its difficulty walk speed.
                        act[1] = (float)EnemySLeftActs.Walk;
                        act[2] = 0;

                        switch (Game_WarpJudge.diff)
                        {
                            case (Diffs.Easy):
                            case (Diffs.Normal):
                                cvx = hoko * 0.75f;
                                break;
                            case (Diffs.Hard):
                            case (Diffs.Super):
                                cvx = hoko * 1f;
                                break;
                        }
                    }
                    break;
                case (EnemySLeftActs.Dash):
                    act[2] -= 1;
                    // Dash timeline, counting down: the charge sound plays at 239, and also at 209
                    // on Hard/Super. At 180 (4*45) the dash sound plays and the enemy re-faces.
                    if ((act[2] == 4 * 60 - 1) || (((Game_WarpJudge.diff == Diffs.Hard) || (Game_WarpJudge.diff == Diffs.Super)) && (act[2] == 4 * 52 + 1)))
                    {
                        soundM.sePlay(SE.En_Charge, 0.075f * Title_ButtonCtrl.sevol);
                    }
                    if (act[2] == 4 * 45)
                    {
                        soundM.sePlay(SE.En_Dash, 0.075f * Title_ButtonCtrl.sevol);
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
                        switch (Game_WarpJudge.diff)
                        {
                            case (Diffs.Easy):
                            case (Diffs.Normal):
                                // Dash speed is 2*1.75 = 3.5 on Easy/Normal and 2.125*2 = 4.25 on
                                // Hard/Super.
                                cvx = hoko * 2 * 1.75f;
                                break;
                            case (Diffs.Hard):
                            case (Diffs.Super):
                                cvx = hoko * 2.125f * 2;
                                break;
                        }
                    }
                    // When the dash ends the enemy goes back to Walk as after a slash, and both
                    // guard flags are cleared.
                    if (act[2] <= 0)
                    {
                        UpdateTarget(EnemyTargetUpdates.XNear);
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
                        act[1] = (float)EnemySLeftActs.Walk;
                        act[2] = 0;

                        switch (Game_WarpJudge.diff)
                        {
                            case (Diffs.Easy):
                            case (Diffs.Normal):
                                cvx = hoko * 0.75f;
                                break;
                            case (Diffs.Hard):
                            case (Diffs.Super):
                                cvx = hoko * 1f;
                                break;
                        }

                        guard[0] = false;
                        guard[1] = false;
                    }
                    break;
            }

            // Gravity and field effects must go into vx/vy before cvx/cvy are added, because
            // SpHitBG gets the combined velocity.
            AddGravity(pffl, pffd);
            HitLake();
            HitConv();
            HitWind();
            OffsetLift();

            vx += cvx;
            vy += cvy;

            // SpHitBG returns its results only through the ret_ fields. Every value passed in is
            // copied back, hoko included, so any change it makes to the facing takes effect at
            // once.
            SHB.SpHitBG(num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump,
                lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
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

            switch ((EnemySLeftActs)act[1])
            {
                case (EnemySLeftActs.Walk):
                    // antime[0] is a turn counter: 0 means fully facing left, 7 fully facing
                    // right, and -1 means not yet set. When it is -1 it snaps to 7 if hoko is 1,
                    // otherwise to 0.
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
                        // Otherwise the counter moves one step per tick toward the end that
                        // matches hoko, so a full reversal spans 7 ticks.
                        antime[0] = Mathf.Min(antime[0] + 1, 7);
                    }
                    else if ((hoko == -1) && (antime[0] > 0))
                    {
                        antime[0] = Mathf.Max(antime[0] - 1, 0);
                    }
                    // antime[1] is the walk cycle, running 0..31. It only drives the frame while
                    // the turn counter rests at 0 or 7.
                    antime[1] = (antime[1] + 1) % (4 * 8);
                    antime[2] = -1;
                    // During a turn, frame 0 is shown. The +100 bit and the later XOR with hoko ==
                    // -1 cancel so that counts 1..3 always draw it flipped and counts 4..6 always
                    // draw it unflipped, whichever way the enemy is turning.
                    if ((1 <= antime[0]) && (antime[0] < 4))
                    {
                        anchr = 0 + 0;
                        if (hoko == 1)
                        {
                            anchr += 1 * 100;
                        }
                    }
                    else if ((4 <= antime[0]) && (antime[0] < 7))
                    {
                        anchr = 0 + 0;
                        if (hoko == -1)
                        {
                            anchr += 1 * 100;
                        }
                    }
                    else
                    {
                        // At rest, anchr = antime[1] / 4 + 1 gives frames 1..8, each held for 4
                        // ticks.
                        anchr = (antime[1] / 4) + 1;
                    }
                    break;
                case (EnemySLeftActs.Slash):
                    if (hoko == 1)
                    {
                        antime[0] = 7;
                    }
                    else
                    {
                        antime[0] = 0;
                    }
                    antime[1] = -1;
                    antime[2] = -1;
                    // The slash frame follows the timer: 14 above 56, 15 above 52, 16 above 48,
                    // and 17 after that.
                    if (act[2] > 4 * 14)
                    {
                        anchr = 0 + 14;
                    }
                    else if (act[2] > 4 * 13)
                    {
                        anchr = 0 + 15;
                    }
                    else if (act[2] > 4 * 12)
                    {
                        anchr = 0 + 16;
                    }
                    else
                    {
                        anchr = 0 + 17;
                    }
                    break;
                case (EnemySLeftActs.Dash):
                    if (hoko == 1)
                    {
                        antime[0] = 7;
                    }
                    else
                    {
                        antime[0] = 0;
                    }
                    antime[1] = -1;
                    // Dash animation loops over 16 ticks. Ticks 0..7 show frames 9..12, two ticks
                    // each. Ticks 8..15 give codes 113 down to 110, which are frames 13..10 with
                    // the flip bit set.
                    antime[2] = (antime[2] + 1) % 16;
                    if (antime[2] < 8)
                    {
                        anchr = (antime[2] / 2) + 9;
                    }
                    else
                    {
                        anchr = ((15 - antime[2]) / 2) + 0 + 1 * 100 + 10;
                    }
                    break;
            }
            #endregion

            #region DecideChr
            // -1 means blank. Otherwise anchr % 100 indexes Chr, an odd anchr / 100 flips X, an
            // odd anchr / 200 flips Y, and facing left inverts flipX. For example, 113 while
            // facing right draws Chr[13] flipped in X only.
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
            // A dead enemy skips movement and animation entirely and hands off to DeadZako.
            DeadZako();
        }
    }

    /// <summary>
    /// Runs once at spawn, before the first Unique, and fills every field that Unique relies on.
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
        hitbevel = true;
        cliff = EnemyCliffs.Turn;

        UpdateHit(-8, 0, 7, -16f, -2, 11f, 0f, -2, 16f, 28f);//Bodycheck
        x += 0;
        y += 8;
        act = new float[10];
        jump = MyJumps.Stand;

        // Life is 4*22 = 88.
        life = 4 * 22;

        // The first facing points at the target player, measured from the adjusted spawn x.
        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
        sidewall = 0;

        Chr = _Chr;

        // All three counters start at -1, then the turn counter is snapped to the facing end.
        // Walk's -1 branch therefore never triggers on the first tick.
        antime = new int[3] { -1, -1, -1 };
        if (hoko == 1)
        {
            antime[0] = 7;
        }
        else
        {
            antime[0] = 0;
        }
        anchr = 0 + 1;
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

        // A single SpHitBG pass with vertical velocity -pffd and lake forced On. Its velocity
        // results are not copied back, because Unique zeroes vx/vy anyway.
        SHB.SpHitBG(num, x, y, 0f, -pffd, 0f, 0f, layer, hoko, bevel, jump,
            MyLakes.On, 0, 0, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
        x = SHB.ret_x;
        y = SHB.ret_y;
        layer = SHB.ret_layer;
        hoko = SHB.ret_hoko;
        bevel = SHB.ret_bevel;
        jump = SHB.ret_jump;
        lake = SHB.ret_lake;
        conv = SHB.ret_conv;
        wind = SHB.ret_wind;

        UpdatePos();
    }
}

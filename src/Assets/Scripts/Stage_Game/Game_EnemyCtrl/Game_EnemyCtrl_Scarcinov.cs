/*
 * A swimming enemy. It launches along its facing, slows down steadily, and when it comes to a stop
 * either leaps if a player is close or relaunches toward its target. Unique keeps Swim/Jump in
 * act[1]. Swim moves through SHB.SpHitBG with the ret_ values copied back. Jump applies gravity
 * and moves freely with no terrain pass. The antime counters then drive a turn flash, a slowdown
 * frame and the jump frames, and anchr is drawn with the shared flip encoding. EBUnique sets stats
 * and the first frame.
 */
using UnityEngine;
using Enum;

public class Game_EnemyCtrl_Scarcinov : Game_EnemyCtrl
{
    protected override void Unique()
    {
        if (time == 0)
        {
            // Launch speed is 2*1.5 = 3 on Easy/Normal and 2.4375*1.5 = 3.65625 on Hard/Super,
            // signed by hoko.
            switch (Game_WarpJudge.diff)
            {
                case (Diffs.Easy):
                case (Diffs.Normal):
                    cvx = hoko * 2 * 1.5f;
                    break;
                case (Diffs.Hard):
                case (Diffs.Super):
                    cvx = hoko * 2.4375f * 1.5f;
                    break;
            }
            cvy = 0;
            act[1] = (float)EnemyScarcinovActs.Swim;
            act[2] = 0;
        }
        vx = 0f;
        vy = 0f;
        if (!die)
        {
            #region Act
            switch ((EnemyScarcinovActs)act[1])
            {
                case (EnemyScarcinovActs.Swim):
                    switch (Game_WarpJudge.diff)
                    {
                        case (Diffs.Easy):
                        case (Diffs.Normal):
                            // Deceleration is 1/16 per tick (3/32 on Hard/Super). 3 divides into
                            // 48 steps and 3.65625 into 39, so cvx reaches exactly 0 and the test
                            // below fires.
                            cvx -= hoko * (1f / (16f));
                            break;
                        case (Diffs.Hard):
                        case (Diffs.Super):
                            cvx -= hoko * ((1f / (16f)) * 1.5f);
                            break;
                    }
                    if (cvx == 0)
                    {
                        // When stopped, the enemy leaps if either player's hitbox centre is within
                        // 48 horizontally of this enemy's centre.
                        if ((Mathf.Abs((myMC[target].GetPosX() + (myMC[target].GetBGHitX(0) + myMC[target].GetBGHitX(1)) / 2f) - (x + (bghitx[0] + bghitx[1]) / 2f)) < 48f) ||
                            (Mathf.Abs((myMC[(target + 1) % 2].GetPosX() + (myMC[(target + 1) % 2].GetBGHitX(0) + myMC[(target + 1) % 2].GetBGHitX(1)) / 2f) - (x + (bghitx[0] + bghitx[1]) / 2f)) < 48f))
                        {
                            // The turn flash is set to +1 if the target is on the side the enemy
                            // already faces, or -1 if not. It is scaled to ±3 below, before hoko
                            // is refreshed.
                            if (Mathf.Sign((myMC[target].GetPosX() + (myMC[target].GetBGHitX(0) + myMC[target].GetBGHitX(1)) / 2f) - (x + (bghitx[0] + bghitx[1]) / 2f)) == hoko)
                            {
                                antime[0] = 1;
                            }
                            else
                            {
                                antime[0] = -1;
                            }
                            hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
                            cvx = 0;
                            // The jump starts with vertical speed 39 * pffd = 9.75. antime[2] = 9
                            // starts the jump frame countdown.
                            cvy = 39f * pffd;
                            act[1] = (float)EnemyScarcinovActs.Jump;
                            act[2] = 0;
                            antime[0] *= 3;
                            antime[2] = 0 + (3 * 3);
                        }
                        else
                        {
                            // If no player is near, the enemy turns toward its target and
                            // relaunches at full speed.
                            hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
                            switch (Game_WarpJudge.diff)
                            {
                                case (Diffs.Easy):
                                case (Diffs.Normal):
                                    cvx = hoko * 2 * 1.5f;
                                    break;
                                case (Diffs.Hard):
                                case (Diffs.Super):
                                    cvx = hoko * 2.4375f * 1.5f;
                                    break;
                            }
                        }
                    }
                    break;
                case (EnemyScarcinovActs.Jump):
                    hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
                    // The jump ends once cvy has fallen below -37 * pffd = -9.25. The enemy is
                    // then back in Swim at full speed with a 3-tick turn flash.
                    if (cvy < -37f * pffd)
                    {
                        switch (Game_WarpJudge.diff)
                        {
                            case (Diffs.Easy):
                            case (Diffs.Normal):
                                cvx = hoko * 2 * 1.5f;
                                break;
                            case (Diffs.Hard):
                            case (Diffs.Super):
                                cvx = hoko * 2.4375f * 1.5f;
                                break;
                        }
                        cvy = 0;
                        act[1] = (float)EnemyScarcinovActs.Swim;
                        act[2] = 0;
                        antime[0] = 0 + 3;
                    }
                    break;
            }

            // This second switch reads act[1] after the transitions above, so a state change moves
            // the enemy under its new rules on the same tick.
            switch ((EnemyScarcinovActs)act[1])
            {
                case (EnemyScarcinovActs.Swim):
                    HitLake();

                    vx += cvx;
                    vy += cvy;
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
                    break;
                case (EnemyScarcinovActs.Jump):
                    // In Jump the enemy ignores terrain: after gravity and HitLake the velocity is
                    // added directly to the position.
                    AddGravity(pffl, pffd);
                    HitLake();

                    vx += cvx;
                    vy += cvy;
                    x += vx;
                    y += vy;
                    break;
            }
            #endregion
            
            #region Antime
            switch ((EnemyScarcinovActs)act[1])
            {
                case (EnemyScarcinovActs.Swim):
                    // The turn flash counts toward 0 from either sign. While it is nonzero, frame
                    // 3 is shown, and it is flipped when the count is negative.
                    if (antime[0] > 0)
                    {
                        antime[0] = Mathf.Max(antime[0] - 1, 0);
                    }
                    else if (antime[0] < 0)
                    {
                        antime[0] = Mathf.Min(antime[0] + 1, 0);
                    }
                    switch (Game_WarpJudge.diff)
                    {
                        case (Diffs.Easy):
                        case (Diffs.Normal):
                            // antime[1] rises toward 4 while |cvx| is below 1 (1.5 on Hard/Super)
                            // and falls toward 0 otherwise. It starts at -1, so the first slow
                            // tick brings it to 0.
                            if ((Mathf.Abs(cvx) < (1f)) && (antime[1] < 4))
                            {
                                antime[1] = Mathf.Min(antime[1] + 1, 4);
                            }
                            else if ((Mathf.Abs(cvx) >= (1f)) && (antime[1] > 0))
                            {
                                antime[1] = Mathf.Max(antime[1] - 1, 0);
                            }
                            break;
                        case (Diffs.Hard):
                        case (Diffs.Super):
                            if ((Mathf.Abs(cvx) < (1.5f)) && (antime[1] < 4))
                            {
                                antime[1] = Mathf.Min(antime[1] + 1, 4);
                            }
                            else if ((Mathf.Abs(cvx) >= (1.5f)) && (antime[1] > 0))
                            {
                                antime[1] = Mathf.Max(antime[1] - 1, 0);
                            }
                            break;
                    }
                    antime[2] = -1;
                    if (antime[0] > 0)
                    {
                        anchr = 0 + 3;
                    }
                    else if (antime[0] < 0)
                    {
                        anchr = 0 + 3 + (1 * 100);
                    }
                    else
                    {
                        // The slowdown counter picks the frame: below 1 gives frame 2, 1..3 gives
                        // frame 1, and 4 gives frame 0.
                        if (antime[1] < 1)
                        {
                            anchr = 0 + 2;
                        }
                        else if ((1 <= antime[1]) && (antime[1] < 4))
                        {
                            anchr = 0 + 1;
                        }
                        else if (4 <= antime[1])
                        {
                            anchr = 0 + 0;
                        }
                    }
                    break;
                case (EnemyScarcinovActs.Jump):
                    if (antime[0] > 0)
                    {
                        antime[0] = Mathf.Max(antime[0] - 1, 0);
                    }
                    else if (antime[0] < 0)
                    {
                        antime[0] = Mathf.Min(antime[0] + 1, 0);
                    }
                    antime[1] = -1;
                    if (antime[0] > 0)
                    {
                        anchr = 0 + 3;
                    }
                    else if (antime[0] < 0)
                    {
                        anchr = 0 + 3 + (1 * 100);
                    }
                    else
                    {
                        // Jump frames come from antime[2], which starts at 9 but is frozen while
                        // the turn flash runs. Rising, it shows frame 4 above 6 and frame 5 after
                        // that, with a floor of 6. Falling, it shows frame 4 above 3 and frame 6
                        // after that, counting down to 0.
                        if (cvy >= 0)
                        {
                            if (antime[2] > (2 * 3))
                            {
                                anchr = 0 + 4;
                            }
                            else
                            {
                                anchr = 0 + 5;
                            }
                            antime[2] = Mathf.Max(antime[2] - 1, (2 * 3));
                        }
                        else
                        {
                            if (antime[2] > 3)
                            {
                                anchr = 0 + 4;
                            }
                            else
                            {
                                anchr = 0 + 6;
                            }
                            antime[2] = Mathf.Max(antime[2] - 1, 0);
                        }
                    }
                    break;
            }
            #endregion

            #region DecideChr
            // -1 is blank. Otherwise Chr[anchr % 100] is drawn, the hundreds digit sets the flips,
            // and facing left inverts flipX. So 103 while facing left draws frame 3 unflipped.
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

    protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref EnemyNums _num, ref GameObject _layer,
ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
    {
        // pffl is 200 here, not the 20 the other enemies pass to AddGravity.
        pffl = 200f;
        pffd = 0.25f;
        pfsh = new float[2] { 36, 54 };
        enhittype = EnemyHits.Enemy;
        athittype = AttackHits.Damage;
        atpower = 30;
        atnum = MyDamageNums.Normal_Front;
        jumpweight = EnemyJumpWeights.Light;
        hitbevel = false;
        cliff = EnemyCliffs.None;

        UpdateHit(-8f, 0f, 7f, -8f, 0f, 7f, 0f, 0, 16f, 16f);//Bodycheck
        x += 0;
        y += 0;
        act = new float[10];
        jump = MyJumps.Jump;

        // Life is 4*32 = 128.
        life = 4 * 32;

        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
        sidewall = 0;
        
        Chr = _Chr;

        // The turn flash starts at 0 and the other two counters at -1. The first Swim tick shows
        // frame 2 until the slowdown counter builds up.
        antime = new int[3] { 0, -1, -1 };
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

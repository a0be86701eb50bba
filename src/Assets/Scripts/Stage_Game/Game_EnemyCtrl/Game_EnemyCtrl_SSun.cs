/*
 * An enemy that orbits a fixed centre on a circle of radius 32. EBUnique stores the start
 * direction in act[0] and the centre in act[3]/act[4]. Each tick, Unique computes the point on the
 * circle for the current angle and sets cvx/cvy to the exact offset from the current position to
 * that point. After HitLake it then moves there directly, with no gravity or terrain pass. The
 * sprite loops over three frames and is never flipped by facing.
 */
using UnityEngine;
using Enum;

public class Game_EnemyCtrl_SSun : Game_EnemyCtrl
{
    protected override void Unique()
    {
        if (time == 0)
        {
            cvx = 0;
            cvy = 0;
        }
        vx = 0f;
        vy = 0f;
        if (!die)
        {
            #region Act
            // The angle in degrees is time * 2.5 on Easy/Normal and time * 4 on Hard/Super; a full
            // orbit therefore takes 144 or 90 ticks. hoko's sign sets the direction of rotation.
            float t = time;
            switch (Game_WarpJudge.diff)
            {
                case (Diffs.Easy):
                case (Diffs.Normal):
                    t *= 2.5f;
                    break;
                case (Diffs.Hard):
                case (Diffs.Super):
                    t *= 4.0f;
                    break;
            }
            // If act[0] matches none of the four directions, the target point defaults to the
            // centre.
            float _posx=act[3], _posy=act[4];
            switch ((EnemySSunHokos)act[0])
            {
                case (EnemySSunHokos.Up):
                    // Each case adds a fixed start angle: 90 for Up, 270 for Down, 0 for Right,
                    // 180 for Left. For example, on Easy at time 36 (t = 90), an Up-start sun with
                    // hoko 1 sits at angle 180, which is 32 left of the centre.
                    _posx = act[3] + Mathf.Cos((hoko * t + 90) * Mathf.Deg2Rad) * 32;
                    _posy = act[4] + Mathf.Sin((hoko * t + 90) * Mathf.Deg2Rad) * 32;
                    break;
                case (EnemySSunHokos.Down):
                    _posx = act[3] + Mathf.Cos((hoko * t + 270) * Mathf.Deg2Rad) * 32;
                    _posy = act[4] + Mathf.Sin((hoko * t + 270) * Mathf.Deg2Rad) * 32;
                    break;
                case (EnemySSunHokos.Right):
                    _posx = act[3] + Mathf.Cos((hoko * t + 0) * Mathf.Deg2Rad) * 32;
                    _posy = act[4] + Mathf.Sin((hoko * t + 0) * Mathf.Deg2Rad) * 32;
                    break;
                case (EnemySSunHokos.Left):
                    _posx = act[3] + Mathf.Cos((hoko * t + 180) * Mathf.Deg2Rad) * 32;
                    _posy = act[4] + Mathf.Sin((hoko * t + 180) * Mathf.Deg2Rad) * 32;
                    break;
            }
            // The velocity is the full offset to the target point, so after the move below the
            // enemy sits exactly on the circle each tick, unless HitLake changes the velocity.
            cvx = _posx - x;
            cvy = _posy - y;

            HitLake();

            vx += cvx;
            vy += cvy;
            x += vx;
            y += vy;

            // Loops over 12 ticks, three per frame, giving frames 0, 1, 2, 1.
            antime[0] = (antime[0] + 1) % (3 * 4);
            if (antime[0] < (3 * 2))
            {
                anchr = (antime[0] / 3);
            }
            else
            {
                anchr = ((3 * 4 - 1 - antime[0]) / 3) + 1;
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
        pffl = 20f;
        pffd = 0.25f;
        pfsh = new float[2] { 36, 54 };
        enhittype = EnemyHits.Enemy;
        // A Guard-type attack with power 45 and a Spark_Front damage number.
        athittype = AttackHits.Guard;
        atpower = 30 + 15;
        atnum = MyDamageNums.Spark_Front;
        jumpweight = EnemyJumpWeights.VLight;
        hitbevel = false;
        cliff = EnemyCliffs.None;

        UpdateHit(-1f, 0f, 0f, -1f, -0f, 0f, 0f, 0f, 28f, 28f);//Bodycheck
        // The spawn point shifts by (+8, -8) before the centre is derived from it.
        x += 8f;
        y -= 8f;
        // The centre is placed 32 away, opposite the start direction. At time 0, hoko * t + start
        // angle then gives exactly the spawn point. For example, Up puts the centre 32 below, and
        // the 90° angle puts the enemy back at (x, y).
        switch ((EnemySSunHokos)_settei[1])
        {
            case (EnemySSunHokos.Up):
                act = new float[10] { _settei[1], 0, 0, x, y - 32f, 0, 0, 0, 0, 0 };
                break;
            case (EnemySSunHokos.Down):
                act = new float[10] { _settei[1], 0, 0, x, y + 32f, 0, 0, 0, 0, 0 };
                break;
            case (EnemySSunHokos.Right):
                act = new float[10] { _settei[1], 0, 0, x - 32f, y, 0, 0, 0, 0, 0 };
                break;
            case (EnemySSunHokos.Left):
                act = new float[10] { _settei[1], 0, 0, x + 32f, y, 0, 0, 0, 0, 0 };
                break;
        }
        jump = MyJumps.Stand;

        // Life is 4*7 = 28.
        life = 4 * 7;

        // Rotation direction comes from the first spawn setting, not from the player position.
        hoko = (int)_settei[0];
        sidewall = 0;

        Chr = _Chr;

        // A single animation counter is used. It starts at -1 and becomes 0 on the first tick.
        antime = new int[1] { -1 };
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
        }
        UpdateSpritePos();
        enSR.color = new Color(1f, 1f, 1f, 1f);

        UpdatePos();
    }
}

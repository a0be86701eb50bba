/*
 * Shows a towel attached to a parent enemy, lengthening and shortening it from the parent's action
 * timer. Each frame Unique reads the parent's Game_EnemyCtrl and removes the towel if the parent
 * is gone, dead, or out of its RollTowel action. Otherwise the towel snaps to a point offset from
 * the parent, copies the parent's hoko, and maps GetAction(2) to a frame index. That index picks
 * the sprite and the hit box length.
 */
using UnityEngine;

public class Game_EnemyCtrl_Ee_TowelN : Game_EnemyCtrl
{
    //========================================
    //ユニークの更新
    //はい一色
    //========================================
    protected override void Unique()
    {
        // The towel is removed as soon as parent[0] is null.
        if (parent[0] == null)
        {
            DestroyEnemy(false);
            return;
        }

        float _x, _y;
        Game_EnemyCtrl Ctrl = parent[0].GetComponent<Game_EnemyCtrl>();
        if (Ctrl.GetDie())
        {
            DestroyEnemy(false);
            return;
        }
        // Copied from the parent every frame, so the towel turns with it.
        hoko = Ctrl.GetHoko();
        if (time == 0)
        {
            act[2] = 0.0f;
        }
        vx = 0;
        vy = 0;
        if (!die)
        {
            _x = Ctrl.GetPosX() + 24.0f * hoko;
            _y = Ctrl.GetPosY() + 2.0f;
            // cvx and cvy are the full gap to the anchor, so after the additions x and y equal it
            // exactly: 24 ahead in the hoko direction and 2 above the parent's y.
            cvx = _x - x;
            cvy = _y - y;
            vx += cvx;
            vy += cvy;
            x += vx;
            y += vy;

            // Shown only from step 17 of the parent's RollTowel action; at 16 or below, or in any
            // other action, the towel is removed.
            if (Ctrl.GetAction(1) != (float)Enum.EnemyBoTenuguisanActs.RollTowel || Ctrl.GetAction(2) <= 16.0f)
            {
                DestroyEnemy(false);
                return;
            }

            // With t as GetAction(2) truncated: on Easy or Normal, anchr grows as (t-17)/2 up to t
            // 40, then shrinks as (64-t)/2, clamped to 0..11, so t 17 gives 0, t 40 and 41 give
            // 11, t 63 gives 0. Other settings step by 1 and clamp to 0..23: t 40 and 41 give 23,
            // t 64 gives 0.
            switch (Game_WarpJudge.diff)
            {
                case Enum.Diffs.Easy:
                case Enum.Diffs.Normal:
                    if ((int)Ctrl.GetAction(2) - 16 > 24)
                    {
                        anchr = Mathf.Min(Mathf.Max(0, (64 - (int)Ctrl.GetAction(2)) / 2), 11);
                    }
                    else
                    {
                        anchr = Mathf.Min(Mathf.Max(0, ((int)Ctrl.GetAction(2) - 17) / 2), 11);
                    }
                    break;
                default:
                    if ((int)Ctrl.GetAction(2) - 16 > 24)
                    {
                        anchr = Mathf.Min(Mathf.Max(0, (64 - (int)Ctrl.GetAction(2)) / 1), 23);
                    }
                    else
                    {
                        anchr = Mathf.Min(Mathf.Max(0, ((int)Ctrl.GetAction(2) - 17) / 1), 23);
                    }
                    break;
            }

            // The width is anchr*16+16 and the offset always half of that in the hoko direction:
            // anchr 11 gives 192 and 96, anchr 23 gives 384 and 192.
            UpdateHit(-1.0f, 0.0f, 0.0f, -1.0f, 0.0f, 0.0f, (anchr * 8 + 8) * hoko, 0.0f, anchr * 16 + 16, 6.0f);
            if (anchr == -1)
            {
                enSR.sprite = noneChr;
                enSR.flipX = false;
                enSR.flipY = false;
            }
            else
            {
                // Chr needs one sprite per length step: at least 12 on Easy or Normal and 24
                // otherwise.
                enSR.sprite = Chr[anchr % 100];
                enSR.flipX = (anchr / 100) % 2 == 1;
                enSR.flipY = (anchr / 200) % 2 == 1;

                enSR.flipX = (enSR.flipX ^ (hoko == -1));
            }
            UpdateSpritePos(0.0f, 0.0f);
        }
    }

    //========================================
    //固有の敵生成
    //========================================
    protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
    {
        // _parent[0] must be set and carry a Game_EnemyCtrl, because its hoko is read here with no
        // check.
        Game_EnemyCtrl _Ctrl = _parent[0].GetComponent<Game_EnemyCtrl>();
        pffl = 20.0f;
        pffd = 0.25f;
        pfsh = new float[2] { 36.0f, 54.0f };
        enhittype = Enum.EnemyHits.Enemy;
        athittype = Enum.AttackHits.None;
        atpower = 30;
        atnum = Enum.MyDamageNums.Normal_Front;
        jumpweight = Enum.EnemyJumpWeights.VLight;

        hitbevel = false;
        cliff = Enum.EnemyCliffs.None;
        hoko = _Ctrl.GetHoko();
        // Matches the box Unique builds for anchr 0.
        UpdateHit(-1.0f, 0.0f, 0.0f, -1.0f, 0.0f, 0.0f, hoko * 8, 0.0f, 16.0f, 6.0f);
        x += 0.0f;
        y += 0.0f;
        act = new float[10] { 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f };
        jump = Enum.MyJumps.Jump;
        life = 1;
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

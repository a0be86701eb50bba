/*
 * Drives a floating enemy that bobs up and down; Unique calls no gravity routine. Each frame
 * Unique steps a four-phase pattern, with the phase in act[1] and a countdown in act[2]. Straight
 * phases keep the current vertical speed, and turn phases ramp cvy linearly through zero. The
 * carried speeds cvx and cvy are added into vx and vy, handed to SHB.SpHitBG, and the results in
 * its ret_ fields become the new state. EBUnique runs at spawn to set stats, hitbox, life and the
 * first sprite. Then Unique's time == 0 branch seeds the starting speed and phase.
 */
using UnityEngine;
using EnumLibrary = Enum;

// エネミー：ホッシュ
public class Game_EnemyCtrl_Hosshu : Game_EnemyCtrl
{
    // ユニーク設定（エネミー用）
    protected override void Unique()
    {
        // On the first frame the enemy starts with cvy -0.375, phase 3 and 48 frames left.
        // EBUnique left act all zeros, so this is the only place the pattern is seeded.
        if (time == 0)
        {
            // 速度初期化
            cvx = 0.000f;
            cvy = -0.375f;
            // 行動種別初期化
            act[1] = 3;
            // 行動時間初期化
            act[2] = 48;
        }
        // vx and vy are rebuilt from zero every frame, so only this frame's contributions plus the
        // carried cvx and cvy reach the move.
        vx = 0;
        vy = 0;

        // 生存時の処理
        if (die == false)
        {
            // 向き
            hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

            // それぞれの行動
            switch ((EnumLibrary.EnemyHosshuActs)(int)act[1])
            {
                // Ａ直進上下運動、Ｂ直進上下運動
                case EnumLibrary.EnemyHosshuActs.AStraight:
                // Straight phases leave cvy as SpHitBG last returned it and only count 48 frames
                // down. They then step act[1] forward by one, modulo 4, so 3 wraps to 0.
                case EnumLibrary.EnemyHosshuActs.BStraight:
                    // 行動時間経過
                    act[2]--;
                    // 行動終了
                    if (act[2] <= 0)
                    {
                        // 次の行動へ移行
                        act[1] = (act[1] + 1) % 4;
                        // 行動時間初期化
                        act[2] = 48;
                    }
                    break;
                // Ａターン（上へ）、Ｂターン（下へ）
                case EnumLibrary.EnemyHosshuActs.ATurn:
                // Turn phases count act[2] from 48 down to -48, which takes 96 frames. They then
                // step act[1] forward by two, modulo 4, so 1 leads to 3 and 3 leads to 1.
                case EnumLibrary.EnemyHosshuActs.BTurn:
                    // 行動時間経過
                    act[2]--;
                    // ターン（上へ）
                    if (act[1] == 1)
                    {
                        // 速度
                        cvx = 0.000f;
                        // cvy is proportional to the remaining count, so it crosses zero at act[2]
                        // == 0 and the vertical direction reverses mid-turn. For example, 47 gives
                        // 0.275, 24 gives 0.140625 and -48 gives -0.28125.
                        cvy = 0.75f * act[2] / 128;
                    }
                    // ターン（下へ）
                    else
                    {
                        // 速度
                        cvx = 0.000f;
                        // This is the same ramp with the sign inverted, so this turn starts at
                        // -0.275 and ends at +0.28125.
                        cvy = 0.75f * act[2] / -128;
                    }
                    // 行動終了
                    if (act[2] <= -48)
                    {
                        // 次の行動へ移行
                        act[1] = (act[1] + 2) % 4;
                        // 行動時間初期化
                        act[2] = 48;
                    }
                    break;
            }

            // 水に触れた際の処理
            HitLake();

            // 速度置換
            vx += cvx;
            // The speeds are added rather than assigned, so anything already put into vx or vy
            // earlier this frame survives into the move.
            vy += cvy;

            // 移動(壁や床のめり込みは簡易判定でおこないます)
            SHB.SpHitBG(
                num, x, y, vx, vy, cvx, cvy, layer, hoko,
                bevel, jump, lake, conv, wind, // ref引数が多くて申し訳
                bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag
            );

            // グローバル変数から返り値取得
            x = SHB.ret_x;
            // SpHitBG returns nothing directly. Every moved value is read back from SHB's ret_
            // fields, so these reads must come straight after the call.
            y = SHB.ret_y;

            // 速度置換
            vx = SHB.ret_vx;
            vy = SHB.ret_vy;
            cvx = SHB.ret_cvx;
            // Writing back cvx and cvy matters: a straight phase keeps whatever vertical speed
            // these hold, so the value left by the last turn frame carries on through it.
            cvy = SHB.ret_cvy;

            // 設置レイヤー
            layer = SHB.ret_layer;

            // 向き
            hoko = SHB.ret_hoko;

            // 坂道判定
            bevel = SHB.ret_bevel;

            // 坂道時の足場
            jump = SHB.ret_jump;

            // 液体に触れてるか
            lake = SHB.ret_lake;

            // コンベアに触れてるか
            conv = SHB.ret_conv;

            // 風に触れてるか
            wind = SHB.ret_wind;

            // 自カウンタ加算
            antime[0] = (antime[0] + 1) % 12;

            // アニメーション
            anchr = antime[0] / 6;

            // 表示チップ
            if (anchr == -1)
            {
                // 非表示
                enSR.sprite = noneChr;
                enSR.flipX = false;
                enSR.flipY = false;
            }
            else
            {
                // 表示
                enSR.sprite = Chr[anchr % 100];
                // anchr packs the sprite index and the flips. anchr % 100 picks the Chr entry, an
                // odd hundreds digit mirrors X, and an odd anchr / 200 mirrors Y. For example, 101
                // is Chr[1] mirrored in X only.
                enSR.flipX = (anchr / 100 % 2 == 1) ;
                enSR.flipY = (anchr / 200 % 2 == 1);
                // hoko == -1 toggles whatever X mirror the encoded value chose.
                enSR.flipX = (enSR.flipX ^ (hoko == -1));
            }

            // 描画位置は移動量0.0f
            UpdateSpritePos(0);
        }
        // 死亡時の処理
        else
        {
            // 死亡時ザコ
            DeadZako();
        }
    }

    // ユニーク設定（エネミー生成用）
    protected override void EBUnique(
        ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id,
        ref EnumLibrary.EnemyNums _num, ref GameObject _layer,
        ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr
    )
    {
        // 落下加速度
        pffl = 20;

        // 落下加速度最大量
        pffd = 0.25f;

        // 物理判定時の落下加速度最大量　敵用
        pfsh = new float[2] { 36, 54 };

        // 敵の当たり判定種別
        enhittype = EnumLibrary.EnemyHits.Enemy;

        // 攻撃の当たり判定種別
        athittype = EnumLibrary.AttackHits.Damage;

        // 攻撃力　敵用
        atpower = 45;

        // 攻撃の演出種別
        atnum = EnumLibrary.MyDamageNums.Normal_Front;

        // 敵の重量
        jumpweight = EnumLibrary.EnemyJumpWeights.Light;

        // 坂道設定を切る
        hitbevel = false;

        // 崖処理
        cliff = EnumLibrary.EnemyCliffs.None;

        // ザコでは固定
        UpdateHit(-1, 0, 0, -1, 0, 0, 0, 0, 16.0f, 16.0f);

        // キャラ毎に設定を初期化
        x += 0;
        y += 0;
        // act is allocated as zeros here, and Unique fills act[1] and act[2] on its first frame.
        act = new float[10];
        jump = EnumLibrary.MyJumps.Jump;
        // Life is 248 on Easy or Normal and 392 on any other difficulty.
        if (Game_WarpJudge.diff == EnumLibrary.Diffs.Easy || Game_WarpJudge.diff == EnumLibrary.Diffs.Normal) life = 248;
        else life = 392;
        // Mathf.Sign returns 1 for zero, so a target at exactly the same x makes hoko 1.
        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
        sidewall = 0;
        Chr = _Chr;
        // antime starts at -1 so Unique's first increment yields 0. anchr = antime[0] / 6 then
        // shows Chr[0] for six frames and Chr[1] for six in each 12-frame loop.
        antime = new int[1] { -1 };
        anchr = 0;

        // 表示チップ
        if (anchr == -1)
        {
            // 非表示
            enSR.sprite = noneChr;
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            // 表示
            enSR.sprite = Chr[anchr % 100];
            enSR.flipX = (anchr / 100 % 2 == 1);
            enSR.flipY = (anchr / 200 % 2 == 1);
            enSR.flipX = (enSR.flipX ^ (hoko == -1));
        }

        // 描画位置は移動量0.0f
        UpdateSpritePos(0);

        // 不透明度を設定
        enSR.color = new Color(1, 1, 1, 1);

        // 位置設定
        UpdatePos();
    }
}

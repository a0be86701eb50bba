/*
 * Runs a ground walker that patrols at a fixed speed, 1.5 on Easy or Normal and 2.25 otherwise.
 * While standing it restores that speed whenever cvx has drifted from it, and it re-aims at the
 * target every 90 or 60 frames. The time > 0 guard skips frame 0. The harder turn sets 2.0, which
 * the next standing frame's check resets to 2.25. Each frame it also applies gravity and HitLake,
 * HitConv, HitWind and OffsetLift, then moves through SHB.SpHitBG. antime[0] is a 0 to 7 position
 * counter that slides toward 7 when hoko is 1 and toward 0 when it is -1, showing a turn sprite
 * between the ends. antime[1] drives an eight-sprite idle loop.
 */
using UnityEngine;
using EnumLibrary = Enum;

// エネミー：いよう
public class Game_EnemyCtrl_Iyou : Game_EnemyCtrl
{
    // ユニーク設定（エネミー用）
    protected override void Unique()
    {
        // 初期
        if (time == 0)
        {
            // 難易度毎
            if (Game_WarpJudge.diff == EnumLibrary.Diffs.Easy || Game_WarpJudge.diff == EnumLibrary.Diffs.Normal)
            {
                // 速度初期化
                cvx = (hoko * 1.500f);
                // The first frame launches horizontally in the facing chosen at spawn, at 1.5 on
                // Easy or Normal and 2.25 otherwise.
                cvy = 0.000f;
            }
            else
            {
                // 速度初期化
                cvx = (hoko * 2.250f);
                cvy = 0.000f;
            }
        }
        // vx and vy restart from zero each frame, so only cvx, cvy and this frame's routines feed
        // the move.
        vx = 0;
        vy = 0;

        // 生存時の処理
        if (die == false)
        {
            // 跳躍ではない場合
            if (jump == EnumLibrary.MyJumps.Stand)
            {
                // 難易度毎
                if (Game_WarpJudge.diff == EnumLibrary.Diffs.Easy || Game_WarpJudge.diff == EnumLibrary.Diffs.Normal)
                {
                    // 停止状態なら補修
                    if (Mathf.Abs(cvx) != 1.5f)
                    {
                        // 速度初期化
                        cvx = (hoko * 1.500f);
                    }

                    // 90フレーム毎に振り向く
                    if (time > 0 && (time % 90) == 0)
                    {
                        // 向き
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

                        // 速度初期化
                        cvx = (hoko * 1.500f);
                    }
                }
                else
                {
                    // 停止状態なら補修
                    if (Mathf.Abs(cvx) != 2.25f)
                    {
                        // 速度初期化
                        cvx = (hoko * 2.250f);
                    }

                    // 60フレーム毎に振り向く
                    if (time > 0 && (time % 60) == 0)
                    {
                        // 向き
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

                        // 速度初期化
                        cvx = (hoko * 2.000f);
                    }
                }
            }

            // 落下加速度
            AddGravity(pffl, pffd);

            // 水に触れた際の処理
            HitLake();
            HitConv();
            HitWind();
            OffsetLift();

            // 速度置換
            vx += cvx;
            vy += cvy;

            // 移動(壁や床のめり込みは簡易判定でおこないます)
            SHB.SpHitBG(
                num, x, y, vx, vy, cvx, cvy, layer, hoko,
                bevel, jump, lake, conv, wind, // ref引数が多くて申し訳
                bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag
            );

            // グローバル変数から返り値取得
            x = SHB.ret_x;
            // Results come back through SHB's ret_ fields. Because cvx and cvy are included, a
            // speed changed by the collision is what next frame's standing check compares against
            // 1.5 or 2.25.
            y = SHB.ret_y;

            // 速度置換
            vx = SHB.ret_vx;
            vy = SHB.ret_vy;
            cvx = SHB.ret_cvx;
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

            // 跳躍ではない場合
            if (jump == EnumLibrary.MyJumps.Stand)
            {
                // 自カウンタが未設定なら…
                if (antime[0] == -1)
                {
                    // 右向きの場合
                    if (hoko == 1 && antime[0] < 7)
                    {
                        // 位置カウンタ設定
                        antime[0] = 7;
                    }
                    // 左向きの場合
                    else
                    {
                        // 位置カウンタ設定
                        antime[0] = 0;
                    }
                }
                // 移動位置が一定以下
                else if (hoko == 1 && antime[0] < 7)
                {
                    // 位置カウンタ加算
                    antime[0] = Mathf.Min(antime[0] + 1, 7);
                }
                // 移動位置が一定以上
                else if (hoko == -1 && antime[0] > 0)
                {
                    // 位置カウンタ減算
                    antime[0] = Mathf.Max(antime[0] - 1, 0);
                }

                // アニメカウンタ加算
                antime[1] = (antime[1] + 1) % 24;

                // 歩行モーション（左向き）
                if (1 <= antime[0] && antime[0] < 4)
            {
                    // アニメーション
                    anchr = 0;

                    // 右向き
                    if (hoko == 1)
                    {
                        // 反転
                        anchr += 100;
                    }
                }
                // 歩行モーション（右向き）
                else if (4 <= antime[0] && antime[0] < 7)
                {
                    // アニメーション
                    anchr = 0;

                    // 左向き
                    if (hoko == -1)
                    {
                        // 反転
                        anchr += 100;
                    }
                }
                // 通常モーション
                else
                {
                    // アニメーション
                    anchr = antime[1] / 3 + 1;
                }
            }
            // 跳躍している場合
            else
            {
                // 右向きの場合
                if (hoko == 1)
                {
                    // 位置カウンタ設定
                    antime[0] = 7;
                }
                // 左向きの場合
                else
                {
                    // 位置カウンタ設定
                    antime[0] = 0;
                }

                // カウンタOFF
                antime[1] = -1;

                // アニメーション
                anchr = 9;
            }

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
                // anchr % 100 picks the sprite and an odd hundreds digit mirrors X; facing left
                // then toggles that mirror. With the turn sprite, counter values 1 to 3 always
                // show Chr[0] mirrored and 4 to 6 always unmirrored, in either direction. For
                // example, hoko 1 at counter 2 gives anchr 100 and flipX true. hoko -1 at counter
                // 2 gives anchr 0, toggled to true.
                enSR.flipX = (anchr / 100 % 2 == 1);
                enSR.flipY = (anchr / 200 % 2 == 1);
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
        atpower = 30;

        // 攻撃の演出種別
        atnum = EnumLibrary.MyDamageNums.Normal_Front;

        // 敵の重量
        jumpweight = EnumLibrary.EnemyJumpWeights.Light;

        // 坂道設定
        hitbevel = true;

        // 崖処理
        cliff = EnumLibrary.EnemyCliffs.Turn;

        // ザコでは固定
        UpdateHit(-6, 0, 5, -12, -4, 3, 0, -4, 12, 16);

        // キャラ毎に設定を初期化
        x += 0;
        // The enemy spawns 4 units above the placed y, before the spawn SpHitBG call below moves
        // it.
        y += 4;
        act = new float[10];
        jump = EnumLibrary.MyJumps.Stand;
        // life is 28 on every difficulty.
        life = 28;
        // Mathf.Sign gives 1 at equal x, so a target directly above or below makes it face right.
        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
        sidewall = 0;
        Chr = _Chr;
        // antime[1] at -1 makes the first idle increment 0. antime[0] is set to the end matching
        // the facing, so no turn sprite shows at spawn.
        antime = new int[2] { -1, -1 };

        // 右向きの場合
        if (hoko == 1)
        {
            // 位置カウンタ設定
            antime[0] = 7;
        }
        // 左向きの場合
        else
        {
            // 位置カウンタ設定
            antime[0] = 0;
        }
        // anchr 1 is the idle loop's first sprite: 0 / 3 + 1 when antime[1] becomes 0.
        anchr = 1;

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

        // 移動(壁や床のめり込みは簡易判定でおこないます)
        SHB.SpHitBG(
            num, x, y, 0.000f, -pffd, 0.000f, 0.000f, layer, hoko,
            bevel, jump, EnumLibrary.MyLakes.On/*ダメ押し対策※液体判定防止*/, 0, 0, // ref引数が多くて申し訳
            bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag
        );

        // グローバル変数から返り値取得
        x = SHB.ret_x;
        // The spawn call moves by -pffd with lake forced to On and zero conveyor and wind. Only
        // position and state are read back, and hoko is replaced by ret_hoko, which may differ
        // from the aim set above.
        y = SHB.ret_y;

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

        // 位置設定
        UpdatePos();
    }
}

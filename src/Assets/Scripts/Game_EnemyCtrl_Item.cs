/*
 * Runs pickup items built on the enemy base. EBUnique reads the spawn settings: _settei[0] picks
 * the item type, and _settei[1] == -100 turns terrain collision off. Otherwise _settei[1] and
 * _settei[2] seed a launch speed used once. EBUnique then sizes the hitbox per type and
 * difficulty, and settles a colliding item with one SpHitBG call. On Easy a Medal is first swapped
 * for another type or Delete depending on the stage, so every later read sees the replacement.
 * Each frame Unique moves the item, loops a per-type animation, and on death spawns an Ef_Hit
 * effect before DeadShot.
 */
using UnityEngine;
using EnumLibrary = Enum;

// エネミー：アイテム
public class Game_EnemyCtrl_Item : Game_EnemyCtrl
{
    // ユニーク設定（エネミー用）
    protected override void Unique()
    {
        // 初期
        if (time == 0)
        {
            // 無効
            if (act[0] == (int)EnumLibrary.EnemyItemTypes.Delete)
            {
                // 死亡
                DeadShot();
            }
            // 配置
            else
            {
                // 坂道判定（前後更新は移動処理内）
                if (hitbevel == true)
                {
                    // エネミーの速度
                    cvx = act[1] * 0.25f;
                    // The launch applies only when hitbevel is true. act[1] * 0.25 becomes cvx,
                    // and act[2] * pffd becomes cvy, halved unless HitLake_Born returns
                    // MyLakes.On. For example, act[2] = 4 with pffd 0.25 gives cvy 1.0, or 0.5
                    // when halved.
                    if (HitLake_Born() == EnumLibrary.MyLakes.On)
                    {
                        // エネミーの速度
                        cvy = act[2] * pffd;
                    }
                    else
                    {
                        // エネミーの速度
                        cvy = act[2] * pffd / 2;
                    }

                    // タイミング的に跳躍状態になってるので、強制設定
                    jump = EnumLibrary.MyJumps.Jump;
                }

                // 行動量は通常使わないのでバグチェック兼ねて初期化
                act[1] = 0;
                // After the first frame act[1] and act[2] are zero for every non-Delete item,
                // including a -100 marker. hitbevel alone keeps that collision choice.
                act[2] = 0;
            }
        }
        // vx and vy restart from zero each frame, so only cvx, cvy and this frame's routines move
        // the item.
        vx = 0;
        vy = 0;

        // 生存時の処理
        if (die == false)
        {
            // 坂道設定がある場合のみ
            if (hitbevel == true)
            {
                // 地形が液体でない場合
                if (lake == EnumLibrary.MyLakes.On)
                {
                    // 落下加速度
                    AddGravity(pffl, pffd);
                }
                else
                {
                    // 落下加速度
                    AddGravity(pffl, pffd / 2);
                }

                // 水に触れた際の処理
                HitLake();
                // The gravity above used full pffd when lake is MyLakes.On and half otherwise, the
                // same split as the first-frame launch.
                HitConv();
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
                // Position and state come back through SHB's ret_ fields rather than a return
                // value.
                y = SHB.ret_y;

                // 速度置換
                vx = SHB.ret_vx;
                vy = SHB.ret_vy;
                cvx = SHB.ret_cvx;
                // cvx and cvy are read back too, so whatever SpHitBG left of the speed is what
                // next frame's AddGravity builds on.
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
            }
            else
            {
                // 速度置換
                vx += cvx;
                // Without terrain collision the item drifts: the carried speeds are added and x, y
                // are moved directly, with no gravity, lake or SpHitBG step.
                vy += cvy;
                x += vx;
                y += vy;
            }

            // 行動
            switch ((EnumLibrary.EnemyItemTypes)(int)act[0])
            {
                // WarallS loops over 12 frames. Chr[0] and Chr[1] show three frames each. Then (11
                // - antime) / 3 + 101 gives 102 for counts 6 to 8 and 101 for 9 to 11, which is
                // Chr[2] then Chr[1] mirrored in X.
                case EnumLibrary.EnemyItemTypes.WarallS:
                    // 自カウンタ加算
                    antime[0] = (antime[0] + 1) % 12;
                    // アニメーション
                    if(antime[0] < 6)
                    {
                        anchr = antime[0] / 3;
                    }
                    else
                    {
                        anchr = (11 - antime[0]) / 3 + 101;
                    }
                    break;

                // WarallM is the WarallS loop shifted by three: Chr[3] and Chr[4], then mirrored
                // Chr[5] and Chr[4].
                case EnumLibrary.EnemyItemTypes.WarallM:
                    // 自カウンタ加算
                    antime[0] = (antime[0] + 1) % 12;
                    // アニメーション
                    if (antime[0] < 6)
                    {
                        anchr = antime[0] / 3 + 3;
                    }
                    else
                    {
                        anchr = (11 - antime[0]) / 3 + 104;
                    }
                    break;

                // WarallL cycles six frames between Chr[6] and Chr[7] and has no mirrored half.
                case EnumLibrary.EnemyItemTypes.WarallL:
                        // 自カウンタ加算
                        antime[0] = (antime[0] + 1) % 6;
                    // アニメーション
                    anchr = antime[0] / 3 + 6;
                    break;

                // DrinkP uses a 24-frame loop: Chr[8] to Chr[11] forward, then 112 down to 109,
                // mirrored. For example, antime 12 gives 11 / 3 + 109 = 112, and antime 23 gives
                // 109.
                case EnumLibrary.EnemyItemTypes.DrinkP:
                    // 自カウンタ加算
                    antime[0] = (antime[0] + 1) % 24;
                    // アニメーション
                    if (antime[0] < 12)
                    {
                        anchr = antime[0] / 3 + 8;
                    }
                    else
                    {
                        anchr = (23 - antime[0]) / 3 + 109;
                    }
                    break;

                // DrinkS follows the DrinkP pattern: Chr[13] to Chr[16], then mirrored Chr[17]
                // down to Chr[14].
                case EnumLibrary.EnemyItemTypes.DrinkS:
                    // 自カウンタ加算
                    antime[0] = (antime[0] + 1) % 24;
                    // アニメーション
                    if (antime[0] < 12)
                    {
                        anchr = antime[0] / 3 + 13;
                    }
                    else
                    {
                        anchr = (23 - antime[0]) / 3 + 114;
                    }
                    break;

                // DeathGuard steps through Chr[18] to Chr[21], three frames each.
                case EnumLibrary.EnemyItemTypes.DeathGuard:
                    // 自カウンタ加算
                    antime[0] = (antime[0] + 1) % 12;
                    // アニメーション
                    anchr = antime[0] / 3 + 18;
                    break;

                // Medal steps through Chr[22] to Chr[25], three frames each.
                case EnumLibrary.EnemyItemTypes.Medal:
                    // 自カウンタ加算
                    antime[0] = (antime[0] + 1) % 12;
                    // アニメーション
                    anchr = antime[0] / 3 + 22;
                    break;

                // A Delete item holds antime and anchr at -1, which selects noneChr below.
                case EnumLibrary.EnemyItemTypes.Delete:
                    // カウンタOFF
                    antime[0] = -1;
                    // 表示しない
                    anchr = -1;
                    break;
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
                // anchr % 100 picks the sprite and an odd hundreds digit mirrors X. hoko is not
                // applied here, so the flip comes only from the encoded value.
                enSR.flipX = (anchr / 100 % 2 == 1);
                // No anchr value in these loops reaches 200 (the largest is 117), so flipY stays
                // false.
                enSR.flipY = (anchr / 200 % 2 == 1);
                // 敵は反転しない
            }

            // アイテム
            if (
                   act[0] == (int)EnumLibrary.EnemyItemTypes.DeathGuard
                || act[0] == (int)EnumLibrary.EnemyItemTypes.Medal
            )
            {
                // 描画位置は移動量0.0f
                UpdateSpritePos(0);
            }
            // 雑魚
            else
            {
                // 描画位置は移動量0.0f
                UpdateSpritePos(0);
            }
        }
        // 死亡時の処理
        else
        {
            // エフェクト生成２
            enpEB.EnemyBorn(
                -1, null, -1, EnumLibrary.EnemyNums.Ef_Hit, layer, x + obhitx, y + obhity,
                new GameObject[2] { null, null }, new float[3] { 0, 0, 0 }
            );

            // 死亡時ショット
            DeadShot();
        }
    }

    // ユニーク設定（エネミー生成用）
    protected override void EBUnique(
        ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id,
        ref EnumLibrary.EnemyNums _num, ref GameObject _layer,
        ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr
    )
    {
        // イージーでは設定6のアイテムをステージ毎に差し替え
        if (Game_WarpJudge.diff == EnumLibrary.Diffs.Easy && _settei[0] == (int)EnumLibrary.EnemyItemTypes.Medal)
        {
            // ステージ毎に処理を切り分け
            switch (Game_WarpJudge.stage)
            {
                // The switch only runs for a Medal on Easy. On these four stages it becomes
                // WarallM. _settei is the caller's array, and act[0], the hitbox and the first
                // sprite are all built from the replaced value below.
                case EnumLibrary.StageZS.S2_A:
                case EnumLibrary.StageZS.S4_A:
                case EnumLibrary.StageZS.S4_BA:
                case EnumLibrary.StageZS.S5_BB:
                    _settei[0] = (int)EnumLibrary.EnemyItemTypes.WarallM;
                    break;

                // On these two stages the Easy Medal becomes WarallL.
                case EnumLibrary.StageZS.S6_BB:
                case EnumLibrary.StageZS.S10_A:
                    _settei[0] = (int)EnumLibrary.EnemyItemTypes.WarallL;
                    break;

                // Every other stage, including S3_A, turns the Easy Medal into Delete. That means
                // the S3_A sorting change further down only fires on other difficulties.
                default:
                    _settei[0] = (int)EnumLibrary.EnemyItemTypes.Delete;
                    break;
            }
        }

        // 落下加速度
        pffl = 20;

        // 落下加速度最大量
        pffd = 0.25f;

        // 物理判定時の落下加速度最大量　敵用
        pfsh = new float[2] { 36, 54 };

        // 敵の当たり判定種別
        enhittype = EnumLibrary.EnemyHits.Enemy;

        // 攻撃の当たり判定種別
        athittype = EnumLibrary.AttackHits.None;

        // 攻撃力　敵用
        atpower = 0;

        // 攻撃の演出種別
        atnum = EnumLibrary.MyDamageNums.Normal_Front;

        // 敵の重量
        jumpweight = EnumLibrary.EnemyJumpWeights.VLight;

        // 坂道設定を切る場合があるので、一時保存
        hitbevel = (_settei[1] != -100) ? true : false;

        // 崖処理
        cliff = EnumLibrary.EnemyCliffs.None;

        // 難易度毎の当たり判定拡張量
        float cnt = 0;
        // The hitbox sizes grow by cnt, which is 8 on Easy or Normal and 4 otherwise. For example,
        // WarallS passes 16 and 16 on Easy but 12 and 12 elsewhere.
        if (Game_WarpJudge.diff == EnumLibrary.Diffs.Easy || Game_WarpJudge.diff == EnumLibrary.Diffs.Normal) cnt = 8.0f;
        else cnt = 4.0f;

        // 設定毎に…
        switch ((EnumLibrary.EnemyItemTypes)(int)_settei[0])
        {
            // ワラールＳ
            case EnumLibrary.EnemyItemTypes.WarallS:
                UpdateHit(-4, 0, 3, -4, 0, 3, 0, 0, 8.0f + cnt, 8.0f + cnt);
                break;

            // ワラールＭ
            case EnumLibrary.EnemyItemTypes.WarallM:
                UpdateHit(-6, 0, 5, -6, 0, 5, 0, 0, 12.0f + cnt, 12.0f + cnt);
                break;

            // ワラールＬ
            case EnumLibrary.EnemyItemTypes.WarallL:
                UpdateHit(-8, 0, 7, -6, 0, 5, 0, 0, 16.0f + cnt, 12.0f + cnt);
                break;

            // 水
            case EnumLibrary.EnemyItemTypes.DrinkP:
            case EnumLibrary.EnemyItemTypes.DrinkS:
            case EnumLibrary.EnemyItemTypes.Medal:
                UpdateHit(-8, 0, 7, -8, 0, 7, 0, 0, 16.0f + cnt, 16.0f + cnt);
                break;

            // ソウルバリア
            case EnumLibrary.EnemyItemTypes.DeathGuard:
                UpdateHit(-5, 0, 4, -8, 0, 7, 0, 0, 10.0f + cnt, 16.0f + cnt);
                break;

            // 無効
            case EnumLibrary.EnemyItemTypes.Delete:
                // Delete gets fixed sizes of 2 with no cnt added, and it also disables enBC.
                UpdateHit(-1, 0, 0, -1, 0, 0, 0, 0, 2.0f, 2.0f);
                enBC.enabled = false;
                break;
        }

        // キャラ毎に設定を初期化
        x += 0;
        y += 0;
        // act[0] keeps the (possibly replaced) type for Unique's switch. act[1] and act[2] hold
        // the launch multipliers consumed on the first frame.
        act = new float[10] { _settei[0], _settei[1], _settei[2], 0, 0, 0, 0, 0, 0, 0 };
        jump = EnumLibrary.MyJumps.Stand;
        life = 1;
        // hoko is fixed at 1 here; the item sprite code never reads it.
        hoko = 1;
        sidewall = 0;
        Chr = _Chr;
        // antime starts at -1, so each loop's first increment gives 0. The anchr values set below
        // equal what each animation shows at 0, for example WarallM 0 / 3 + 3 = 3.
        antime = new int[] { -1 };

        // 設定毎に…
        switch ((EnumLibrary.EnemyItemTypes)(int)_settei[0])
        {
            // ワラールＳ
            case EnumLibrary.EnemyItemTypes.WarallS:
                anchr = 0;
                break;

            // ワラールＭ
            case EnumLibrary.EnemyItemTypes.WarallM:
                anchr = 3;
                break;

            // ワラールＬ
            case EnumLibrary.EnemyItemTypes.WarallL:
                anchr = 6;
                break;

            // 水（Ｐ）
            case EnumLibrary.EnemyItemTypes.DrinkP:
                anchr = 8;
                break;

            // 水（Ｓ）
            case EnumLibrary.EnemyItemTypes.DrinkS:
                anchr = 13;
                break;

            // ソウルバリア
            case EnumLibrary.EnemyItemTypes.DeathGuard:
                anchr = 18;
                break;

            // メダル
            case EnumLibrary.EnemyItemTypes.Medal:
                anchr = 22;
                break;

            // 無効
            case EnumLibrary.EnemyItemTypes.Delete:
                anchr = -1;
                break;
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
            enSR.flipX = (anchr / 100 % 2 == 1);
            enSR.flipY = (anchr / 200 % 2 == 1);
            // 敵は反転しない
        }

        // 描画位置は移動量0.0f
        UpdateSpritePos(0);

        // 不透明度を設定
        enSR.color = new Color(1, 1, 1, 1);

        // 設定6のアイテムは特定ステージで前に持ってくる
        if (_settei[0] == (int)EnumLibrary.EnemyItemTypes.Medal && Game_WarpJudge.stage == EnumLibrary.StageZS.S3_A)
        {
            // ソートを前へ
            enSR.sortingOrder = 249;
        }

        // 坂道
        if (hitbevel == true)
        {
            // 移動(壁や床のめり込みは簡易判定でおこないます)
            SHB.SpHitBG(
                num, x, y, 0.000f, -pffd, 0.000f, 0.000f, layer, hoko,
                bevel, jump, EnumLibrary.MyLakes.On/*ダメ押し対策※液体判定防止*/, 0, 0, // ref引数が多くて申し訳
                bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag
            );

            // グローバル変数から返り値取得
            x = SHB.ret_x;
            // The spawn call above moves by one -pffd step, with lake forced to On and conveyor
            // and wind at 0. Only position and state are read back, not speeds, and the launch is
            // applied on the first Unique frame.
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
        }

        // 位置設定
        UpdatePos();
    }
}

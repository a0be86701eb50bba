/*
 * Drives a stationary enemy that repeatedly grows out from its base in one of four directions,
 * stays extended, pulls back and hides. act[0] holds the direction, act[1] the state, act[2] a
 * per-state timer and act[3] the full length in 8-px segments. Each frame advances the state, and
 * while growing or shrinking the hit box is resized through UpdateHit. The sprite index is then
 * read back from that box size, so the box and the image stay in step. The collider enBC is on
 * from the first growing frame until the enemy finishes pulling back, and the sprite is blank
 * whenever it is off.
 */
using System;
using UnityEngine;

// クラス [ Game_EnemyCtrl_Vine ] ///////////////////////////////

/// <summary>
/// バイン　の制御
/// </summary>
public class Game_EnemyCtrl_Vine : Game_EnemyCtrl {
    // 敵特有処理
    protected override void Unique() {
        // The enemy starts in Hide with one tick left. Hide decrements it to 0 in this same call,
        // so it emerges at once.
        if (time == 0) {
            act[1] = (float)Enum.EnemyVineActs.Hide; // 非表示
            act[2] = 1;
        }

        // 移動量初期化 ////////////////////////////////////////

        vx = 0;
        vy = 0;

        // 存在可能時 //////////////////////////////////////////
        if (die == false) {
            // 行動 ////////////////////////////////////////////
            switch ((Enum.EnemyVineActs)((int)act[1])) {
                case Enum.EnemyVineActs.Out:
                    // act[2] is −1 when Out begins and becomes 0 here, so the first box is one
                    // segment: (0 + 1) × 8 = 8 px.
                    act[2] += 1;

                    if ((act[2] % 1) == 0) {
                        // Along the growth axis the box is (act[2] + 1) × 8 long, with an offset
                        // of half that, (act[2] + 1) × 4, so it extends from the base in one
                        // direction. Down and Left use the negative offset, and the cross size
                        // stays 10.
                        switch ((Enum.EnemyVineHokos)((int)act[0])) {
                            case Enum.EnemyVineHokos.Up: UpdateHit(_hitM: -1,
                                                                   _hitbgM: 0, _hitbgF: 0,
                                                                   _hitobR: -1,
                                                                   _hitobr: 0, _hitobl: 0,
                                                                   _hitobu: 0, _hitobd: ((int)act[2] / 1 + 1) * 4,
                                                                   _sizeof: 10, _sizeob: ((int)act[2] / 1 + 1) * 8); break;
                            case Enum.EnemyVineHokos.Down: UpdateHit(_hitM: -1,
                                                                     _hitbgM: 0, _hitbgF: 0,
                                                                     _hitobR: -1,
                                                                     _hitobr: 0, _hitobl: 0,
                                                                     _hitobu: 0, _hitobd: ((int)act[2] / 1 + 1) * -4,
                                                                     _sizeof: 10, _sizeob: ((int)act[2] / 1 + 1) * 8); break;
                            case Enum.EnemyVineHokos.Right: UpdateHit(_hitM: -1,
                                                                      _hitbgM: 0, _hitbgF: 0,
                                                                      _hitobR: -1,
                                                                      _hitobr: 0, _hitobl: 0,
                                                                      _hitobu: ((int)act[2] / 1 + 1) * 4, _hitobd: 0,
                                                                      _sizeof: ((int)act[2] / 1 + 1) * 8, _sizeob: 10); break;
                            case Enum.EnemyVineHokos.Left: UpdateHit(_hitM: -1,
                                                                     _hitbgM: 0, _hitbgF: 0,
                                                                     _hitobR: -1,
                                                                     _hitobr: 0, _hitobl: 0,
                                                                     _hitobu: ((int)act[2] / 1 + 1) * -4, _hitobd: 0,
                                                                     _sizeof: ((int)act[2] / 1 + 1) * 8, _sizeob: 10); break;
                        }
                        enBC.enabled = true;
                    }

                    // Growth stops when the box reaches act[3] segments. With act[3] = 4, act[2]
                    // runs 0, 1, 2, 3; at 3 the box is 32 px and the state becomes Spin.
                    if (act[2] >= (act[3] - 1) * 1) {
                        act[1] = (float)Enum.EnemyVineActs.Spin;  // 回転
                        // Time spent fully extended: 96 frames on Easy/Normal, 192 on Hard/Super.
                        switch (Game_WarpJudge.diff) {
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal: act[2] = 96; break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super: act[2] = 192; break;
                        }
                    }
                    break;
                case Enum.EnemyVineActs.Spin:
                    act[2]--;

                    if (act[2] <= 0) {
                        act[1] = (float)Enum.EnemyVineActs.In;    // 戻る
                        // act[3] − 1 is the index of the full-length box. Because In decrements
                        // before resizing, its first frame is already one segment shorter. With
                        // act[3] = 4, act[2] goes 2, 1, 0, giving 24, 16 and 8 px, and then −1
                        // hides the enemy.
                        act[2] = (act[3] - 2) * 1 + 1;
                    }
                    break;
                case Enum.EnemyVineActs.In:
                    act[2]--;

                    if (act[2] <= -1) {
                        act[1] = (float)Enum.EnemyVineActs.Hide; ;    // 非表示
                        // Random.Range with integer bounds excludes the upper bound, so the hidden
                        // time is 135–180 frames on Easy/Normal and 90–134 on Hard/Super.
                        switch (Game_WarpJudge.diff) {
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal: act[2] = UnityEngine.Random.Range(135, 181); break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super: act[2] = UnityEngine.Random.Range(30 + 60, 45 + 90); break;
                        }
                        // Switching off the collider also makes the sprite blank below.
                        enBC.enabled = false;
                    } else if ((act[2] % 1) == 0) {
                        switch ((Enum.EnemyVineHokos)((int)act[0])) {
                            case Enum.EnemyVineHokos.Up: UpdateHit(_hitM: -1,
                                                                   _hitbgM: 0, _hitbgF: 0,
                                                                   _hitobR: -1,
                                                                   _hitobr: 0, _hitobl: 0,
                                                                   _hitobu: 0, _hitobd: ((int)act[2] / 1 + 1) * 4,
                                                                   _sizeof: 10, _sizeob: ((int)act[2] / 1 + 1) * 8); break;
                            case Enum.EnemyVineHokos.Down: UpdateHit(_hitM: -1,
                                                                     _hitbgM: 0, _hitbgF: 0,
                                                                     _hitobR: -1,
                                                                     _hitobr: 0, _hitobl: 0,
                                                                     _hitobu: 0, _hitobd: ((int)act[2] / 1 + 1) * -4,
                                                                     _sizeof: 10, _sizeob: ((int)act[2] / 1 + 1) * 8); break;
                            case Enum.EnemyVineHokos.Right: UpdateHit(_hitM: -1,
                                                                      _hitbgM: 0, _hitbgF: 0,
                                                                      _hitobR: -1,
                                                                      _hitobr: 0, _hitobl: 0,
                                                                      _hitobu: ((int)act[2] / 1 + 1) * 4, _hitobd: 0,
                                                                      _sizeof: ((int)act[2] / 1 + 1) * 8, _sizeob: 10); break;
                            case Enum.EnemyVineHokos.Left: UpdateHit(_hitM: -1,
                                                                     _hitbgM: 0, _hitbgF: 0,
                                                                     _hitobR: -1,
                                                                     _hitobr: 0, _hitobl: 0,
                                                                     _hitobu: ((int)act[2] / 1 + 1) * -4, _hitobd: 0,
                                                                     _sizeof: ((int)act[2] / 1 + 1) * 8, _sizeob: 10); break;
                        }
                    }
                    break;
                case Enum.EnemyVineActs.Hide:
                    act[2]--;

                    if (act[2] <= 0) {
                        // The sound plays as the enemy emerges. act[2] = −1 so that Out's
                        // increment brings it to 0 on the next frame.
                        soundM.sePlay(Enum.SE.En_Leek, 0.075f * Title_ButtonCtrl.sevol);
                        act[1] = (float)Enum.EnemyVineActs.Out;   // 出る
                        act[2] = -1;
                    }
                    break;
            }

            // 移動量加算 //////////////////////////////////////
            vx += cvx;
            vy += cvy;

            // 移動 ////////////////////////////////////////////
            x += vx;
            y += vy;

            // 画像反映(左右反転) //////////////////////////////
            if (enBC.enabled) {
                // The segment count is read back from the hit box: its height for Up/Down, its
                // width for Right/Left. For example, a 32-px Up box gives 32 / 8 − 1 = 3.
                // Horizontal frames start at 24, and +300 sets both flipX and flipY (300 / 100 = 3
                // is odd, 300 / 200 = 1), so Down and Left reuse the Up and Right art turned 180
                // degrees.
                switch ((Enum.EnemyVineHokos)((int)act[0])) {
                    case Enum.EnemyVineHokos.Up: anchr = (int)obhith / 8 - 1; break;
                    case Enum.EnemyVineHokos.Down: anchr = (int)obhith / 8 - 1 + 300; break;
                    case Enum.EnemyVineHokos.Right: anchr = (int)obhitw / 8 - 1 + 24; break;
                    case Enum.EnemyVineHokos.Left: anchr = (int)obhitw / 8 - 1 + 24 + 300; break;
                }
            } else {
                // A disabled collider means the enemy is hidden and shown with noneChr.
                anchr = -1;
            }

            if (anchr == -1) {
                enSR.sprite = noneChr;
                enSR.flipX = false;
                enSR.flipY = false;
            } else {
                enSR.sprite = Chr[anchr % 100];
                enSR.flipX = (((anchr / 100) % 2) == 1);
                enSR.flipY = (((anchr / 200) % 2) == 1);
                // hoko is fixed at 1 for this enemy, so this XOR leaves flipX as computed.
                enSR.flipX = (enSR.flipX != (hoko == -1));
            }

            // 当たり判定更新 //////////////////////////////////
            UpdateSpritePos();
        } else {    // 存在不可能時

            // 撃破時処理 //////////////////////////////////////
            DeadZako();
        }
    }

    // Enemy 生成時の それぞれの処理
    protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num,
                                     ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei,
                                     ref Sprite[] _Chr) {
        // 定数
        pffl = 20;
        pffd = 0.25f;
        pfsh = new float[] { 36, 54 };   // ポプフ操作の推奨高さ

        // あたり判定対象
        enhittype = Enum.EnemyHits.Enemy;   // 種類

        // 当たった際の判定
        athittype = Enum.AttackHits.None;    // 種類
        atpower = 45;                       // 威力
        atnum = Enum.MyDamageNums.Slash_Front;    // ポプフの被ダメ時の行動対応番号

        // ジャンプの重さ
        jumpweight = Enum.EnemyJumpWeights.VLight;    // 種類

        // 地形判定に関して
        hitbevel = false;   // ずり下がり地形判定にするか

        // 崖判定
        cliff = Enum.EnemyCliffs.None;  // 種類

        // 判定設定
        UpdateHit(_hitM: -1,
                  _hitbgM: 0, _hitbgF: 0,
                  _hitobR: -1,
                  _hitobr: 0, _hitobl: 0,
                  _hitobu: 0, _hitobd: 0,
                  _sizeof: 2, _sizeob: 2);

        // 当たり判定
        enBC.enabled = false;

        // 初期配置
        switch ((Enum.EnemyVineHokos)((int)_settei[0])) {
            // The spawn point moves half a tile along the direction in _settei[0]: +y for Up, −y
            // for Down, +x for Right, −x for Left.
            case Enum.EnemyVineHokos.Up:
                x += 0;
                y += Game_MapCtrl.PX / 2;
                break;
            case Enum.EnemyVineHokos.Down:
                x += 0;
                y -= Game_MapCtrl.PX / 2;
                break;
            case Enum.EnemyVineHokos.Right:
                x += Game_MapCtrl.PX / 2;
                y += 0;
                break;
            case Enum.EnemyVineHokos.Left:
                x -= Game_MapCtrl.PX / 2;
                y += 0;
                break;
        }

        // 固有変数設定
        act = new float[10];
        // act[0] keeps the direction from _settei[0] and act[3] the full length in segments from
        // _settei[1]; Unique reads both every frame.
        act[0] = _settei[0];    // 向き
        // 0 Up
        // 1 Down
        // 2 Right
        // 3 Left
        act[1] = 0;     // 表示反映
        // 0 Out : 出る
        // 1 Spin : 回転
        // 2 In : 戻る
        // 3 Hide : 非表示
        act[2] = 0; // 時間
        act[3] = _settei[1];    // 表示値
        for (int f = 4; f < act.Length; f++) {
            act[f] = 0;
        }

        // 足場判定状態
        jump = Enum.MyJumps.Jump;

        // 体力
        life = 28;

        // ターゲット認識をする前に向きを整える
        hoko = 1;

        // 画像
        sidewall = 0;
        Chr = _Chr;
        // Only one slot is allocated, since this enemy has no turn or pose timers.
        antime = new int[1] { -1 };
        // Starts invisible with the collider off; the first Unique frame makes it emerge.
        anchr = -1;

        if (anchr == -1) {
            enSR.sprite = noneChr;
            enSR.flipX = false;
            enSR.flipY = false;
        } else {
            enSR.sprite = Chr[anchr % 100];
            enSR.flipX = (((anchr / 100) % 2) == 1);
            enSR.flipY = (((anchr / 200) % 2) == 1);
            enSR.flipX = (enSR.flipX != (hoko == -1));
        }

        // 当たり判定更新
        UpdateSpritePos();

        // 色
        enSR.color = new Color(1, 1, 1, 1);

        // 位置更新 //////////////////////////////////////////////

        UpdatePos();
    }
}

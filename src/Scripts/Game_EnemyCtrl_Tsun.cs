/*
 * Drives an enemy that moves only vertically, waiting either in a stand state at its lower Y limit
 * or in a hang state at its upper one, and firing three aimed missiles during each wait. EBUnique
 * runs once at spawn: it offsets the position and stores the two spawn settings in act[3] and
 * act[4]. On the first Unique frame (time == 0), those settings become the upper and lower Y
 * limits, chosen by whether act[3] is zero. From then on, each frame counts down the wait timer
 * act[2], fires on fixed ticks, rolls a jump, moves by cvy and clamps at the limit. The sprite
 * index anchr is then picked from the state, the turn counter antime[0] and the pose timer
 * antime[1]. Game_WarpJudge.diff sets the wait length, the jump speed and whether homing missiles
 * can appear.
 */
using System;
using System.Linq;
using UnityEngine;

// クラス [ Game_EnemyCtrl_Tsun ] ///////////////////////////////

/// <summary>
/// ツン　の制御
/// </summary>
public class Game_EnemyCtrl_Tsun : Game_EnemyCtrl {
    // 敵特有処理
    protected override void Unique() {
        // Runs once, on the first frame: it turns the spawn settings copied in EBUnique into the
        // two Y limits and the starting state. cvx and cvy are cleared so the enemy starts still.
        if (time == 0) {
            cvx = 0;
            cvy = 0;
            // 配置場所は最上段のルートまたは最下段のルートから判断する
            if (act[3] == 0) {
                // act[3] still holds the spawn setting here, and zero means the enemy starts
                // standing at its low end. Its current y becomes the lower limit act[4], and the
                // upper limit is derived from the route height.
                act[1] = (float)Enum.EnemyTsunActs.Stand;

                switch (Game_WarpJudge.diff) {
                    case Enum.Diffs.Easy:
                    case Enum.Diffs.Normal: act[2] = 135; break;
                    case Enum.Diffs.Hard:
                    case Enum.Diffs.Super: act[2] = 120; break;
                }

                // act[4] still holds the second spawn setting here and is read before the next
                // line overwrites it with y; swapping the two lines would compute the limit from y
                // instead. The setting is subtracted from the route height given by flpFB,
                // converted to pixels with Game_MapCtrl.PX and lowered by 20.
                act[3] = (flpFB.GetRootH() - 2 - 1 - act[4] + 1f + 1f) * Game_MapCtrl.PX - 20;
                act[4] = y;
            } else {
                act[1] = (float)Enum.EnemyTsunActs.Hang;

                switch (Game_WarpJudge.diff) {
                    case Enum.Diffs.Easy:
                    case Enum.Diffs.Normal: act[2] = 135; break;
                    case Enum.Diffs.Hard:
                    case Enum.Diffs.Super: act[2] = 120; break;
                }

                // This mirrors the standing case: the current y becomes the upper limit act[3],
                // and the lower limit is computed from the setting still in act[4], plus one tile.
                act[4] = (flpFB.GetRootH() - 2 - 1 - act[4] + 1f) * Game_MapCtrl.PX + Game_MapCtrl.PX;
                act[3] = y;
            }
        }

        // 移動量初期化 ////////////////////////////////////////

        vx = 0;
        vy = 0;

        // 存在可能時 //////////////////////////////////////////
        if (die == false) {
            // 左右判定 ////////////////////////////////////////

            hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

            // 行動 ////////////////////////////////////////////
            switch ((Enum.EnemyTsunActs)((int)act[1])) {
                case Enum.EnemyTsunActs.Stand:
                case Enum.EnemyTsunActs.Hang:
                    // act[2] counts down once per frame from 135 (Easy/Normal) or 120
                    // (Hard/Super).
                    act[2]--;

                    // Twelve ticks before each of the three shots (at 88, 68 and 48), antime[2]
                    // picks the missile kind. It is always 0 on Easy/Normal and is 1 with a
                    // 1-in-20 chance on Hard/Super. The same value shifts the sprite frames, so a
                    // coming homing shot looks different.
                    if ((act[2] == 60) || (act[2] == 80) || (act[2] == 100)) {
                        switch (Game_WarpJudge.diff) {
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal: antime[2] = 0; break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super: antime[2] = (UnityEngine.Random.Range(0, 20) == 0) ? 1 : 0; break;
                        }
                    }
                    if ((act[2] == 48) || (act[2] == 68) || (act[2] == 88)) {
                        soundM.sePlay(Enum.SE.Pl_Shot, 0.075f * Title_ButtonCtrl.sevol);
                        // Aim angle from the muzzle point (10 px ahead on the facing side, 6 px
                        // up) to 2 px below the target, in 48 steps per full turn. atan2 / π × 24
                        // lies in (−24, 24] and is then rounded. Examples: a target straight to
                        // the right gives 0, straight above gives 12, and straight below gives
                        // −12.
                        int radcalc = Mathf.RoundToInt((Mathf.Atan2((myMC[target].GetPosY() - 2) - (y + obhity + 6),
                                                                    (myMC[target].GetPosX()) - (x + obhitx + hoko * 10))) / Mathf.PI * 24);
                        // Negative steps are wrapped into 0..47; for example −12 becomes 36.
                        if (radcalc < 0) {
                            radcalc += 48;
                        }
                        // With antime[2] == 0 the plain missile spawns at speed 3.5; otherwise the
                        // homing one spawns at 2.25 and is also given the target's GameObject.
                        if (antime[2] == 0) {
                            enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileS, layer, x + obhitx + hoko * 10, y + obhity + 6, new GameObject[] { null, null }, new float[] { radcalc, 3.5f, 20 });
                        } else {
                            enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileH, layer, x + obhitx + hoko * 10, y + obhity + 6, new GameObject[] { myMC[target].gameObject, null }, new float[] { radcalc, 2.25f, 20 });
                        }
                    }
                    // The wait ends at zero, or already at 20 on Hard/Super. That gives 100 frames
                    // there against 135 on Easy/Normal, and the third shot, at 48, still falls
                    // inside it.
                    if ((act[2] <= 0) ||
                        (((Game_WarpJudge.diff == Enum.Diffs.Hard) || (Game_WarpJudge.diff == Enum.Diffs.Super)) && (act[2] <= 20))) {
                        UpdateTarget(Enum.EnemyTargetUpdates.XNear);
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
                        // Three chances in four to jump. Otherwise the timer is reset, and the
                        // whole wait repeats in place, three shots included.
                        if (UnityEngine.Random.Range(0, 4) != 0) {
                            soundM.sePlay(Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);
                            // Moves to the next of the four states in enum order, wrapping with %
                            // 4. act[2] is zeroed because the timer is not used while moving.
                            act[1] = (act[1] + 1) % 4;
                            act[2] = 0;
                            switch (Game_WarpJudge.diff) {
                                case Enum.Diffs.Easy:
                                case Enum.Diffs.Normal: cvy = 1f * 4; break;
                                case Enum.Diffs.Hard:
                                case Enum.Diffs.Super: cvy = 3.25f; break;
                            }
                            // Leaving the Hang state gives a Drop, so the same speed is applied
                            // downward.
                            if (act[1] == (float)Enum.EnemyTsunActs.Drop) {
                                cvy *= -1;
                            }
                            // The take-off pose is shown for three frames, since antime[1] is
                            // decremented once per frame after the sprite is chosen.
                            antime[1] = 3;
                        } else {
                            switch (Game_WarpJudge.diff) {
                                case Enum.Diffs.Easy:
                                case Enum.Diffs.Normal: act[2] = 135; break;
                                case Enum.Diffs.Hard:
                                case Enum.Diffs.Super: act[2] = 120; break;
                            }
                        }
                    }
                    break;
                case Enum.EnemyTsunActs.Rise:
                case Enum.EnemyTsunActs.Drop:
                    // cvy is zeroed only by the clamp further down, when a limit is reached, so
                    // arrival is handled on the next frame. The enemy then faces the nearest
                    // target, moves to the next state and restarts the wait timer.
                    if (cvy == 0) {
                        UpdateTarget(Enum.EnemyTargetUpdates.XNear);
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
                        soundM.sePlay(Enum.SE.En_Stand_Lg, 0.075f * Title_ButtonCtrl.sevol);
                        act[1] = (act[1] + 1) % 4;
                        switch (Game_WarpJudge.diff) {
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal: act[2] = 135; break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super: act[2] = 120; break;
                        }
                        cvy = 0;
                        antime[1] = 3;
                    }
                    break;
            }

            // 移動量加算 //////////////////////////////////////
            HitLake();
            // cvx stays 0 after the first frame, so all motion here is vertical.
            vx += cvx;
            vy += cvy;

            // 移動 ////////////////////////////////////////////
            x += vx;
            y += vy;

            switch ((Enum.EnemyTsunActs)((int)act[1])) {
                case Enum.EnemyTsunActs.Rise:
                    // Snaps onto the upper limit and zeroes cvy, which the state switch above
                    // reads on the next frame as arrival.
                    if (y >= act[3]) {
                        y = act[3];
                        vy = 0;
                        cvy = 0;
                    }
                    break;
                case Enum.EnemyTsunActs.Drop:
                    // Same as rising, for the lower limit while dropping.
                    if (y <= act[4]) {
                        y = act[4];
                        vy = 0;
                        cvy = 0;
                    }
                    break;
            }

            // 画像反映(左右反転) //////////////////////////////

            switch ((Enum.EnemyTsunActs)((int)act[1])) {
                case Enum.EnemyTsunActs.Stand:
                    // antime[0] is a turn counter from 0 (facing left) to 7 (facing right). In the
                    // shooting window (act[2] in 41..100) it snaps straight to the facing. Outside
                    // that window it steps one unit per frame toward the facing, so a full turn
                    // shows up to six in-between frames.
                    if (40 < act[2] && act[2] <= 100) {
                        if (hoko == 1) {
                            antime[0] = 7;
                        } else {
                            antime[0] = 0;
                        }
                    } else {
                        if (antime[0] == -1) {
                            if (hoko == 1 && antime[0] < 7) {
                                antime[0] = 7;
                            } else {
                                antime[0] = 0;
                            }
                        } else {
                            if (hoko == 1 && antime[0] < 7) {
                                antime[0] = Mathf.Min(antime[0] + 1, 7);
                            } else if (hoko == -1 && antime[0] > 0) {
                                antime[0] = Mathf.Max(antime[0] - 1, 0);
                            }
                        }
                    }

                    // Counter values 1–6 show turn frame 0. With the +100 flag and the final XOR
                    // with facing left, values 1–3 always end up with flipX set and 4–6 never,
                    // whichever way the enemy faces.
                    if (1 <= antime[0] && antime[0] < 4) {
                        anchr = 0;
                        if (hoko == 1) { anchr += 100; }
                    } else if (4 <= antime[0] && antime[0] < 7) {
                        anchr = 0;
                        if (hoko == -1) { anchr += 100; }
                    } else if (antime[1] > 0) {
                        anchr = 24;
                    } else if (40 >= act[2] || 100 < act[2]) {
                        anchr = 1;
                    } else {
                        // Inside the window the frame changes every four ticks, over five slots.
                        // Examples: act[2] = 100 gives (59 / 4) % 5 = 4, which is frame 2; act[2]
                        // = 88 gives 11 % 5 = 1, frame 4; act[2] = 41 gives 0, frame 5.
                        switch (((int)act[2] - 41) / 4 % 5) {
                            case 4: anchr = 2; break;
                            case 3: anchr = 2; break;
                            case 2: anchr = 3; break;
                            case 1: anchr = 4; break;
                            case 0: anchr = 5; break;
                        }
                        // A pending homing shot moves the frame 4 higher.
                        anchr += antime[2] * 4;
                    }
                    break;
                // While rising, the turn counter always steps gradually; frame 20 is shown for the
                // three take-off frames, then frame 21.
                case Enum.EnemyTsunActs.Rise:
                    if (antime[0] == -1) {
                        if (hoko == 1 && antime[0] < 7) {
                            antime[0] = 7;
                        } else {
                            antime[0] = 0;
                        }
                    } else {
                        if (hoko == 1 && antime[0] < 7) {
                            antime[0] = Mathf.Min(antime[0] + 1, 7);
                        } else if (hoko == -1 && antime[0] > 0) {
                            antime[0] = Mathf.Max(antime[0] - 1, 0);
                        }
                    }

                    if (1 <= antime[0] && antime[0] < 4) {
                        anchr = 0;
                        if (hoko == 1) { anchr += 100; }
                    } else if (4 <= antime[0] && antime[0] < 7) {
                        anchr = 0;
                        if (hoko == -1) { anchr += 100; }
                    } else if (antime[1] > 0) {
                        anchr = 20;
                    } else {
                        anchr = 21;
                    }
                    break;
                // Same scheme as Stand with frame numbers 10 higher (turn 10, idle 11, shooting
                // 12–15), except that the pose frame is 22.
                case Enum.EnemyTsunActs.Hang:
                    if (40 < act[2] && act[2] <= 100) {
                        if (hoko == 1) {
                            antime[0] = 7;
                        } else {
                            antime[0] = 0;
                        }
                    } else {
                        if (antime[0] == -1) {
                            if (hoko == 1 && antime[0] < 7) {
                                antime[0] = 7;
                            } else {
                                antime[0] = 0;
                            }
                        } else {
                            if (hoko == 1 && antime[0] < 7) {
                                antime[0] = Mathf.Min(antime[0] + 1, 7);
                            } else if (hoko == -1 && antime[0] > 0) {
                                antime[0] = Mathf.Max(antime[0] - 1, 0);
                            }
                        }
                    }

                    if (1 <= antime[0] && antime[0] < 4) {
                        anchr = 10;
                        if (hoko == 1) { anchr += 100; }
                    } else if (4 <= antime[0] && antime[0] < 7) {
                        anchr = 10;
                        if (hoko == -1) { anchr += 100; }
                    } else if (antime[1] > 0) {
                        anchr = 22;
                    } else if (40 >= act[2] || 100 < act[2]) {
                        anchr = 11;
                    } else {
                        switch (((int)act[2] - 41) / 4 % 5) {
                            case 4: anchr = 12; break;
                            case 3: anchr = 12; break;
                            case 2: anchr = 13; break;
                            case 1: anchr = 14; break;
                            case 0: anchr = 15; break;
                        }
                        anchr += antime[2] * 4;
                    }
                    break;
                // Drop shares pose frame 20 with Rise and uses frame 23 while falling.
                case Enum.EnemyTsunActs.Drop:
                    if (antime[0] == -1) {
                        if (hoko == 1 && antime[0] < 7) {
                            antime[0] = 7;
                        } else {
                            antime[0] = 0;
                        }
                    } else {
                        if (hoko == 1 && antime[0] < 7) {
                            antime[0] = Mathf.Min(antime[0] + 1, 7);
                        } else if (hoko == -1 && antime[0] > 0) {
                            antime[0] = Mathf.Max(antime[0] - 1, 0);
                        }
                    }

                    if (1 <= antime[0] && antime[0] < 4) {
                        anchr = 0;
                        if (hoko == 1) { anchr += 100; }
                    } else if (4 <= antime[0] && antime[0] < 7) {
                        anchr = 0;
                        if (hoko == -1) { anchr += 100; }
                    } else if (antime[1] > 0) {
                        anchr = 20;
                    } else {
                        anchr = 23;
                    }
                    break;
            }

            // Decremented only after the sprite is chosen, so a value of 3 shows the pose for
            // exactly three frames.
            antime[1] = Mathf.Max(antime[1] - 1, 0);

            // anchr encodes the sprite: anchr % 100 indexes Chr, an odd hundreds count sets flipX,
            // and the 200 bit sets flipY. flipX is then XORed with facing left.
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
        athittype = Enum.AttackHits.Damage;    // 種類
        atpower = 30;                       // 威力
        atnum = Enum.MyDamageNums.Normal_Front;    // ポプフの被ダメ時の行動対応番号

        // ジャンプの重さ
        jumpweight = Enum.EnemyJumpWeights.Light;    // 種類

        // 地形判定に関して
        hitbevel = false;   // ずり下がり地形判定にするか

        // 崖判定
        cliff = Enum.EnemyCliffs.None;  // 種類

        // 判定設定
        UpdateHit(_hitM: -1,
                  _hitbgM: 0, _hitbgF: 0,
                  _hitobR: -1,
                  _hitobr: 0, _hitobl: 0,
                  _hitobu: 0, _hitobd: -2,
                  _sizeof: 16, _sizeob: 28);

        // 初期配置
        if (_settei[0] == 0) {
            // The spawn point is raised half a tile for a standing enemy or lowered 12 px for a
            // hanging one, chosen by the same setting Unique checks on its first frame.
            x += 0;
            y += Game_MapCtrl.PX / 2;
        } else {
            x -= 0;
            y -= 12;
        }

        // 固有変数設定
        act = new float[10];
        act[0] = 0;
        // Rise : 上昇
        // Drop : 下降
        act[1] = 0;
        // 時間
        act[2] = 0;
        // 上限Y
        act[3] = _settei[0];
        // 下限Y
        act[4] = _settei[1];
        // Clears the slots that the Tsun logic never uses.
        for (int f = 5; f < act.Length; f++) {
            act[f] = 0;
        }

        // 足場判定状態
        jump = Enum.MyJumps.Stand;

        // 体力
        life = 88;

        // ターゲット認識をする前に向きを整える
        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

        // 画像
        sidewall = 0;
        Chr = _Chr;
        // antime holds the turn counter, the pose timer and the homing flag. The counter starts at
        // the facing value so no turn plays at spawn.
        antime = new int[3] { -1, 0, 0 };
        if (hoko == 1) {
            antime[0] = 7;
        } else {
            antime[0] = 0;
        }
        // The first frame is idle stand (1) or idle hang (11), matching the state Unique will pick
        // from the same setting.
        if (_settei[0] == 0) {
            anchr = 1;
        } else {
            anchr = 11;
        }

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

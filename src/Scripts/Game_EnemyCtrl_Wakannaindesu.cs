/*
 * Drives a walking enemy that moves sideways at a fixed speed in its facing direction. Before each
 * move it applies gravity and the HitLake, HitConv, HitWind and OffsetLift adjustments, then lets
 * the shared terrain check SHB.SpHitBG resolve its position and state. The walk speed is 1.25 on
 * Easy/Normal and 1.75 on Hard/Super, and it is reapplied on every grounded frame using the facing
 * that the terrain check returns. The animation uses antime[0] as a turn counter and antime[1] as
 * a 24-frame walk cycle, with a single frame while airborne. EBUnique sets the hit box, faces the
 * target and runs one terrain check from the spawn point.
 */
using System;
using System.Linq;
using UnityEngine;

// クラス [ Game_EnemyCtrl_Wakannaindesu ] ///////////////////////////////

/// <summary>
/// わかんないんです　の制御
/// </summary>
public class Game_EnemyCtrl_Wakannaindesu : Game_EnemyCtrl {
    // 敵特有処理
    protected override void Unique() {
        // On the first frame only, the enemy starts walking in the facing chosen at spawn.
        if (time == 0) {
            switch (Game_WarpJudge.diff) {
                case Enum.Diffs.Easy:
                case Enum.Diffs.Normal:
                    cvx = hoko * 1.25f;
                    cvy = 0;
                    break;
                case Enum.Diffs.Hard:
                case Enum.Diffs.Super:
                    cvx = hoko * 1.75f;
                    cvy = 0;
                    break;
            }
        }

        // 移動量初期化 ////////////////////////////////////////

        vx = 0;
        vy = 0;

        // 存在可能時 //////////////////////////////////////////
        if (die == false) {
            // While grounded, a speed whose size differs from the difficulty's walk speed is
            // replaced by that speed in the current facing; a speed of the right size keeps its
            // sign. In the air, cvx stays as the terrain check left it.
            if (jump == Enum.MyJumps.Stand) {
                switch (Game_WarpJudge.diff) {
                    case Enum.Diffs.Easy:
                    case Enum.Diffs.Normal:
                        if (Mathf.Abs(cvx) != 1.25f) {
                            cvx = hoko * 1.25f;
                        }
                        break;
                    case Enum.Diffs.Hard:
                    case Enum.Diffs.Super:
                        if (Mathf.Abs(cvx) != 1.75f) {
                            cvx = hoko * 1.75f;
                        }
                        break;
                }
            }

            // 移動量設定 //////////////////////////////////////
            AddGravity(pffl, pffd);
            HitLake();
            HitConv();
            HitWind();
            OffsetLift();

            // 移動量加算 //////////////////////////////////////
            vx += cvx;
            vy += cvy;

            // 地形判定 ////////////////////////////////////////
            SHB.SpHitBG(num, 
                        x, y,
                        vx, vy,
                        cvx, cvy,
                        layer,
                        hoko, bevel,
                        jump, lake,
                        conv, wind,
                        bghitx, bghity,
                        obhitx, obhity, obhitw, obhith,
                        borningflag);
            // SpHitBG returns through its ret_ fields. All of them are copied back, so position,
            // speed, layer, facing and ground state reflect the resolved terrain before the sprite
            // is chosen.
            x = SHB.ret_x; y = SHB.ret_y;
            vx = SHB.ret_vx; vy = SHB.ret_vy;
            cvx = SHB.ret_cvx; cvy = SHB.ret_cvy;
            layer = SHB.ret_layer;
            hoko = SHB.ret_hoko; bevel = SHB.ret_bevel;
            jump = SHB.ret_jump; lake = SHB.ret_lake; conv = SHB.ret_conv; wind = SHB.ret_wind;

            // 行動画像ステータス(時間の進み方で判断) //////////////
            if (jump == Enum.MyJumps.Stand) {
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
                // Walk cycle 0..23: antime[1] / 3 + 1 shows each of frames 1–8 for three frames.
                antime[1] = (antime[1] + 1) % 24;

                // Turn counter values 1–6 show turn frame 0, with the same mirroring as the other
                // enemies' turn frames.
                if (1 <= antime[0] && antime[0] < 4) {
                    anchr = 0;
                    if (hoko == 1) { anchr += 100; }
                } else if (4 <= antime[0] && antime[0] < 7) {
                    anchr = 0;
                    if (hoko == -1) { anchr += 100; }
                } else {
                    anchr = antime[1] / 3 + 1;
                }
            } else {
                // In the air the facing snaps at once, frame 9 is shown, and the cycle is set to
                // −1 so it restarts at 0 on landing.
                if (hoko == 1) {
                    antime[0] = 7;
                } else {
                    antime[0] = 0;
                }
                antime[1] = -1;
                anchr = 9;
            }

            // 画像反映(左右反転) //////////////////////////////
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
        hitbevel = true;   // ずり下がり地形判定にするか

        // 崖判定
        cliff = Enum.EnemyCliffs.Drop;  // 種類

        // 判定設定
        UpdateHit(_hitM: -6,
                  _hitbgM: 0, _hitbgF: 5,
                  _hitobR: -12,
                  _hitobr: -4, _hitobl: 3,
                  _hitobu: 0, _hitobd: -4,
                  _sizeof: 12, _sizeob: 16);

        // 初期配置
        x += 0;
        // The spawn point is raised a quarter tile before the first terrain check.
        y += Game_MapCtrl.PX / 4;

        // 固有変数設定
        act = new float[10];

        // 足場判定状態
        jump = Enum.MyJumps.Stand;

        // 体力
        life = 28;

        // ターゲット認識をする前に向きを整える
        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

        // 画像
        sidewall = 0;
        Chr = _Chr;
        // antime[1] starts at −1 so the first grounded frame advances the walk cycle to 0.
        antime = new int[2] { -1, -1 };
        if (hoko == 1) {
            antime[0] = 7;
        } else {
            antime[0] = 0;
        }
        anchr = 1;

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

        // 地形判定 ////////////////////////////////////////
        SHB.SpHitBG(num,
                    x, y,
                    0, -pffd,
                    0, 0,
                    layer,
                    hoko, bevel,
                    jump, Enum.MyLakes.On,
                    0, 0,
                    bghitx, bghity,
                    obhitx, obhity, obhitw, obhith,
                    borningflag);
        // The spawn check moves down at pffd with the lake state On. Only position, layer, facing
        // and the ground-related states are copied back; the velocities it returns are not used.
        x = SHB.ret_x; y = SHB.ret_y;
        layer = SHB.ret_layer;
        hoko = SHB.ret_hoko; bevel = SHB.ret_bevel;
        jump = SHB.ret_jump; lake = SHB.ret_lake; conv = SHB.ret_conv; wind = SHB.ret_wind;

        // 位置更新 //////////////////////////////////////////////

        UpdatePos();
    }
}

/*
 * Drives a small walking soldier that marches at a fixed speed, plays a sword swing each time it
 * turns, and falls under gravity. EBUnique sets its facing from the sign of _settei[0] and fixes
 * its life, attack and hit box. Unique loads cvx and cvy on frame 0 and resets walking speed while
 * standing, then applies gravity, lake, conveyor, wind and lift effects before SHB.SpHitBG. After
 * the move, antime[0] tracks the sword pose and antime[1] the walk cycle; DeadZako runs once die
 * is set.
 */
using UnityEngine;
using System;

public class Game_EnemyCtrl_Ee_MiniHachitoushin : Game_EnemyCtrl {
	//-----------

	// 固有
	// ミニ八頭身兵
	protected override void Unique() {
		//-------------------------------
		// 初期設定
		if (time == 0) {
			// 移動設定
			cvx = act[1];
			// With pffd fixed at 0.25, the first-frame vertical speed is 2.5.
			cvy = 10f * pffd;
		}
		//-------------------------------
		// 初期化
		vx = 0f;
		vy = 0f;
		//-------------------------------
		if (!die) {
			// 止まっていたら
			if (jump == Enum.MyJumps.Stand && Mathf.Abs(cvx) != 2.25f) {
				// Whenever the soldier stands with a speed magnitude other than 2.25, the speed is
				// reset to 2.25 in the facing direction, so it keeps one pace on the ground.
				cvx = hoko * 2.25f;
			}

			// 重力を足す
			AddGravity(pffl, pffd);

			// 敵が水について移動値を変更する
			HitLake();
			HitConv();
			HitWind();

			// 足場との相対速度を求める
			OffsetLift();

			// 速度を足す
			vx += cvx;
			vy += cvy;

			// 背景判定
			/* SpHitBGCalを呼ぶ（計算結果を変数に代入する） */
			SHB.SpHitBG(num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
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

			//-------------------------------
			// 剣判定フレーム
			if (antime[0] == -1) {
				// antime[0] runs from 0 to 7 and rests at 7 when hoko is 1 and at 0 when hoko is
				// -1; a value of -1 snaps to the resting end for the current facing.
				if (hoko == 1 && antime[0] < 7) {
					antime[0] = 7;
				} else {
					antime[0] = 0;
				}
			} else {
				// After hoko flips, the counter steps one per frame toward the new end: turning
				// from 1 to -1 passes 6, 5, 4 (charge), then 3, 2, 1 (attack), then 0, while
				// turning the other way shows attack before charge.
				if (hoko == 1 && antime[0] < 7) {
					antime[0] = Mathf.Min(antime[0] + 1, 7);
				} else if (hoko == -1 && antime[0] > 0) {
					antime[0] = Mathf.Max(antime[0] -1, 0);
				}
			}

			//-------------------------------
			// アニメフレーム決定
			antime[1] = (antime[1] + 1) % 32;
			// antime[1] cycles over 32 frames, Chr[1] for 0–11, Chr[2] for 12–15, Chr[3] for 16–27
			// and Chr[2] for 28–31; it starts at -1, so the first frame is 0.
			if (1 <= antime[0] && antime[0] < 4) {
				// 攻撃
				anchr = 0;
				// This +100 and the XOR with hoko == -1 below cancel, so attack frames are always
				// drawn flipped in X and charge frames never are, whatever the facing.
				if (hoko == 1) anchr += 100;
			} else if (4 <= antime[0] && antime[0] < 7) {
				// 溜め
				anchr = 0;
				if (hoko == -1) anchr += 100;
			} else if (antime[1] < 12) {
				// 歩き１
				anchr = 1;
			} else if (antime[1] < 16) {
				// ため
				anchr = 2;
			} else if (antime[1] < 28) {
				// 歩き２
				anchr = 3;
			} else {
				// ため
				anchr = 2;
			}
			//-------------------------------
			if (anchr == -1) {
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				enSR.sprite = Chr[anchr % 100];
				enSR.flipX = anchr / 100 % 2 == 1;
				enSR.flipY = anchr / 200 % 2 == 1;
				enSR.flipX = enSR.flipX ^ (hoko == -1);
			}
			UpdateSpritePos();
		} else {
			DeadZako();
		}
	}

	//-----------

	// 敵経路生成
	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr) {
		// 変数を受け取る
		float[] pfsh = new float[2]{36f, 54f};

		// 当たり判定用変数
		pffl = 20f;
		pffd = 0.25f;
		this.pfsh = pfsh;
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.Damage;
		// Life and attack are fixed here rather than read from _settei, which supplies only the
		// walking direction and first cvx.
		atpower = 30;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.Light;
		hitbevel = true;
		cliff = Enum.EnemyCliffs.None;

		// 当たり判定設定
		UpdateHit(-6f, 0f, 5f, -12f, -2f, 7f, 0f, -2f, 12f, 20f);

		// 座標初期化
		x = x + 0f;
		y = y + 0f;

		// アクトの設定
		act = new float[10] {0f, _settei[0], 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f};
		jump = Enum.MyJumps.Jump;

		// 体力初期化
		life = 88;

		// 向きを初期化する
		hoko = (int)Mathf.Sign(_settei[0]);

		// 壁連続ヒット防止初期化
		sidewall = 0;

		// 画像の格納
		Chr = _Chr;

		// 待ち時間
		antime = new int[2]{-1, -1};

		// 画像初期化分岐
		if (hoko == 1) {
			// Mathf.Sign returns 1 for 0, so _settei[0] = 0 gives hoko 1; placing antime[0] at the
			// resting end for that facing keeps any sword pose from playing at spawn.
			antime[0] = 7;
		} else {
			antime[0] = 0;
		}
		anchr = 1;
		if (anchr == -1) {
			// 非表示にする
			enSR.sprite = noneChr;
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			// 画像を設定する
			enSR.sprite = Chr[anchr % 100];
			enSR.flipX = anchr / 100 % 2 == 1;
			enSR.flipY = anchr / 200 % 2 == 1;
			enSR.flipX = enSR.flipX ^ (hoko == -1);
		}
		UpdateSpritePos();

		enSR.color = new Color(1f,1f,1f,1f);

		// 座標更新
		UpdatePos();
	}
}

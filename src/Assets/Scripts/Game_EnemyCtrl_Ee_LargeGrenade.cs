/*
 * Drives a large grenade that arcs under gravity, spins while airborne or rolling, and bursts once
 * the background check leaves cvx at 100, 200, 300, 400 or 500. EBUnique reads the speeds, pffd
 * and atpower from _settei and starts the spin at a random quarter. Unique loads cvx and cvy from
 * act on frame 0, then applies gravity, lake, conveyor and lift offsets before SHB.SpHitBG. On a
 * burst value it plays a bomb sound and spawns twelve Ee_GrenadeC and three Ee_Grenade. The
 * Ee_Grenade spread depends on which of the five values cvx holds, and DeadShot is called
 * afterwards.
 */
using UnityEngine;
using System;

public class Game_EnemyCtrl_Ee_LargeGrenade : Game_EnemyCtrl {
	//-----------

	// 固有
	// グレネード（大）
	protected override void Unique() {
		//-------------------------------
		// 初期設定
		if (time == 0) {
			// 移動設定
			cvx = act[1];
			cvy = act[2] * pffd;
		}
		//-------------------------------
		// 初期化
		vx = 0f;
		vy = 0f;
		//-------------------------------
		if (!die) {
			// The five values 100 to 500 are burst codes, not speeds; while cvx holds one, no
			// movement runs.
			if (cvx != 100f && cvx != 200f && cvx != 300f && cvx != 400f && cvx != 500f) {
				AddGravity(pffl, pffd);

				// 敵が水について移動値を変更する
				HitLake();
				HitConv();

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
			}
			//-------------------------------
			if (cvx == 100f ||cvx == 200f ||cvx == 300f ||cvx == 400f ||cvx == 500f) {
				soundM.sePlay(Enum.SE.Pl_Bomb, 0.075f * Title_ButtonCtrl.sevol);
				// Two rings of six Ee_GrenadeC: the first passes 0, 8, ..., 40 with 3 and the
				// second 4, 12, ..., 44 with 4.5, so each value of the second ring falls halfway
				// between two of the first; atpower is passed on as the third value.
				for (int i = 0; i < 6; i++) {
					enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_GrenadeC, layer, x+obhitx, y+obhity, new GameObject[2], new float[3]{i * 8, 3f, atpower});
				}
				for (int i = 0; i < 6; i++) {
					enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_GrenadeC, layer, x+obhitx, y+obhity, new GameObject[2], new float[3]{i*8+4, 4.5f, atpower});
				}
				// 弾発生
				if (cvx == 100f) {
					// Each code spawns three Ee_Grenade with first values 1.625 apart: 100 gives
					// -1.625, 0, 1.625 with 25; 200 the same with 0; 300 shifts to 1.625, 3.25,
					// 4.875 with 17; 400 to -4.875, -3.25, -1.625 with 17; 500 stays centred with
					// 17.
					for (int i = -1; i < 2; i++) {
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, layer, x+obhitx, y+obhity, new GameObject[2], new float[4]{i*1.625f, 25f, 0.25f, 30f});
					}
				} else if (cvx == 200f) {
					for (int i = -1; i < 2; i++) {
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, layer, x+obhitx, y+obhity, new GameObject[2], new float[4]{i*1.625f, 0f, 0.25f, 30f});
					}
				} else if (cvx == 300f) {
					for (int i = 1; i < 4; i++) {
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, layer, x+obhitx, y+obhity, new GameObject[2], new float[4]{i*1.625f, 17f, 0.25f, 30f});
					}
				} else if (cvx == 400f) {
					for (int i = -3; i < 0; i++) {
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, layer, x+obhitx, y+obhity, new GameObject[2], new float[4]{i*1.625f, 17f, 0.25f, 30f});
					}
				} else {
					for (int i = -1; i < 2; i++) {
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, layer, x+obhitx, y+obhity, new GameObject[2], new float[4]{i*1.625f, 17f, 0.25f, 30f});
					}
				}
				DeadShot();
			} else {
				//-------------------------------
				// 待ち時間
				if (jump == Enum.MyJumps.Stand) {
					// On the ground the spin advances two steps per frame only while rolling and
					// freezes when cvx is 0; in the air it advances one step; both wrap at 16.
					if (cvx != 0f) antime[0] = (antime[0]+2) % 16;
				} else {
					antime[0] = (antime[0]+1) % 16;
				}
				// antime[0] / 4 selects one of four frames, all drawn from Chr[1]: 1 unflipped,
				// 201 flipped in Y, 301 flipped both ways and 101 flipped in X.
				switch (antime[0] / 4) {
				case 0:
					anchr = 1;
					break;
				case 1:
					anchr = 201;
					break;
				case 2:
					anchr = 301;
					break;
				case 3:
					anchr = 101;
					break;
				}
				//-------------------------------
				if (anchr == -1) {
					enSR.sprite = noneChr;
					enSR.flipX = false;
					enSR.flipY = false;
				} else {
					// The flips here do not depend on hoko, so the spin is the same whichever way
					// the grenade faces.
					enSR.sprite = Chr[anchr % 100];
					enSR.flipX = anchr / 100 % 2 == 1;
					enSR.flipY = anchr / 200 % 2 == 1;
				}
				UpdateSpritePos();
			}
		} else {
			DeadShot();
		}
	}

	//-----------

	// 敵経路生成
	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr) {
		// 変数を受け取る
		float[] pfsh = new float[2]{36f, 54f};

		// 当たり判定用変数
		pffl = 20f;
		pffd = _settei[2];
		this.pfsh = pfsh;
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.Guard;
		atpower = (int)_settei[3];
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = true;
		cliff= Enum.EnemyCliffs.None;

		// 当たり判定設定
		UpdateHit(-6f, 0f, 5f, -6f, 0f, 5f, 0f, 0f, 16f, 16f);

		// 座標初期化
		x = x + 0f;
		y = y + 0f;

		// アクトの設定
		act = new float[10] {0f, _settei[0], _settei[1], 0f, 0f, 0f, 0f, 0f, 0f, 0f};
		jump = Enum.MyJumps.Jump;

		// 体力初期化
		life = 1;

		hoko = 1;

		// 壁連続ヒット防止初期化
		sidewall = 0;

		// 画像の格納
		Chr = _Chr;

		// 待ち時間
		antime = new int[1]{UnityEngine.Random.Range(0,4)*4-1};

		// 画像初期化分岐
		switch (antime[0] / 4) {
		// Random.Range(0, 4) with int arguments yields 0 to 3, so antime[0] starts at -1, 3, 7 or
		// 11, one step before 0, 4, 8 or 12, and the first airborne tick lands at the start of a
		// frame; integer division shows frame 0, 0, 1 or 2 at spawn.
		case 0:
			anchr = 1;
			break;
		case 1:
			anchr = 201;
			break;
		case 2:
			anchr = 301;
			break;
		case 3:
			anchr = 101;
			break;
		}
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

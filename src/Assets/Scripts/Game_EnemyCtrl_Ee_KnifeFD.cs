/*
 * Drives a thrown knife that flies under gravity, slows its horizontal speed once its vertical
 * speed passes a threshold, and dies when it strikes a wall. EBUnique copies the spawn settings
 * into act, pffd and atpower and picks the first sprite. Unique then runs each frame: it loads cvx
 * and cvy from act on frame 0, moves through AddGravity, HitLake and SHB.SpHitBG, and turns the
 * sprite to match the direction of travel. A cvx of exactly 100 after the background check counts
 * as a wall hit, which spawns an Ef_Hit effect and calls DeadShot.
 */
using UnityEngine;
using System;

public class Game_EnemyCtrl_Ee_KnifeFD : Game_EnemyCtrl {
	//-----------

	// 固有
	// ナイフ（ゆっくり・縦）
	protected override void Unique() {
		//-------------------------------
		// 初期設定
		if (time == 0) {
			// 移動設定
			cvx = act[1];
			// The vertical launch value is scaled by the same pffd that AddGravity receives, so
			// act[2] = 10 with pffd = 0.25 starts at 2.5.
			cvy = act[2] * pffd;
		}
		//-------------------------------
		// 初期化
		vx = 0f;
		vy = 0f;
		//-------------------------------
		if (!die) {
			if (cvx != 100f) {
				// Once cvy has reached (1 - act[2]) * pffd, horizontal speed loses a quarter of
				// |act[1]| each frame; with act[2] = 10 and pffd = 0.25 the threshold is -2.25.
				if( cvy <= (-act[2] + 1f) * pffd ){
					// The sign is kept and the magnitude is floored at 0.0078125 rather than 0,
					// because Mathf.Sign(0) returns 1 and a left-moving knife would then flip to
					// the right; with act[1] = 8 the speed goes 6, 4, 2, then 0.0078125.
					cvx = Mathf.Sign(cvx) * Mathf.Max(Mathf.Abs(cvx)-Mathf.Abs(act[1])/4f, 0.0078125f);
				}

				AddGravity(pffl, pffd);

				// 敵が水について移動値を変更する
				HitLake();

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
			// 壁に当たっていたら
			if (cvx == 100f) {
				//壁に刺さる
				enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x+obhitx, y+obhity, new GameObject[2], new float[3]);
				DeadShot();
			} else {
				//-------------------------------
				// 向きを求める
				int knifehoko = Mathf.RoundToInt(Mathf.Atan2(cvy, cvx) / Mathf.PI * 4);
				if (knifehoko < 0) knifehoko += 8;
				switch (knifehoko) {
				case 0:
				case 8:
					anchr = 0;
					break;
				case 1:
					anchr = 1;
					break;
				// A path at exactly a quarter turn takes its mirror from the sign of the leftover
				// cvx.
				case 2:
					if (cvx > 0f) {
						anchr = 2;
					} else {
						anchr = 102;
					}
					break;
				case 3:
					anchr = 101;
					break;
				case 4:
					anchr = 100;
					break;
				case 5:
					anchr = 203;
					break;
				case 6:
					if (cvx < 0f) {
						anchr = 202;
					} else {
						anchr = 302;
					}
					break;
				case 7:
					anchr = 303;
					break;
				}
				//-------------------------------
				if (anchr == -1) {
					enSR.sprite = noneChr;
					enSR.flipX = false;
					enSR.flipY = false;
				} else {
					// anchr packs the pose: anchr % 100 is the Chr index, an odd hundreds digit
					// flips X and an odd anchr / 200 flips Y, so 303 is Chr[3] flipped both ways
					// and 202 is Chr[2] flipped only in Y; hoko == -1 then inverts the X flip.
					enSR.sprite = Chr[anchr % 100];
					enSR.flipX = anchr / 100 % 2 == 1;
					enSR.flipY = anchr / 200 % 2 == 1;
					enSR.flipX = enSR.flipX ^ (hoko == -1);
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
		// pffd comes from _settei[2] and atpower from _settei[3]; act[1] and act[2] below take
		// _settei[0] as the launch cvx and _settei[1] as the unscaled vertical value.
		pffd = _settei[2];
		this.pfsh = pfsh;
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.Damage;
		atpower = (int)_settei[3];
		atnum = Enum.MyDamageNums.Slash_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;

		// 当たり判定設定
		UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 10f, 10f);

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
		antime = new int[1]{-1};

		// 画像初期化分岐
		int knifehoko = Mathf.RoundToInt(Mathf.Atan2(_settei[1] * pffd, _settei[0]) / Mathf.PI * 4);
		switch (knifehoko) {
		case 0:
		case 8:
			anchr = 0;
			break;
		case 1:
			anchr = 1;
			break;
		case 2:
			// The quarter-turn case picks the unmirrored pose only when _settei[0] lies in [0,
			// 12).
			if (Mathf.FloorToInt(_settei[0]/12) == 0) {
				anchr = 2;
			} else {
				anchr = 102;
			}
			break;
		case 3:
			anchr = 101;
			break;
		case 4:
			anchr = 100;
			break;
		case 5:
			anchr = 203;
			break;
		case 6:
			if (Mathf.FloorToInt(_settei[0]/12) == 2) {
				anchr = 202;
			} else {
				anchr = 302;
			}
			break;
		case 7:
			anchr = 303;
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

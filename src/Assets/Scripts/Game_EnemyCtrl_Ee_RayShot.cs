/*
 * Drives a ray projectile that flies in a straight line, in one of two forms (Normal or Ring)
 * chosen by act[0]. EBUnique copies the spawn settings into the hit attributes, the box size, the
 * sprite set and the first frame. Unique then runs each tick and moves the ray by a constant
 * velocity through the shared background check. If that check leaves cvx at 100, the ray spawns a
 * hit effect and ends. Otherwise it picks a sprite frame and flip flags from its heading.
 */
using UnityEngine;


/******************************************************************************/

public class Game_EnemyCtrl_Ee_RayShot : Game_EnemyCtrl{
	protected override void Unique(){
	//初期化
		if(time == 0){
			// Angles are in units of 1/48 of a turn, since 24 units equal PI. For example, act[1]
			// = 12 with act[2] = 4 gives cvx ≈ 0 and cvy = 4. This velocity is set only on the
			// first tick.
			cvx = Mathf.Cos(act[1] / 24f * Mathf.PI) * act[2];
			cvy = Mathf.Sin(act[1] / 24f * Mathf.PI) * act[2];
		}
		// vx and vy are rebuilt from zero every tick, so they carry only this tick's step.
		vx = 0;
		vy = 0;

	//死亡判定
		if(die == false){

		//本体
			if(cvx != 100){
			//水平
				HitLake();
				// HitLake runs before the step is built from cvx and cvy.
				vx += cvx;
				vy += cvy;

			//背景判定
				SHB.SpHitBG(
					num,
					x, y,
					vx, vy,
					cvx, cvy,
					layer,
					hoko, bevel, jump, lake, conv, wind,
					bghitx, bghity,
					obhitx, obhity, obhitw, obhith,
					borningflag
				);
				// Results come back only through the ret_ fields, so each one must be copied into
				// this object. The returned cvx is what the hit test below reads.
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

		//ヒット処理
			if(cvx == 100){
			//ヒットエフェクト
				enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x + obhitx, y + obhity, new GameObject[2], new float[3]);

			//自身の死亡処理
				DeadShot();
				// Returning here skips the frame and position update for a shot that DeadShot has
				// just ended.
				return;
			}

		//向き変照
			switch((Enum.EnemyEeRayShotTypes)act[0]){
				case Enum.EnemyEeRayShotTypes.Normal: {
				//通常光線
					int an = Mathf.RoundToInt(Mathf.Atan2(cvy, cvx) / Mathf.PI * 8f);
					// Negative sectors wrap by 16, so -8 and 8 both land on 8. For example, cvx =
					// 0 and cvy = -2 gives -4, which becomes 12.
					if(an < 0){
						an += 16;
					}
					// anchr packs a frame index with flip flags. anchr % 100 picks the sprite, an
					// odd anchr/100 flips X and an odd anchr/200 flips Y. So sector 12 gives 204
					// (Chr[4] flipped in Y), and 303 is Chr[3] flipped both ways.
					switch(an){
						case  0: anchr = 0; break;
						case  1: anchr = 1; break;
						case  2: anchr = 2; break;
						case  3: anchr = 3; break;
						case  4: anchr = 4; break;
						case  5: anchr = 103; break;
						case  6: anchr = 102; break;
						case  7: anchr = 101; break;
						case  8: anchr = 100; break;
						case  9: anchr = 301; break;
						case 10: anchr = 302; break;
						case 11: anchr = 303; break;
						case 12: anchr = 204; break;
						case 13: anchr = 203; break;
						case 14: anchr = 202; break;
						case 15: anchr = 201; break;
					}
					break;
				}
				case Enum.EnemyEeRayShotTypes.Ring: {
				//リング光線
					antime[0] = (antime[0] + 1) % 3;	//前半(0~2)
					// Ring ignores the exact angle. antime[0] starts at -1, so it steps
					// 0,1,2,0,... from the first tick. A negative cvx adds 100, which sets flipX.
					// Mathf.Sign returns 1 for zero, so cvx = 0 uses no flip.
					anchr = (-(int)Mathf.Sign(cvx) + 1) * 50 + antime[0];
					break;
				}
			}
			if(anchr == -1){
				enSR.sprite  = noneChr;
				enSR.flipX   = false;
				enSR.flipY   = false;
			} else {
				enSR.sprite  = Chr[anchr % 100];
				enSR.flipX   = (anchr / 100 % 2 == 1);
				enSR.flipY   = (anchr / 200 % 2 == 1);
				// A hoko of -1 inverts whatever horizontal flip anchr encoded.
				enSR.flipX   = enSR.flipX ^ (hoko == -1);
			}

		//スプライト位置更新
			UpdateSpritePos();
		} else {
		//死亡用処理
			DeadShot();
		}
	}

/******************************************************************************/

	protected override void EBUnique(
		ref int _id,
		ref Game_FieldCtrl _eb_field,
		ref int _eb_id,
		ref Enum.EnemyNums _num,
		ref GameObject _layer,
		ref float _x,
		ref float _y,
		ref GameObject[] _parent,
		ref float[] _settei,
		ref Sprite[] _Chr
	){
	//重力パラメータ
		pffl = 20f;
		pffd = 0.25f;
		pfsh = new float[]{36f, 54f};
	
	//ヒット属性
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.None;
		// Spawn settings are laid out as [0] angle, [1] speed, [2] form and [3] power.
		atpower = (int)_settei[3];
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;

	//その他
		cliff = Enum.EnemyCliffs.None;

	//通常光線
		switch((Enum.EnemyEeRayShotTypes)_settei[2]){
			case Enum.EnemyEeRayShotTypes.Normal: {
				// Normal and Ring boxes differ only in the last argument, 8 versus 24.
				UpdateHit(
					-1, 0,
					0, -1, 0, 0,
					0, 0,
					8, 8
				);
				break;
			}

		//リング光線
			case Enum.EnemyEeRayShotTypes.Ring: {
				UpdateHit(
					-1, 0,
					0, -1, 0, 0,
					0, 0,
					8, 24
				);
				break;
			}
		}

	//初期座標
		x += 0;
		y += 0;

	//ローカル変数
		act    = new float[]{
			_settei[2],	//0…形態
			_settei[0],	//1…発射角度
			_settei[1],	//2…射速
			0,
			0,
			0,
			0,
			0,
			0,
			0
		};

	//移動属性
		jump = Enum.MyJumps.Jump;

	//耐久
		life = 1;

	//向き
		hoko = 1;
		sidewall = 0;

	//スプライト
		switch((Enum.EnemyEeRayShotTypes)_settei[2]){
			case Enum.EnemyEeRayShotTypes.Normal: {
			//通常光線
				Chr = new Sprite[]{	//スプライトを並べる
					_Chr[0],	//0…上向き
					_Chr[1],	//1…斜め上向き右外
					_Chr[2],	//2…斜め上向き右内
					_Chr[3],	//3…斜め外向き
					_Chr[4],	//4…横向き右外
				};
				break;
			}
			case Enum.EnemyEeRayShotTypes.Ring: {
			//リング光線
				Chr = new Sprite[]{	//スプライトを並べる
					_Chr[5],	//0…横向き右
					_Chr[6],	//1…横向き右内
					_Chr[7],	//2…横向き右外
				};
				break;
			}
		}

	//向き変更用タイマー
		antime = new int[]{-1};

	//スプライトの添え字
		switch((Enum.EnemyEeRayShotTypes)_settei[2]){
			case Enum.EnemyEeRayShotTypes.Normal: {
				// Uses the same 16-sector table as Unique, but driven by the spawn angle. angle/3
				// rounds the 48 units to 0..16, and 16 (a full turn) shares frame 0 with 0. For
				// example, angle 36 gives 12 and anchr 204. An angle that rounds outside 0..16
				// matches no case and leaves anchr unchanged.
				switch(Mathf.RoundToInt(_settei[0] / 3f)){
					case  0: case 16: anchr = 0; break;					//0…上向き
					case  1: anchr = 1; break;							//1…斜め上向き右外
					case  2: anchr = 2; break;							//2…斜め上向き右内
					case  3: anchr = 3; break;							//3…横向き
					case  4: anchr = 4; break;							//4…横向き右外
					case  5: anchr = 103; break;						//5…斜め下向き右外
					case  6: anchr = 102; break;						//6…斜め下向き右内
					case  7: anchr = 101; break;						//7…斜め外向き
					case  8: anchr = 100; break;						//8…下向き
					case  9: anchr = 301; break;						//9…斜め下向き左外
					case 10: anchr = 302; break;						//10…斜め下向き左内
					case 11: anchr = 303; break;						//11…横向き左外
					case 12: anchr = 204; break;						//12…横向き左内
					case 13: anchr = 203; break;						//13…斜め外向き
					case 14: anchr = 202; break;						//14…斜め上向き左内
					case 15: anchr = 201; break;						//15…斜め上向き左外
				}
				break;
			}
			case Enum.EnemyEeRayShotTypes.Ring: {
				// Reads the cosine of the spawn angle, because cvx is not computed until the first
				// Unique tick. For example, angle 24 gives cos = -1 and anchr 100.
				anchr = (-(int)Mathf.Sign(Mathf.Cos(_settei[0] / 24f * Mathf.PI)) + 1) * 50;
				break;
			}
		}

	//初期スプライト
		if(anchr == -1){
			enSR.sprite  = noneChr;
			enSR.flipX   = false;
			enSR.flipY   = false;
		} else {
			// This initial sprite uses the same anchr decoding as the per-tick update in Unique.
			enSR.sprite  = Chr[anchr % 100];
			enSR.flipX   = (anchr / 100 % 2 == 1);
			enSR.flipY   = (anchr / 200 % 2 == 1);
			enSR.flipX   = enSR.flipX ^ (hoko == -1);
		}

	//スプライト位置更新
		UpdateSpritePos();

	//色
		enSR.color = new Color(1f, 1f, 1f, 1f);

	//座標セット
		UpdatePos();
	}
}

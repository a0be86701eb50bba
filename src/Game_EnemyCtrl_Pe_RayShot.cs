/*
 * Moves a player's ray shot at six pixels per frame in its facing direction until it breaks a
 * block or the background check reports a hit. It then spawns a hit effect and hands over to
 * DeadShot. The form is fixed at setup from _settei[2]: the normal ray keeps one sprite, while the
 * ring ray cycles three sprites and gets a larger hit box.
 */
using UnityEngine;


/******************************************************************************/

public class Game_EnemyCtrl_Pe_RayShot : Game_EnemyCtrl{
	protected override void Unique(){
	//初期化
		if(time == 0){
			cvx = hoko * 6f;
			cvy = 0;
		}
		vx = 0;
		vy = 0;

	//死亡判定
		if(die == false){

		//本体
			HitLake();
			vx += cvx;
			vy += cvy;

		//ブロック破壊
			SHB.SmashBlock(num, x, y, vx, vy, layer, jump, obhitx, obhity, obhitw, obhith, false, Game_WarpJudge.plchara[(int)act[0] / 16]);
			// Without a smash, the background check's results replace position, velocity and
			// state. After a smash, the ray just moves by vx, vy and ends below.
			if(!SHB.ret_smashflag){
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
			} else {
				x += vx;
				y += vy;
			}

		//ヒット処理 (壁かブロック)
			if(SHB.ret_smashflag || cvx == 100){
			//ヒットエフェクト
				enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x + obhitx, y + obhity, new GameObject[2], new float[3]);

			//自身の死亡処理
				DeadShot();
				return;
			}

		//アニメーション
			switch((Enum.EnemyEeRayShotTypes)act[1]){
				case Enum.EnemyEeRayShotTypes.Normal: {
				//通常光線
					anchr = 0;
					break;
				}
				case Enum.EnemyEeRayShotTypes.Ring: {
				//リング光線
					antime[0] = (antime[0] + 1) % 3;
					// antime starts at -1, so the ring shows sprites 5, 6 and 7 in turn, one tick
					// each.
					anchr = 5 + antime[0];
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
		enhittype = Enum.EnemyHits.Attack;
		athittype = Enum.AttackHits.None;
		atpower = 8;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;

	//その他
		cliff = Enum.EnemyCliffs.None;

	//ローカル変数
		act    = new float[]{
			_settei[0],	//0…自機番号 * 16 + 攻撃番号
			(_settei[2] > 0) ? (float)Enum.EnemyEeRayShotTypes.Ring : (float)Enum.EnemyEeRayShotTypes.Normal,	//1…形態 (ウェポンパーツでリング光線)
			0,
			0,
			0,
			0,
			0,
			0,
			0,
			0
		};

	//通常光線
		switch((Enum.EnemyEeRayShotTypes)act[1]){
			// Any _settei[2] above zero selects the ring, e.g. 1 gives act[1] Ring. The ring form
			// passes 24 rather than 8 as the last size value.
			case Enum.EnemyEeRayShotTypes.Normal: {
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

	//移動属性
		jump = Enum.MyJumps.Jump;

	//耐久
		life = 1;

	//向き
		hoko = (int)_settei[1];
		sidewall = 0;

	//スプライト (0…横向き, 5~7…リング)
		Chr = _Chr;

	//アニメーション用タイマー
		antime = new int[]{-1};

	//スプライトの添え字
		anchr = ((Enum.EnemyEeRayShotTypes)act[1] == Enum.EnemyEeRayShotTypes.Ring) ? 5 : 0;

	//初期スプライト
		if(anchr == -1){
			enSR.sprite  = noneChr;
			enSR.flipX   = false;
			enSR.flipY   = false;
		} else {
			enSR.sprite  = Chr[anchr % 100];
			enSR.flipX   = (anchr / 100 % 2 == 1);
			enSR.flipY   = (anchr / 200 % 2 == 1);
			enSR.flipX   = enSR.flipX ^ (hoko == -1);
		}

	//スプライト位置更新
		UpdateSpritePos();

	//色
		enSR.color = new Color(1f, 1f, 1f, 1f);
		// act[0] / 16 is the owner number, so owner 2 gets order 358 and draws beneath owner 0's
		// shots at 360.
		enSR.sortingOrder = 360 - (int)_settei[0] / 16;

	//座標セット
		UpdatePos();
	}
}

/*
 * Moves a player's piercing beam at eight pixels per frame in its facing direction. It breaks
 * blocks through the owner's character but makes no background check, so walls never stop it.
 * EBUnique stores the owner code in act[0] and sets the facing and a drawing order from the owner.
 * Once die is set, Unique only calls DeadShot.
 */
using UnityEngine;


/******************************************************************************/

public class Game_EnemyCtrl_Pe_PenetBeam : Game_EnemyCtrl{
	protected override void Unique(){
	//初期化
		if(time == 0){
			cvx = hoko * 8f;
			cvy = 0;
		}
		vx = 0;
		vy = 0;

	//死亡判定
		if(die == false){

		//本体 (壁を貫通する)
			HitLake();
			// vx was just reset, so the beam moves by cvx plus whatever HitLake adds.
			vx += cvx;
			vy += cvy;

		//ブロック破壊
			SHB.SmashBlock(num, x, y, vx, vy, layer, jump, obhitx, obhity, obhitw, obhith, false, Game_WarpJudge.plchara[(int)act[0] / 16]);
			x += vx;
			y += vy;

		//アニメーション
			antime[0] = (antime[0] + 1) % 3;
			// antime runs -1 and then 0,1,2 repeating, so each of the three beam sprites lasts one
			// tick.
			anchr = antime[0];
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
		atpower = 20;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;

	//その他
		cliff = Enum.EnemyCliffs.None;

		UpdateHit(
			-1, 0,
			0, -1, 0, 0,
			0, 0,
			8, 8
		);

	//初期座標
		x += 0;
		y += 0;

	//ローカル変数
		act    = new float[]{
			_settei[0],	//0…自機番号 * 16 + 攻撃番号
			0,
			0,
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
		hoko = (int)_settei[1];
		sidewall = 0;

	//スプライト
		Chr = _Chr;

	//アニメーション用タイマー
		antime = new int[]{-1};

	//スプライトの添え字
		anchr = 0;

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
		// act[0] / 16 is the owner number, e.g. act[0] 35 gives 360 - 2 = 358, so lower owner
		// numbers draw on top.
		enSR.sortingOrder = 360 - (int)_settei[0] / 16;

	//座標セット
		UpdatePos();
	}
}

/*
 * Moves a player's blade wave at a fixed speed in its facing direction until it breaks a block or
 * the background check reports a hit, then spawns a hit effect and removes itself. EBUnique stores
 * the owner code in act[0] and sets the facing and hit data. Unique reads them each frame and
 * cycles three sprites.
 */
using UnityEngine;


/******************************************************************************/

public class Game_EnemyCtrl_Pe_BladeWave : Game_EnemyCtrl{
	protected override void Unique(){
	//初期化
		if(time == 0){
			// Set only on the first tick, e.g. hoko -1 gives cvx -6. On later ticks, the value
			// written back from SpHitBG is kept instead.
			cvx = hoko * 6f;
			cvy = 0;
		}
		vx = 0;
		vy = 0;

	//速度更新
		HitLake();
		vx += cvx;
		vy += cvy;

	//背景判定 (ブロックを壊すか、壁に当たると消える)
		SHB.SmashBlock(num, x, y, vx, vy, layer, jump, obhitx, obhity, obhitw, obhith, false, Game_WarpJudge.plchara[(int)act[0] / 16]);
		// With no smash, the background check's results replace position, velocity and state.
		// After a smash, the wave just moves by vx, vy and ends below.
		if(!SHB.ret_smashflag){
			SHB.SpHitBG(num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind,
				bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
			x      = SHB.ret_x;
			y      = SHB.ret_y;
			vx     = SHB.ret_vx;
			vy     = SHB.ret_vy;
			cvx    = SHB.ret_cvx;
			cvy    = SHB.ret_cvy;
			layer  = SHB.ret_layer;
			hoko   = SHB.ret_hoko;
			bevel  = SHB.ret_bevel;
			jump   = SHB.ret_jump;
			lake   = SHB.ret_lake;
			conv   = SHB.ret_conv;
			wind   = SHB.ret_wind;
		} else {
			x += vx;
			y += vy;
		}

		// A cvx of exactly 100 also counts as a hit. The return skips the sprite update on that
		// tick.
		if(SHB.ret_smashflag || cvx == 100){
			enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x + obhitx, y + obhity,
				new GameObject[]{null, null}, new float[]{0, 0, 0});
			DestroyEnemy(judge_time: false);
			return;
		}

	//揺らめき
		if(!die){
			// antime starts at -1, so the ticks give 0 to 5 and the sprites run 0,0,1,1,2,2.
			antime[0] = (antime[0] + 1) % 6;
			anchr = antime[0] / 2;		//0～2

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
		atnum = Enum.MyDamageNums.Slash_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;

	//その他
		cliff = Enum.EnemyCliffs.None;

	//サイズ
		UpdateHit(
			-1, 0,
			0, -1, 0, 0,
			0, 0,
			16, 32
		);

	//初期座標
		x += 0;
		y += 0;

	//ローカル変数 (0…自機番号 * 16 + 攻撃番号)
		act    = new float[10];
		act[0] = _settei[0];

	//移動属性
		jump = Enum.MyJumps.Jump;

	//耐久
		life = 1;

	//向き
		hoko = (int)_settei[1];
		sidewall = 0;

	//スプライト
		Chr = _Chr;

	//揺らめき用タイマー
		antime = new int[]{-1};

	//スプライトの添え字
		anchr = 0;

	//スプライト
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

	//座標セット
		UpdatePos();
	}
}

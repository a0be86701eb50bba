/*
 * Swings a player's sword in place for nine ticks, breaking blocks within its reach each tick, and
 * then removes itself. EBUnique picks the small or large form from _settei[2]. The form sets the
 * hit offset and size, and which three sprites Unique plays, one every three ticks.
 */
using UnityEngine;


/******************************************************************************/

public class Game_EnemyCtrl_Pe_Sword : Game_EnemyCtrl{
	protected override void Unique(){
	//その場で振る (ブロックは壊す)
		vx = 0;
		vy = 0;
		// vx and vy are zero, so the block check covers only where the sword stands on this tick.
		SHB.SmashBlock(num, x, y, vx, vy, layer, jump, obhitx, obhity, obhitw, obhith, false, Game_WarpJudge.plchara[(int)act[0] / 16]);

	//最終チック判定
		if(time >= 9){
			DestroyEnemy(judge_time: false);
			return;
		}

	//振り下ろし
		if(!die){
			// time 0–2 gives sprite 0, 3–5 gives 1, and 6–8 gives 2.
			anchr = time / 3;		//0～2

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

	//サイズ (0…ぶんなげる 1…ためぶんなげる)
		switch((Enum.EnemyEeSwordSizes)_settei[2]){
		//小剣
			case Enum.EnemyEeSwordSizes.Small: {
				// The offset is scaled by facing, so _settei[1] -1 gives -28 for the small sword
				// and -36 for the large one.
				UpdateHit(
					-1, 0,
					0, -1, 0, 0,
					28 * _settei[1], 0,
					40, 32
				);
				break;
			}

		//大剣
			case Enum.EnemyEeSwordSizes.Large: {
				UpdateHit(
					-1, 0,
					0, -1, 0, 0,
					36 * _settei[1], 0,
					56, 40
				);
				break;
			}
		}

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

	//スプライト (80の画像: 0～2 小剣, 3～5 大剣)
		Chr = new Sprite[]{	//スプライトを並べる
			_Chr[(int)_settei[2] * 3 + 0],	//0…△
			_Chr[(int)_settei[2] * 3 + 1],	//1…◇
			_Chr[(int)_settei[2] * 3 + 2],	//2…▽
		};

	//向き変更用タイマー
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

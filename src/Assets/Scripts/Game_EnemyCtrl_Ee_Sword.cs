/*
 * Shows a sword swing as a stationary hitbox beside its spawn point, on the side given by the sign
 * in _settei[0]. EBUnique picks one of three sizes from _settei[1]. The size sets both the box and
 * the three sprites used. Unique then plays frames 0,1,2 for three ticks each and ends the swing
 * once time reaches 9.
 */
using UnityEngine;


/******************************************************************************/

public class Game_EnemyCtrl_Ee_Sword : Game_EnemyCtrl{
	protected override void Unique(){
	//初期化
		if(time == 0){
			// Velocity stays zero, so the position update below leaves the sword where it spawned.
			cvx = 0;
			cvy = 0;
		}
		vx = 0;
		vy = 0;

	//死亡判定
		if(die == false){

		//本体
			if(cvx != 100){
			//速度更新
				vx += cvx;
				vy += cvy;
				x += vx;
				y += vy;
			}

		//最終チック判定
			if(time >= 9){
				// This end check runs before drawing, so frames appear only on ticks 0..8.
				DeadShot();
				return;
			}

		//向き変照
				anchr = time / 3;		//0～2

			// time/3 gives frames 0,0,0,1,1,1,2,2,2 over ticks 0..8.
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
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.None;
		// Spawn settings are [0] facing sign (also used as hoko), [1] size and [2] power.
		atpower = (int)_settei[2];
		atnum = Enum.MyDamageNums.Slash_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;

	//その他
		cliff = Enum.EnemyCliffs.None;

	//サイズ
		switch((Enum.EnemyEeSwordSizes)_settei[1]){
		//小剣
			case Enum.EnemyEeSwordSizes.Small: {
				// The horizontal offset is multiplied by _settei[0], which places the box on the
				// facing side. For example, Large with _settei[0] = -1 gives an offset of -36.
				UpdateHit(
					-1, 0,
					0, -1, 0, 0,
					28 * _settei[0], 0,
					40, 32
				);
				break;
			}

		//大剣
			case Enum.EnemyEeSwordSizes.Large: {
				UpdateHit(
					-1, 0,
					0, -1, 0, 0,
					36 * _settei[0], 0,
					56, 40
				);
				break;
			}

		//彫像剣
			case Enum.EnemyEeSwordSizes.Thin: {
				UpdateHit(
					-1, 0,
					0, -1, 0, 0,
					32 * _settei[0], 0,
					48, 16
				);
				break;
			}
		}

	//初期座標
		x += 0;
		y += 0;

	//ローカル変数
		act    = new float[10];

	//移動属性
		jump = Enum.MyJumps.Jump;

	//耐久
		life = 1;

	//向き
		hoko = (int)_settei[0];
		sidewall = 0;

	//スプライト
		switch((Enum.EnemyEeSwordSizes)_settei[1]){
		//小剣
			case Enum.EnemyEeSwordSizes.Small: {
				// Each size uses its own consecutive triple from _Chr: 0..2, 3..5 or 6..8.
				Chr = new Sprite[]{	//スプライトを並べる
					_Chr[0],	//0…△
					_Chr[1],	//1…◇
					_Chr[2],	//2…▽
				};
				break;
			}

		//大剣
			case Enum.EnemyEeSwordSizes.Large: {
				Chr = new Sprite[]{	//スプライトを並べる
					_Chr[3],	//0…△
					_Chr[4],	//1…◇
					_Chr[5],	//2…▽
				};
				break;
			}

		//彫像剣
			case Enum.EnemyEeSwordSizes.Thin: {
				Chr = new Sprite[]{	//スプライトを並べる
					_Chr[6],	//0…△
					_Chr[7],	//1…◇
					_Chr[8],	//2…▽
				};
				break;
			}
		}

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
			// hoko is _settei[0], so a facing of -1 mirrors every frame.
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

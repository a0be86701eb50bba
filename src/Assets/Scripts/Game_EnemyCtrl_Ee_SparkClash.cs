/*
 * Plays a short spark burst on a fixed schedule: it flies straight, stops and disappears, with no
 * background check. Launch angle and speed come from act[1] and act[2] in 1/48-turn units. It
 * moves on ticks 0..8, holds still from tick 9, and DeadShot ends it at tick 18. The sprite grows
 * through frames 0 to 2 and then shrinks back.
 */
using UnityEngine;


/******************************************************************************/

public class Game_EnemyCtrl_Ee_SparkClash : Game_EnemyCtrl{
	protected override void Unique(){
	//初期化
		if(time == 0){
			cvx = Mathf.Cos(act[1] / 24f * Mathf.PI) * act[2];
			cvy = Mathf.Sin(act[1] / 24f * Mathf.PI) * act[2];
		}
		vx = 0;
		vy = 0;

	//死亡判定
		if(die == false){

		//本体
			if(cvx != 100){
			//停止判定
				if(time == 9){
					// Zeroing cvx and cvy at tick 9 freezes the spark in place for the remaining
					// ticks.
					cvx = 0;
					cvy = 0;
				}

			//最終チック判定
				if(time == 18){
					// Ending at tick 18 happens before any drawing, so the spark is shown on ticks
					// 0..17 only.
					DeadShot();
					return;
				}

			//速度更新
				vx += cvx;
				vy += cvy;
				// Position is integrated directly, without the background check, so nothing in the
				// level stops it.
				x += vx;
				y += vy;
			}

		//ヒット処理
			if(cvx == 100){
			//ヒットエフェクト
				enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x + obhitx, y + obhity, new GameObject[2], new float[3]);

			//自身の死亡処理
				DeadShot();
				return;
			}

		//向き変照
			if(time < 9){
				// Ticks 0..8 give frames 0,0,0,1,1,1,2,2,2.
				anchr = time / 3;		//0～2
			} else {
				// Ticks 9..17 mirror that sequence. For example, (18-1-9)/3 = 2 and (18-1-17)/3 =
				// 0.
				anchr = (18 - 1 - time) / 3;	//2～0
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
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.None;
		// Spawn settings are [0] angle, [1] speed and [2] power.
		atpower = (int)_settei[2];
		atnum = Enum.MyDamageNums.Spark_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;

	//その他
		cliff = Enum.EnemyCliffs.None;

	//サイズ
		UpdateHit(
			-1, 0,
			0, -1, 0, 0,
			0, 0,
			12, 12
		);

	//初期座標
		x += 0;
		y += 0;

	//ローカル変数
		act    = new float[]{
			0,
			_settei[0],
			_settei[1],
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
		Chr = _Chr;

	//向き変更用タイマー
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

	//座標セット
		UpdatePos();
	}
}

/*
 * Spawned 12 units in front of its parent, it re-anchors to the parent every tick, deals 30 damage
 * and cycles through three frames.
 */
using UnityEngine;
//近接攻撃の当たり判定: 親(発生元の敵)の正面について行き、12チックで消える 親が死ぬか消えると消える
public class Game_EnemyCtrl_Ee_Near : Game_EnemyCtrl {
	protected override void Unique() {
		if(parent[0]==null) {
			DestroyEnemy(false);
			return;
		}
		Game_EnemyCtrl ee = parent[0].GetComponent<Game_EnemyCtrl>();
		// Because time is checked before moving, the hitbox ends at tick 12, after frames 0..2
		// have shown for 4 ticks each.
		if(ee.GetDie()||time>=12) {
			DestroyEnemy(false);
			return;
		}
		hoko = ee.GetHoko();
		vx = 0.0f;
		vy = 0.0f;
		if(!die) {
			float Xp = ee.GetPosX()+12.0f*hoko, Yp = ee.GetPosY()+2.0f;
			// cvx is the whole gap to the anchor, so a single step snaps the hitbox onto the
			// parent instead of trailing behind it.
			cvx = Xp-x;
			cvy = Yp-y;
			vx += cvx;
			vy += cvy;
			x += vx;
			y += vy;
			anchr = time/4;
			if(anchr==-1) {
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else {
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100)%2==1;
				enSR.flipY = (anchr/200)%2==1;
				// == binds before ^, so the sprite flips whenever it faces left (hoko -1).
				enSR.flipX = enSR.flipX^hoko==-1;
			}
			UpdateSpritePos(0.0f,0.0f);
		}
	}
	protected override void EBUnique(ref int _id,ref Game_FieldCtrl _eb_field,ref int _eb_id,ref Enum.EnemyNums _num,ref GameObject _layer,ref float _x,ref float _y,
	ref GameObject[] _parent,ref float[] _settei,ref Sprite[] _Chr) {
		// _parent[0] must be set and carry a Game_EnemyCtrl at spawn.
		Game_EnemyCtrl ee = _parent[0].GetComponent<Game_EnemyCtrl>();
		
		pffl = 20.0f;
		pffd = 0.25f;
		pfsh = new float[2]{36.0f,54.0f};
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.None;
		atpower = 30;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		hoko = ee.GetHoko();
		UpdateHit(-1.0f,0.0f,0.0f,-1.0f,0.0f,0.0f,0.0f,0.0f,24.0f,24.0f);
		// Starts 12 units ahead in the facing direction, matching the x offset of the per-tick
		// anchor.
		x += 12.0f*hoko;
		y += 0.0f;
		
		act = new float[10];
		jump = Enum.MyJumps.Jump;
		life = 1;
		sidewall = 0;
		Chr = _Chr;
		antime = new int[1]{-1};
		anchr = 0;
		if(anchr==-1) {
			enSR.sprite = noneChr;
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else {
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100)%2==1;
			enSR.flipY = (anchr/200)%2==1;
			enSR.flipX = enSR.flipX^hoko==-1;
		}
		UpdateSpritePos(0.0f,0.0f);
		
		enSR.color = new Color(1.0f,1.0f,1.0f,1.0f);
		
		UpdatePos();
	}
}

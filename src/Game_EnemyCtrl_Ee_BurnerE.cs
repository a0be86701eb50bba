/*
 * Runs a short-lived fire, spark or ice shot that flies at a fixed velocity from its launch angle
 * and speed, with no background collision. It is removed after 18 frames, or at once with an
 * Ef_Hit effect when cvx holds the 100 marker. Until then it loops three frames taken from its
 * element's slice of the sprite sheet.
 */
using UnityEngine;
public class Game_EnemyCtrl_Ee_BurnerE : Game_EnemyCtrl {
	protected override void Unique() {
		if(time==0) {
			cvx = Mathf.Cos(act[1]/24.0f*Mathf.PI)*act[2];
			cvy = Mathf.Sin(act[1]/24.0f*Mathf.PI)*act[2];
		}
		vx = 0.0f;
		vy = 0.0f;
		if(!die) {
			if(cvx!=100.0f) {
				vx += cvx;
				vy += cvy;
				x += vx;
				y += vy;
			}
			// Timing out removes the shot without an effect; only the 100 marker spawns Ef_Hit.
			if(cvx==100.0f||time>=18) {
				if(cvx==100.0f) {
					enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_Hit,layer,x+obhitx,y+obhity,new GameObject[2],new float[3]);
				}
				DeadShot();
			}
			else {
				// The cycle is six frames, two per sprite: antime 0–1 shows Chr[0], 2–3 Chr[1] and
				// 4–5 Chr[2].
				antime[0] = (antime[0]+1)%6;
				anchr = antime[0]/2;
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
			}
		}
		else {
			DeadShot();
		}
	}
	protected override void EBUnique(ref int _id,ref Game_FieldCtrl _eb_field,ref int _eb_id,ref Enum.EnemyNums _num,ref GameObject _layer,ref float _x,ref float _y,
	ref GameObject[] _parent,ref float[] _settei,ref Sprite[] _Chr) {
		pffl = 20.0f;
		pffd = 0.25f;
		pfsh = new float[2]{36.0f,54.0f};
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.None;
		atpower = (int)_settei[3];
		// _settei[2] selects the element, which sets the damage kind here and the sprite slice
		// below. [0] is the angle, [1] the speed and [3] the attack power.
		switch((Enum.EnemyBurnerNums)_settei[2]) {
			case Enum.EnemyBurnerNums.Fire: {
				atnum = Enum.MyDamageNums.Fire_Front;
			}break;
			case Enum.EnemyBurnerNums.Spark: {
				atnum = Enum.MyDamageNums.Spark_Front;
			}break;
			case Enum.EnemyBurnerNums.Ice: {
				atnum = Enum.MyDamageNums.Ice;
			}break;
		}
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		UpdateHit(-1.0f,0.0f,0.0f,-1.0f,0.0f,0.0f,0.0f,0.0f,10.0f,10.0f);
		x += 0.0f;
		y += 0.0f;
		
		act = new float[10]{0.0f,_settei[0],_settei[1],0.0f,0.0f,0.0f,0.0f,0.0f,0.0f,0.0f};
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = 1;
		sidewall = 0;
		// _Chr holds three sprites per element in the order Fire, Spark, Ice, so Ice needs nine
		// entries. Chr is rebuilt as a three-sprite array so anchr 0–2 index it directly.
		switch((Enum.EnemyBurnerNums)_settei[2]) {
			case Enum.EnemyBurnerNums.Fire: {
				Chr = new Sprite[3]{_Chr[0],_Chr[1],_Chr[2]};
			}break;
			case Enum.EnemyBurnerNums.Spark: {
				Chr = new Sprite[3]{_Chr[3],_Chr[4],_Chr[5]};
			}break;
			case Enum.EnemyBurnerNums.Ice: {
				Chr = new Sprite[3]{_Chr[6],_Chr[7],_Chr[8]};
			}break;
		}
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

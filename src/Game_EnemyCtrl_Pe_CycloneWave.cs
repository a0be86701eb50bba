/*
 * Shows a player's cyclone wave as a band held in front of its owner during Skill2_N. The band is
 * removed once the owner is gone or disabled, or moves on to another attack. Each frame, Unique
 * moves it to the owner and breaks blocks. It scatters sparkles early in the attack, and sizes the
 * sprite and hit box from the attack's progress and the charge stage EBUnique put in act[1].
 */
using UnityEngine;
public class Game_EnemyCtrl_Pe_CycloneWave : Game_EnemyCtrl {
	protected override void Unique() {
		if(parent[0]==null) {
			DestroyEnemy(false);
		}
		else {
			Game_MyCtrl my = parent[0].GetComponent<Game_MyCtrl>();
			if(!my.GetEnabled(true)||my.GetAttackNum()!=Enum.MyAttackNums.Skill2_N) {
				DestroyEnemy(false);
			}
			else {
				hoko = my.GetHoko();
				vx = 0.0f;
				vy = 0.0f;
				if(!die) {
					int t = my.GetAttackTime(), te = my.GetPerfAttackEnd((int)Enum.MyAttackNums.Skill2_N-1);
					// On even ticks 2 to 10, eight sparkles spawn. They spread ±256 px across and
					// fall in two bands that widen with t, e.g. t 6 gives y offsets 8 to 12 and
					// -12 to -8.
					if(t%2==0&&2<=t&&t<=10) {
						for(int a=0; a<4; ++a) {
							enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(t*2-4.0f,t*2.0f),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
							enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(-t*2.0f,4.0f-t*2),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
						}
					}
					float Xp = my.GetPosX()+18.0f*hoko, Yp = my.GetPosY()+4.0f;
					// vx starts at zero, so adding the gap to the target point puts x exactly 18
					// px along the facing from the owner each frame.
					cvx = Xp-x;
					cvy = Yp-y;
					vx += cvx;
					vy += cvy;
					SHB.SmashBlock(num,x,y,vx,vy,layer,jump,obhitx,obhity,obhitw,obhith,false,Game_WarpJudge.plchara[(int)act[0]/16]);
					x += vx;
					y += vy;
					//ためた段階 (act[1] = 0~3) だけ太くなる
					if(t>te/2) {
						// The sprite grows by one every two ticks in the first half and shrinks in
						// the second, capped at 2 plus the charge stage. E.g. with te 20 and stage
						// 1, t 9 gives 3 and t 18 gives 1. The hit box's last value then becomes
						// anchr*8+8.
						anchr = (Mathf.Min(Mathf.Max(0,(te-t)/2),2+(int)act[1]));
					}
					else {
						anchr = (Mathf.Min(Mathf.Max(0,(t-1)/2),2+(int)act[1]));
					}
					UpdateHit(-1.0f,0.0f,0.0f,-1.0f,0.0f,0.0f,250*hoko,0.0f,500.0f,anchr*8+8);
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
		}
	}
	protected override void EBUnique(ref int _id,ref Game_FieldCtrl _eb_field,ref int _eb_id,ref Enum.EnemyNums _num,ref GameObject _layer,ref float _x,ref float _y,
	ref GameObject[] _parent,ref float[] _settei,ref Sprite[] _Chr) {
		Game_MyCtrl my = _parent[0].GetComponent<Game_MyCtrl>();
		
		pffl = 20.0f;
		pffd = 0.25f;
		pfsh = new float[2]{36.0f,54.0f};
		enhittype = Enum.EnemyHits.Attack;
		athittype = Enum.AttackHits.None;
		atpower = 45;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		hoko = my.GetHoko();
		UpdateHit(-1.0f,0.0f,0.0f,-1.0f,0.0f,0.0f,hoko*250,0.0f,500.0f,8.0f);
		x += 0.0f;
		y += 0.0f;
		
		act = new float[10]{_settei[0],_settei[1],0.0f,0.0f,0.0f,0.0f,0.0f,0.0f,0.0f,0.0f};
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
		enSR.sortingOrder = 360-(int)_settei[0]/16;
		
		UpdatePos();
	}
}

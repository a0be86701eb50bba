/*
 * Each tick the ball runs AddGravity and the lake, conveyor and lift steps, then checks terrain
 * through SHB.SpHitBG. It slows by 0.25 per tick while standing and spins its sprite only while it
 * is moving. settei[0] and settei[1] become act[1] and act[2] for the launch, settei[2] becomes
 * pffd and settei[3] the attack power.
 */
using UnityEngine;
//オエー鳥の弾: Ee_Grenadeのように放物線で飛んで着地して転がり、壁か天井に当たるか60チックで消える
public class Game_EnemyCtrl_Ee_OeeB : Game_EnemyCtrl {
	//回転の画像 (Ee_Grenadeと同じ並び)
	static readonly int[] spinChrs = new int[4]{0,200,300,100};
	protected override void Unique() {
		if(time==0) {
			cvx = act[1];
			// The vertical launch is act[2] scaled by pffd, so settei[1] and settei[2] set it
			// together.
			cvy = act[2]*pffd;
		}
		vx = 0.0f;
		vy = 0.0f;
		if(!die) {
			if(cvx!=100.0f) {
				if(jump==Enum.MyJumps.Stand) {
					// Ground friction: a roll at speed 1.0 stops after 4 standing ticks.
					if(cvx>0.0f) {
						cvx = Mathf.Max(cvx-0.25f,0.0f);
					}
					else if(cvx<0.0f) {
						cvx = Mathf.Min(cvx+0.25f,0.0f);
					}
				}
				AddGravity(pffl,pffd);
				HitLake();
				HitConv();
				OffsetLift();
				vx += cvx;
				vy += cvy;
				SHB.SpHitBG(num,x,y,vx,vy,cvx,cvy,layer,hoko,bevel,jump,lake,conv,wind,bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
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
			// Bursts into Ef_Hit on the cvx-100 signal or at 60 ticks, whichever comes first.
			if(cvx==100.0f||time>=60) {
				enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_Hit,layer,x+obhitx,y+obhity,new GameObject[2],new float[3]);
				DeadShot();
			}
			else {
				if(jump!=Enum.MyJumps.Stand||cvx!=0.0f) {
					// antime cycles 0..15, and dividing by 4 picks the spinChrs entry. A ball
					// resting on the ground keeps its current frame.
					antime[0] = (antime[0]+1)%16;
				}
				// The frames 0, 200, 300 and 100 all reuse sprite 0, with no flip, flipY, both
				// flips and flipX respectively.
				anchr = spinChrs[antime[0]/4];
				if(anchr==-1) {
					enSR.sprite = noneChr;
					enSR.flipX = false;
					enSR.flipY = false;
				}
				else {
					enSR.sprite = Chr[anchr%100];
					enSR.flipX = (anchr/100)%2==1;
					enSR.flipY = (anchr/200)%2==1;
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
		pffd = _settei[2];
		pfsh = new float[2]{36.0f,54.0f};
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.Damage;
		atpower = (int)_settei[3];
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = true;
		cliff = Enum.EnemyCliffs.None;
		UpdateHit(-4.0f,0.0f,3.0f,-4.0f,2.0f,7.0f,0.0f,0.0f,8.0f,8.0f);
		x += 0.0f;
		y += 0.0f;
		
		act = new float[10]{0.0f,_settei[0],_settei[1],0.0f,0.0f,0.0f,0.0f,0.0f,0.0f,0.0f};
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = 1;
		sidewall = 0;
		Chr = _Chr;
		antime = new int[1]{0};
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
		}
		UpdateSpritePos(0.0f,0.0f);
		
		enSR.color = new Color(1.0f,1.0f,1.0f,1.0f);
		
		UpdatePos();
	}
}

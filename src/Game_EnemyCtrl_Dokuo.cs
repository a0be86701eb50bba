/*
 * Runs a walking ground enemy. Setup turns it to face the targeted player and settles it with one
 * background collision pass. Each later frame rebuilds velocity from gravity, water, conveyor,
 * wind and lift plus a constant walking speed, lets SHB.SpHitBG resolve collisions, and copies
 * every ret_ value back. Animation state lives in antime: antime[0] is a 0–7 turn counter and
 * antime[1] a 24-frame walk cycle, and anchr encodes the sprite index and flips.
 */
using UnityEngine;
public class Game_EnemyCtrl_Dokuo : Game_EnemyCtrl {
	protected override void Unique() {
		// Walking speed is set once, on the first frame: 1.25 per frame on Hard and Super and 1.75
		// otherwise, signed by hoko. Later frames keep whatever cvx SpHitBG hands back.
		if(time==0) {
			switch(Game_WarpJudge.diff) {
				case Enum.Diffs.Hard:
				case Enum.Diffs.Super: {
					cvx = hoko*1.25f;
					cvy = 0.0f;
				}break;
				default: {
					cvx = hoko*1.75f;
					cvy = 0.0f;
				}break;
			}
		}
		vx = 0.0f;
		vy = 0.0f;
		if(!die) {
			AddGravity(pffl,pffd);
			HitLake();
			HitConv();
			HitWind();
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
			if(jump == Enum.MyJumps.Stand) {
				// While standing, antime[0] moves one step per frame toward 7 when facing right or
				// toward 0 when facing left. After a turn it passes through 1–6 before the walk
				// frames resume.
				if(antime[0]==-1) {
					antime[0] = (hoko==1?7:0);
				}
				else if(hoko==1&&antime[0]<7) {
					antime[0] = Mathf.Min(antime[0]+1,7);
				}
				else if(hoko==-1&&antime[0]>0) {
					antime[0] = Mathf.Max(antime[0]-1,0);
				}
				antime[1] = (antime[1]+1)%24;
				// Counter 1–3 gives anchr 100 when facing right and 0 otherwise, and 4–6 does the
				// reverse. At 0 or 7 the frame is antime[1]/3+1, so the 24-frame walk cycle shows
				// Chr[1]..Chr[8] for three frames each.
				if(1<=antime[0]&&antime[0]<4) {
					anchr = 0;
					if(hoko==1) {
						anchr += 100;
					}
				}
				else if(4<=antime[0]&&antime[0]<7) {
					anchr = 0;
					if(hoko==-1) {
						anchr += 100;
					}
				}
				else {
					anchr = antime[1]/3+1;
				}
			}
			else {
				// In the air the turn counter snaps to the end value for the current facing.
				// antime[1] becomes -1, so the walk cycle restarts at 0 on landing.
				antime[0] = (hoko==1?7:0);
				antime[1] = -1;
				anchr = 9;
			}
			if(anchr==-1) {
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else {
				// anchr%100 picks the sprite, an odd anchr/100 sets flipX and an odd anchr/200
				// sets flipY. Facing left then inverts flipX, so 100 facing left shows Chr[0]
				// unflipped.
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100)%2==1;
				enSR.flipY = (anchr/200)%2==1;
				enSR.flipX = enSR.flipX^hoko==-1;
			}
			UpdateSpritePos(0.0f,0.0f);
		}
		else {
			DeadZako();
		}
	}
	protected override void EBUnique(ref int _id,ref Game_FieldCtrl _eb_field,ref int _eb_id,ref Enum.EnemyNums _num,ref GameObject _layer,ref float _x,ref float _y,
	ref GameObject[] _parent,ref float[] _settei,ref Sprite[] _Chr) {
		pffl = 20.0f;
		pffd = 0.25f;
		pfsh = new float[2]{36.0f,54.0f};
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.Damage;
		atpower = 30;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.Light;
		hitbevel = true;
		cliff = Enum.EnemyCliffs.Turn;
		UpdateHit(-6.0f,0.0f,5.0f,-12.0f,-4.0f,3.0f,0.0f,-4.0f,12.0f,16.0f);
		x += 0.0f;
		y += 4.0f;
		
		act = new float[10];
		jump = Enum.MyJumps.Stand;
		life = 28;
		// Mathf.Sign returns 1 for zero, so an enemy spawned level with the target faces right.
		hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
		sidewall = 0;
		Chr = _Chr;
		antime = new int[2]{-1,-1};
		antime[0] = (hoko==1?7:0);
		anchr = 1;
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
		
		// A single collision pass with velocity (0, -pffd) and lake forced on places the spawn
		// against the background. Position and contact state are kept, but the returned velocities
		// are not.
		SHB.SpHitBG(num,x,y, 0.0f,-pffd,0.0f,0.0f, layer,hoko,bevel,jump,Enum.MyLakes.On,0,0, bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
		x = SHB.ret_x;
		y = SHB.ret_y;
		layer = SHB.ret_layer;
		hoko = SHB.ret_hoko;
		bevel = SHB.ret_bevel;
		jump = SHB.ret_jump;
		lake = SHB.ret_lake;
		conv = SHB.ret_conv;
		wind = SHB.ret_wind;
		
		UpdatePos();
	}
}

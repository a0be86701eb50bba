/*
 * Launched with horizontal speed act[1] and vertical speed 12*pffd, it runs the shared terrain
 * steps each tick. Once standing it walks at speed 1, and hoko follows the sign of cvx.
 */
using UnityEngine;
//ブーム君の投げる子分: 投げられて着地すると向きact[1]へ歩き、壁では一度跳ねてから(act[2]はSpHitBGが使う)引き返す
public class Game_EnemyCtrl_Ee_Yutarou : Game_EnemyCtrl {
	protected override void Unique() {
		if(time==0) {
			cvx = act[1]*1.0f;
			cvy = 12.0f*pffd;
		}
		vx = 0.0f;
		vy = 0.0f;
		if(!die) {
			// Normalizes ground speed to 1 in the current direction, so a sideways launch faster
			// than 1 is cut back on landing.
			if(jump==Enum.MyJumps.Stand&&cvx!=0.0f) {
				cvx = Mathf.Sign(cvx)*1.0f;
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
			// After SpHitBG, a reversed cvx turns hoko and with it the sprite, while zero speed
			// keeps the last facing.
			if(cvx!=0.0f) {
				hoko = (int)Mathf.Sign(cvx);
			}
			// Walking cycles two frames of 6 ticks each. In the air frame 2 is shown and antime
			// resets to -1, so the next landing starts at frame 0.
			if(jump==Enum.MyJumps.Stand) {
				antime[0] = (antime[0]+1)%12;
				anchr = antime[0]/6;
			}
			else {
				antime[0] = -1;
				anchr = 2;
			}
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
		else {
			// A dead walker goes to DeadZako, whereas the shots in these files call DeadShot.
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
		cliff = Enum.EnemyCliffs.None;
		UpdateHit(-4.0f,0.0f,3.0f,-6.0f,0.0f,5.0f,0.0f,0.0f,8.0f,12.0f);
		x += 0.0f;
		y += 0.0f;
		
		act = new float[10]{0.0f,_settei[0],0.0f,0.0f,0.0f,0.0f,0.0f,0.0f,0.0f,0.0f};
		jump = Enum.MyJumps.Jump;
		life = 8;
		// settei[0] serves as both launch speed and facing, so a value of ±1 gives speed 1 to the
		// left or right.
		hoko = (int)_settei[0];
		sidewall = 0;
		Chr = _Chr;
		antime = new int[1]{-1};
		anchr = 2;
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

/*
 * Drives a flying enemy that moves sideways at a fixed speed and drops a flame projectile on a
 * timer. EBUnique sets its stats, hitbox and first sprite when it is spawned. Unique then runs
 * each frame: it counts down the drop timer, passes the motion through SHB.SpHitBG and copies the
 * results back, and picks a sprite from a turn counter and a looping 16-frame counter. No gravity
 * is ever applied, so the enemy keeps its height. Once die is true, only DeadZako runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Game_EnemyCtrl_Mothler : Game_EnemyCtrl
{
	protected override void Unique()
	{
		// On the first frame the horizontal speed is fixed at 2 in the facing direction. The drop
		// interval is 45 frames on Easy/Normal and 30 on Hard/Super, and the same values reload it
		// after each drop.
		if(time == 0){cvx=hoko*2;cvy=0;
			switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: act[2]=45+0;break;case Enum.Diffs.Hard: case Enum.Diffs.Super: act[2]=30+0;break;}}//初期化
		// vx and vy are cleared every frame before HitLake, HitWind and the cvx/cvy add, so no
		// speed carries over in them.
		vx=0;vy=0;
		if(die == false){
		act[2]--;if(act[2]<=0){//火を落とす
			soundM.sePlay (Enum.SE.Pl_Yoyo, 0.075f*Title_ButtonCtrl.sevol);
			// The flame appears 8 units below the hitbox offset point (x+obhitx, y+obhity), and no
			// parent objects are passed.
			enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ee_FlameDrop,layer,x+obhitx,y+obhity-8,new GameObject[2]{null,null},new float[4]{0,0,0.25f,30});
			switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: act[2]=45+0;break;case Enum.Diffs.Hard: case Enum.Diffs.Super: act[2]=30+0;break;}
			}
		HitLake();HitWind();
		vx+=cvx;vy+=cvy;//速度足し
		SHB.SpHitBG(num,x,y,vx,vy,cvx,cvy,layer,hoko,bevel,jump,lake,conv,wind,bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
		x=SHB.ret_x;y=SHB.ret_y;vx=SHB.ret_vx;vy=SHB.ret_vy;cvx=SHB.ret_cvx;cvy=SHB.ret_cvy;layer=SHB.ret_layer;hoko=SHB.ret_hoko;bevel=SHB.ret_bevel;jump=SHB.ret_jump;lake=SHB.ret_lake;conv=SHB.ret_conv;wind=SHB.ret_wind;//戻す
		//アニメーション計算
		if(antime[0] == -1){
			// -1 means unset, so the counter snaps to 7 for hoko 1 or 0 for hoko -1. Otherwise it
			// steps one per frame toward the end that matches hoko, which leaves 6 in-between turn
			// frames.
			if(hoko == 1 && antime[0] < 7){antime[0] = 7;}
			else{antime[0] = 0;}
			}else if(hoko == 1 && antime[0] < 7){antime[0] = Mathf.Min(antime[0] + 1, 7);
			}else if(hoko ==-1 && antime[0] > 0){antime[0] = Mathf.Max(antime[0] - 1, 0);
			}
		// antime[1] loops 0 to 15, and the idle branch below maps it to sprites
		// 1,1,2,2,3,3,4,4,5,5,4,4,3,3,2,2.
		antime[1] = (antime[1] + 1) % 16;
		// Turns use sprite 0. Adding 100 cancels the later hoko mirror, so counts 1 to 3 always
		// show it mirrored and 4 to 6 unmirrored, whichever way the turn goes.
		if(1 <= antime[0] && antime[0] < 4){anchr = 0;
			if(hoko == 1){anchr += 100;}
		}else if(4 <= antime[0] && antime[0] < 7){anchr = 0;
			if(hoko ==-1){anchr += 100;}
		}else if(antime[1] < 8){anchr = antime[1] / 2 + 1;
		}else{anchr = (15 - antime[1]) / 2 + 2;}
		//グラフィック決定
		if(anchr == -1){enSR.sprite = noneChr;enSR.flipX = false;enSR.flipY = false;
		}else{enSR.sprite = Chr[anchr % 100];enSR.flipX = anchr / 100 % 2 == 1;enSR.flipY = anchr / 200 % 2 == 1;
			// The sprite index is anchr % 100. The hundreds digit sets flipX (odd) and flipY, and
			// hoko -1 then inverts flipX, because == binds tighter than ^.
			enSR.flipX = enSR.flipX ^ hoko == -1;
		}
		UpdateSpritePos(0,0);
		}else{
        DeadZako();
        }
	}
	protected override void
	EBUnique( ref int         _id       ,
	          ref Game_FieldCtrl _eb_field ,
	          ref int         _eb_id    ,
	          ref Enum.EnemyNums _num   ,
	          ref GameObject  _layer    ,
	          ref float       _x        ,
	          ref float       _y        ,
	          ref GameObject[]_parent   ,
	          ref float[]     _settei   ,
	          ref Sprite[]    _Chr      )
	{
		//落下速度
		pffl = 20;pffd=0.25f;
		//飛距離
		pfsh = new float[2]{36,54};
		//判定の相手
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.Damage;
		atpower = 30;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.Light;
		//斜面に当たたったときに挟まれるかどうか
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		//当たり判定
		UpdateHit(-10f,0,9f,-8f,0,7f,0,0,20f,16f);
		//初期位置
		x=x+0f;y=y+0f;
		//アクション時間配列
		act=new float[10];
		//着地しているか
		jump = Enum.MyJumps.Jump;
		//体力
		life = 88;
		//動いてプレイヤーに向く方向
		hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
		//横壁に覆われている
		sidewall = 0;
		//画像
		Chr = _Chr;
		//アニメーション時間[横向き,1アニメあたりのフレーム数]
		antime = new int[2]{-1,-1};
		if(hoko == 1){antime[0] = 7;}
		else{antime[0] = 0;}
		//画像表示（変更があった時に描く）
		anchr = 1;
		if(anchr == -1){enSR.sprite = noneChr;enSR.flipX = false;enSR.flipY = false;
		}else{enSR.sprite = Chr[anchr % 100];enSR.flipX = anchr / 100 % 2 == 1;enSR.flipY = anchr / 200 % 2 == 1;
			enSR.flipX = enSR.flipX ^ hoko == -1;
		}
		//画像位置
		UpdateSpritePos(0,0);
		//透明化の初期化
		enSR.color = new Color(1,1,1,1);
		//ポジション初期化
        UpdatePos();
	}
}

/*
 * Runs a ground enemy that never walks, always faces the player and loops through four timed
 * states in act[1]: charge, wind-up, a sweep that spawns a near-range attack object with itself as
 * parent, and recovery. act[2] is decremented once per frame before the state switch, and each
 * state reloads it for the next. Hard/Super shorten both the wind-up and the charge. Gravity, lake
 * and lift handling and the SHB.SpHitBG pass come next, then a sprite is chosen per state unless a
 * turn is playing. EBUnique sets its stats and settles it onto the ground at spawn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Game_EnemyCtrl_Niraimu : Game_EnemyCtrl
{
	protected override void Unique()
	{
		// act[2] starts at 0, so the first decrement leaves -1 and the charge state ends at once.
		if(time == 0){cvx=0;cvy=0;act[1]=0;act[2]=0;}//初期化
		vx=0;vy=0;
		if(die == false){
		// Facing is forced toward the player every frame, so a turn animation plays whenever the
		// player crosses over.
		hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);//正面を向く
		act[2]--;//時間経過
		switch((int)act[1]){case 0://溜め
			if(act[2] <= 0){UpdateTarget(Enum.EnemyTargetUpdates.XNear);//プレイヤー方向を向く
				hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);//正面を向く
				act[1]=1;act[2]=24;}
			break;case 1://溜めからなき
			if(act[2] <= 0 || ((Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super) && act[2] <= 24/2)){
				act[1]=2;act[2]=15;}
			break;case 2://なぎはらい
			if(act[2] == 12){soundM.sePlay (Enum.SE.En_Leek, 0.075f*Title_ButtonCtrl.sevol);
				enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ee_Near,layer,x+obhitx,y+obhity+2,new GameObject[2]{this.gameObject,null},new float[1]{0.0f});
			}else if(act[2] <= 0){act[1]=3;act[2]=9;}
			break;case 3://帰る
			if(act[2] <= 0){
				// The charge lasts 45 frames on Easy/Normal and 30 on Hard/Super.
				act[1]=0;switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: act[2]=45;break;case Enum.Diffs.Hard: case Enum.Diffs.Super: act[2]=30;break;}}
			break;}
		AddGravity(pffl,pffd);
		HitLake();
		//リフトに乗る
		OffsetLift();
		vx+=cvx;vy+=cvy;//速度足し
		SHB.SpHitBG(num,x,y,vx,vy,cvx,cvy,layer,hoko,bevel,jump,lake,conv,wind,bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
		x=SHB.ret_x;y=SHB.ret_y;vx=SHB.ret_vx;vy=SHB.ret_vy;cvx=SHB.ret_cvx;cvy=SHB.ret_cvy;layer=SHB.ret_layer;hoko=SHB.ret_hoko;bevel=SHB.ret_bevel;jump=SHB.ret_jump;lake=SHB.ret_lake;conv=SHB.ret_conv;wind=SHB.ret_wind;//戻す
		//アニメーション計算
		if(antime[0] == -1){
			if(hoko == 1 && antime[0] < 7){antime[0] = 7;}
			else{antime[0] = 0;}
			}else if(hoko == 1 && antime[0] < 7){antime[0] = Mathf.Min(antime[0] + 1, 7);
			}else if(hoko ==-1 && antime[0] > 0){antime[0] = Mathf.Max(antime[0] - 1, 0);
			}
		//プレイヤー方向を向かない
		if(1 <= antime[0] && antime[0] < 4){anchr = 0;
			if(hoko == 1){anchr += 100;}
		}else if(4 <= antime[0] && antime[0] < 7){anchr = 0;
			if(hoko ==-1){anchr += 100;}
		}else{switch((int)act[1]){case 0:anchr=1;break;case 1:if(act[2] > 21){anchr=2;}else{anchr=3;}break;case 2:if(act[2] > 12){anchr=4;}else if(act[2] > 9){anchr=5;}else if(act[2] > 6){anchr=6;}else{anchr=7;}break;case 3:if(act[2] > 6){anchr=8;}else if(act[2] > 3){anchr=9;}else{anchr=1;}break;}
			}
		//グラフィック決定
		if(anchr == -1){enSR.sprite = noneChr;enSR.flipX = false;enSR.flipY = false;
		}else{enSR.sprite = Chr[anchr % 100];enSR.flipX = anchr / 100 % 2 == 1;enSR.flipY = anchr / 200 % 2 == 1;
			// anchr / 100 mirrors the sprite, and facing -1 inverts flipX again, because == binds
			// before ^.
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
		hitbevel = true;
		cliff = Enum.EnemyCliffs.None;
		//当たり判定
		UpdateHit(-8,0,7,-16,-2,11,0,-2,16,28);
		//初期位置
		x=x+0f;y=y+8f;
		//アクション時間配列
		act=new float[10];
		//着地しているか
		jump = Enum.MyJumps.Stand;
		//体力
		life = 144;
		//動いてプレイヤーに向く方向
		hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
		//横壁に覆われている
		sidewall = 0;
		//画像
		Chr = _Chr;
		//アニメーション時間[横向き]
		antime = new int[1]{-1};
		if(hoko == 1){antime[0] = 7;}
		else{antime[0] = 0;}
		//画像
		anchr = 1;
		//画像表示（変更があった時に描く）
		if(anchr == -1){enSR.sprite = noneChr;enSR.flipX = false;enSR.flipY = false;
		}else{enSR.sprite = Chr[anchr % 100];enSR.flipX = anchr / 100 % 2 == 1;enSR.flipY = anchr / 200 % 2 == 1;
			enSR.flipX = enSR.flipX ^ hoko == -1;
		}
		//画像位置
		UpdateSpritePos(0,0);
		//透明化の初期化
		enSR.color = new Color(1,1,1,1);
		//ポジション初期化
		//着地させる
		SHB.SpHitBG(num,x,y,0,-pffd,0,0,layer,hoko,bevel,jump,Enum.MyLakes.On,0,0,bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
		// After the landing pass with downward speed -pffd, only position, layer, facing and
		// contact state are copied back.
		x=SHB.ret_x;y=SHB.ret_y;layer=SHB.ret_layer;hoko=SHB.ret_hoko;bevel=SHB.ret_bevel;jump=SHB.ret_jump;lake=SHB.ret_lake;conv=SHB.ret_conv;wind=SHB.ret_wind;//戻す
        UpdatePos();
	}
}

/*
 * Runs a ground enemy as an eight-state cycle held in act[1], with act[2] as the frame counter or
 * the remaining hop count. The cycle goes: fire shots, guard, drop the guard, curl into a ball,
 * then either hop toward the player four times or leap and slam down sending shockwaves both ways,
 * wait, and fire again. Easy/Normal never enter the guard state and always take the hopping
 * branch. Hard/Super guard for a random time, choose the branch at random and vary the hops. Each
 * frame the state step runs first, then gravity, the environment and lift handling, the
 * SHB.SpHitBG pass, and finally sprite selection for the state just chosen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Game_EnemyCtrl_Niracha : Game_EnemyCtrl
{
	protected override void Unique()
	{
		if(time == 0){cvx=0;cvy=0;
			switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: act[1]=2;act[2]=40;break;
				                        // Easy/Normal start at guard release with 40 frames.
				                        // Hard/Super start guarding for Random.Range(63,184), that
				                        // is 63 to 183 frames, with both guard flags set.
				                        case Enum.Diffs.Hard: case Enum.Diffs.Super: act[1]=1;act[2]=Random.Range(63,184);guard[0]=true;guard[1]=true;break;}}//初期化
		vx=0;vy=0;
		if(die == false){
			// rand chooses the branch after guard release and, on Hard/Super, the hop shape. It is
			// reset to 0 every frame.
			int rand = 0;//ランダム変数 ガード状態から解除されたときの行動の決定

		switch((int)act[1]){case 0://弾発射
			act[2]--;//時間経過
			// Shots fire when the counter reaches 32 and 14. Entry from the wait state loads 22 on
			// Easy/Normal, so only the shot at 14 happens there, while Hard/Super load 40, fire
			// both and use speed 5.25 instead of 4.25. The first setting is 0 when facing right
			// and 24 when facing left.
			if(act[2] == 14 || act[2] == 32){soundM.sePlay (Enum.SE.Pl_Shot, 0.075f*Title_ButtonCtrl.sevol);
				switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ee_RayShot,layer,x+obhitx+hoko*10,y+obhity+6,new GameObject[2]{null,null},new float[4]{(-hoko+1)*12,4.25f,0,20});break;
					                        case Enum.Diffs.Hard: case Enum.Diffs.Super: enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ee_RayShot,layer,x+obhitx+hoko*10,y+obhity+6,new GameObject[2]{null,null},new float[4]{(-hoko+1)*12,5.25f,0,20});break;}
				}
			// The end of shooting reloads the same values as the first frame, so Hard/Super go
			// back to a random guard.
			if(act[2] <= 0){
				hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);//正面を向く
				switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: act[1]=2;act[2]=40;break;
				                            case Enum.Diffs.Hard: case Enum.Diffs.Super: act[1]=1;act[2]=Random.Range(63,184);guard[0]=true;guard[1]=true;break;}}
			break;case 1://ガード状態
			act[2]--;//時間経過
			hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);//正面を向く
			// The guard flags clear 3 frames before the state ends, the same frames on which the
			// sprite switches from 3 to 2.
			if(act[2] == 3){guard[0] = false;guard[1] = false;}//一個前のフレームまで無敵判定を出す
			if(act[2] <= 0){act[1]=2;act[2]=20;}//（ひとつ前のフレームまでに判定を出しておくので）ここの出力の時間経過とガード解除で「バウウンド」or「ボール和バウンド」を行うタイミングがずれる
			break;case 2://ガード解除
			act[2]--;//時間経過
			hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);//正面を向く
			//当たり判定
			if(act[2] <= 0){
				switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: rand = 0;break;case Enum.Diffs.Hard: case Enum.Diffs.Super: rand = Random.Range(0,2);break;}
				// The hitbox is changed to its ball shape (last two arguments 16,16 instead of
				// 16,28) before curling. The wait state restores the standing one.
				UpdateHit(-8,0,7,-16,-2,11,0,-6,16,16);
				// rand 0 leads to the hops and rand 1 to the slam leap, each after 12 curl frames.
				switch(rand){case 0:act[1]=3;break;case 1:act[1]=5;break;}
				act[2]=12;}
			break;case 3://ボールになる
			act[2]--;//時間経過
			if(act[2] <= 0){
				UpdateTarget(Enum.EnemyTargetUpdates.XNear);//プレイヤー方向を向く
				hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);//正面を向く
				soundM.sePlay (Enum.SE.En_Jump_Lg, 0.075f*Title_ButtonCtrl.sevol);
				// From here act[2] counts jumps. Each landing decrements it, so this jump plus
				// three rebounds are made before the fourth landing reaches 0. pffl goes from 20
				// to 31 for the hops and back when they end.
				act[1]=4;act[2]=4;//次の行動とカウンター
				pffl=31;
				// The launch speed aims at the player and is clamped to ±16. With the player 122
				// units to the right, Easy/Normal give 122/61 = 2 and an upward 30.5*0.25 = 7.625.
				// Hard/Super use either divisor 49 with an upward 6.125 (about 2.49 sideways) or
				// the Easy values.
				switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: cvx= Mathf.Min(Mathf.Max((myMC[target].GetPosX() - x)/61, -16),16);cvy=30.5f*pffd;break;
				                            case Enum.Diffs.Hard: case Enum.Diffs.Super: rand = Random.Range(0,2);cvx= Mathf.Min(Mathf.Max((myMC[target].GetPosX() - x)/(rand*12+49), -16),16);cvy=(rand*6+24.5f)*pffd;break;}
				jump = Enum.MyJumps.Jump;}
			break;case 4://バウンド
			if(jump == Enum.MyJumps.Stand){
				UpdateTarget(Enum.EnemyTargetUpdates.XNear);//プレイヤー方向を向く
				hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);//正面を向く
				act[2]--;//時間経過
				if(act[2] > 0){
					soundM.sePlay (Enum.SE.En_Jump_Lg, 0.075f*Title_ButtonCtrl.sevol);
					act[1]=4;switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: cvx= Mathf.Min(Mathf.Max((myMC[target].GetPosX() - x)/61, -16),16);cvy=30.5f*pffd;break;
					                            case Enum.Diffs.Hard: case Enum.Diffs.Super: rand = Random.Range(0,2);cvx= Mathf.Min(Mathf.Max((myMC[target].GetPosX() - x)/(rand*12+49), -16),16);cvy=(rand*6+24.5f)*pffd;break;}
					jump = Enum.MyJumps.Jump;
					}else{
					UpdateTarget(Enum.EnemyTargetUpdates.XNear);//プレイヤー方向を向く
					hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);//正面を向く
					act[1]=7;act[2]=12;//次の行動とカウンター
					pffl=20;
					cvx=0; cvy=0;
					}
				}
			break;case 5://ドリルは重いよ
			act[2]--;//時間経過
			if(act[2] <= 0){
				UpdateTarget(Enum.EnemyTargetUpdates.XNear);//プレイヤー方向を向く
				hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);//正面を向く
				soundM.sePlay (Enum.SE.En_Jump_Hv, 0.075f*Title_ButtonCtrl.sevol);
				// An act[2] of 1 marks the rising part of the leap. jumpweight stays VLight until
				// the landing.
				act[1]=6;act[2]=1;//次の行動とカウンター
				jumpweight = Enum.EnemyJumpWeights.VLight;
				// The divisor is 27, so a player 54 units away gives a sideways speed of 2, and
				// the upward speed is 28*0.25 = 7.
				cvx= Mathf.Min(Mathf.Max((myMC[target].GetPosX() - x)/(7*3+6), -16),16);cvy=28*pffd;
				jump = Enum.MyJumps.Jump;}
			break;case 6://重くなる
			if(act[2] == 1){
				if(cvy <= 0){
					act[2] = 0;//次の行動
					cvx=0; cvy=-pffl*pffd;
					}
				}else if(jump == Enum.MyJumps.Stand){
				UpdateTarget(Enum.EnemyTargetUpdates.XNear);//プレイヤー方向を向く
				hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);//正面を向く
				soundM.sePlay (Enum.SE.En_Quake, 0.075f*Title_ButtonCtrl.sevol);
				// dir takes -1 and then 1, giving one shockwave each way at 4.25, spawned 2 units
				// below y+obhity.
				for(int dir = -1;dir < 2;dir = dir + 2){//両方
					enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ee_ShockWave,layer,x+obhitx,y+obhity-10+8,new GameObject[2]{null,null},new float[2]{dir*4.25f,30});
					}
				act[1]=7;act[2]=12;//次の行動とカウンター
				jumpweight = Enum.EnemyJumpWeights.Light;
				cvx=0; cvy=0;
				}
			break;case 7://待機
			act[2]--;//時間経過
			if(act[2] <= 0){
				hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);//正面を向く
				// The standing hitbox is restored before shooting again. The shot counter is 22 on
				// Easy/Normal and 40 on Hard/Super.
				UpdateHit(-8,0,7,-16,-2,11,0,-2,16,28);
				act[1]=0;
				switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: act[2]=22;break;
				                            case Enum.Diffs.Hard: case Enum.Diffs.Super: act[2]=40;break;}
				}
			break;}
		AddGravity(pffl,pffd);
		HitLake();HitConv();HitWind();
		//リフトに乗る
		OffsetLift();
		vx+=cvx;vy+=cvy;//速度足し
		SHB.SpHitBG(num,x,y,vx,vy,cvx,cvy,layer,hoko,bevel,jump,lake,conv,wind,bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
		x=SHB.ret_x;y=SHB.ret_y;vx=SHB.ret_vx;vy=SHB.ret_vy;cvx=SHB.ret_cvx;cvy=SHB.ret_cvy;layer=SHB.ret_layer;hoko=SHB.ret_hoko;bevel=SHB.ret_bevel;jump=SHB.ret_jump;lake=SHB.ret_lake;conv=SHB.ret_conv;wind=SHB.ret_wind;//戻す
		//アニメーション計算
		switch((int)act[1]){case 0://弾発射
			if(act[2] > 6){//その行動をとるまでプレイヤー正面を向く（あとはのぞく）
				if(hoko == 1){antime[0] = 7;
					}else{antime[0] = 0;}
			}else if(antime[0] == -1){
				if(hoko == 1 && antime[0] < 7){antime[0] = 7;
					}else{antime[0] = 0;}
				}else if(hoko == 1 && antime[0] < 7){antime[0] = Mathf.Min(antime[0] + 1, 7);
				}else if(hoko ==-1 && antime[0] > 0){antime[0] = Mathf.Max(antime[0] - 1, 0);
				}
			//プレイヤー方向を向かない
			antime[1] = -1;
			if(1 <= antime[0] && antime[0] < 4){anchr = 0;
				if(hoko == 1){anchr += 100;}
				}else if(4 <= antime[0] && antime[0] < 7){anchr = 0;
				if(hoko ==-1){anchr += 100;}
				}else{if(act[2] > 36){anchr = 11;}else if(act[2] > 32){anchr = 12;}else if(act[2] > 28){anchr = 13;}else if(act[2] > 22){anchr = 14;}else if(act[2] > 18){anchr = 11;}else if(act[2] > 14){anchr = 12;}else if(act[2] > 10){anchr = 13;}
							  else if(act[2] > 6){anchr = 14;}else{switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: anchr = 1;break;
					                            case Enum.Diffs.Hard: case Enum.Diffs.Super: if(act[2] > 3){anchr = 1;}else{anchr = 2;}break;}}
					  }
			break;case 1://ガード状態
			if(antime[0] == -1){
				if(hoko == 1 && antime[0] < 7){antime[0] = 7;
					}else{antime[0] = 0;}
				}else if(hoko == 1 && antime[0] < 7){antime[0] = Mathf.Min(antime[0] + 1, 7);
				}else if(hoko ==-1 && antime[0] > 0){antime[0] = Mathf.Max(antime[0] - 1, 0);
				}
			//プレイヤー方向を向かない
			antime[1] = -1;
			if(1 <= antime[0] && antime[0] < 4){anchr = 0;
				if(hoko == 1){anchr += 100;}
			}else if(4 <= antime[0] && antime[0] < 7){anchr = 0;
				if(hoko ==-1){anchr += 100;}
			}else if(act[2] > 3){anchr = 3;
			}else{anchr = 2;}
			break;case 2://ガード解除
			if(antime[0] == -1){
				if(hoko == 1 && antime[0] < 7){antime[0] = 7;
					}else{antime[0] = 0;}
				}else if(hoko == 1 && antime[0] < 7){antime[0] = Mathf.Min(antime[0] + 1, 7);
				}else if(hoko ==-1 && antime[0] > 0){antime[0] = Mathf.Max(antime[0] - 1, 0);
				}
			//プレイヤー方向を向かない
			antime[1] = -1;
			if(1 <= antime[0] && antime[0] < 4){anchr = 0;
				if(hoko == 1){anchr += 100;}
			}else if(4 <= antime[0] && antime[0] < 7){anchr = 0;
				if(hoko ==-1){anchr += 100;}
			}else{anchr = 1;}
			break;case 3: case 5://ボール
			if(hoko == 1){antime[0] = 7;
			}else{antime[0] = 0;}
			antime[1] = -1;
			// The counter runs 12 down to 1 here, so sprites go 4, 5, 6, 7 for 3 frames each:
			// (11-11)/3+4 = 4 and (11-0)/3+4 = 7.
			anchr = (11-((int)act[2]-1))/3 + 4;
			break;case 4: case 6://バウンド
			if(hoko == 1){antime[0] = 7;
			}else{antime[0] = 0;}
			// This is an 18-frame loop showing 8, 9, 10 and then 110 to 108, which are the same
			// sprites mirrored, for 3 frames each. Earlier states leave antime[1] at -1, so each
			// loop starts at 0.
			antime[1] = (antime[1] + 1) % 18;
			if(antime[1] < 9){anchr = antime[1]/3 + 8;
			}else{anchr = (17 - antime[1])/3 + 108;}
			break;case 7://待機
			if(hoko == 1){antime[0] = 7;
			}else{antime[0] = 0;}
			antime[1] = -1;
			// This reverses the curl: 12 gives 11/3+4 = 7, and 1 gives 4.
			anchr = ((int)act[2]-1)/3 + 4;
			break;}
		//グラフィック決定
		if(anchr == -1){enSR.sprite = noneChr;enSR.flipX = false;enSR.flipY = false;
		}else{enSR.sprite = Chr[anchr % 100];enSR.flipX = anchr / 100 % 2 == 1;enSR.flipY = anchr / 200 % 2 == 1;
			// The hundreds digit of anchr mirrors the sprite, and hoko -1 inverts flipX again.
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
		//アニメーション時間[横向き,1アニメあたりのフレーム数]
		antime = new int[2]{-1,-1};
		if(hoko == 1){antime[0] = 7;}
		else{antime[0] = 0;}
		//画像
		switch(Game_WarpJudge.diff){case Enum.Diffs.Easy: case Enum.Diffs.Normal: anchr = 1;break;
		                            // Hard/Super begin in the guard state, so they start on the
		                            // guard sprite 3.
		                            case Enum.Diffs.Hard: case Enum.Diffs.Super: anchr = 3;break;}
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
		// The one-off landing pass uses a downward speed of -pffd, lake forced On and no conveyor
		// or wind. Only position, layer, facing and contact state are copied back, not speeds.
		x=SHB.ret_x;y=SHB.ret_y;layer=SHB.ret_layer;hoko=SHB.ret_hoko;bevel=SHB.ret_bevel;jump=SHB.ret_jump;lake=SHB.ret_lake;conv=SHB.ret_conv;wind=SHB.ret_wind;//戻す
        UpdatePos();
	}
}

/*
 * Drives a ground enemy that hops in place. When either player comes within 72 units horizontally,
 * it charges and then releases a ring of spark projectiles. act[1] holds the state (Wait or Spark)
 * and act[2] its countdown; both the behaviour switch and the sprite switch read them. During the
 * charge the attack type becomes Spark_Front and both guard flags are set; both revert when the
 * sparks fire. Each living frame applies gravity, lake and lift, then resolves motion through
 * SHB.SpHitBG.
 */
using UnityEngine;

public class Game_EnemyCtrl_Chinpoppo : Game_EnemyCtrl {

	//敵ごとの独自処理関数

	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_
	//**以下の関数名、引数、戻り値を定義してオーバーライドしてください**
	protected override void Unique(){
		//"チンポッポ"
		if(time==0){
			cvx = 0.0f;
			cvy = 0.0f;
			act[1] = (int)Enum.EnemyChinpoppoActs.Wait;
			act[2] = 6.0f;
		}

		vx = 0.0f;
		vy = 0.0f;


		//生存時
		if(!die){
			hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);//プレイヤーの左右を向く

			//行動パターン
			switch((Enum.EnemyChinpoppoActs)((int)(act[1]))){
			case Enum.EnemyChinpoppoActs.Wait:
				// The countdown runs only while standing, so time in the air does not count.
				if((int)jump==(int)(Enum.MyJumps.Stand)){
					act[2]--;
					cvx = 0.0f;
					// Starting from 6, the hop fires at 1, one frame before the range check, with
					// upward speed 16.5*0.25 = 4.125.
					if(act[2]%6.0f==1.0f){
						soundM.sePlay(Enum.SE.En_Jump_Lg,0.075f*Title_ButtonCtrl.sevol);
						cvx = 0.0f;
						cvy = 16.5f*pffd;
						jump = Enum.MyJumps.Jump;
					}
					if(act[2]<=0.0f){
						// Distance is measured between the centres of the background hit boxes,
						// both for the current target and for the other player ((target+1)%2).
						if(//プレイヤー・サブプレイヤーのいずれかが範囲内にいたら
							Mathf.Abs(myMC[target].GetPosX()+(myMC[target].GetBGHitX(0)+myMC[target].GetBGHitX(1))/2.0f-(x+(bghitx[0]+bghitx[1])/2.0f))<72.0f	||
		    				Mathf.Abs(myMC[(target+1)%2].GetPosX()+(myMC[(target+1)%2].GetBGHitX(0)+myMC[(target+1)%2].GetBGHitX(1))/2.0f-(x+(bghitx[0]+bghitx[1])/2.0f))<72.0f
						){
							UpdateTarget(Enum.EnemyTargetUpdates.ANear);
							hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);//プレイヤーの左右を向く
							act[1] = (int)Enum.EnemyChinpoppoActs.Spark;
							switch(Game_WarpJudge.diff){
							case Enum.Diffs.Normal:
							case Enum.Diffs.Easy:
								// On Normal and Easy, 96 makes the sparks fire after 58 frames of
								// charging, and the state ends 38 frames later.
								act[2] = 6.0f*16.0f;//ノーマル・イージーはゆっくり
								break;
							case Enum.Diffs.Hard:
							case Enum.Diffs.Super:
								// On Hard and Super, 76 makes the sparks fire after 38 frames, and
								// the early exit at 20 ends the state 18 frames after that.
								act[2] = 76.0f;//ハード・スーパーは速い
								break;
							}
							atnum = Enum.MyDamageNums.Spark_Front;
							guard[0] = true;
							guard[1] = true;
						}
						else{//放電開始出来ないならもう一回次フレームで
							// Out of range: the timer resets to 6, which gives another hop before
							// the next check.
							act[1] = (int)Enum.EnemyChinpoppoActs.Wait;
							act[2] = 6.0f;
						}
					}
				}
				break;
			case Enum.EnemyChinpoppoActs.Spark:
				//溜め
				act[2]--;
				if(act[2]==38.0f){
					soundM.sePlay(Enum.SE.Pl_Spark,0.075f*Title_ButtonCtrl.sevol);
					//スパーク火花
					for(int i=0;i<12;i++){
						// Twelve sparks whose first value runs 0, 4, ..., 44, with 6.25 and 30 as
						// the other settings.
						enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ee_SparkClash,layer,x+obhitx,y+obhity,new GameObject[2],
							new float[]{(i)*4.0f,6.25f,30.0f}
						);
					}
					atnum = Enum.MyDamageNums.Normal_Front;
					guard[0] = false;
					guard[1] = false;
				}
				// Leaving at 0, or at 20 on Hard and Super, resets the timer to 6, so each return
				// to Wait starts with a fresh hop.
				if(			act[2]<=0.0f
					||	((Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super) && act[2]<=20.0f)
				){
					act[1] = (int)Enum.EnemyChinpoppoActs.Wait;
					act[2] = 6.0f;
				}
				break;
			}
			AddGravity(pffl,pffd);



			HitLake();
			OffsetLift();


			vx += cvx;
			vy += cvy;

			SHB.SpHitBG(num,x,y,vx,vy,cvx,cvy,layer,hoko,
				bevel,jump,lake,conv,wind,
				bghitx,bghity,obhitx,obhity,obhitw,obhith,
				borningflag
			);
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


			//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_
			//### スプライトの変更、当たり判定の変更等 ###
			switch((Enum.EnemyChinpoppoActs)((int)(act[1]))){
			case Enum.EnemyChinpoppoActs.Wait:
				if((int)jump==(int)Enum.MyJumps.Stand){
					antime[0] = -1;
					// Hop animation from the countdown with integer division: act 6 gives sprite
					// 1, act 5 and 4 give sprite 0, and act 3, 2 and 1 give sprite 1.
					if(((int)act[2]-2)/2%3==2){
						anchr = 1;
					}
					else if(((int)act[2]-2)/2%3==1){
						anchr = 0;
					}
					else if(((int)act[2]-2)/2%3==0){
						anchr = 1;
					}
				}
				else{
					antime[0] = -1;
					anchr = 2;
				}
				break;
			case Enum.EnemyChinpoppoActs.Spark:
				// The charge alternates sprites 3 and 4 every 2 frames while act[2] is above 46,
				// then shows 5, 6 and 7 in 4-frame bands, and 8 from 34 down.
				antime[0] = (antime[0]+1)%4;
				if(act[2]>46.0f){
					anchr = (antime[0]/2)+3;
				}
				else if(act[2]>42.0f){
					anchr = 5;
				}
				else if(act[2]>38.0f){
					anchr = 6;
				}
				else if(act[2]>34.0f){
					anchr = 7;
				}
				else{
					anchr = 8;
				}
				break;
			}

			//"&100"=都合上、1枚使い回しを可能にする(左右上下反転情報は使わないのでフリー)
			if(anchr==-1){
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else{
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = ((anchr/100)%2==1);
				enSR.flipY = ((anchr/200)%2==1);
				enSR.flipX = enSR.flipX ^ (hoko==-1);
				
			}
			UpdateSpritePos(0.0f,0.0f);
			//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_
		}
		//被破壊時
		else{
			DeadZako();
		}
	}
	protected override void EBUnique(ref int _id,ref Game_FieldCtrl _eb_field,ref int _eb_id,ref Enum.EnemyNums _num,ref GameObject _layer,ref float _x,ref float _y,
		ref GameObject[] _parent,ref float[] _settei,ref Sprite[] _Chr){//敵出現時一回だけ実行される=コンストラクタ代わり

		//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_
		//### 敵パラメータを設定 ###
		pffl = 20.0f;//敵の落下スピード
		pffd = 0.25f;//敵の落下の重さ
		pfsh = new float[]{36.0f,54.0f};//敵の高さ制限

		enhittype = Enum.EnemyHits.Enemy;//プレイヤーに対する敵の襲い方(矢印でも跳ね返るか)
		athittype = Enum.AttackHits.Damage;//敵同士の襲い方(敵が正面を向いている状態で矢印ダメージに対してどうするか)
		atpower = 30;//攻撃力
		atnum = Enum.MyDamageNums.Normal_Front;//攻撃の種類(矢印ダメージに対して発動するリズムチップの種類)
		jumpweight = Enum.EnemyJumpWeights.Light;//ためジャンプ時の跳ね時の吹っ飛びやすさ(ジャンプキャラの跳ね方にかかわる)
		hitbevel = true;//坂の上をこのキャラが通っても大丈夫なら真
		cliff = Enum.EnemyCliffs.None;//このキャラが当たった時プレイヤーどっち向くか

		UpdateHit(-6.0f,0.0f,5.0f,-12.0f,-4.0f,3.0f,0.0f,-4.0f,12.0f,16.0f);


		//(デバッグ用)
		x += 0.0f;
		y += 4.0f;//子機の初期座標

		act = new float[10];//子機の行動に使用(毎フレーム0に戻されるので、この処理を止める場合(==ActUpdate()を実行しない)はvoidi)
		jump = Enum.MyJumps.Stand;//プレイヤーのジャンプ状態
		life = 88;
		hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);//プレイヤーの左右

		sidewall = 0;//'s'の左右に敵のセンサーが入っているか("_"なら入っていない=めりこまない or "*"なら入っている)//子機の行動に使用(毎フレーム0に戻されるので、この処理を止める場合(==ActUpdate()を実行しない)はvoidi)


		Chr = _Chr;//このキャラのスプライト群

		antime = new int[]{-1};

		anchr = 1;
		//"&100"=都合上、1枚使い回しを可能にする(左右上下反転情報は使わないのでフリー)
		if(anchr==-1){
			enSR.sprite = noneChr;
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = ((anchr/100)%2==1);
			enSR.flipY = ((anchr/200)%2==1);
			enSR.flipX = enSR.flipX ^ (hoko==-1);
			
		}

		UpdateSpritePos(0.0f,0.0f);

		enSR.color = new Color(1.0f,1.0f,1.0f,1.0f);
		//めりこみ解除
		SHB.SpHitBG(num,x,y,0,-pffd,0.0f,0.0f,layer,hoko,bevel,jump,Enum.MyLakes.On,
			0,0,bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
		// Copies back only position and state from the spawn-time collision pass, which uses
		// downward speed pffd and lake forced on to clear overlap with terrain.
		x = SHB.ret_x;y = SHB.ret_y;layer = SHB.ret_layer;hoko = SHB.ret_hoko;bevel = SHB.ret_bevel;jump = SHB.ret_jump;lake = SHB.ret_lake;conv = SHB.ret_conv;wind = SHB.ret_wind;
		//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_

		//座標にあったらオブジェクトを移動させておく
		UpdatePos();
	}

}

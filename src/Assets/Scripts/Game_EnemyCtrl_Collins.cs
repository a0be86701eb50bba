/*
 * Drives an enemy that shuttles vertically between its spawn height and a height computed from a
 * row count, pressing on the way down. If _settei[0] is 0 it starts by rising from the spawn
 * point; any other value starts it dropping. _settei[1] is the row count, used with
 * flpFB.GetRootH() to find the other end. Unique cycles Drop, Stand, Rise through act[1], with
 * act[3] as the upper limit and act[4] as the lower. It clamps y to those limits itself and treats
 * the zeroed cvy from the clamp as the signal to change state.
 */
using UnityEngine;

public class Game_EnemyCtrl_Collins : Game_EnemyCtrl {
	
	//敵ごとの独自処理関数

	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_
	//**以下の関数名、引数、戻り値を定義してオーバーライドしてください**
	protected override void Unique(){
		//"コリンズ"
		if(time==0){
			if(act[3]==0.0f){
				cvx = 0.0f;
				cvy = 1.5f;
				act[1] = (int)Enum.EnemyCollinsActs.Rise;
				act[2] = 0.0f;
				// The upper limit is (GetRootH() - 1 - row)*16 - 12, and the lower limit is the
				// spawn y. Example: GetRootH() 20 and row 5 give 14*16-12 = 212. act[4] is read
				// here before it is overwritten with y.
				act[3] = (flpFB.GetRootH()-2-1-act[4]+1.0f+1.0f)*16.0f-12.0f;//上接地
				act[4] = y;
			}
			else{
				cvx = 0.0f;
				cvy = -1.5f*3.0f;//体当たりする時は高速
				act[1] = (int)Enum.EnemyCollinsActs.Drop;
				act[2] = 0.0f;
				// The lower limit is (GetRootH() - 2 - row)*16 + 12; for 20 and 5 that gives
				// 13*16+12 = 220. The upper limit is the spawn y.
				act[4] = (flpFB.GetRootH()-2-1-act[4]+1.0f)*16.0f+12.0f;//下接地
				act[3] = y;

				// While falling, the enemy attacks with power 45 and Press. Landing restores 30
				// and Normal_Front.
				atpower = 45;
				atnum = Enum.MyDamageNums.Press;
			}
		}

		vx = 0.0f;
		vy = 0.0f;


		//生存時
		if(!die){
			//行動パターン
			switch((Enum.EnemyCollinsActs)((int)(act[1]))){
			case Enum.EnemyCollinsActs.Drop:
				// The clamp below zeroes cvy on arrival, so the landing step runs on the following
				// frame.
				if(cvy==0.0f){
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Normal:
					case Enum.Diffs.Easy:
						//着地音をならす
						soundM.sePlay(Enum.SE.En_Stand_Hv,0.075f*Title_ButtonCtrl.sevol);
						break;
					case Enum.Diffs.Hard:
					case Enum.Diffs.Super:
						//衝撃波
						soundM.sePlay(Enum.SE.En_Quake,0.075f*Title_ButtonCtrl.sevol);
						// Two shock waves, one to each side, with speeds -4.25 and 4.25, spawned 4
						// units below the hit-box offset.
						for(int i=-1;i<2;i+=2){
							enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ee_ShockWave,layer,x+obhitx,y+obhity-12.0f+8.0f,new GameObject[2],
								new float[]{i*4.25f,30.0f}
							);
						}
						break;
					}
					act[1] = (int)Enum.EnemyCollinsActs.Stand;
					act[2] = 30.0f;


					atpower = 30;
					atnum = Enum.MyDamageNums.Normal_Front;


					// Setting antime[0] to 3 shows the transition sprite for 3 frames after each
					// state change, because the counter drops after the sprite is picked.
					antime[0] = 3;
				}
				break;
			case Enum.EnemyCollinsActs.Stand:
				act[2]--;
				if(act[2]<=0.0f){
					cvy = 1.5f;
					act[1] = (int)Enum.EnemyCollinsActs.Rise;
					act[2] = 0.0f;

					antime[0] = 3;
				}
				break;
			case Enum.EnemyCollinsActs.Rise:
				if(cvy==0.0f){
					cvy = -1.5f*3.0f;//体当たりする時は高速
					act[1] = (int)Enum.EnemyCollinsActs.Drop;
					act[2] = 0.0f;

					atpower = 45;
					atnum = Enum.MyDamageNums.Press;

					antime[0] = 3;
				}
				break;
			}
			HitLake();


			// There is no background collision. vx and vy equal cvx and cvy, so Drop moves 4.5
			// units down and Rise 1.5 units up per frame.
			vx += cvx;
			vy += cvy;

			x += vx;
			y += vy;

			//yが超えない処理
			switch((Enum.EnemyCollinsActs)((int)(act[1]))){
			case Enum.EnemyCollinsActs.Drop:
				if(y<=act[4]){//下方向チェック
					y = act[4];
					vy = 0.0f;
					cvy = 0.0f;
				}
				break;
			case Enum.EnemyCollinsActs.Rise:
				if(y>=act[3]){//上方向チェック
					y = act[3];
					vy = 0.0f;
					cvy = 0.0f;
				}
				break;
			}

			//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_
			//### スプライトの変更、当たり判定の変更等 ###
			switch((Enum.EnemyCollinsActs)((int)(act[1]))){
			// Drop shows 1 during the transition, then 2. Stand shows 3 or 4 by difficulty, then
			// 2. Rise shows 1, then 0.
			case Enum.EnemyCollinsActs.Drop:
				if(antime[0]>0){anchr = 1;}else{anchr = 2;}
				break;
			case Enum.EnemyCollinsActs.Stand:
				if(antime[0]>0){
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Normal:
					case Enum.Diffs.Easy:
						anchr = 3;
						break;
					case Enum.Diffs.Hard:
					case Enum.Diffs.Super:
						anchr = 4;
						break;
					}
				}
				else{anchr = 2;}
				break;
			case Enum.EnemyCollinsActs.Rise:
				if(antime[0]>0){anchr = 1;}else{anchr = 0;}
				break;
			}

			antime[0] = Mathf.Max(antime[0]-1,0);

			//"&100"=都合上、1枚使い回しを可能にする(左右上下反転情報は使わないのでフリー)
			if(anchr==-1){
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else{
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100%2==1);
				enSR.flipY = (anchr/200%2==1);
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
		athittype = Enum.AttackHits.Guard;//敵同士の襲い方(敵が正面を向いている状態で矢印ダメージに対してどうするか)
		atpower = 30;//攻撃力
		atnum = Enum.MyDamageNums.Normal_Front;//攻撃の種類(矢印ダメージに対して発動するリズムチップの種類)
		jumpweight = Enum.EnemyJumpWeights.Heavy;//ためジャンプ時の跳ね時の吹っ飛びやすさ(ジャンプキャラの跳ね方にかかわる)
		hitbevel = false;//坂の上をこのキャラが通っても大丈夫なら真
		cliff = Enum.EnemyCliffs.None;//このキャラが当たった時プレイヤーどっち向くか

		UpdateHit(-1.0f,0.0f,0.0f,-1.0f,0.0f,0.0f,0.0f,0.0f,20.0f,24.0f);


		//(デバッグ用)
		if(_settei[0]==0.0f){
			// The spawn point shifts 4 units up for a rising start and 4 down for a dropping
			// start; the multiplied term is 0.
			x += 0.0f;
			y += 0.0f*32.0f/4.0f+4.0f;
		}
		else{
			x += 0.0f;
			y -= 0.0f*32.0f/4.0f+4.0f;
		}

		act = new float[]{0.0f,0.0f,0.0f,_settei[0],_settei[1],0.0f,0.0f,0.0f,0.0f,0.0f};//子機の行動に使用(毎フレーム0に戻されるので、この処理を止める場合(==ActUpdate()を実行しない)はvoidi)
		jump = Enum.MyJumps.Stand;//プレイヤーのジャンプ状態
		life = 28;
		hoko = 1;//プレイヤーの左右

		sidewall = 0;//'s'の左右に敵のセンサーが入っているか("_"なら入っていない=めりこまない or "*"なら入っている)//子機の行動に使用(毎フレーム0に戻されるので、この処理を止める場合(==ActUpdate()を実行しない)はvoidi)


		Chr = _Chr;//このキャラのスプライト群

		// antime starts at 0, so no transition sprite shows before the first state change.
		antime = new int[1];

		if(_settei[0]==0.0f){
			anchr = 2;
		}
		else{
			anchr = 0;
		}
		//"&100"=都合上、1枚使い回しを可能にする(左右上下反転情報は使わないのでフリー)
		if(anchr==-1){
			enSR.sprite = noneChr;
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100%2==1);
			enSR.flipY = (anchr/200%2==1);
			enSR.flipX = enSR.flipX ^ (hoko==-1);
			
		}

		UpdateSpritePos(0.0f,0.0f);

		enSR.color = new Color(1.0f,1.0f,1.0f,1.0f);
		//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_

		//座標にあったらオブジェクトを移動させておく
		UpdatePos();
	}

}

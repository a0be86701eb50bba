/*
 * Drives an emitter that draws noneChr and alternates between waiting and spraying Ee_BurnerE
 * projectiles in one of four directions. EBUnique copies the spawn settings into act and shifts
 * the emitter toward its firing direction. Unique is a two-state machine: act[1] holds the state
 * and act[2] the countdown. The element kind chooses the sound and is passed on to every
 * projectile.
 */
using UnityEngine;

public class Game_EnemyCtrl_Burner : Game_EnemyCtrl {

	//敵ごとの独自処理関数

	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_
	//**以下の関数名、引数、戻り値を定義してオーバーライドしてください**
	protected override void Unique(){
		//"バーナー"
		if(time==0){
			act[1] = (int)Enum.EnemyBurnerActs.Wait;
			// Starting at 1, the first decrement reaches 0, so the first burst begins on the first
			// living frame.
			act[2] = 1.0f;
		}

		vx = 0.0f;
		vy = 0.0f;


		//生存時
		if(!die){
			switch((Enum.EnemyBurnerActs)((int)(act[1]))){
			case Enum.EnemyBurnerActs.Wait:
				act[2]--;
				if(act[2]<=0.0f){
					switch((Enum.EnemyBurnerNums)((int)(act[0]))){
					case Enum.EnemyBurnerNums.Fire:
					soundM.sePlay(Enum.SE.En_Fire,0.075f*Title_ButtonCtrl.sevol);
					break;
					case Enum.EnemyBurnerNums.Spark:
					soundM.sePlay(Enum.SE.Pl_Spark,0.075f*Title_ButtonCtrl.sevol);
					break;
					case Enum.EnemyBurnerNums.Ice:
					soundM.sePlay(Enum.SE.En_Ice,0.075f*Title_ButtonCtrl.sevol);
					break;
					}
					act[1] = (int)Enum.EnemyBurnerActs.Shot;
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Normal:
					case Enum.Diffs.Easy:
						// This value sets how long the Shot state lasts. From 97, spawns fall on
						// 96, 90, ..., 0, for 17 projectiles in all; from 193 there are 33.
						act[2] = 97.0f;//ノーマル・イージーはリープフレッグくらいの休憩(後で思い直して長くした)
						break;
					case Enum.Diffs.Hard:
					case Enum.Diffs.Super:
						act[2] = 193.0f;//ハード・スーパーは2倍の休憩
						break;
					}
				}
				break;
			case Enum.EnemyBurnerActs.Shot:
				act[2]--;
				// One projectile every 6 frames. The first value is 0, 12, 24 or 36 for Right, Up,
				// Left, Down, followed by act[4]/8, the element kind and 30.
				if(act[2]%6.0f==0.0f){
					switch((Enum.EnemyMissileCannonHokos)((int)(act[3]))){
					case Enum.EnemyMissileCannonHokos.Up:
						enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ee_BurnerE,layer,x+obhitx,y+obhity,new GameObject[2],
							new float[]{1.0f*48.0f/4.0f,(act[4]/8.0f),act[0],30.0f}
						);
						break;
					case Enum.EnemyMissileCannonHokos.Down:
						enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ee_BurnerE,layer,x+obhitx,y+obhity,new GameObject[2],
							new float[]{3.0f*48.0f/4.0f,(act[4]/8.0f),act[0],30.0f}
						);
						break;
					case Enum.EnemyMissileCannonHokos.Right:
						enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ee_BurnerE,layer,x+obhitx,y+obhity,new GameObject[2],
							new float[]{0.0f*48.0f/4.0f,(act[4]/8.0f),act[0],30.0f}
						);
						break;
					case Enum.EnemyMissileCannonHokos.Left:
						enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ee_BurnerE,layer,x+obhitx,y+obhity,new GameObject[2],
							new float[]{2.0f*48.0f/4.0f,(act[4]/8.0f),act[0],30.0f}
						);
						break;
					}
				}
				if(act[2]<=0.0f){
					act[1] = (int)Enum.EnemyBurnerActs.Wait;
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Normal:
					case Enum.Diffs.Easy:
						// Random.Range with ints excludes the upper bound, so the wait is 134..179
						// frames here and 89..133 on Hard and Super.
						act[2] = Random.Range(135,181)-1;
						break;
					case Enum.Diffs.Hard:
					case Enum.Diffs.Super:
						act[2] = Random.Range(90,135)-1;
						break;
					}
				}
				break;
			}

			// The body moves by cvx and cvy directly; there is no SpHitBG pass, so terrain does
			// not stop it.
			vx += cvx;
			vy += cvy;

			x += vx;
			y += vy;


			//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_
			//### スプライトの変更、当たり判定の変更等 ###
			anchr = -1;

			//"&100"=都合上、1枚使い回しを可能にする(左右上下反転情報は使わないのでフリー)
			if(anchr==-1){
				// anchr was just set to -1, so the emitter shows noneChr on every living frame.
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

		enhittype = Enum.EnemyHits.None;//プレイヤーに対する敵の襲い方(矢印でも跳ね返るか)
		athittype = Enum.AttackHits.None;//敵同士の襲い方(敵が正面を向いている状態で矢印ダメージに対してどうするか)
		atpower = 30;//攻撃力
		atnum = Enum.MyDamageNums.Normal_Front;//攻撃の種類(矢印ダメージに対して発動するリズムチップの種類)
		jumpweight = Enum.EnemyJumpWeights.VLight;//ためジャンプ時の跳ね時の吹っ飛びやすさ(ジャンプキャラの跳ね方にかかわる)
		hitbevel = false;//坂の上をこのキャラが通っても大丈夫なら真
		cliff = Enum.EnemyCliffs.None;//このキャラが当たった時プレイヤーどっち向くか

		UpdateHit(-1.0f,0.0f,0.0f,-1.0f,0.0f,0.0f,0.0f,0.0f,2.0f,2.0f);
		enBC.enabled = false;

		// The spawn point moves 11 units along the firing direction. Every projectile, spawned at
		// the hit-box offset, starts from there.
		switch((Enum.EnemyMissileCannonHokos)((int)(_settei[1]))){
		case Enum.EnemyMissileCannonHokos.Up:
			x += 0.0f;
			y += 11.0f;
			break;
		case Enum.EnemyMissileCannonHokos.Down:
			x += 0.0f;
			y -= 11.0f;
			break;
		case Enum.EnemyMissileCannonHokos.Right:
			x += 11.0f;
			y += 0.0f;
			break;
		case Enum.EnemyMissileCannonHokos.Left:
			x -= 11.0f;
			y += 0.0f;
			break;
		}//(デバッグ用)

		// act layout: [0] element kind, [1] state, [2] timer, [3] direction, [4] a value passed to
		// projectiles divided by 8.
		act = new float[]{_settei[0],0,0,_settei[1],_settei[2],0,0,0,0,0};//子機の行動に使用(毎フレーム0に戻されるので、この処理を止める場合(==ActUpdate()を実行しない)はvoidi)
		jump = Enum.MyJumps.Stand;//プレイヤーのジャンプ状態
		life = 28;
		hoko = 1;//プレイヤーの左右

		sidewall = 0;//'s'の左右に敵のセンサーが入っているか("_"なら入っていない=めりこまない or "*"なら入っている)//子機の行動に使用(毎フレーム0に戻されるので、この処理を止める場合(==ActUpdate()を実行しない)はvoidi)


		Chr = _Chr;//このキャラのスプライト群

		antime = new int[]{-1};

		anchr = -1;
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
		//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_

		//座標にあったらオブジェクトを移動させておく
		UpdatePos();
	}

}

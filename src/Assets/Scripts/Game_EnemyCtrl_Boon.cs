/*
 * Drives a flying enemy that moves toward the target player along one of 48 fixed directions.
 * EBUnique sets its stats once at spawn. Every living frame, Unique recomputes the heading, scales
 * it by difficulty into cvx and cvy, applies lake and wind, and resolves movement through
 * SHB.SpHitBG, copying the ret_ fields back. A 16-step counter loops the animation. A destroyed
 * enemy is handed to DeadZako.
 */
using UnityEngine;

public class Game_EnemyCtrl_Boon : Game_EnemyCtrl {

	//敵ごとの独自処理関数

	//_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_
	//**以下の関数名、引数、戻り値を定義してオーバーライドしてください**
	protected override void Unique(){
		//"ブーン"
		if(time==0){
			cvx = 0.0f;
			cvy = 0.0f;
		}

		vx = 0.0f;
		vy = 0.0f;


		//生存時
		if(!die){
			//回転
			int anrot = Mathf.RoundToInt(Mathf.Atan2(myMC[target].GetPosY()-y,myMC[target].GetPosX()-x)/Mathf.PI*24.0f);
			// Atan2 gives -π..π, and dividing by π then multiplying by 24 maps that to -24..24,
			// rounded to whole steps. Negatives get +48, so the step is 0..47 in 7.5-degree units.
			// Example: a target straight above gives π/2, step 12, so cvx is 0 and cvy is 1 before
			// scaling.
			if(anrot<0){
				anrot += 48;
			}
			cvx = Mathf.Cos(anrot/24.0f*Mathf.PI);
			cvy = Mathf.Sin(anrot/24.0f*Mathf.PI);
			//難度変化
			switch(Game_WarpJudge.diff){
			case Enum.Diffs.Normal:
			case Enum.Diffs.Easy:
				cvx *= 1.25f;//ノーマル・イージーはゆっくり
				cvy *= 1.25f;
				break;
			case Enum.Diffs.Hard:
			case Enum.Diffs.Super:
				cvx *= 1.5f;//ハード・スーパーは速い
				cvy *= 1.5f;
				break;
			}
			// Mathf.Sign returns 1 for 0, so a target straight above or below leaves the enemy
			// facing right.
			hoko = (int)Mathf.Sign(cvx);//左右を向く


			//当たり判定外処理
			HitLake();//湖底処理
			HitWind();//風速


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
			antime[0] = (antime[0]+1)%(4*4);
			// antime starts at -1, so the first frame is 0. The counter then loops 0..15, and each
			// of the 8 sprites shows for 2 frames.
			anchr = antime[0]/2;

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
		hitbevel = false;//坂の上をこのキャラが通っても大丈夫なら真
		cliff = Enum.EnemyCliffs.None;//このキャラが当たった時プレイヤーどっち向くか

		UpdateHit(-8.0f,0.0f,7.0f,-16.0f,-2.0f,11.0f,0.0f,-2.0f,16.0f,28.0f);


		//(デバッグ用)
		x += 0.0f;
		y += 2.0f;//子機の初期座標

		act = new float[10];//子機の行動に使用(毎フレーム0に戻されるので、この処理を止める場合(==ActUpdate()を実行しない)はvoidi)
		jump = Enum.MyJumps.Jump;//プレイヤーのジャンプ状態
		life = 88;
		hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);//プレイヤーの左右

		sidewall = 0;//'s'の左右に敵のセンサーが入っているか("_"なら入っていない=めりこまない or "*"なら入っている)//子機の行動に使用(毎フレーム0に戻されるので、この処理を止める場合(==ActUpdate()を実行しない)はvoidi)


		Chr = _Chr;//このキャラのスプライト群

		antime = new int[]{-1};

		anchr = 0;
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

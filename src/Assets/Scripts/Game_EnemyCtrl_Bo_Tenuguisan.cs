/*
 * A boss enemy runs as a frame-by-frame state machine. act[1] holds the current action and act[2]
 * counts down that action's frames. Each frame, Unique runs the action logic first, then gravity
 * and field effects, then the SHB background pass, whose results overwrite position, velocity,
 * facing and jump state. A second switch then picks the sprite code anchr from the updated state.
 * EBUnique sets up physics, hitbox, life and the first sprite, registers the boss, and settles the
 * spawn position through SHB once. After die is set, only DeadBoss runs.
 */
using UnityEngine;

public class Game_EnemyCtrl_Bo_Tenuguisan : Game_EnemyCtrl {
	//===== 切り替え処理系 =====
	protected override void Unique(){
		// On the first frame the boss starts in Wait with a 20-frame countdown and no carried
		// velocity.
		if(time==0){
			//初期化
			cvx = 0;
			cvy = 0;
			act[ 1] = (int)Enum.EnemyBoTenuguisanActs.Wait;
			act[ 2] = 20;
		}
		// vx and vy are rebuilt every frame from the field effects and cvx/cvy, so only cvx/cvy
		// carry motion between frames.
		vx = 0;
		vy = 0;

		//----プレイ中のみ反応
		if(!die){
			//行動パターンで分岐
			switch((Enum.EnemyBoTenuguisanActs)act[ 1]){
			case Enum.EnemyBoTenuguisanActs.Wait:
				//予備動作＆硬直
				//---切替処理
				act[2]--;
				// Facing is hoko, which is 1 or -1 because Mathf.Sign returns 1 for zero.
				hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
				if(act[2]<=0){
					int rnd;
					// Random.Range on ints excludes the maximum. Easy/Normal roll 1..9, which
					// reaches only Jump (1-3), SpreadShot (4-5), StraightShot (6-7) and
					// JumpingShot (8-9). Other difficulties roll 0..12, so Jump takes 4 of 13
					// outcomes, RollTowel takes 10-11 and Dash takes only 12.
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Easy:
					case Enum.Diffs.Normal:
						rnd = Random.Range(1, 10);
						break;
					default:
						rnd = Random.Range(0, 13);
						break;
					}
					UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
					if(rnd<4){
						act[1] = (int)Enum.EnemyBoTenuguisanActs.Jump;
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							act[2] = 7;
							break;
						default:
							// The result is 7, 13 or 19, giving one, two or three jumps. For 13, a
							// jump starts when the counter reaches 10, and another when it reaches
							// 4 after landing.
							act[2] = Random.Range(1, 4)*6+1;
							break;
						}
					}else if(rnd<6){
						act[1] = (int)Enum.EnemyBoTenuguisanActs.SpreadShot;
						act[2] = 36;
					}else if(rnd<8){
						act[1] = (int)Enum.EnemyBoTenuguisanActs.StraightShot;
						act[2] = 36;
					}else if(rnd<10){
						act[1] = (int)Enum.EnemyBoTenuguisanActs.JumpingShot;
						act[2] = 6;
					}else if(rnd<12){
						act[1] = (int)Enum.EnemyBoTenuguisanActs.RollTowel;
						act[2] = 96;
						if(Game_WarpJudge.diff==Enum.Diffs.Hard||Game_WarpJudge.diff==Enum.Diffs.Super){
							act[2] -= 16;
						}
					}else{
						soundM.sePlay(Enum.SE.En_Charge,0.075f*Title_ButtonCtrl.sevol);
						act[1] = (int)Enum.EnemyBoTenuguisanActs.Dash;
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							act[2] = 70;
							break;
						default:
							act[2] = 55;
							break;
						}
					}
				}
				break;
			case Enum.EnemyBoTenuguisanActs.Jump:
				//ジャンプ
				//---切替処理
				if(jump==Enum.MyJumps.Stand){
					act[2]--;
					pffl = 20;
					cvx = 0;
					hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
					if(act[2]%6==4){
						soundM.sePlay(Enum.SE.En_Jump_Lg,0.075f*Title_ButtonCtrl.sevol);
						pffl = 29;//jumpstartが1つ進んでいるので
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							// The landing column is random from 3 to width-3 inclusive (+1 because
							// the maximum is excluded), times 16 for pixels. The divisor is always
							// twice the launch multiplier on cvy: 57 with 28.5, or 45 with 22.5 on
							// harder settings.
							cvx = (Random.Range(3, (flpFB.GetRootW()-3)+1)*16 - x)/57;
							cvy = 28.5f*pffd;
							break;
						default:
							int rnd = Random.Range(0, 2);
							cvx = (Random.Range(3, (flpFB.GetRootW()-3)+1)*16 - x)/(rnd*12+45);
							cvy = (rnd*6+22.5f)*pffd;
							break;
						}
						jump = Enum.MyJumps.Jump;
					}
					if(act[2]<=0){
						act[1] = (int)Enum.EnemyBoTenuguisanActs.Wait;
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							act[2] = 20;
							break;
						default:
							act[2] = 10;
							break;
						}
					}
				}
				break;
			case Enum.EnemyBoTenuguisanActs.SpreadShot:
				//拡散射撃
				//---切替処理
				act[2]--;
				// Starting from 36, this fires on the 12th frame. It launches 10 towels: the first
				// value steps 0,6,12,18,24 (a direction in 48ths of a turn, as in JumpingShot), in
				// two speed rows per j.
				if(act[2]==24){
					soundM.sePlay(Enum.SE.Pl_Yoyo,0.075f*Title_ButtonCtrl.sevol);
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Easy:
					case Enum.Diffs.Normal:
						for(int j = 0;j<2;j++){
							for(int k = 0;k<5;k++){
								enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_TowelS, layer, x+obhitx+hoko*22, y+obhity+6, new GameObject[]{null, null}, new float[]{k*6, j*1+4.25f, 30});
							}
						}
						break;
					default:
						for(int j = 0;j<2;j++){
							for(int k = 0;k<5;k++){
								enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_TowelS, layer, x+obhitx+hoko*22, y+obhity+6, new GameObject[]{null, null}, new float[]{k*6, j*1.25f+5, 30});
							}
						}
						break;
					}
				}else if(act[2]<=0){
					act[1] = (int)Enum.EnemyBoTenuguisanActs.Wait;
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Easy:
					case Enum.Diffs.Normal:
						act[2] = 35;
						break;
					default:
						act[2] = 20;
						break;
					}
				}
				break;
			case Enum.EnemyBoTenuguisanActs.StraightShot:
				//直線射撃
				//---切替処理
				if(act[2]==24){
					if(jump==Enum.MyJumps.Stand){
						soundM.sePlay(Enum.SE.Pl_Yoyo,0.075f*Title_ButtonCtrl.sevol);
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							for(int j = 0;j<3;j++){
								// (1-hoko)*12 gives 0 when facing right and 24 (a half turn) when
								// facing left. The three rows sit at -8, +8 and +24 from the hit
								// origin.
								enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_TowelS, layer, x+obhitx+hoko*22, y+obhity+j*16-8, new GameObject[]{null, null}, new float[]{(1-hoko)*12, 4.75f, 30});
							}
							break;
						default:
							for(int j = 0;j<2;j++){
								for(int k = 0;k<3;k++){
									enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_TowelS, layer, x+obhitx+hoko*22, y+obhity+k*16-8, new GameObject[]{null, null}, new float[]{(1-hoko)*12, j*2+4, 30});
								}
							}
							break;
						}
						act[2]--;
					}
				}else{
					act[2]--;
					if(act[2]==24){
						soundM.sePlay(Enum.SE.En_Jump_Lg,0.075f*Title_ButtonCtrl.sevol);
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							cvy = 18.5f*pffd;
							break;
						default:
							cvy = 10.5f*pffd;
							break;
						}
						jump = Enum.MyJumps.Jump;
					}
				}
				if(act[2]<=0){
					act[1] = (int)Enum.EnemyBoTenuguisanActs.Wait;
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Easy:
					case Enum.Diffs.Normal:
						act[2] = 20;
						break;
					default:
						act[2] = 10;
						break;
					}
				}
				break;
			case Enum.EnemyBoTenuguisanActs.JumpingShot:
				//ジャンプ射撃
				//---切替処理
				if(jump==Enum.MyJumps.Stand){
					// Starting at 6, the jump triggers at 4. After landing the counter runs 3..0,
					// so there is exactly one jump.
					act[2]--;
					cvx = 0;
					hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
					if(act[2]%6==4){
						soundM.sePlay(Enum.SE.En_Jump_Lg,0.075f*Title_ButtonCtrl.sevol);
						cvy = 28.5f*pffd;
						jump = Enum.MyJumps.Jump;
					}
					if(act[2]<=0){
						act[1] = (int)Enum.EnemyBoTenuguisanActs.Wait;
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							act[2] = 20;
							break;
						default:
							act[2] = 10;
							break;
						}
					}
				}else if(cvy==-0.5f*pffd){
					soundM.sePlay(Enum.SE.Pl_Yoyo,0.075f*Title_ButtonCtrl.sevol);
					// atan2 divided by PI times 24 gives the angle to the target in 48ths of a
					// turn. Negative values are folded into 0..47.
					int rad = Mathf.RoundToInt(Mathf.Atan2(myMC[target].GetPosY()-2-(y+obhity+4), myMC[target].GetPosX()-(x+obhitx+hoko*22))/Mathf.PI*24);
					if(rad<0){rad+=48;}
					// Aims are clamped to the facing half. Facing right, 12..23 becomes 11 and
					// 24..36 becomes 37. Facing left, up to 12 becomes 13 and 36 or more becomes
					// 35. A target straight behind at 24 while facing right gives 37.
					if(hoko==1){
						if(12<=rad&&rad<24){
							rad = 11;
						}else if(24<=rad&&rad<=36){
							rad = 37;
						}
					}else{
						if(rad<=12){
							rad = 13;
						}else if(36<=rad){
							rad = 35;
						}
					}
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Easy:
					case Enum.Diffs.Normal:
						for(int j = 0;j<2;j++){
							enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_TowelS, layer, x+obhitx+hoko*22, y+obhity+4, new GameObject[]{null, null}, new float[]{rad, j*1+5.25f, 30});
						}
						break;
					default:
						for(int j = 0;j<2;j++){
							enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_TowelS, layer, x+obhitx+hoko*22, y+obhity+4, new GameObject[]{null, null}, new float[]{rad, j*1.5f+5.5f, 30});
						}
						break;
					}
				}
				break;
			case Enum.EnemyBoTenuguisanActs.RollTowel:
				//タオル回し
				//---切替処理
				act[2]--;
				// The towel spawns at 64. That is after 32 frames from 96, or 16 frames from 80 on
				// Hard/Super. Both spawned objects get this boss as parent.
				if(act[2]==48+16){
					soundM.sePlay(Enum.SE.En_Tongue,0.075f*Title_ButtonCtrl.sevol);
					enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Near, layer, x+obhitx, y+obhity+2, new GameObject[]{gameObject, null}, new float[]{0});
					enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_TowelN, layer, x+obhitx+hoko*24, y+obhity+2, new GameObject[]{gameObject, null}, new float[]{0});
				}else if(act[2]<=0){
					act[1] = (int)Enum.EnemyBoTenuguisanActs.Wait;
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Easy:
					case Enum.Diffs.Normal:
						act[2] = 35;
						break;
					default:
						act[2] = 20;
						break;
					}
				}
				break;
			case Enum.EnemyBoTenuguisanActs.Dash:
				//突進
				//---切替処理
				if(act[2]==24+1){
					if(cvx==0){
						act[2]--;
						guard[ 0] = false;
						guard[ 1] = false;
						atpower = 30;
					}
				}else{
					act[2]--;
					if(act[2]==24+1){
						soundM.sePlay(Enum.SE.En_Dash,0.075f*Title_ButtonCtrl.sevol);
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							cvx = hoko*6.25f;
							break;
						default:
							cvx = hoko*8;
							break;
						}
						guard[ 0] = true;
						guard[ 1] = true;
						atpower = 45;
					}
				}
				if(act[2]<=0){
					act[1] = (int)Enum.EnemyBoTenuguisanActs.Wait;
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Easy:
					case Enum.Diffs.Normal:
						act[2] = 20;
						break;
					default:
						act[2] = 10;
						break;
					}
				}
				break;
			}

			// 重力・移動床
			AddGravity(pffl, pffd);
			HitLake();
			HitConv();
			HitWind();
			OffsetLift();
			vx += cvx;
			vy += cvy;

			// 背景判定（必須更新箇所）
			SHB.SpHitBG(num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
			x = SHB.ret_x;
			y = SHB.ret_y;
			vx = SHB.ret_vx;
			vy = SHB.ret_vy;
			cvx = SHB.ret_cvx;
			cvy = SHB.ret_cvy;
			layer = SHB.ret_layer;
			hoko = SHB.ret_hoko;
			bevel= SHB.ret_bevel;
			jump = SHB.ret_jump;
			lake = SHB.ret_lake;
			conv = SHB.ret_conv;
			wind = SHB.ret_wind;

			//行動パターンで分岐
			switch((Enum.EnemyBoTenuguisanActs)act[ 1]){
			case Enum.EnemyBoTenuguisanActs.Wait:
				//予備動作＆硬直
				//---見た目
				if(antime[ 0]==-1){
					if(hoko==1 && antime[ 0]<7){
						antime[ 0] = 7;
					}else{
						antime[ 0] = 0;
					}
				}else if(hoko==1 && antime[ 0]<7){
					antime[ 0] = Mathf.Min(antime[ 0]+1, 7);
				}else if(hoko==-1 && antime[ 0]>0){
					antime[ 0] = Mathf.Max(antime[ 0]-1, 0);
				}
				antime[ 1] = 9;
				if(1<=antime[ 0] && antime[ 0]<4){
					anchr = 2;
					if(hoko==1){
						anchr = anchr+100;
					}
				}else if(4<=antime[ 0] && antime[ 0]<7){
					anchr = 2;
					if(hoko==-1){
						anchr = anchr+100;
					}
				}else{
					anchr = 1;
				}
				break;
			case Enum.EnemyBoTenuguisanActs.Jump:
				//ジャンプ
				//---見た目
				if(hoko==1){
					antime[ 0] = 7;
				}else{
					antime[ 0] = 0;
				}
				// While rising, antime[1] counts from 9 down to 6: sprite 3 for three frames, then
				// 4. While falling it continues down to 0: sprite 3 while above 3, then 5.
				if(jump==Enum.MyJumps.Stand){
					antime[ 1] = 9;
					anchr = 6;
				}else if(cvy>=0){
					if(antime[ 1]>6){
						anchr = 3;
					}else{
						anchr = 4;
					}
					antime[ 1] = Mathf.Max(antime[ 1]-1, 6);
				}else{
					if(antime[ 1]>3){
						anchr = 3;
					}else{
						anchr = 5;
					}
					antime[ 1] = Mathf.Max(antime[ 1]-1, 0);
				}
				break;
			case Enum.EnemyBoTenuguisanActs.SpreadShot:
				//拡散射撃
			case Enum.EnemyBoTenuguisanActs.StraightShot:
				//直線射撃
				//---見た目
				if(hoko==1){
					antime[ 0] = 7;
				}else{
					antime[ 0] = 0;
				}
				antime[ 1] = 9;
				// Sprite 7 shows before the fire frame or while airborne, sprite 8 for the four
				// frames 24..21, and sprite 9 after that.
				if(act[2]>24 || jump==Enum.MyJumps.Jump){
					anchr = 7;
				}else if(act[2]>20){
					anchr = 8;
				}else{
					anchr = 9;
				}
				break;
			case Enum.EnemyBoTenuguisanActs.JumpingShot:
				//ジャンプ射撃
				//---見た目
				if(hoko==1){
					antime[ 0] = 7;
				}else{
					antime[ 0] = 0;
				}
				antime[ 1] = 9;
				if(jump==Enum.MyJumps.Stand){
					anchr = 6;
				}else if(cvy>-0.5f*pffd){
					anchr = 7;
				}else if(cvy>-4.5f*pffd){
					anchr = 10;
				}else{
					anchr = 11;
				}
				break;
			case Enum.EnemyBoTenuguisanActs.RollTowel:
				//タオル回し
				//---見た目
				if(hoko==1){
					antime[ 0] = 7;
				}else{
					antime[ 0] = 0;
				}
				antime[ 1] = 9;
				// Sprite 7 shows above 68, sprite 8 for 68..65, sprite 9 through the towel phase
				// down to 17, and sprite 7 for the last 16 frames.
				if(act[2]>64+4){
					anchr = 7;
				}else if(act[2]>64){
					anchr = 8;
				}else if(act[2]>16){
					anchr = 9;
				}else{
					anchr = 7;
				}
				break;
			case Enum.EnemyBoTenuguisanActs.Dash:
				//突進
				//---見た目
				if(hoko==1){
					antime[ 0] = 7;
				}else{
					antime[ 0] = 0;
				}
				antime[ 1] = 9;
				// Sprite 6 shows during the wind-up, sprite 12 while held at 25 mid-dash, sprite 6
				// during 24..7, and sprite 1 for the final 6 frames.
				if(act[2]>24+1){
					anchr = 6;
				}else if(act[2]>24){
					anchr = 12;
				}else if(act[2]>6){
					anchr = 6;
				}else{
					anchr = 1;
				}
				break;
			}

			// 表示反映
			if(anchr==-1){
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			}else{
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100%2==1);
				enSR.flipY = (anchr/200%2==1);
				enSR.flipX = enSR.flipX ^ (hoko==-1);
			}
			UpdateSpritePos(0, 0);
		}else{
			DeadBoss();
		}
	}

	//===== 出現処理系 =====
	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr){
		//----各敵毎の初期設定
		// 重力値
		pffl = 20f;
		pffd = 0.25f;
		pfsh = new float[]{36f, 54f};
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.Damage;
		atpower = 30;
		atnum = Enum.MyDamageNums.Normal_Front;
		// ジャンプで上から倒せる
		jumpweight = Enum.EnemyJumpWeights.Light;
		// スロープ壁判定有り
		// 地形で折り返さない
		// 崖で折り返さない
		hitbevel = true;
		cliff = Enum.EnemyCliffs.None;
		UpdateHit(-8, 0, 7, -16, 0, 15, 0, 0, 16, 32);
		x = x+0;
		y = y+8;

		//----初期設定
		act = new float[10];
		jump = Enum.MyJumps.Stand;
		if(Game_WarpJudge.stage==Enum.StageZS.Extra){
			life = 1000;
		}else{
			life = 1000;
		}
		hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
		sidewall = 0;

		//----画像の呼び出し
		Chr = _Chr;
		// antime[1] starts at 9, the value the rising jump animation counts down from.
		antime = new int[]{-1,9};
		//向き
		if(hoko==1){
			antime[ 0] = 7;
		}else{
			antime[ 0] = 0;
		}
		//表示の反映
		anchr = 1;
		if(anchr==-1){
			enSR.sprite = noneChr;
			enSR.flipX = false;
			enSR.flipY = false;
		}else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100%2==1);
			enSR.flipY = (anchr/200%2==1);
			enSR.flipX = enSR.flipX ^ (hoko==-1);
		}
		UpdateSpritePos(0, 0);
		enSR.color = new Color(1, 1, 1, 1);

		//----ボス要素初期化
		bgWJ.OnBoss(gameObject, (int)_num-50, life, true);

		//----入口の影響を受けてから座標に反映
		SHB.SpHitBG(num, x, y, 0, -pffd, 0, 0, layer, hoko, bevel, jump, Enum.MyLakes.On, 0, 0, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
		x = SHB.ret_x;
		y = SHB.ret_y;
		layer = SHB.ret_layer;
		hoko = SHB.ret_hoko;
		bevel= SHB.ret_bevel;
		jump = SHB.ret_jump;
		lake = SHB.ret_lake;
		conv = SHB.ret_conv;
		wind = SHB.ret_wind;

		//----汎用処理
		UpdatePos();
	}
}

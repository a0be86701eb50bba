/*
 * Drives one boss enemy as a frame-by-frame state machine kept in the float array act: act[1]
 * holds the current action and act[2] its countdown. EBUnique runs once at spawn. It sets hit
 * boxes, life, facing and the first sprite, registers the boss through bgWJ.OnBoss, and settles it
 * with one SHB.SpHitBG move. Unique then runs each frame: it advances the action, clamps x inside
 * the side walls, applies gravity and field effects, moves through SHB.SpHitBG, and picks a sprite
 * from the state after the move. From Wait, a random roll leads to a middle jump, shot, dash, dive
 * or high jump into a laser sweep, and each chain ends back in Wait.
 */
using UnityEngine;

public class Game_EnemyCtrl_Bo_Cookle : Game_EnemyCtrl {


	/// <summary>
	/// Of the ref parameters, only _num (for the boss index) and _Chr (the sprite list) are read
	/// here.
	/// </summary>
	protected override void EBUnique(ref int _id , ref Game_FieldCtrl _eb_field , ref int _eb_id , ref Enum.EnemyNums _num , ref GameObject _layer , ref float _x , ref float _y , ref GameObject[] _parent , ref float[] _settei , ref Sprite[] _Chr){
		pffl = 20.0f; pffd = 0.25f; pfsh = new float[2]{36.0f , 54.0f};
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.Damage;
		atpower = 30; atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.Heavy;
		hitbevel = true; cliff = Enum.EnemyCliffs.None;
		UpdateHit(-8 , 0 , 7 , -16 , 0 , 15 , 0 , 8 , 16 , 48);
		x += 0.0f; y += 8.0f;

		act = new float[10];
		jump = Enum.MyJumps.Stand;
		// The Extra stage starts the boss at 1000 life; every other stage starts it at 2400.
		if(Game_WarpJudge.stage == Enum.StageZS.Extra){
			life = 1000;
		}else{
			life = 2400;
		}

		// hoko is the facing, +1 or -1, taken from the sign of the target's x minus ours.
		// Mathf.Sign returns 1 for zero, so an exact overlap faces +1.
		hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x); sidewall = 0;
		Chr = _Chr;
		// antime[0] is a turn counter from 0, which matches hoko -1, to 7, which matches hoko 1;
		// Wait steps it one per frame.
		antime = new int[2]{-1 , 9};
		if(hoko == 1){
			antime[0] = 7;
		}else{
			antime[0] = 0;
		}
		// anchr encodes a sprite: anchr % 100 indexes Chr, an odd anchr / 100 flips X, and an odd
		// anchr / 200 flips Y. The X flip is then inverted when hoko is -1, so 102 with hoko -1
		// shows Chr[2] with flipX false.
		anchr = 1;
		if(anchr == -1){
			enSR.sprite = noneChr;
			enSR.flipX = false;
			enSR.flipY = false;
		}else{
			enSR.sprite = Chr[anchr % 100];
			enSR.flipX =     anchr / 100 % 2 == 1;
			enSR.flipY =     anchr / 200 % 2 == 1;
			enSR.flipX = enSR.flipX      ^ hoko == -1;
		}
		UpdateSpritePos(0 , 0);
		enSR.color = new Color(1.0f , 1.0f , 1.0f , 1.0f);
		bgWJ.OnBoss(gameObject , (int)_num - 50 , life , true);

		// One collision move with zero horizontal speed and vertical speed -pffd. Every result is
		// copied back, so position, layer, facing, slope and jump state start from what the check
		// reports.
		SHB.SpHitBG(
			num , x , y , 0.0f , -pffd , 0.0f , 0.0f , layer , hoko , bevel , jump ,
			Enum.MyLakes.On , 0 , 0 ,
			bghitx , bghity , obhitx , obhity , obhitw , obhith , borningflag
		);
		x = SHB.ret_x; y = SHB.ret_y;
		layer = SHB.ret_layer;
		hoko = SHB.ret_hoko; bevel = SHB.ret_bevel; jump = SHB.ret_jump;
		lake = SHB.ret_lake; conv = SHB.ret_conv; wind = SHB.ret_wind;

		UpdatePos();
	}


	protected override void Unique(){
		if(time == 0){
			cvx = 0.0f; cvy = 0.0f;
			act[1] = 0.0f;
			act[2] = 20.0f;
		}
		// vx and vy start from zero each frame and get cvx and cvy added before the move, while
		// cvx and cvy carry over between frames.
		vx = 0.0f; vy = 0.0f;

		if(!die){
			int i , j;
			Enum.EnemyBoCookleActs act_1 = (Enum.EnemyBoCookleActs)act[1];
			switch(act_1){
			case Enum.EnemyBoCookleActs.Wait :
				act[2] --;
				hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
				if(act[2] <= 0.0f){
					// j runs from 0 to 19: 0-2 gives a middle jump, 3-7 a shot, 8-12 a dash, 13-16
					// a dive, and 17-19 the high jump to the laser.
					j = Random.Range(0 , 20);
					UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
					if(j < 3){
						act[1] = (float)Enum.EnemyBoCookleActs.MiddleJump;
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy : act[2] = 7.0f; break;
						case Enum.Diffs.Normal : act[2] = 7.0f; break;
						// Random.Range(1 , 4) gives 1 to 3, so Hard and Super get 7, 13 or 19
						// frames. Because a jump fires whenever the count hits 4 modulo 6, that
						// means one, two or three jumps: from 13 the count goes 12, 11, 10 (jump),
						// then 9 to 4 (jump), then 3 to 0.
						case Enum.Diffs.Hard : act[2] = Random.Range(1 , 4) * 6.0f + 1.0f; break;
						case Enum.Diffs.Super : act[2] = Random.Range(1 , 4) * 6.0f + 1.0f; break;
						}
					}else if(j < 8){
						act[1] = (float)Enum.EnemyBoCookleActs.Shot;
						act[2] = 40.0f;
					}else if(j < 13){
						act[1] = (float)Enum.EnemyBoCookleActs.Dash;
						act[2] = 49.0f;
					}else if(j < 17){
						act[1] = (float)Enum.EnemyBoCookleActs.Dive;
						act[2] = 6.0f;
					}else{
						hoko = (int)Mathf.Sign(216.0f - x);
						act[1] = (float)Enum.EnemyBoCookleActs.HighJumpToLaser;
						act[2] = 6.0f;
					}
				}
				break;
			case Enum.EnemyBoCookleActs.MiddleJump :
				// The countdown only moves while standing, so frames in the air don't count. pffl
				// is restored to 20 on each standing frame after a 29 jump.
				if(jump == Enum.MyJumps.Stand){
					act[2] --;
					pffl = 20.0f;
					cvx = 0.0f;
					hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
					if(act[2] % 6.0f == 4.0f){
						soundM.sePlay(Enum.SE.En_Jump_Hv , 0.075f * Title_ButtonCtrl.sevol);
						pffl = 29.0f;
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy :
							// Picks a random column from 5 to GetRootW() - 5, converts it at 16
							// units per column, and divides the distance by 57 for a per-frame
							// speed. For example, column 10 with x = 100 gives (160 - 100) / 57,
							// about 1.05.
							cvx = (Random.Range(5 , flpFB.GetRootW() - 4) * 16.0f - x) / 57.0f;
							cvy = 28.5f * pffd;
							break;
						case Enum.Diffs.Normal :
							cvx = (Random.Range(5 , flpFB.GetRootW() - 4) * 16.0f - x) / 57.0f;
							cvy = 28.5f * pffd;
							break;
						case Enum.Diffs.Hard :
							cvx = (Random.Range(5 , flpFB.GetRootW() - 4) * 16.0f - x) / 45.0f;
							cvy = 22.5f * pffd;
							break;
						case Enum.Diffs.Super :
							cvx = (Random.Range(5 , flpFB.GetRootW() - 4) * 16.0f - x) / 45.0f;
							cvy = 22.5f * pffd;
							break;
						}
						jump = Enum.MyJumps.Jump;
					}
					if(act[2] <= 0.0f){
						act[1] = (float)Enum.EnemyBoCookleActs.Wait;
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy : act[2] = 20.0f; break;
						case Enum.Diffs.Normal : act[2] = 20.0f; break;
						case Enum.Diffs.Hard : act[2] = 10.0f; break;
						case Enum.Diffs.Super : act[2] = 10.0f; break;
						}
					}
				}
				break;
			case Enum.EnemyBoCookleActs.Shot :
				act[2] --;
				// The projectile spawns on one frame only, when the 40-frame countdown reaches 24.
				// (-hoko + 1) * 12 gives 0 when hoko is 1 and 24 when it is -1.
				if(act[2] == 24.0f){
					soundM.sePlay(Enum.SE.En_Wing , 0.075f * Title_ButtonCtrl.sevol);
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Easy :
						enpEB.EnemyBorn(-1 , null , -1 , Enum.EnemyNums.Ee_WingWave ,
										layer , x + obhitx + hoko * 26.0f , y + obhity + 6.0f ,
										new GameObject[2] , new float[3]{(-hoko + 1.0f) * 12.0f , 5.25f , 30.0f});
						break;
					case Enum.Diffs.Normal :
						enpEB.EnemyBorn(-1 , null , -1 , Enum.EnemyNums.Ee_WingWave ,
										layer , x + obhitx + hoko * 26.0f , y + obhity + 6.0f ,
										new GameObject[2] , new float[3]{(-hoko + 1.0f) * 12.0f , 5.25f , 30.0f});
						break;
					case Enum.Diffs.Hard :
						enpEB.EnemyBorn(-1 , null , -1 , Enum.EnemyNums.Ee_WingWave ,
										layer , x + obhitx + hoko * 26.0f , y + obhity + 6.0f ,
										new GameObject[2] , new float[3]{(-hoko + 1.0f) * 12.0f , 6.50f , 30.0f});
						break;
					case Enum.Diffs.Super :
						enpEB.EnemyBorn(-1 , null , -1 , Enum.EnemyNums.Ee_WingWave ,
										layer , x + obhitx + hoko * 26.0f , y + obhity + 6.0f ,
										new GameObject[2] , new float[3]{(-hoko + 1.0f) * 12.0f , 6.50f , 30.0f});
						break;
					}
				}
				if(act[2] <= 0.0f){
					act[1] = (float)Enum.EnemyBoCookleActs.Wait;
					act[2] = 20.0f;
				}
				break;
			case Enum.EnemyBoCookleActs.Dash :
				// At 25 the countdown holds until cvx is back to zero, through the wall clamp or
				// the collision move. It then steps to 24 with atpower lowered to 30.
				if(act[2] == 25.0f){
					if(cvx == 0.0f){
						act[2] --;
						soundM.sePlay(Enum.SE.En_Stand_Hv , 0.075f * Title_ButtonCtrl.sevol);
						atpower = 30;
					}
				}else{
					// Counts down from 49; on reaching 25, the boss launches at hoko times 6.5
					// (8.5 on Hard and Super) with atpower raised to 45.
					act[2] --;
					if(act[2] == 25.0f){
						soundM.sePlay(Enum.SE.En_Kick , 0.075f * Title_ButtonCtrl.sevol);
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy : cvx = hoko * 6.5f; break;
						case Enum.Diffs.Normal : cvx = hoko * 6.5f; break;
						case Enum.Diffs.Hard : cvx = hoko * 8.5f; break;
						case Enum.Diffs.Super : cvx = hoko * 8.5f; break;
						}
						atpower = 45;
					}
				}
				if(act[2] <= 0.0f){
					act[1] = (float)Enum.EnemyBoCookleActs.Wait;
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Easy : act[2] = 20.0f; break;
					case Enum.Diffs.Normal : act[2] = 20.0f; break;
					case Enum.Diffs.Hard : act[2] = 10.0f; break;
					case Enum.Diffs.Super : act[2] = 10.0f; break;
					}
				}
				break;
			case Enum.EnemyBoCookleActs.Dive :
				if(jump == Enum.MyJumps.Stand){
					act[2] --;
					cvx = 0.0f;
					// From 6 the hop fires on the second standing frame (5, then 4).
					// Random.Range(-12 , -3) gives -12 to -4, and times 0.25 that is -3 to -1,
					// against hoko.
					if(act[2] % 6.0f == 4.0f){
						soundM.sePlay(Enum.SE.En_Jump_Hv , 0.075f * Title_ButtonCtrl.sevol);
						cvx = hoko * Random.Range(-12 , -3) * 0.25f;
						cvy = 32.5f * pffd;
						jump = Enum.MyJumps.Jump;
					}
					// Landing from the hop takes the count from 4 to 3, which ends the dive with a
					// small knock-back jump and the normal hit box. Hard and Super also spawn two
					// shock waves with first settings -4.25 and 4.25.
					if(act[2] <= 0.0f || act[2] % 6.0f == 3.0f){
						if(Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super){
							soundM.sePlay(Enum.SE.En_Quake , 0.075f * Title_ButtonCtrl.sevol);
							for(i = -1 ; i < 2 ; i += 2){
								enpEB.EnemyBorn(-1 , null , -1 , Enum.EnemyNums.Ee_ShockWave ,
												layer , x + obhitx + hoko * 16.0f , y + obhity - 16.0f + 8.0f ,
												new GameObject[2] , new float[2]{i * 4.25f , 30.0f});
							}
						}
						UpdateHit(-8 , 0 , 7 , -16 , 0 , 15 , 0 , 8 , 16 , 48);
						act[1] = (float)Enum.EnemyBoCookleActs.DiveKnock;
						act[2] = 4.0f;
						pffl = 20.0f;
						cvx = hoko * -1.5f;
						cvy = 12.5f * pffd;
						jump = Enum.MyJumps.Jump;
						atpower = 30;
					}
				}else if(cvy == -0.5f * pffd){
					soundM.sePlay(Enum.SE.En_Kick , 0.075f * Title_ButtonCtrl.sevol);
					UpdateHit(-8 , 0 , 7 , -8 , 4 , 15 , 0 , 8 , 24 , 32);
					hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Easy :
						pffl = 16.0f;
						cvx = Mathf.Min(Mathf.Max(-16.0f , (myMC[target].GetPosX() - x) / 33.0f) , 16.0f);
						cvy = -16.0f * pffd;
						break;
					case Enum.Diffs.Normal :
						pffl = 16.0f;
						cvx = Mathf.Min(Mathf.Max(-16.0f , (myMC[target].GetPosX() - x) / 33.0f) , 16.0f);
						cvy = -16.0f * pffd;
						break;
					case Enum.Diffs.Hard :
						pffl = 24.0f;
						cvx = Mathf.Min(Mathf.Max(-16.0f , (myMC[target].GetPosX() - x) / 22.0f) , 16.0f);
						cvy = -24.0f * pffd;
						break;
					case Enum.Diffs.Super :
						pffl = 24.0f;
						cvx = Mathf.Min(Mathf.Max(-16.0f , (myMC[target].GetPosX() - x) / 22.0f) , 16.0f);
						cvy = -24.0f * pffd;
						break;
					}
					atpower = 45;
				}
				break;
			case Enum.EnemyBoCookleActs.DiveKnock :
			case Enum.EnemyBoCookleActs.FallFromLaser :
				if(jump == Enum.MyJumps.Stand){
					act[2] --;
					cvx = 0.0f;
					if(act[2] <= 0.0f){
						act[1] = (float)Enum.EnemyBoCookleActs.Wait;
						switch(Game_WarpJudge.diff){
						case Enum.Diffs.Easy : act[2] = 20.0f; break;
						case Enum.Diffs.Normal : act[2] = 20.0f; break;
						case Enum.Diffs.Hard : act[2] = 10.0f; break;
						case Enum.Diffs.Super : act[2] = 10.0f; break;
						}
					}
				}
				break;
			case Enum.EnemyBoCookleActs.HighJumpToLaser :
				if(jump == Enum.MyJumps.Stand){
					act[2] --;
					cvx = 0.0f;
					// The same 4-modulo-6 rule, or a count at or below 0, fires the jump. It aims
					// at 216 - hoko * 192 over 45, clamped to ±8; for example, hoko 1 and x = 200
					// gives (24 - 200) / 45, about -3.9.
					if(act[2] <= 0.0f || act[2] % 6.0f == 4.0f){
						soundM.sePlay(Enum.SE.En_Jump_Hv , 0.075f * Title_ButtonCtrl.sevol);
						cvx = Mathf.Min(Mathf.Max(-8.0f , (216.0f - hoko * 192.0f - x) / 45.0f) , 8.0f);
						cvy = 37.5f * pffd;
						jump = Enum.MyJumps.Jump;
					}
				}else if(cvy == -7.5f * pffd){
					soundM.sePlay(Enum.SE.En_Laser_Long , 0.075f * Title_ButtonCtrl.sevol);
					act[1] = (float)Enum.EnemyBoCookleActs.Laser;
					act[2] = 0.0f;
					switch(Game_WarpJudge.diff){
					case Enum.Diffs.Easy :
						enpEB.EnemyBorn(-1 , null , -1 , Enum.EnemyNums.Ee_FingerLaser ,
										layer , x + obhitx + hoko * 3.25f , 136.0f ,
										new GameObject[2]{gameObject , null} , new float[1]);
						cvx = hoko * 3.25f;
						break;
					case Enum.Diffs.Normal :
						enpEB.EnemyBorn(-1 , null , -1 , Enum.EnemyNums.Ee_FingerLaser ,
										layer , x + obhitx + hoko * 3.25f , 136.0f ,
										new GameObject[2]{gameObject , null} , new float[1]);
						cvx = hoko * 3.25f;
						break;
					case Enum.Diffs.Hard :
						enpEB.EnemyBorn(-1 , null , -1 , Enum.EnemyNums.Ee_FingerLaser ,
										layer , x + obhitx + hoko * 3.75f , 136.0f ,
										new GameObject[2]{gameObject , null} , new float[1]);
						cvx = hoko * 3.75f;
						break;
					case Enum.Diffs.Super :
						enpEB.EnemyBorn(-1 , null , -1 , Enum.EnemyNums.Ee_FingerLaser ,
										layer , x + obhitx + hoko * 3.75f , 136.0f ,
										new GameObject[2]{gameObject , null} , new float[1]);
						cvx = hoko * 3.75f;
						break;
					}
					cvy = 0.0f;
				}
				break;
			case Enum.EnemyBoCookleActs.Laser :
				// Laser ends when the midpoint of the left probes passes below 64 while moving
				// left, or the right midpoint reaches (GetRootW() - 4) * 16 while moving right.
				// The boss then turns toward 216 and drifts back at 2.75 as gravity resumes.
				if((x + (bghitx[(int)Enum.BGHitSides.Left1] + bghitx[(int)Enum.BGHitSides.Left2]) / 2.0f < 64.0f && cvx <= 0.0f) ||
				   ((flpFB.GetRootW() - 4) * 16.0f <= x + (bghitx[(int)Enum.BGHitSides.Right1] + bghitx[(int)Enum.BGHitSides.Right2]) / 2.0f && cvx >= 0.0f)){
					hoko = (int)Mathf.Sign(216.0f - x);
					act[1] = (float)Enum.EnemyBoCookleActs.FallFromLaser;
					act[2] = 4.0f;
					cvx = hoko * -2.75f;
				}
				break;
			}
			// Side-wall clamp for every action: the probe midpoint may not pass one 16-unit column
			// from either room edge. For example, left offsets of -8 and -8 stop x at 16 + 8 = 24.
			if(x + (bghitx[(int)Enum.BGHitSides.Left1] + bghitx[(int)Enum.BGHitSides.Left2]) / 2.0f < 1.0f * 16.0f && cvx < 0.0f){
				x = 1.0f * 16.0f - (bghitx[(int)Enum.BGHitSides.Left1] + bghitx[(int)Enum.BGHitSides.Left2]) / 2.0f; cvx = 0.0f;
			}
			if((flpFB.GetRootW() - 1) * 16.0f <= x + (bghitx[(int)Enum.BGHitSides.Right1] + bghitx[(int)Enum.BGHitSides.Right2]) / 2.0f && cvx > 0.0f){
				x = (flpFB.GetRootW() - 1) * 16.0f - (bghitx[(int)Enum.BGHitSides.Right1] + bghitx[(int)Enum.BGHitSides.Right2]) / 2.0f; cvx = 0.0f;
			}

			if(act[1] == (float)Enum.EnemyBoCookleActs.Laser){
				HitLake();
				HitConv();
				HitWind();
				OffsetLift();
			}else{
				AddGravity(pffl , pffd);
				HitLake();
				HitConv();
				HitWind();
				OffsetLift();
			}

			// The collision move returns positions and both speed pairs, so a wall or floor hit
			// can change cvx and cvy for the next frame.
			vx += cvx; vy += cvy;
			SHB.SpHitBG(
				num , x , y , vx , vy , cvx , cvy , layer , hoko , bevel , jump , lake , conv , wind ,
				bghitx , bghity , obhitx , obhity , obhitw , obhith , borningflag
			);
			x = SHB.ret_x; y = SHB.ret_y; vx = SHB.ret_vx; vy = SHB.ret_vy; cvx = SHB.ret_cvx; cvy = SHB.ret_cvy;
			layer = SHB.ret_layer; hoko = SHB.ret_hoko; bevel = SHB.ret_bevel; jump = SHB.ret_jump;
			lake = SHB.ret_lake; conv = SHB.ret_conv; wind = SHB.ret_wind;

			// The action is read again after the move, so the sprite matches any state change made
			// this frame.
			act_1 = (Enum.EnemyBoCookleActs)act[1];
			switch(act_1){
			case Enum.EnemyBoCookleActs.Wait :
				// A -1 counter snaps to the end that matches hoko; otherwise it steps one per
				// frame toward 7 for hoko 1 or toward 0 for hoko -1.
				if(antime[0] == -1){
					if(hoko == 1 && antime[0] < 7){
						antime[0] = 7;
					}else{
						antime[0] = 0;
					}
				}else{
					if(hoko == 1 && antime[0] < 7){
						antime[0] = System.Math.Min(antime[0] + 1 , 7);
					}else if(hoko == -1 && antime[0] > 0){
						antime[0] = System.Math.Max(antime[0] - 1 , 0);
					}
				}
				// With the anchr flip rules, values 1-3 always show sprite 2 flipped and values
				// 4-6 unflipped, whichever way hoko points.
				if(1 <= antime[0] && antime[0] < 4){
					anchr = 2;
					if(hoko == 1){
						anchr += 100;
					}
				}else if(4 <= antime[0] && antime[0] < 7){
					anchr = 2;
					if(hoko == -1){
						anchr += 100;
					}
				}else{
					anchr = 1;
				}
				break;
			case Enum.EnemyBoCookleActs.MiddleJump :
			case Enum.EnemyBoCookleActs.HighJumpToLaser :
			case Enum.EnemyBoCookleActs.FallFromLaser :
				if(hoko == 1){
					antime[0] = 7;
				}else{
					antime[0] = 0;
				}
				if(jump == Enum.MyJumps.Stand){
					anchr = 4;
				}else{
					anchr = 3;
				}
				break;
			case Enum.EnemyBoCookleActs.Shot :
				if(hoko == 1){
					antime[0] = 7;
				}else{
					antime[0] = 0;
				}
				// Sprite 5 before the projectile frame, 6 for counts 24 down to 21, and 7 after
				// that.
				if(act[2] > 24.0f){
					anchr = 5;
				}else if(act[2] > 20.0f){
					anchr = 6;
				}else{
					anchr = 7;
				}
				break;
			case Enum.EnemyBoCookleActs.Dash :
				if(hoko == 1){
					antime[0] = 7;
				}else{
					antime[0] = 0;
				}
				// Sprite 8 shows only while the count is held at 25 waiting for the boss to stop;
				// sprite 1 shows for the last six frames.
				if(act[2] > 25.0f){
					anchr = 5;
				}else if(act[2] > 24.0f){
					anchr = 8;
				}else if(act[2] > 6.0f){
					anchr = 5;
				}else{
					anchr = 1;
				}
				break;
			case Enum.EnemyBoCookleActs.Dive :
				if(hoko == 1){
					antime[0] = 7;
				}else{
					antime[0] = 0;
				}
				if(jump == Enum.MyJumps.Stand){
					if(act[2] % 6.0f == 4.0f){
						anchr = 10;
					}else{
						anchr = 4;
					}
				}else{
					if(cvy >= 4.0f * pffd){
						anchr = 3;
					}else if(cvy >= 0.0f){
						anchr = 9;
					}else{
						anchr = 10;
					}
				}
				break;
			case Enum.EnemyBoCookleActs.DiveKnock :
				if(hoko == 1){
					antime[0] = 7;
				}else{
					antime[0] = 0;
				}
				if(jump == Enum.MyJumps.Stand){
					anchr = 4;
				}else if(cvy >= 0.0f){
					anchr = 9;
				}else{
					anchr = 3;
				}
				break;
			case Enum.EnemyBoCookleActs.Laser :
				if(hoko == 1){
					antime[0] = 7;
				}else{
					antime[0] = 0;
				}
				anchr = 11;
				break;
			}
			act_1 = (Enum.EnemyBoCookleActs)act[1];
			// These three actions draw at sorting order 349, one below the 350 used otherwise, so
			// in the same sorting layer they appear behind sprites drawn at 350.
			if(act_1 == Enum.EnemyBoCookleActs.HighJumpToLaser || act_1 == Enum.EnemyBoCookleActs.Laser || act_1 == Enum.EnemyBoCookleActs.FallFromLaser){
				enSR.sortingOrder = 349;
			}else{
				enSR.sortingOrder = 350;
			}
			if(anchr == -1){
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			}else{
				enSR.sprite = Chr[anchr % 100];
				enSR.flipX =     anchr / 100 % 2 == 1;
				enSR.flipY =     anchr / 200 % 2 == 1;
				enSR.flipX = enSR.flipX      ^ hoko == -1;
			}
			UpdateSpritePos(0 , 0);
		}else{
			// Once die is set, the state machine no longer runs and only DeadBoss is called each
			// frame.
			DeadBoss();
		}
	}
}

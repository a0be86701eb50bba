/*
 * Runs a boss as a frame-driven state machine: act[1] holds the current EnemyBoOwataActs state and
 * act[2] counts it down. Each frame Unique advances that state, which can spawn shockwaves, steel
 * shots or missiles through enpEB and play sounds, then applies gravity and environment effects
 * and hands the motion to SHB.SpHitBG for background collision, copying every result back into the
 * fields. After that it picks a sprite pose from the same state and timer. EBUnique sets up hit
 * boxes, life and the boss gauge and snaps the boss onto the ground once before the first Unique
 * frame.
 */
using UnityEngine;

public class Game_EnemyCtrl_Bo_Owata : Game_EnemyCtrl {  //オワタ
	//////////オーバーライドしてね
    protected override void Unique() {
        // On the first frame the machine starts in Wait with 20 frames, no matter what EBUnique
        // left in act.
        if (time == 0) {	//はじめ１回だけ
            cvx = 0;
            cvy = 0;
            act[1] = (int)Enum.EnemyBoOwataActs.Wait;	act[2] = 20;
        }
        // vx and vy are rebuilt from zero every frame. Only cvx and cvy carry motion over from one
        // frame to the next.
        vx = 0;
        vy = 0;	//基礎値

        if (die == false) {
			int num;
			// Each state decrements act[2] and switches when it reaches 0. The two timed attacks
			// instead fire when act[2] hits exact values.
			switch((Enum.EnemyBoOwataActs)act[1]){
			case Enum.EnemyBoOwataActs.Wait:	act[2]--;	hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
				if(act[2] <= 0){
					// Easy and Normal draw 0..4 and Hard and Super draw 0..6. That gives
					// MiddleJump 3/5 or 3/7 and ToGun 2/5 or 2/7, and FastDrop (5 or 6) can only
					// happen on Hard or Super.
					if(Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal){	num = Random.Range(0,5);	}
					else{	num = Random.Range(0,7);	}
					UpdateTarget(Enum.EnemyTargetUpdates.XNear);	hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
					if(num < 3){	act[1] = (int)Enum.EnemyBoOwataActs.MiddleJump;
						if(Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal){	act[2] = 70;	}
						else{	act[2] = Random.Range(3,7)*24+1 - 3;	}
					}
					else if(num < 5){	act[1] = (int)Enum.EnemyBoOwataActs.ToGun;	act[2] = 8;	}
					else{	act[1] = (int)Enum.EnemyBoOwataActs.FastDrop;	act[2] = 7;	}
				}
				break;
			// The timer only runs while the boss stands, so time spent in the air doesn't count
			// toward the state's length.
			case Enum.EnemyBoOwataActs.MiddleJump:	if((int)jump == (int)Enum.MyJumps.Stand){	act[2]--;	pffl = 20;	cvx = 0;	hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
					// On Hard and Super, reaching 19 mod 24 skips 12 counts. After the first wait,
					// each pause between landing and the next jump is 12 frames instead of 24.
					if(Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super){	if(act[2] % 24 == 19){	act[2] -= 12;	}	}
					// With a timer of 70, the first frame gives 69, and jumps come at 49, 25 and 1
					// for three jumps. The next standing frame after the last landing reaches 0
					// and changes state.
					if(act[2] % 24 == 1){
						soundM.sePlay(Enum.SE.En_Jump_Hv, 0.075f*Title_ButtonCtrl.sevol);
						// The horizontal speed is the gap to the target divided by 49 and clamped
						// to ±16. For example, a gap of 490 gives 10 and a gap of 1000 gives 16.
						// With pffd at its starting 0.25, cvy is 6.125.
						pffl = 25;	cvx = Mathf.Min(Mathf.Max((myMC[target].GetPosX()-x)/49, -16), 16);	cvy = 24.5f * pffd;	jump = Enum.MyJumps.Jump;
					}
					if(act[2] <= 0){
						num = Random.Range(0,3);	UpdateTarget(Enum.EnemyTargetUpdates.XNear);	hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
						// After the jumps, one draw in three leads to SlowDrop and two lead to
						// ToGun.
						if(num < 1){	act[1] = (int)Enum.EnemyBoOwataActs.SlowDrop;	act[2] = 10;	}
						else{	act[1] = (int)Enum.EnemyBoOwataActs.ToGun;	act[2] = 8;	}
					}
				}	break;
			case Enum.EnemyBoOwataActs.SlowDrop:	if((int)jump == (int)Enum.MyJumps.Stand){	act[2]--;	cvx = 0;	hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
					// Starting at 10, the timer reaches 1 on the ninth standing frame and triggers
					// one straight jump, 28*pffd (7 at pffd 0.25). Landing brings it to 0, which
					// sets off the quake.
					if(act[2] % 12 == 1){
						soundM.sePlay(Enum.SE.En_Jump_Hv, 0.075f*Title_ButtonCtrl.sevol);
						cvx = 0;	cvy = 28 * pffd;	jump = Enum.MyJumps.Jump;
					}
					if(act[2] <= 0){
						soundM.sePlay(Enum.SE.En_Quake, 0.075f*Title_ButtonCtrl.sevol);
						if(Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal){
							// num takes only -1 and 1, giving two shockwaves 12 units either side,
							// moving outward at ±4.25.
							for(num = -1;  num < 2 ;  num += 2){
								enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_ShockWave, layer, x + obhitx + num*12, y + obhity - 24+8, new GameObject[2], new float[]{num*4.25f, 30});
							}
						}
						else{
							// Skipping 0 leaves four shockwaves: inner ones at ±6 moving at ±2.125
							// and outer ones at ±12 moving at ±4.25.
							for(num = -2;  num < 3 ;  num ++){
								if(num != 0){
									enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_ShockWave, layer, x + obhitx + num*6, y + obhity - 24+8, new GameObject[2], new float[]{num*2.125f, 30});
								}
							}
						}
						act[1] = (int)Enum.EnemyBoOwataActs.Sit;	act[2] = 24;
					}
				}	break;
			case Enum.EnemyBoOwataActs.FastDrop:	if((int)jump == (int)Enum.MyJumps.Stand){	act[2]--;	cvx = 0;	hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
					// This works like SlowDrop but starts at 7 and jumps lower, at 16*pffd (4 at
					// pffd 0.25). It always makes the two-wave quake, whatever the difficulty.
					if(act[2] % 12 == 1){
						soundM.sePlay(Enum.SE.En_Jump_Hv, 0.075f*Title_ButtonCtrl.sevol);
						cvx = 0;	cvy = 16 * pffd;	jump = Enum.MyJumps.Jump;
					}
					if(act[2] <= 0){
						soundM.sePlay(Enum.SE.En_Quake, 0.075f*Title_ButtonCtrl.sevol);
						for(num = -1;  num < 2 ;  num += 2){
							enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_ShockWave, layer, x + obhitx + num*12, y + obhity - 24+8, new GameObject[2], new float[]{num*4.25f, 30});
						}
						act[1] = (int)Enum.EnemyBoOwataActs.Sit;	act[2] = 24;
					}
				}	break;
			// After either drop, the boss stays 24 frames in Sit before going back to Wait.
			case Enum.EnemyBoOwataActs.Sit:	act[2]--;
				if(act[2] <= 0){	act[1] = (int)Enum.EnemyBoOwataActs.Wait;	act[2] = 20;	}
				break;
			//□□射撃□□
			case Enum.EnemyBoOwataActs.ToGun:	act[2]--;
				if(act[2] <= 0){
					num = Random.Range(0,2);	UpdateTarget(Enum.EnemyTargetUpdates.XNear);	hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
					if(num < 1){	act[1] = (int)Enum.EnemyBoOwataActs.SteelShot;	act[2] = 48;
						if(Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super){	act[2] -= 8;	}
					}
					else{	act[1] = (int)Enum.EnemyBoOwataActs.Missile;	act[2] = 88;
						if(Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super){	act[2] -= 8;	}
					}
				}	break;
			case Enum.EnemyBoOwataActs.SteelShot:	act[2]--;
				// One burst at act[2] 32 sends mirrored pairs from cannons 30 units in front of
				// and behind the boss. The first value is signed by hoko, so each pair spreads
				// both ways.
				if(act[2] == 32){	soundM.sePlay(Enum.SE.En_Cannon, 0.075f*Title_ButtonCtrl.sevol);
					if(Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal){
						for(num = 0;  num < 3 ;  num ++){
							enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_SteelFP, layer, x + obhitx +hoko*30, y + obhity +28, new GameObject[2], new float[]{hoko*(num * 1.5f + 0.5f), 20-num*4, 0.25f, 30});
							enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_SteelFP, layer, x + obhitx -hoko*30, y + obhity +28, new GameObject[2], new float[]{-hoko*(num * 1.5f + 0.5f), 20-num*4, 0.25f, 30});
						}
					}
					else{
						for(num = 0;  num < 3 ;  num ++){
							enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_SteelFP, layer, x + obhitx +hoko*30, y + obhity +28, new GameObject[2], new float[]{hoko*(num * 1.5f + 0.5f), 20-num*4, 0.25f, 30});
							enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_SteelFP, layer, x + obhitx -hoko*30, y + obhity +28, new GameObject[2], new float[]{-hoko*(num * 1.5f + 0.5f), 20-num*4, 0.25f, 30});
						}
						// Hard and Super add two more pairs, for 10 shots in all instead of 6.
						for(num = 0;  num < 2 ;  num ++){
							enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_SteelFP, layer, x + obhitx +hoko*30, y + obhity +28, new GameObject[2], new float[]{hoko*(num * 1.5f + 1.5f), 22-num*4, 0.25f, 30});
							enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_SteelFP, layer, x + obhitx -hoko*30, y + obhity +28, new GameObject[2], new float[]{-hoko*(num * 1.5f + 1.5f), 22-num*4, 0.25f, 30});
						}
					}
				}
				if(act[2] <= 0){	act[1] = (int)Enum.EnemyBoOwataActs.ToHand;	act[2] = 8;	}
				break;
			case Enum.EnemyBoOwataActs.Missile:	act[2]--;
				// Shots alternate every 8 frames: front cannon (x+hoko*30) at 72, 56 and 40, and
				// rear cannon (x-hoko*30) at 64, 48 and 32.
				if(act[2] == 40 || act[2] == 56 || act[2] == 72){		soundM.sePlay(Enum.SE.Pl_Shot, 0.075f*Title_ButtonCtrl.sevol);
					// The aim is atan2 from the cannon to 2 below the target's position, turned
					// into steps of 1/48 turn (7.5°). For example, a target straight along +y
					// gives π/2 and then 12.
					num = (int)Mathf.Round( Mathf.Atan2((myMC[target].GetPosY()-2) - (y+obhity+28) , myMC[target].GetPosX() - (x+obhitx + hoko*30)) /Mathf.PI*(24) );
					// Negative angles are wrapped into 0..47, so straight along -y, -12, becomes
					// 36.
					if(num < 0){	num += 24*2;	}
					if(Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal){
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileS, layer, x + obhitx +hoko*30, y + obhity +28, new GameObject[]{myMC[target].gameObject, null}, new float[]{num, 3, 20});
					}
					else{
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileS, layer, x + obhitx +hoko*30, y + obhity +28, new GameObject[]{myMC[target].gameObject, null}, new float[]{num, 3.75f, 20});
					}
				}
				if(act[2] == 32 || act[2] == 48 || act[2] == 64){		soundM.sePlay(Enum.SE.Pl_Shot, 0.075f*Title_ButtonCtrl.sevol);
					num = (int)Mathf.Round( Mathf.Atan2((myMC[target].GetPosY()-2) - (y+obhity+28) , myMC[target].GetPosX() - (x+obhitx - hoko*30)) /Mathf.PI*(24) );
					if(num < 0){	num += 24*2;	}
					if(Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal){
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileS, layer, x + obhitx -hoko*30, y + obhity +28, new GameObject[]{myMC[target].gameObject, null}, new float[]{num, 3, 20});
					}
					else{
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileS, layer, x + obhitx -hoko*30, y + obhity +28, new GameObject[]{myMC[target].gameObject, null}, new float[]{num, 3.75f, 20});
					}
				}
				if(act[2] <= 0){	act[1] = (int)Enum.EnemyBoOwataActs.ToHand;	act[2] = 8;	}
				break;
			case Enum.EnemyBoOwataActs.ToHand:	act[2]--;
				// On Hard and Super the next Wait lasts 5 frames instead of 20, which shortens the
				// gap between attacks.
				if(act[2] <= 0){	act[1] = (int)Enum.EnemyBoOwataActs.Wait;
					if(Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal){
						act[2] = 20;
					}
					else{	act[2] = 5;	}
				}
				break;
			}
			
			// Gravity and the lake, conveyor, wind and lift effects adjust motion before cvx and
			// cvy are added. They must run before SpHitBG, which resolves the final move.
			AddGravity(pffl, pffd);
            HitLake();
            HitConv();
            HitWind();
            OffsetLift();
            vx += cvx;
            vy += cvy;
            // this.num is needed here because the local num declared above hides the field.
            SHB.SpHitBG(this.num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
            x = SHB.ret_x;
            y = SHB.ret_y;    vx = SHB.ret_vx;    vy = SHB.ret_vy;    cvx = SHB.ret_cvx;    cvy = SHB.ret_cvy;
            layer = SHB.ret_layer;    hoko = SHB.ret_hoko;    bevel = SHB.ret_bevel;    jump = SHB.ret_jump;    
            lake = SHB.ret_lake;    conv = SHB.ret_conv;    wind = SHB.ret_wind;

			//画像
			switch((Enum.EnemyBoOwataActs)act[1]){
			case Enum.EnemyBoOwataActs.Wait:	anchr = 1;
				break;
			case Enum.EnemyBoOwataActs.MiddleJump:	if((int)jump == (int)Enum.MyJumps.Stand){
					// Pose 3 shows while ((act[2]-2)/3)%8 is 7 or 0, that is act[2] 23–28 and
					// 47–52, around the jumps at 25 and 49. Pose 1 shows otherwise, and pose 2
					// while airborne.
					if((((int)act[2]-2)/3)%8 == 8-1 || (((int)act[2]-2)/3)%8 == 0){	anchr = 3;	}		else{	anchr = 1;	}
				}	else{	anchr = 2;	}
				break;
			case Enum.EnemyBoOwataActs.SlowDrop:	case Enum.EnemyBoOwataActs.FastDrop:
				if((int)jump == (int)Enum.MyJumps.Stand){
					// Pose 5 shows once act[2] drops to 1 or less. In the air, pose 2 shows while
					// cvy is 0 or more and pose 4 once it turns negative.
					if(1 >= act[2]){	anchr = 5;	}
					else if((((int)act[2]-2)/3)%4 == 4-1 || (((int)act[2]-2)/3)%4 == 0){	anchr = 3;	}		else{	anchr = 1;	}
				}	else{	if(cvy >= 0){	anchr = 2;	}		else{	anchr = 4;	}	}
				break;
			case Enum.EnemyBoOwataActs.Sit:	anchr = 5;
				break;
			case Enum.EnemyBoOwataActs.ToGun:	if(act[2] > 4){	anchr = 6;	}	else{	 anchr = 7;	}
				break;
			case Enum.EnemyBoOwataActs.SteelShot:	if(act[2] > 32){	anchr = 7;	}	else if(act[2] > 28){	 anchr = 8;	}	else{	 anchr = 7;	}
				break;
			// Between 72 and 25, blocks of 4 frames cycle through poses. Pose 9 shows at 37–40 and
			// 61–64 minus…
			case Enum.EnemyBoOwataActs.Missile:	if(act[2] > 72 || 24 >= act[2]){	anchr = 7;	}
				else if((((int)act[2]-25)/4)%4 == 3){	anchr = 9;	}
				else if((((int)act[2]-25)/4)%4 == 2){	anchr = 7;	}
				else if((((int)act[2]-25)/4)%4 == 1){	anchr = 109;	}
				else if((((int)act[2]-25)/4)%4 == 0){	anchr = 7;	}
				break;
			case Enum.EnemyBoOwataActs.ToHand:	if(act[2] > 4){	anchr = 7;	}	else{	 anchr = 6;	}
				break;
			}
			if(anchr == -1){
				enSR.sprite = noneChr;
				enSR.flipX = false;		enSR.flipY = false;
			}
			else{
				// anchr below 100 is a sprite index. The hundreds add flips: 109 is sprite 9 with
				// flipX, and 200 and up sets flipY.
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100)%2 == 1;	enSR.flipY = (anchr/200)%2 == 1;
				// == binds tighter than ^, so the encoded flipX is inverted when hoko is -1, which
				// mirrors the sprite for facing the other way.
				enSR.flipX = enSR.flipX ^ hoko == -1;
			}
			UpdateSpritePos(0, 0);
        }else{    DeadBoss();    }
    }
	
	///■■ユニーク■■
    protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr) {
        // pffl and pffd are the gravity values passed to AddGravity each frame. The jumps above
        // scale their vertical speed by pffd.
        pffl = 20;
        pffd = 0.25f;
        pfsh = new float[] { 36, 54 };
        enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.Damage;	atpower = 45;		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.Heavy;
		hitbevel = true;
		cliff = Enum.EnemyCliffs.None;
		UpdateHit(-24,0, 23,-16, 8,31, 0,8, 48,48);
        x += 0;		y += 8;
        act = new float[10];
        jump = Enum.MyJumps.Stand;
        if (Game_WarpJudge.stage == Enum.StageZS.Extra) {
            life = 1000;    // extra
        } else {
            life = 1000;
        }
        hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
        sidewall = 0;
        Chr = _Chr;
        antime = new int[]{-1};
		anchr = 1;
		if(anchr == -1){
			enSR.sprite = noneChr;
			enSR.flipX = false;		enSR.flipY = false;
		}
		else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100)%2 == 1;	enSR.flipY = (anchr/200)%2 == 1;
			enSR.flipX = enSR.flipX ^ hoko == -1;
		}
		UpdateSpritePos(0, 0);
        enSR.color = new Color(1, 1, 1, 1);
        enSR.sortingOrder = 349;
        // The boss is registered on the boss gauge with _num minus 50 and its starting life.
        bgWJ.OnBoss(gameObject, (int)_num - 50, life, true);

        // A single SpHitBG call with a downward speed of -pffd settles the spawn point against the
        // background. Only position and state are copied back, not speed.
        SHB.SpHitBG(num, x, y, 0, -pffd, 0, 0, layer, hoko, bevel, jump, Enum.MyLakes.On, 0, 0, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
        x = SHB.ret_x;
        y = SHB.ret_y;    layer = SHB.ret_layer;    hoko = SHB.ret_hoko;    bevel = SHB.ret_bevel;    jump = SHB.ret_jump;
        lake = SHB.ret_lake;    conv = SHB.ret_conv;    wind = SHB.ret_wind;

        UpdatePos();
    }
}

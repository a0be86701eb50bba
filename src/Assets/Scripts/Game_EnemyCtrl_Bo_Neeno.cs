/*
 * Drives a ground boss that walks, hops, lobs grenades and fires missiles as a per-frame state
 * machine. Unique runs once per frame: the state in act[1] updates act[2] as a countdown and picks
 * the next attack. The environment helpers and one SpHitBG collision pass then move the boss, and
 * a second switch on the same state turns antime and anchr into a sprite. EBUnique must run first,
 * because it sizes act and antime and loads Chr.
 */
using UnityEngine;

public class Game_EnemyCtrl_Bo_Neeno : Game_EnemyCtrl {

	protected override void Unique () {
		// On the first frame the boss waits 20 frames before its first decision.
		if (time == 0) {
		cvx = 0;
		cvy = 0;
		act[1] = (float)Enum.EnemyBoNeenoActs.Wait;
		act[2] = 20;
		}
		// Velocity is rebuilt each frame from the environment helpers plus cvx/cvy, so nothing
		// carries over except through cvx/cvy.
		vx = 0;
		vy = 0;
		if (!die) {
			switch ((Enum.EnemyBoNeenoActs)act[1]) {
			case Enum.EnemyBoNeenoActs.Wait://待機
				act[2]--;
				hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
				// Easy/Normal rolls 0..19: walk on 0-3, jump on 4-14, bomb on 15-19, so missiles
				// never come from Wait. Harder modes roll 0..22, and 20-22 gives missiles.
				if (act [2] <= 0) {
					int rate;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
						rate = Random.Range (0, 20);
					} else {
						rate = Random.Range (0, 23);
					}
					UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
					if (rate < 4) {
						//直進
						act [1] = (float)Enum.EnemyBoNeenoActs.Walk;
						// The walk lasts 60 to 180 frames, since the int overload of Random.Range
						// excludes 181.
						act [2] = Random.Range (60, 181);
						if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
							cvx = hoko * 1.5f;
						} else {
							cvx = hoko * 2f;
						}
					} else if (rate < 15) {
						//跳躍
						act [1] = (float)Enum.EnemyBoNeenoActs.JumpingMissile;
						act [2] = 40;
					} else if (rate < 20) {
						//爆弾ちゅうちゅう
						act [1] = (float)Enum.EnemyBoNeenoActs.Bomb;
						if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
							act [2] = 60;
						} else {
							act [2] = Random.Range (3, 7) * 20;
						}
					} else {
						//ミサイルてぽてぽ
						act [1] = (float)Enum.EnemyBoNeenoActs.Missile;
						act [2] = 6 * 20;
					}
				}
				break;
			case Enum.EnemyBoNeenoActs.Walk://歩行
				act[2]--;
				// Re-aiming keys on the global time, not act[2]: every 60 frames on Easy/Normal
				// and every 90 otherwise.
				if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {	if (time > 0 && time % 60 == 0) {
						hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
						cvx = hoko * 1.5f;
					}
				} else {	if (time > 0 && time % 90 == 0) {
						hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
						cvx = hoko * 2f;
					}
				}
				// Easy/Normal rolls 0..15 (jump 11/16, bomb 5/16, never missile). Harder modes
				// roll 0..18, and 16-18 gives missiles.
				if (act [2] <= 0) {
					int rate;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
						rate = Random.Range (0, 16);
					} else {
						rate = Random.Range (0, 19);
					}
					UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);

						if (rate < 11) {
							//跳躍
							act [1] = (float)Enum.EnemyBoNeenoActs.JumpingMissile;
							act [2] = 40;
						} else if (rate < 16) {
							//爆弾ちゅうちゅう
							act [1] = (float)Enum.EnemyBoNeenoActs.Bomb;
							if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
								act [2] = 60;
							} else {
								// Random.Range(3,7) returns 3..6, so the bomb phase lasts 60, 80,
								// 100 or 120 frames.
								act [2] = Random.Range (3, 7) * 20;
							}
						} else {
							//ミサイルてぽてぽ
							act [1] = (float)Enum.EnemyBoNeenoActs.Missile;
							act [2] = 6 * 20;
						}
					
					cvx = 0;
				}
				break;
			case Enum.EnemyBoNeenoActs.Bomb://爆弾ちゅうちゅう
				act[2]--;
				// The single grenade leaves at act[2] 24, which is 36 frames in on Easy/Normal.
				// Its first value is the gap to a point 40 px past the target, divided by 60 (40
				// on harder modes) and clamped to ±16. For example, a 200 px gap with hoko 1 gives
				// (200+40-10)/60 ≈ 3.8.
				if (act [2] == 24) {
					//発射音
					soundM.sePlay (Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
						enpEB.EnemyBorn (-1, null, -1, Enum.EnemyNums.Ee_LargeGrenade, layer, x + obhitx + hoko * 10, y + obhity + 6, new GameObject[2] {
							null,
							null
						}, new float[4] {
							Mathf.Min(Mathf.Max(-16f,(myMC[target].GetPosX () + hoko * 40 - (x + obhitx + hoko * 10)) / 60),16f),
							30,
							0.25f,
							30
						});
					} else {
						enpEB.EnemyBorn (-1, null, -1, Enum.EnemyNums.Ee_LargeGrenade, layer, x + obhitx + hoko * 10, y + obhity + 6, new GameObject[2] {
							null,
							null
						}, new float[4] {
							Mathf.Min(Mathf.Max(-16f,(myMC[target].GetPosX () + hoko * 40 - (x + obhitx + hoko * 10)) / 40),16f),
							20,
							3/8f,
							30
						});
					}
				}
				if (act [2] <= 0) {
					act [1] = (float)Enum.EnemyBoNeenoActs.Wait;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
						act [2] = 65;
					} else {
						act [2] = 35;
					}

				}
				break;
			case Enum.EnemyBoNeenoActs.Missile:
				act[2]--;
				// Six shots, 20 frames apart, from a 120-frame countdown. The first comes after 12
				// frames, and the last leaves 8 frames before the return to Wait. The first value
				// is 0 when facing right and 24 when facing left.
				if (act[2] == 8||act[2]==28||act[2]==48||act[2]==68||act[2]==88||act[2]==108) {
					//発射音
					soundM.sePlay (Enum.SE.Pl_Shot, 0.075f * Title_ButtonCtrl.sevol);
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileS, layer, x + obhitx + hoko * 10, y + obhity + 6, new GameObject[2] {
							null,
							null
						}, new float[3] {
							(-hoko + 1)*12f,
							3,
							20
						});
					} else {
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileS, layer, x + obhitx + hoko * 10, y + obhity + 6, new GameObject[2] {
							null,
							null
						}, new float[3] {
							(-hoko + 1)*12f,
							3.75f,
							20
						});
					}
				}
				if (act [2] <= 0) {
					act [1] = (float)Enum.EnemyBoNeenoActs.Wait;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
						act [2] = 50;
					} else {
						act [2] = 35;
					}

				}
				break;
			case Enum.EnemyBoNeenoActs.JumpingMissile:
				// act[2] counts only while standing, so airtime does not use up the 40 frames.
				// Jumps start at act[2] 34, 28, 22, 16, 10 and 4, which makes six hops.
				if (jump == Enum.MyJumps.Stand) {
					act [2]--;
					cvx = 0;
					hoko = (int)Mathf.Sign (myMC [target].GetPosX () - x);
					if (act [2] % 6 == 4) {
						soundM.sePlay (Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);
						cvx = hoko * 1f;
						cvy = 48.5f * pffd;
						jump = Enum.MyJumps.Jump;
					}
					if (act [2] <= 0) {
						act [1] = (float)Enum.EnemyBoNeenoActs.Wait;
						if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
							act [2] = 50;
						} else {
							act [2] = 35;
						}

					}
				} else {
					// The burst fires on the frame where cvy exactly equals -6.5*pffd. The five
					// missiles get first values 38..46 when facing right and 26..34 when facing
					// left.
					if (cvy == -6.5f * pffd) {
						//発射音
						soundM.sePlay (Enum.SE.Pl_Shot, 0.075f * Title_ButtonCtrl.sevol);
						for (int k = 0; k < 5; k++) {
							enpEB.EnemyBorn (-1, null, -1, Enum.EnemyNums.Ee_MissileS, layer, x + obhitx + hoko * 10, y + obhity + 6, new GameObject[2] {
								null,
								null
							}, new float[3] {
								(hoko + 1) * 6 + k * 2 + 26,
								10 / 4f,
								20f
							});
						}
					} 
				}
				break;
			}
			AddGravity (pffl, pffd);
			HitLake ();
			HitConv ();
			HitWind ();
			OffsetLift();

			// The environment helpers run before cvx/cvy are added, and SpHitBG then resolves the
			// motion against the background. Every field it returns is copied back, so its
			// adjustments persist into the next frame.
			vx += cvx;
			vy += cvy;
			SHB.SpHitBG(num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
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
			// While walking, facing follows the cvx that SpHitBG returned. A zero cvx leaves hoko
			// unchanged.
			if ((int)act [1] == (int)Enum.EnemyBoNeenoActs.Walk) {
			
				if (cvx < 0) {
					hoko = -1;
				} 
				if (cvx > 0) {
					hoko = 1;
				}
			} 
			switch ((Enum.EnemyBoNeenoActs)act[1]) {
			case Enum.EnemyBoNeenoActs.Wait:
				// antime[0] is a turn counter from 0 (left) to 7 (right) that steps one per frame
				// toward hoko. -1 means unset and snaps to the matching end. Values 1-6 show turn
				// sprite 2, and the +100 flip swaps halfway, at 4.
				if (antime [0] == -1) {
					if (hoko == 1 && antime [0] < 7) {
						antime [0] = 7;
					} else {
						antime [0] = 0;
					}
				} else {
					if (hoko == 1 && antime [0] < 7) {
						antime [0] = Mathf.Min (antime [0] + 1, 7);
					} else if (hoko == -1 && antime [0] > 0) {
						antime [0] = Mathf.Max (antime [0] - 1, 0);
					}
				}
				antime [1] = -1;
				if (1 <= antime [0] && antime [0] < 4) {
					anchr = 2;
					if (hoko == 1) {
						anchr += 100;
					}
				} else if (4 <= antime [0] && antime [0] < 7) {
					anchr = 2;
					if (hoko == -1) {
						anchr += 100;
					}
				} else {
					anchr = 1;
				}
				break;
			case Enum.EnemyBoNeenoActs.Walk:
				if (antime [0] == -1) {
					if (hoko == 1 && antime [0] < 7) {
						antime [0] = 7;
					} else {
						antime [0] = 0;
					}
				} else {
					if (hoko == 1 && antime [0] < 7) {
						antime [0] = Mathf.Min (antime [0] + 1, 7);
					} else if (hoko == -1 && antime [0] > 0) {
						antime [0] = Mathf.Max (antime [0] - 1, 0);
					}
				}
				// antime[1] cycles 0..15, so the walk frames run through sprites 3..10, each shown
				// for two frames.
				antime [1]++;
				if (antime [1] > 15) {
					antime [1] = 0;
				}
				if (1 <= antime [0] && antime [0] < 4) {
					anchr = 2;
					if (hoko == 1) {
						anchr += 100;
					}
				} else if (4 <= antime [0] && antime [0] < 7) {
					anchr = 2;
					if (hoko == -1) {
						anchr += 100;
					}
				} else {
					anchr = antime [1] / 2 + 3;
				}
				break;
			case Enum.EnemyBoNeenoActs.Bomb:
				if (hoko == 1) {
					antime [0] = 7;
				} else {
					antime [0] = 0;
				}
				antime [1] = -1;
				// The bomb pose steps 15→16→17→18 as act[2] counts down. Frame 17 begins on the
				// frame the grenade is spawned.
				if (act [2] > 28) {
					anchr = 15;
				} else if (act [2] > 24) {
					anchr = 16;
				} else if (act [2] > 20) {
					anchr = 17;
				} else {
					anchr = 18;
				}
				break;
			case Enum.EnemyBoNeenoActs.Missile:
				if (hoko == 1) {
					antime [0] = 7;
				} else {
					antime [0] = 0;
				}
				antime [1] = -1;
				// ((act[2]-1)/4)%5 repeats every 20 frames, matching the shot spacing. For
				// example, at shot frame 108 it is 26%5=1, which gives sprite 21.
				if (((int)act [2] - 1) / 4 % 5 == 4 || ((int)act [2] - 1) / 4 % 5 == 3) {
					anchr = 19;
				} else if (((int)act [2] - 1) / 4 % 5 == 2) {
					anchr = 20;
				} else if (((int)act [2] - 1) / 4 % 5 == 1) {
					anchr = 21;
				} else if (((int)act [2] - 1) / 4 % 5 == 0) {
					anchr = 22;
				}
				break;
			case Enum.EnemyBoNeenoActs.JumpingMissile:
				if (hoko == 1) {
					antime [0] = 7;
				} else {
					antime [0] = 0;
				}
				antime [1] = -1;
				if (jump == Enum.MyJumps.Stand) {
					anchr = 14;
				} else {
					// In the air the sprite follows vertical speed: 19 down to -2.5*pffd, 20 down
					// to -6.5*pffd (the burst frame), 21 down to -10.5*pffd, and 22 below that.
					if (cvy > -2.5f*pffd) {
						anchr = 19;
					} else if(cvy > -6.5f*pffd) {
						anchr = 20;
					} else if(cvy > -10.5f*pffd) {
						anchr = 21;
					} else {
						anchr = 22;
					}
				}
				break;
			}
			if (anchr == -1) {
				enSR.sprite = noneChr;
				enSR.flipX=false;
				enSR.flipY = false;
			} else {
				// anchr%100 indexes Chr, the hundreds digit holds the X and Y flips, and facing
				// left then inverts flipX. == binds tighter than ^ here.
				enSR.sprite = Chr[anchr % 100];
				enSR.flipX = anchr / 100 % 2 == 1;
				enSR.flipY = anchr / 200 % 2 == 1;
				enSR.flipX = enSR.flipX ^ hoko == -1;
			}
			UpdateSpritePos ();
		} else {
			DeadBoss ();
		}
	}


	protected override void EBUnique (ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		// pffd is the gravity step and the per-state thresholds above are multiples of it.
		pffl = 20;
		pffd = 0.125f;
		pfsh = new float[2] { 36f, 54f };
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.Damage;
		atpower = 30;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.Light;
		hitbevel = true;
		cliff = Enum.EnemyCliffs.None;
		UpdateHit (-8, 0, 7, -16, -2, 11, 0, -2, 16, 32 - 4);
		x += 0;
		y += 8;
		act = new float[10];
		jump = Enum.MyJumps.Stand;
		if (Game_WarpJudge.stage == Enum.StageZS.Extra) {
			life = 1000;
		} else {
			life = 1000;
		}
		hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
		sidewall = 0;
		Chr = _Chr;
		antime = new int[2] {
			-1,
			-1
		};
		if (hoko == 1) {
			antime [0] = 7;
		} else {
			antime [0] = 0;
		}
		anchr = 1;

		if (anchr == -1) {
			enSR.sprite = noneChr;
			enSR.flipX=false;
			enSR.flipY = false;
		} else {
			enSR.sprite = Chr[anchr % 100];
			enSR.flipX = anchr / 100 % 2 == 1;
			enSR.flipY = anchr / 200 % 2 == 1;
			enSR.flipX = enSR.flipX ^ hoko == -1;
		}
		UpdateSpritePos ();
		enSR.color = new Color (1, 1, 1, 1);
		bgWJ.OnBoss(gameObject, ((int)_num-50), life, true);

		// A single collision pass moves the boss down by one gravity step so that it settles onto
		// the ground. Only the position and state results are copied back, and the velocities stay
		// unset until Unique runs.
		SHB.SpHitBG(num, x, y, 0, -pffd, 0, 0, layer, hoko, bevel, jump, Enum.MyLakes.On, 0, 0, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
		x = SHB.ret_x;
		y = SHB.ret_y;
		layer = SHB.ret_layer;
		hoko = SHB.ret_hoko;
		bevel = SHB.ret_bevel;
		jump = SHB.ret_jump;
		lake = SHB.ret_lake;
		conv = SHB.ret_conv;
		wind = SHB.ret_wind;
		UpdatePos ();
	}

}

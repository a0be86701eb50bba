/*
 * Drives a flying boss that hops between random points in the arena, firing bursts or dropping low
 * to release a wave. Unique moves it along a fixed vector while act[2] counts down the travel plus
 * a 40-frame hover. It then rolls the next action, and a sprite is chosen from the state together
 * with the antime[0] wing cycle. Position is integrated directly, with no SpHitBG collision pass.
 */
using UnityEngine;

public class Game_EnemyCtrl_Bo_Oeebird : Game_EnemyCtrl {

	protected override void Unique () {
		if (time == 0) {
		cvx = 0;
		cvy = 0;
		act[1] = (float)Enum.EnemyBoOeebirdActs.Wait;
		act[2] = 20;
		}
		vx = 0;
		vy = 0;
		if (!die) {
			switch ((Enum.EnemyBoOeebirdActs)act[1]) {
			case Enum.EnemyBoOeebirdActs.Wait://待機
				act[2]--;
				hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
				if (act [2] <= 0) {
					//目標を決定
					int bx = Random.Range (3, 22);
					int by = Random.Range (4, 10);
					UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					hoko = (int)Mathf.Sign ((bx + 1.5f) * 16 - x);
					//目標に向かって移動
					act [1] = (float)Enum.EnemyBoOeebirdActs.Move;
					// The direction is rounded to one of 48 steps of 7.5° and normalised to 0..47,
					// so the flight vector is quantised.
					int rad=Mathf.RoundToInt((Mathf.Atan2((by + 1.5f) * 16 - (y + obhity), (bx + 1.5f) * 16 - (x + obhitx)) / Mathf.PI * 24 ));
					if (rad < 0) {
						rad += 48;
					}
					cvx = Mathf.Cos((float)rad / 24 * Mathf.PI);
					cvy = Mathf.Sin((float)rad / 24 * Mathf.PI);
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
						cvx *= 3.75f;
						cvy *= 3.75f;
						// act[2] is the travel time plus 40 hover frames. A 150 px trip at 3.75
						// gives 40+40=80. A trip that rounds to 0 frames gives exactly 40, so the
						// boss stops at once.
						act[2] = Mathf.RoundToInt(Mathf.Sqrt(Mathf.Pow(((by + 1.5f) * 16 - (y + obhity)),2)+Mathf.Pow(((bx + 1.5f) * 16 - (x + obhitx)),2)) / 3.75f) + 40;
					} else {
						cvx *= 4.5f;
						cvy *= 4.5f;
						act[2] = Mathf.RoundToInt(Mathf.Sqrt(Mathf.Pow(((by + 1.5f) * 16 - (y + obhity)),2)+Mathf.Pow(((bx + 1.5f) * 16 - (x + obhitx)),2)) / 4.5f) + 40;
					}
					if (act [2] == 40) {
						UpdateTarget (Enum.EnemyTargetUpdates.XNear);
						hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
						cvx = 0;
						cvy = 0;
					}
				}
				break;
			case Enum.EnemyBoOeebirdActs.Move://移動
				act[2]--;
				// At 40 the travel is done: the boss stops and faces the player for the rest of
				// the hover.
				if(act[2]==40){
					//目標を決定
					UpdateTarget (Enum.EnemyTargetUpdates.XNear);
					hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
					cvx = 0;
					cvy = 0;
				}
				if (act [2] <= 40) {
					hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
				} 
				// Harder modes leave the hover at 12, which shortens it to 28 frames.
				if (act [2] <= 0 || ((Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super) && act[2] <= 12)) {

					// 0-4 (5/9) flies again, 5-7 (3/9) fires a burst, and 8 (1/9) drops for the
					// wave.
					int rate = Random.Range (0, 9);

					UpdateTarget(Enum.EnemyTargetUpdates.XNear);


						if (rate < 5) {
							//目標を決定
							int bx = Random.Range (3, 22);
							// For this re-pick by reaches 11 and the y aim uses by+2 instead of
							// +1.5, half a tile lower than the Wait pick.
							int by = Random.Range (4, 12);
							hoko = (int)Mathf.Sign ((bx + 1.5f) * 16 - x);
							//目標に向かって移動
							act [1] = (float)Enum.EnemyBoOeebirdActs.Move;
							int rad=Mathf.RoundToInt((Mathf.Atan2((by + 2) * 16 - (y + obhity), (bx + 1.5f) * 16 - (x + obhitx)) / Mathf.PI * 24 ));
							if (rad < 0) {
								rad += 48;
							}
							cvx = Mathf.Cos((float)rad / 24 * Mathf.PI);
							cvy = Mathf.Sin((float)rad / 24 * Mathf.PI);
							if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
								cvx *= 3.75f;
								cvy *= 3.75f;
								act[2] = Mathf.RoundToInt(Mathf.Sqrt(Mathf.Pow(((by + 2) * 16 - (y + obhity)),2)+Mathf.Pow(((bx + 1.5f) * 16 - (x + obhitx)),2)) / 3.75f) + 40;
							} else {
								cvx *= 4.5f;
								cvy *= 4.5f;
								act[2] = Mathf.RoundToInt(Mathf.Sqrt(Mathf.Pow(((by + 2) * 16 - (y + obhity)),2)+Mathf.Pow(((bx + 1.5f) * 16 - (x + obhitx)),2)) / 4.5f) + 40;
							}
							if (act [2] == 40) {
								UpdateTarget (Enum.EnemyTargetUpdates.XNear);
								hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
								cvx = 0;
								cvy = 0;
							}
						} else if (rate < 8) {
							hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
							//ラピッド
							act [1] = (float)Enum.EnemyBoOeebirdActs.RapidShot;
							if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
								act [2] = 72;
							} else {
								// Gives 72, 88, 104 or 120 frames.
								act [2] = Random.Range (3, 7) * 16f + 24f;
							}
						} else {
							
							hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
							//波
							if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
								cvy = -3f;
							} else {
								cvy = -3.75f;
							}
							act [1] = (float)Enum.EnemyBoOeebirdActs.DropToWave;
							act [2] = 0;
						}
					
				}
				break;
			case Enum.EnemyBoOeebirdActs.RapidShot:
				act[2]--;
				// Only shot marks below the start value fire, so 72 frames gives 3 shots and 120
				// gives all 6, each 16 frames apart.
				if (act[2] == 32||act[2]==48||act[2]==64||act[2]==80||act[2]==96||act[2]==112) {
					//発射音
					soundM.sePlay (Enum.SE.Pl_Shot, 0.075f * Title_ButtonCtrl.sevol);
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_OeeB, layer, x + obhitx + hoko * 4, y + obhity + 9, new GameObject[2] {
							null,
							null
						}, new float[4] {
							hoko * 2,
							18.5f,
							7/16f,
							20
						});
					} else {
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_OeeB, layer, x + obhitx + hoko * 4, y + obhity + 9, new GameObject[2] {
							null,
							null
						}, new float[4] {
							hoko * 2,
							18.5f,
							7/16f,
							20
						});
					}
				}
				if (act [2] <= 0) {
					act [1] = (float)Enum.EnemyBoOeebirdActs.Wait;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
						act [2] = 50;
					} else {
						act [2] = 35;
					}

				}
				break;
			case Enum.EnemyBoOeebirdActs.DropToWave:
				act[2]--;
				hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
				// cvy reaches 0 only through the y≤64 clamp below, so the wave state begins on the
				// frame after landing there.
				if (cvy == 0) {
					//波
					act [1] = (float)Enum.EnemyBoOeebirdActs.Wave;
					// The wave is spawned at act[2] 48, which is 40 frames after landing, or 24 on
					// Hard/Super.
					act [2] = 88;
					if (Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super) {
						act [2] -= 16;
					}
				}
				break;
			case Enum.EnemyBoOeebirdActs.Wave:
				act[2]--;
				if (act[2] == 48) {
					//発射音
					soundM.sePlay (Enum.SE.Pl_Laser, 0.075f * Title_ButtonCtrl.sevol);
					// This spawn passes the boss's own gameObject as the first parent, unlike the
					// other spawns.
					enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_OeeWave, layer, x + obhitx + hoko * 4, y + obhity + 8, new GameObject[2]{gameObject,null}, new float[1]{0});
				}
				if (act [2] <= 0) {
					//もどる
					act [1] = (float)Enum.EnemyBoOeebirdActs.Wait;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) {
						act [2] = 50;
					} else {
						act [2] = 35;
					}
				}
				break;
			}
			HitLake ();

			vx += cvx;
			vy += cvy;
			x += vx;
			y += vy;
			// Descent stops at y 64, and cvy is zeroed there to signal the state change.
			if ((int)act [1] == (int)Enum.EnemyBoOeebirdActs.DropToWave) {
				if (y <= 64) {
					y = 64;
					vy = 0;
					cvy = 0;
				}
			}
			// Inside the zone (y≤64, x from 96 to 6 tiles short of the root width) antime[0] is
			// set to -1. Elsewhere it cycles 0..15 to drive the wing frames.
			if (y <= 64 && 96 <= x && x < (flpFB.GetRootW () - 6) * 16) {
				antime [0] = -1;
			} else {
				antime [0]++;
				if (antime [0] > 15) {
					antime [0] = 0;
				}
			}
			switch ((Enum.EnemyBoOeebirdActs)act[1]) {
			case Enum.EnemyBoOeebirdActs.Wait:
			case Enum.EnemyBoOeebirdActs.Move:
			case Enum.EnemyBoOeebirdActs.DropToWave:
				anchr = 1;
					break;
			case Enum.EnemyBoOeebirdActs.RapidShot:
				if (act [2] > 24) {
					// The pose repeats every 16 frames. On a shot frame, for example 32,
					// (32-25)%16=7 gives pose 3.
					if ((act [2] - 25) % 16 >= 8) {
						anchr = 2;
					} else if ((act [2] - 25) % 16 >= 5) {
						anchr = 3;
					} else {
						anchr = 4;
					}
				} else {
					anchr = 4;
				}
				break;
			case Enum.EnemyBoOeebirdActs.Wave:
				if (act [2] > 48) {
					anchr = 2;
				} else if (act [2] > 45) {
					anchr = 3;
				} else {
					anchr = 4;
				}
				break;
			}
			// Outside the zone or while moving, the poses map to animated sets: 1→5..12, 2→13..20,
			// 3 and 4→21..28. Moving inside the zone has antime[0] at -1, which integer division
			// truncates to 0.
			if (!(y <= 64 && 96 <= x && x < (flpFB.GetRootW () - 6) * 16) || act[1]==(float)Enum.EnemyBoOeebirdActs.Move) {
				switch (anchr) {
				case 1:
					anchr = antime [0] / 2 + 5;
					break;
				case 2:
					anchr = antime [0] / 2 + 13;
					break;
				case 3:
					anchr = antime [0] / 2 + 21;
					break;
				case 4:
					anchr = antime [0] / 2 + 21;
					break;
				}
			}
			if (anchr == -1) {
				enSR.sprite = noneChr;
				enSR.flipX=false;
				enSR.flipY = false;
			} else {
				// anchr%100 indexes Chr, the hundreds digit holds the flips, and facing left then
				// inverts flipX.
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
		pffl = 20;
		pffd = 0.25f;
		pfsh = new float[2] { 36f, 54f };
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.Damage;
		atpower = 30;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.Light;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		UpdateHit (-1, 0, 0, -1, 0, 0, 0, -2, 16, 32 - 4);
		x += 0;
		y += 8;
		act = new float[10];
		// The boss starts in the Jump state, and this method makes no collision pass to land it.
		jump = Enum.MyJumps.Jump;
		if (Game_WarpJudge.stage == Enum.StageZS.Extra) {
			life = 1000;
		} else {
			life = 1000;
		}
		hoko = (int)Mathf.Sign (myMC[target].GetPosX () - x);
		sidewall = 0;
		Chr = _Chr;
		antime = new int[1] {
			-1
		};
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
		// The boss is registered with the same life value that was set above.
		bgWJ.OnBoss(gameObject, ((int)_num-50), life, true);
		UpdatePos ();
	}

}

/*
 * Runs one boss enemy each frame as a state machine. The current action is stored in act[1] and
 * its countdown in act[2]. Wait leads to Walk two times in three, or to Tongue otherwise. Walk
 * leads to Shot or RapidShot, and all three of those return to Wait. After each action step,
 * gravity and field effects are added, the move is resolved through SHB.SpHitBG, and a sprite is
 * chosen from anchr. EBUnique sets the parameters, life, facing and first position that Unique
 * then reads, and Game_WarpJudge.diff scales speeds, delays and egg settings throughout.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class Game_EnemyCtrl_Bo_Detteiu : Game_EnemyCtrl {
	protected override void Unique () {
		//ここから個別
		if (time == 0) {
			cvx = 0;
			cvy = 0;
			act [1] = (float)(Enum.EnemyBoDetteiuActs.Wait);
			act [2] = 20;
		}

		// vx and vy are rebuilt every frame from gravity, field effects and cvx/cvy, so only
		// cvx/cvy carry motion between frames.
		vx = 0;
		vy = 0;

		if (!die) {
		//個別の行動
			switch ((Enum.EnemyBoDetteiuActs)(act [1])) {
			case Enum.EnemyBoDetteiuActs.Wait:
				act [2]--;

				// Mathf.Sign returns 1 for zero, so hoko is always 1 or -1 even when the target
				// shares the same x.
				hoko = (int)Mathf.Sign (myMC [target].GetPosX () - x);

				if (act [2] <= 0) {
					// The int overload of Range excludes 3, so r is 0, 1 or 2: 0 and 1 pick Walk,
					// and 2 picks Tongue.
					int r = UnityEngine.Random.Range (0, 3);

					UpdateTarget (Enum.EnemyTargetUpdates.XNear);
					hoko = (int)Mathf.Sign (myMC [target].GetPosX () - x);
					if (r < 2) {
						act [1] = (float)(Enum.EnemyBoDetteiuActs.Walk);
						// The walk lasts 60 to 105 frames.
						act [2] = UnityEngine.Random.Range (60, 106);
						switch (Game_WarpJudge.diff) {
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							cvx = hoko * 2.25f;
							break;
						default:
							cvx = hoko * 2.75f;
							break;
						}
					} else {
						// Tongue swaps in a different hit shape, and its final two values change
						// from 16, 28 to 16, 16; the original values are put back when Tongue
						// ends.
						UpdateHit (-8f, 0f, 7f, -16f, -2f, 11f, 0f, -8f, 16f, 16f);
						act [1] = (float)(Enum.EnemyBoDetteiuActs.Tongue);
						act [2] = 80;
						cvx = 0;
					}
				}
				break;
			case Enum.EnemyBoDetteiuActs.Walk:
				act [2]--;
				switch (Game_WarpJudge.diff) {
				case Enum.Diffs.Easy:
				case Enum.Diffs.Normal:
					// Re-aiming is keyed to the global time, not act[2], so the first turn can
					// come any time in the walk: every 80 frames on Easy/Normal and every 120
					// otherwise.
					if (time > 0) {
						if (time % 80 == 0) {
							hoko = (int)Mathf.Sign (myMC [target].GetPosX () - x);
							cvx = hoko * 2.25f;
						}
					}
					break;
				default:
					if (time > 0) {
						if (time % 120 == 0) {
							hoko = (int)Mathf.Sign (myMC [target].GetPosX () - x);
							cvx = hoko * 2.75f;
						}
					}
					break;
				}
				if (act [2] <= 0) {
					int r;
					switch (Game_WarpJudge.diff) {
					case Enum.Diffs.Easy:
					case Enum.Diffs.Normal:
						// On Easy/Normal r is fixed at 0, so Walk always ends in Shot; on other
						// difficulties RapidShot has a one-in-three chance.
						r = 0;
						break;
					default:
						r = UnityEngine.Random.Range (0, 3);
						break;
					}

					UpdateTarget (Enum.EnemyTargetUpdates.XNear);
					hoko = (int)Mathf.Sign (myMC [target].GetPosX () - x);
					if (r < 2) {
						act [1] = (float)(Enum.EnemyBoDetteiuActs.Shot);
					} else {
						act [1] = (float)(Enum.EnemyBoDetteiuActs.RapidShot);
					}
					act [2] = 6;	//6f後に行動変化
					cvx = 0;
				}
				break;
			case Enum.EnemyBoDetteiuActs.Shot:
				if (jump == Enum.MyJumps.Stand) {
					// act[2] only counts down while standing. Tracing from 6 gives 5, then 4,
					// where the jump starts; the count pauses in the air; after landing it runs 3,
					// 2, 1, 0 and goes back to Wait. That makes exactly one jump.
					act [2]--;

					cvx = 0;
					hoko = (int)Mathf.Sign (myMC [target].GetPosX () - x);

					if (act [2] % 6 == 4) {
						soundM.sePlay (Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);
						cvx = hoko * -1;
						cvy = 18.5f * pffd;
						jump = Enum.MyJumps.Jump;
					}

					if (act [2] <= 0) {
						act [1] = (float)(Enum.EnemyBoDetteiuActs.Wait);
						switch (Game_WarpJudge.diff) {
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							act [2] = 35;
							break;
						default:
							act [2] = 20;
							break;
						}
					}
				} else {
					// Exactly one egg is fired in the air: on the frame where cvy equals -0.5*pffd
					// exactly.
					if (cvy == -0.5f * pffd) {
						soundM.sePlay (Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
						// The angle runs from the muzzle to a point 2 below the target, in steps
						// of PI/24 (7.5 degrees). A target straight right gives 0, straight up
						// gives 12 and straight left gives ±24. Adding 48 to negatives maps every
						// result into 0..47.
						int r = Mathf.RoundToInt (Mathf.Atan2 (myMC [target].GetPosY () - 2 - (y + obhity + 6f), myMC [target].GetPosX () - (x + obhitx + hoko * 10f)) / Mathf.PI * 24);
						if (r < 0) {
							r += 48;
						}
						// The aim is clamped to the facing side. Facing right, angles 12..36
						// become 11 or 37; for example, a target straight above (12) becomes 11.
						// Facing left, the aim is kept within 13..35.
						if (hoko == 1) {
							if (12 <= r && r < 24) {
								r = 11;
							} else if (24 <= r && r <= 36) {
								r = 37;
							}
						} else {
							if (r <= 12) {
								r = 13;
							} else if (36 <= r) {
								r = 35;
							}
						}
						// Difficulty changes only the second setting of the egg: 4.25 on
						// Easy/Normal and 5.25 otherwise.
						switch (Game_WarpJudge.diff) {
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							enpEB.EnemyBorn (-1, null, -1, Enum.EnemyNums.Ee_Egg, layer, x + obhitx + hoko * 10f, y + obhity + 6f, new UnityEngine.GameObject[]{ null, null }, new float[]{ r, 4.25f, 30 });
							break;
						default:
							enpEB.EnemyBorn (-1, null, -1, Enum.EnemyNums.Ee_Egg, layer, x + obhitx + hoko * 10f, y + obhity + 6f, new UnityEngine.GameObject[]{ null, null }, new float[]{ r, 5.25f, 30 });
							break;
						}
					}
				}
				break;
			case Enum.EnemyBoDetteiuActs.RapidShot:
				if (jump == Enum.MyJumps.Stand) {
					act [2]--;

					// pffl goes back to 20 on every standing frame, so the raised value of 32 only
					// applies during RapidShot's jump.
					pffl = 20f;	//jumpholdは上げて飛んだ方が遠くまで届く
					cvx = 0;
					hoko = (int)Mathf.Sign (myMC [target].GetPosX () - x);

					if (act [2] % 6 == 4) {
						soundM.sePlay (Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);
						pffl = 32f;
						cvx = hoko * 2f;
						cvy = 31.5f * pffd;
						jump = Enum.MyJumps.Jump;
					}

					if (act [2] <= 0) {
						act [1] = (float)(Enum.EnemyBoDetteiuActs.Wait);
						switch (Game_WarpJudge.diff) {
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							act [2] = 50;
							break;
						default:
							act [2] = 35;
							break;
						}
					}
				} else {
					// The higher jump starts at 31.5*pffd, and up to three eggs fire at the listed
					// cvy values, which are 20*pffd apart.
					if (cvy == -20.5f * pffd || cvy == -0.5f * pffd || cvy == 19.5f * pffd) {
						soundM.sePlay (Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
						int r = Mathf.RoundToInt (Mathf.Atan2 (myMC [target].GetPosY () - 2 - (y + obhity + 6f), myMC [target].GetPosX () - (x + obhitx + hoko * 10f)) / Mathf.PI * 24);
						if (r < 0) {
							r += 48;
						}
						if (hoko == 1) {
							if (12 <= r && r < 24) {
								r = 11;
							} else if (24 <= r && r <= 36) {
								r = 37;
							}
						} else {
							if (r <= 12) {
								r = 13;
							} else if (36 <= r) {
								r = 35;
							}
						}
						switch (Game_WarpJudge.diff) {
						case Enum.Diffs.Easy:
						case Enum.Diffs.Normal:
							enpEB.EnemyBorn (-1, null, -1, Enum.EnemyNums.Ee_Egg, layer, x + obhitx + hoko * 10f, y + obhity + 6f, new UnityEngine.GameObject[]{ null, null }, new float[]{ r, 4.75f, 30 });
							break;
						default:
							enpEB.EnemyBorn (-1, null, -1, Enum.EnemyNums.Ee_Egg, layer, x + obhitx + hoko * 10f, y + obhity + 6f, new UnityEngine.GameObject[]{ null, null }, new float[]{ r, 5.75f, 30 });
							break;
						}
					}
				}
				break;
			case Enum.EnemyBoDetteiuActs.Tongue:
				switch (Game_WarpJudge.diff) {
				case Enum.Diffs.Hard:
				case Enum.Diffs.Super:
					// On Hard/Super the countdown reaches 77 on the fourth frame (80, 79, 78, then
					// 77). At that point it is cut to 69 before the decrement, so the tongue at 48
					// comes 8 frames sooner.
					if (act [2] == 77) {
						act [2] -= 8;
					}
					break;
				}
				act [2]--;

				if (act [2] == 48) {
					soundM.sePlay (Enum.SE.En_Tongue, 0.075f * Title_ButtonCtrl.sevol);
					// Both spawned parts get this boss's gameObject as their first parent entry.
					enpEB.EnemyBorn (-1, null, -1, Enum.EnemyNums.Ee_Near, layer, x + obhitx, y + obhity + 2, new UnityEngine.GameObject[]{ gameObject, null }, new float[]{ 0 });
					enpEB.EnemyBorn (-1, null, -1, Enum.EnemyNums.Ee_Tongue, layer, x + obhitx + hoko * 8, y + obhity + 5, new UnityEngine.GameObject[]{ gameObject, null }, new float[]{ 0 });
				}

				if (act [2] <= 0) {
					// This puts back the same hit shape that EBUnique set, undoing the change made
					// on entering Tongue.
					UpdateHit (-8f, 0f, 7f, -16f, -2f, 11f, 0f, -2f, 16f, 28f);
					act [1] = (float)(Enum.EnemyBoDetteiuActs.Wait);
					switch (Game_WarpJudge.diff) {
					case Enum.Diffs.Easy:
					case Enum.Diffs.Normal:
						act [2] = 35;
						break;
					default:
						act [2] = 20;
						break;
					}
				}
				break;
			}

			// The environment adjustments run before cvx/cvy are added, and SpHitBG gets the
			// summed velocity.
			AddGravity (pffl, pffd);
			HitLake ();
			HitConv ();
			HitWind ();
			OffsetLift ();

			vx += cvx;
			vy += cvy;

			SHB.SpHitBG (num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
			// Every resolved value must be copied back. Landing, which returns jump to Stand and
			// so restarts Shot/RapidShot countdowns, only comes back through ret_jump.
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

			// While walking, facing follows cvx after collision, since SpHitBG may have changed
			// it.
			if ((int)act [1] == (int)Enum.EnemyBoDetteiuActs.Walk) {
				if(cvx < 0){
					hoko = -1;
				}
				if(cvx > 0){
					hoko = 1;
				}
			}

			switch ((Enum.EnemyBoDetteiuActs)(act [1])) {
			case Enum.EnemyBoDetteiuActs.Wait:
				// antime[0] is a turn gauge from 0 (fully left) to 7 (fully right) that moves one
				// step per frame toward hoko; -1 means unset and snaps it to an end.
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

				// Turning from left to right: values 1-3 give 102, which is flipped; values 4-6
				// give an unflipped 2; 7 returns to the idle sprite. The mirror therefore flips
				// halfway through the turn.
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
			case Enum.EnemyBoDetteiuActs.Walk:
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

				antime [1] = (antime [1] + 1) % 16;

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
			case Enum.EnemyBoDetteiuActs.Shot:
				if (hoko == 1) {
					antime [0] = 7;
				} else {
					antime [0] = 0;
				}

				antime [1] = -1;

				if (jump == Enum.MyJumps.Stand) {
					anchr = 14;
				} else {
					// Airborne sprites step 17 to 20 as cvy falls: fast rising, slower rising,
					// near apex, then falling.
					if (cvy > 7.5f * pffd) {
						anchr = 17;
					} else if (cvy > 3.5f * pffd) {
						anchr = 18;
					} else if (cvy > -0.5f * pffd) {
						anchr = 19;
					} else {
						anchr = 20;
					}
				}
				break;
			case Enum.EnemyBoDetteiuActs.RapidShot:
				if (hoko == 1) {
					antime [0] = 7;
				} else {
					antime [0] = 0;
				}

				antime [1] = -1;

				if (jump == Enum.MyJumps.Stand) {
					anchr = 14;
				} else {
					// The 17-20 sequence repeats every 20*pffd of cvy, so the higher jump plays it
					// three times.
					if (cvy > 27.5f * pffd) {
						anchr = 17;
					} else if (cvy > 23.5f * pffd) {
						anchr = 18;
					} else if (cvy > 19.5f * pffd) {
						anchr = 19;
					} else if (cvy > 15.5f * pffd) {
						anchr = 20;
					} else if (cvy > 7.5f * pffd) {
						anchr = 17;
					} else if (cvy > 3.5f * pffd) {
						anchr = 18;
					} else if (cvy > -0.5f * pffd) {
						anchr = 19;
					} else if (cvy > -4.5f * pffd) {
						anchr = 20;
					} else if (cvy > -12.5f * pffd) {
						anchr = 17;
					} else if (cvy > -16.5f * pffd) {
						anchr = 18;
					} else if (cvy > -20.5f * pffd) {
						anchr = 19;
					} else {
						anchr = 20;
					}

				}
				break;
			case Enum.EnemyBoDetteiuActs.Tongue:
				if (hoko == 1) {
					antime [0] = 7;
				} else {
					antime [0] = 0;
				}
				antime [1] = -1;

				// Tongue frames by countdown: 14 while winding up (above 77), 15, then 16 from the
				// spawn at 48 down to 17, then 15, then 14 for the last frames.
				if (act [2] > 77) {
					anchr = 14;
				} else if (act [2] > 48) {
					anchr = 15;
				} else if (act [2] > 16) {
					anchr = 16;
				} else if (act [2] > 3) {
					anchr = 15;
				} else {
					anchr = 14;
				}
				break;
			}

			// anchr encodes the sprite index as anchr % 100; a hundreds digit of 1 sets flipX and
			// 2 sets flipY. Facing left then inverts flipX, so 102 facing right shows Chr[2]
			// mirrored.
			if (anchr == -1) {
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				enSR.sprite = Chr [anchr % 100];
				enSR.flipX = (anchr / 100) % 2 == 1;
				enSR.flipY = (anchr / 200) % 2 == 1;
				enSR.flipX ^= (hoko == -1);
			}
			UpdateSpritePos (0f, 0f);
		} else {
			// Once dead, no movement or animation runs here, and DeadBoss takes over.
			DeadBoss ();
		}
	}

	/// <summary>
	/// Sets up the boss at spawn; the spawner passes the sprite set in _Chr.
	/// </summary>
	protected override void EBUnique (ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref UnityEngine.GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr) {
		//パラメータ
		{
			//AddGravity用
			pffl = 20f;	//ジャンプ（×1/20f → 20f）
			// Unique scales its jump velocities by pffd, so changing this rescales every jump and
			// egg firing point.
			pffd = 0.25f;	//重力（×1/20f → 1/80f）

			//width/height
			pfsh = new float[]{ 36f, 54f };

			//HitHosei-EB用
			{
				enhittype = Enum.EnemyHits.Enemy;
				athittype = Enum.AttackHits.Damage;
				atpower = 30;
				atnum = Enum.MyDamageNums.Normal_Front;
				jumpweight = Enum.EnemyJumpWeights.Light;

				//端判定
				hitbevel = true;

				//足場
				cliff = Enum.EnemyCliffs.None;

				// This is the normal hit shape, which Tongue changes temporarily.
				UpdateHit (-8f, 0f, 7f, -16f, -2f, 11f, 0f, -2f, 16f, 28f);
			}

			//基準点を左下に（＋現状に合わせて位置調整）
			x += 0;	//左へ寄せればおｋ
			y += 8;	//下へ寄せる
		}

		//変数
		{
			// Only act[1] (the action) and act[2] (the countdown) are used here.
			act = new float[10];
			jump = Enum.MyJumps.Stand;
			if (Game_WarpJudge.stage == Enum.StageZS.Extra) {
				life = 1000;
			} else {
				life = 800;
			}
			hoko = (int)Mathf.Sign (myMC [target].GetPosX () - x);
			sidewall = 0;

			Chr = _Chr;
			// The turn gauge starts at the end matching the initial facing, so there is no turn
			// animation at spawn.
			antime = new int[]{ -1, -1 };
			if (hoko == 1) {
				antime [0] = 7;
			} else {
				antime [0] = 0;
			}
			anchr = 1;
			if (anchr == -1) {
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				enSR.sprite = Chr [anchr % 100];
				enSR.flipX = (anchr / 100) % 2 == 1;
				enSR.flipY = (anchr / 200) % 2 == 1;
				enSR.flipX ^= (hoko == -1);
			}
			UpdateSpritePos (0f, 0f);
			// Resets the tint to opaque white.
			enSR.color = new Color (1f, 1f, 1f, 1f);

			//ボス戦（体力バー）情報のセット
			bgWJ.OnBoss (gameObject, (int)_num - 50, life, true);
		}

		//&SpHit(BG)：BG間＆第一位置補正
		SHB.SpHitBG (
			num,
			x,
			y,
			0,
			-pffd,
			0,
			0,
			layer,
			hoko,
			bevel,
			jump,
			Enum.MyLakes.On,
			0,
			0,
			bghitx,
			bghity,
			obhitx,
			obhity,
			obhitw,
			obhith,
			borningflag
		);
		// The first correction uses zero velocity apart from -pffd downward. Only position and
		// state are taken from the result, not velocities.
		x = SHB.ret_x;
		y = SHB.ret_y;
		layer = SHB.ret_layer;
		hoko = SHB.ret_hoko;
		bevel = SHB.ret_bevel;
		jump = SHB.ret_jump;
		lake = SHB.ret_lake;
		conv = SHB.ret_conv;
		wind = SHB.ret_wind;

		//物理判定サイドへ出力
		UpdatePos ();
	}
}

/*
 * Runs one boss enemy as a per-frame state machine: act[1] holds the current action and act[2] its
 * countdown or counter, with Unique advancing them every frame. Each frame Unique picks or
 * advances the action, adds gravity and environment offsets, resolves movement against the
 * background through SHB, then chooses a sprite index (anchr) from the action and the antime
 * counters and applies it to enSR. EBUnique runs at spawn to set stats, hit values, life by stage,
 * the boss registration and an initial background settle. Easy/Normal and Hard/Super share values
 * everywhere, and once die is set the whole routine is replaced by DeadBoss.
 */
using System;
using UnityEngine;

public class Game_EnemyCtrl_Bo_KingBeast : Game_EnemyCtrl
{
	protected override void Unique()
	{
		// On the first frame, carried velocity is cleared and the boss waits 20 frames before its
		// first decision.
		if(time == 0)
		{
			cvx = 0f;
			cvy = 0f;
			act[1] = (float)Enum.EnemyBoKingBeastActs.Wait;
			act[2] = 20f;
		}

		// Per-frame velocity starts from zero, so all movement comes from cvx/cvy plus the offsets
		// added before SpHitBG.
		vx = 0f;
		vy = 0f;

		if(die == false)
		{
			// Actの設定
			switch((Enum.EnemyBoKingBeastActs)(int)act[1])
			{
				// 立ち止まっている状態
				case Enum.EnemyBoKingBeastActs.Wait:
				{
					// The decision below fires only when this countdown reaches 0 or less.
					act[2]--;

					// 見る方向の更新
					hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

					// 変更
					if(act[2] <= 0)
					{
						int act_num;
						// Random.Range with ints excludes the maximum, so Easy/Normal roll 0..7
						// and never reach the ball-drop branch (8..9), which only Hard/Super can
						// pick.
						switch(Game_WarpJudge.diff)
						{
							case Enum.Diffs.Easy:
							case Enum.Diffs.Normal: act_num = UnityEngine.Random.Range(0, 8); break;
							case Enum.Diffs.Hard:
							case Enum.Diffs.Super:  act_num = UnityEngine.Random.Range(0, 10); break;
							default: act_num = 0; break;
						}

						// Retargeting and facing happen before the branch so every chosen action
						// is aimed at the currently nearest player on X.
						UpdateTarget(Enum.EnemyTargetUpdates.XNear);
						hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

						// 走る状態にする
						if(act_num < 3)
						{
							act[1] = (float)Enum.EnemyBoKingBeastActs.Walk;
							act[2] = 0f;
							// hoko is ±1, so walk speed is ±4.25 on Easy/Normal and ±5 on
							// Hard/Super; it stays set through Walk until the Slash switch zeroes
							// it.
							cvx = hoko;
							switch(Game_WarpJudge.diff)
							{
								case Enum.Diffs.Easy:
								case Enum.Diffs.Normal: cvx *= 0.5f * 8.5f; break;
								case Enum.Diffs.Hard:
								case Enum.Diffs.Super:  cvx *= 0.5f * 10f; break;
								default: break;
							}
						}
						// ジャンプ状態にする
						else if(act_num < 6)
						{
							act[1] = (float)Enum.EnemyBoKingBeastActs.Jump;
							act[2] = 6f;
						}
						// ボールになってボールから跳ね上がる状態にする
						else if(act_num < 8)
						{
							// Ball form uses smaller hit values (-6, 16, 16 in the last arguments
							// instead of -2, 16, 28); UpdateHit restores the standing values when
							// the boss stands back up.
							UpdateHit(-8f, 0f, 7f, -16f, -2f, 11f, 0f, -6f, 16f, 16f);
							act[1] = (float)Enum.EnemyBoKingBeastActs.BallToBounce;
							act[2] = 12f;
						}
						// ボールになって降りてくる状態にする
						else
						{
							UpdateHit(-8f, 0f, 7f, -16f, -2f, 11f, 0f, -6f, 16f, 16f);
							act[1] = (float)Enum.EnemyBoKingBeastActs.BallToDrop;
							act[2] = 12f;
						}
					}
					break;
				}

				// 目標の方向へ歩く状態
				case Enum.EnemyBoKingBeastActs.Walk:
				{
					// Walk ends when either player's center comes within 24 (Easy/Normal) or 40
					// (Hard/Super) of the boss's center, each center being position plus the
					// midpoint of its L/R background hit offsets; e.g. boss x=100 with L=-8, R=7
					// gives center 99.5, and a player center at 120 is 20.5 away, which triggers
					// the slash on Easy.
					if( (((Game_WarpJudge.diff == Enum.Diffs.Easy) || (Game_WarpJudge.diff == Enum.Diffs.Normal)) && ((Mathf.Abs(myMC[target].GetPosX() + (myMC[target].GetBGHitX((int)Enum.MyHitXs.L) + myMC[target].GetBGHitX((int)Enum.MyHitXs.R)) / 2 - (x + (bghitx[(int)Enum.MyHitXs.L] + bghitx[(int)Enum.MyHitXs.R]) / 2)) < 24f) || (Mathf.Abs(myMC[(target + 1) % 2].GetPosX() + (myMC[(target + 1) % 2].GetBGHitX((int)Enum.MyHitXs.L) + myMC[(target + 1) % 2].GetBGHitX((int)Enum.MyHitXs.R)) / 2 - (x + (bghitx[(int)Enum.MyHitXs.L] + bghitx[(int)Enum.MyHitXs.R]) / 2)) < 24f))) ||
					    (((Game_WarpJudge.diff == Enum.Diffs.Hard) || (Game_WarpJudge.diff == Enum.Diffs.Super)) && ((Mathf.Abs(myMC[target].GetPosX() + (myMC[target].GetBGHitX((int)Enum.MyHitXs.L) + myMC[target].GetBGHitX((int)Enum.MyHitXs.R)) / 2 - (x + (bghitx[(int)Enum.MyHitXs.L] + bghitx[(int)Enum.MyHitXs.R]) / 2)) < 40f) || (Mathf.Abs(myMC[(target + 1) % 2].GetPosX() + (myMC[(target + 1) % 2].GetBGHitX((int)Enum.MyHitXs.L) + myMC[(target + 1) % 2].GetBGHitX((int)Enum.MyHitXs.R)) / 2 - (x + (bghitx[(int)Enum.MyHitXs.L] + bghitx[(int)Enum.MyHitXs.R]) / 2)) < 40f))))
					{
						// There is no timer in Walk, so it only leaves this state through this
						// proximity check.
						UpdateTarget(Enum.EnemyTargetUpdates.XNear);
						hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

						// 剣を振る状態にする
						act[1] = (float)Enum.EnemyBoKingBeastActs.Slash;
						act[2] = 18f;
						cvx = 0f;
					}
					break;
				}

				// ジャンプする状態
				case Enum.EnemyBoKingBeastActs.Jump:
				{
					// The countdown only runs while standing: 6→5→4 launches the jump at 4,
					// airborne frames pause it, then 3..0 on the ground after landing leads into
					// Slash.
					if(jump == Enum.MyJumps.Stand)
					{
						act[2]--;

						// Gravity is reset to 20 on each grounded frame and raised to 25 only for
						// the launch.
						pffl = 20f;
						cvx = 0f;

						// 見る方向の更新
						hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
						
						if((act[2] % 6f) == 4f)
						{
							// SE 飛ぶ音（大）を鳴らす
							soundM.sePlay(Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);

							pffl = 25f;
							switch(Game_WarpJudge.diff)
							{
								case Enum.Diffs.Easy:
								// Horizontal speed aims to land 24 (or 40) short of the target on
								// the boss's side, matching the Walk slash ranges; e.g. a target
								// 200 to the right gives (200-24)/49 ≈ 3.59 on Normal and
								// (200-40)/41 ≈ 3.90 on Hard, clamped to ±16.
								case Enum.Diffs.Normal: cvx = Mathf.Min(Mathf.Max(((myMC[target].GetPosX() - x) - hoko * 24f) / 49f, -16f), 16f); cvy = 24.5f * pffd; break;
								case Enum.Diffs.Hard:
								case Enum.Diffs.Super:  cvx = Mathf.Min(Mathf.Max(((myMC[target].GetPosX() - x) - hoko * 40f) / 41f, -16f), 16f); cvy = 20.5f * pffd; break;
								default: break;
							}
							jump = Enum.MyJumps.Jump;
						}
						
						// 変更
						if(act[2] <= 0)
						{
							UpdateTarget(Enum.EnemyTargetUpdates.XNear);
							hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

							// 剣を振る状態にする
							act[1] = (float)Enum.EnemyBoKingBeastActs.Slash;
							act[2] = 18f;
						}
					}
					break;
				}

				// ボールに変化して、ボールから跳ね上がる状態
				case Enum.EnemyBoKingBeastActs.BallToBounce:
				{
					// The 12-frame countdown also drives the ball transformation animation below.
					act[2]--;

					// 変更
					if(act[2] <= 0)
					{
						UpdateTarget(Enum.EnemyTargetUpdates.XNear);
						hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

						// SE 飛ぶ音（大）を鳴らす
						soundM.sePlay(Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);

						act[1] = (float)Enum.EnemyBoKingBeastActs.Bounce;
						// act[2] now counts landings: each landing in Bounce decrements it, so 4
						// gives the launch here plus three more bounces; pffd 0.5 doubles the
						// effect of cvy relative to the spawn value.
						act[2] = 4f;
						pffl = 23f;
						pffd = 0.5f;
						switch(Game_WarpJudge.diff)
						{
							case Enum.Diffs.Easy:
							case Enum.Diffs.Normal: cvx = Mathf.Min(Mathf.Max((myMC[target].GetPosX() - x) / 45f, -16f), 16f); cvy = 22.5f * pffd; break;
							case Enum.Diffs.Hard:
							// Hard/Super pick one of two arcs at random: divisor 37 with
							// 18.5×pffd, or divisor 45 with 22.5×pffd (9.25 or 11.25 at pffd 0.5).
							case Enum.Diffs.Super:  int tmp_rand = UnityEngine.Random.Range(0, 2); cvx = Mathf.Min(Mathf.Max((myMC[target].GetPosX() - x) / (tmp_rand * 8f + 37f), -16f), 16f); cvy = (tmp_rand * 4f + 18.5f) * pffd; break;
							default: break;
						}
						jump = Enum.MyJumps.Jump;
					}
					break;
				}

				// ボールになって跳ね上がる状態
				case Enum.EnemyBoKingBeastActs.Bounce:
				{
					// Each landing re-aims at the nearest player before deciding whether to bounce
					// again.
					if(jump == Enum.MyJumps.Stand)
					{
						UpdateTarget(Enum.EnemyTargetUpdates.XNear);
						hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

						act[2]--;

						if(act[2] > 0)
						{
							// SE 飛ぶ音（大）を鳴らす
							soundM.sePlay(Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);

							act[1] = (float)Enum.EnemyBoKingBeastActs.Bounce;
							switch(Game_WarpJudge.diff)
							{
								case Enum.Diffs.Easy:
								case Enum.Diffs.Normal: cvx = Mathf.Min(Mathf.Max((myMC[target].GetPosX() - x) / 49f, -16f), 16f); cvy = 24.5f * pffd; break;
								case Enum.Diffs.Hard:
								// Hard/Super again choose between two arcs, here divisor 37 with
								// 18.5×pffd or divisor 49 with 24.5×pffd.
								case Enum.Diffs.Super:  int tmp_rand = UnityEngine.Random.Range(0, 2); cvx = Mathf.Min(Mathf.Max((myMC[target].GetPosX() - x) / (tmp_rand * 12f + 37f), -16f), 16f); cvy = (tmp_rand * 6f + 18.5f) * pffd; break;
								default: break;
							}
							jump = Enum.MyJumps.Jump;
						}
						else
						{
							UpdateTarget(Enum.EnemyTargetUpdates.XNear);
							hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

							// The last landing ends the series and puts gravity back to the spawn
							// values 20 and 0.25.
							act[1] = (float)Enum.EnemyBoKingBeastActs.StandFromBounce;
							act[2] = 12f;
							pffl = 20f;
							pffd = 0.25f;
							cvx = 0f;
						}
					}
					break;
				}

				// ボールから跳ね上がって、立ち上がるモーションの状態
				case Enum.EnemyBoKingBeastActs.StandFromBounce:
				{
					act[2]--;

					// 変更
					if(act[2] <= 0)
					{
						UpdateTarget(Enum.EnemyTargetUpdates.XNear);
						hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
						// The standing hit values are restored before Slash uses them again.
						UpdateHit(-8f, 0f, 7f, -16f, -2f, 11f, 0f, -2f, 16f, 28f);

						// 剣を振る状態にする
						act[1] = (float)Enum.EnemyBoKingBeastActs.Slash;
						act[2] = 18f;
					}
					break;
				}

				// 剣を振る状態
				case Enum.EnemyBoKingBeastActs.Slash:
				{
					// Slash lasts 18 frames; the sword hit spawns on the frame the counter reaches
					// 12, i.e. the sixth frame.
					act[2]--;

					// 攻撃
					if(act[2] == 12)
					{
						// SE 剣でぶん殴る音を鳴らす
						soundM.sePlay(Enum.SE.Pl_Sword, 0.075f * Title_ButtonCtrl.sevol);

						switch(Game_WarpJudge.diff)
						{
							case Enum.Diffs.Easy:
							// The sword is spawned at the boss's hit-box offset facing hoko; the
							// second settei value differs by difficulty (0 or 1).
							case Enum.Diffs.Normal: enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Sword, layer, x + obhitx, y + obhity, new GameObject[2], new float[] { hoko, 0, 30f }); break;
							case Enum.Diffs.Hard:
							case Enum.Diffs.Super:  enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Sword, layer, x + obhitx, y + obhity, new GameObject[2], new float[] { hoko, 1, 30f }); break;
							default: break;
						}
					}

					// 変更
					if(act[2] <= 0)
					{
						// For a difficulty outside the listed cases act[2] stays at 0, so Wait
						// decides again on its next frame.
						act[1] = (float)Enum.EnemyBoKingBeastActs.Wait;
						switch(Game_WarpJudge.diff)
						{
							case Enum.Diffs.Easy:
							case Enum.Diffs.Normal: act[2] = 20f; break;
							case Enum.Diffs.Hard:
							case Enum.Diffs.Super:  act[2] = 15f; break;
							default: break;
						}
					}
					break;
				}

				// ボールに変化して降りてくる状態
				case Enum.EnemyBoKingBeastActs.BallToDrop:
				{
					act[2]--;

					// 変更
					if(act[2] <= 0)
					{
						UpdateTarget(Enum.EnemyTargetUpdates.XNear);
						hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

						// SE 飛ぶ音（重）を鳴らす
						soundM.sePlay(Enum.SE.En_Jump_Hv, 0.075f * Title_ButtonCtrl.sevol);

						// The launch is 50×0.25 = 12.5 upward with VLight jump weight.
						act[1] = (float)Enum.EnemyBoKingBeastActs.Drop;
						act[2] = 0f;
						jumpweight = Enum.EnemyJumpWeights.VLight;
						cvy = 50f * pffd;
						jump = Enum.MyJumps.Jump;
					}
					break;
				}

				// ボールになって降りてくる状態
				case Enum.EnemyBoKingBeastActs.Drop:
				{
					if(jump == Enum.MyJumps.Stand)
					{
						UpdateTarget(Enum.EnemyTargetUpdates.XNear);
						hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);

						// SE 地震の音を鳴らす
						soundM.sePlay(Enum.SE.En_Quake, 0.075f * Title_ButtonCtrl.sevol);

						// Landing spawns two shockwaves, tmp_hoko -1 then 1 (the loop stops at 3),
						// moving at ±4.25 or ±5.
						switch(Game_WarpJudge.diff)
						{
							case Enum.Diffs.Easy:
							case Enum.Diffs.Normal:
							{
								int tmp_hoko = -1;
								while(tmp_hoko < 2)
								{
									// 衝撃波
									enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_ShockWave, layer, x + obhitx, y + obhity - 10f + 8f, new GameObject[2], new float[] { tmp_hoko * 4.25f, 30f });
									tmp_hoko += 2;
								}
								break;
							}
							case Enum.Diffs.Hard:
							case Enum.Diffs.Super:
							{
								int tmp_hoko = -1;
								while(tmp_hoko < 2)
								{
									// 衝撃波
									enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_ShockWave, layer, x + obhitx, y + obhity - 10f + 8f, new GameObject[2], new float[] { tmp_hoko * 5f, 30f });
									tmp_hoko += 2;
								}
								break;
							}
							default: break;
						}

						act[1] = (float)Enum.EnemyBoKingBeastActs.StandFromDrop;
						act[2] = 12f;
						pffl = 20f;
						// Jump weight and gravity go back to their spawn values after the dive.
						jumpweight = Enum.EnemyJumpWeights.Light;
						cvx = 0f;
					}
					else if(cvy == (10f * pffd))
					{
						// SE ダッシュの音を鳴らす
						soundM.sePlay(Enum.SE.En_Dash, 0.075f * Title_ButtonCtrl.sevol);

						// When upward cvy falls to exactly 10×pffd, the boss plays the dash sound,
						// moves to a random x that is a multiple of 16 with the column index from
						// 3 upward bounded by GetRootW, and dives at -12.5 under gravity 50.
						pffl = 50f;
						x = UnityEngine.Random.Range(3, flpFB.GetRootW() - 3 + 1) * 16f;

						cvx = 0f;
						cvy = -50f * pffd;
					}
					break;
				}

				// ボールから降りてきて、立ち上がるモーションの状態
				case Enum.EnemyBoKingBeastActs.StandFromDrop:
				{
					act[2]--;

					// 変更
					if(act[2] <= 0)
					{
						UpdateTarget(Enum.EnemyTargetUpdates.XNear);
						hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
						UpdateHit(-8f, 0f, 7f, -16f, -2f, 11f, 0f, -2f, 16f, 28f);

						// The wait after a drop (35 or 20) is longer than after a slash (20 or
						// 15).
						act[1] = (float)Enum.EnemyBoKingBeastActs.Wait;
						switch(Game_WarpJudge.diff)
						{
							case Enum.Diffs.Easy:
							case Enum.Diffs.Normal: act[2] = 35f; break;
							case Enum.Diffs.Hard:
							case Enum.Diffs.Super:  act[2] = 20f; break;
							default: break;
						}
					}
					break;
				}
			}



			// 重力加速度加算
			AddGravity(pffl, pffd);
			// 湖と縦方向にくっつく床のためのoffset取得
			HitLake();
			// Conveyor, wind and lift offsets are gathered after gravity and before cvx/cvy are
			// added to the velocity.
			HitConv();
			HitWind();
			OffsetLift();
			// 加速度計算
			vx += cvx;
			// The resolved velocity below comes back from SHB, so these sums are only inputs to
			// the collision pass.
			vy += cvy;
			// 速度からBGを反射させて位置の加算
			SHB.SpHitBG(num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
			// SpHitBG returns its results in ret_ fields; each must be copied back here or the
			// collision result for that field is lost.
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



			// 歩いている時は移動方向を向く
			if(act[1] == (float)Enum.EnemyBoKingBeastActs.Walk)
			{
				// Facing uses cvx after the collision pass; cvx of 0 leaves hoko unchanged.
				if(cvx < 0f)
				{
					hoko = (int)Enum.Dirs.L;
				}
				if(cvx > 0f)
				{
					hoko = (int)Enum.Dirs.R;
				}
			}

			// モーションを更新（ワイプは減らす方向へ更新していく）
			switch((Enum.EnemyBoKingBeastActs)(int)act[1])
			{
				// 立ち止まっている状態
				case Enum.EnemyBoKingBeastActs.Wait:
				{
					// 足踏み
					if(antime[0] == -1)
					{
						// antime[0] runs 0 (facing left) to 7 (facing right) and steps one per
						// frame toward the facing; -1 snaps straight to the end. After the later
						// hoko flip, values 1..3 always show sprite 2 mirrored and 4..6
						// unmirrored, whichever way the turn goes.
						if(hoko == (int)Enum.Dirs.R && antime[0] < 7) { antime[0] = 7; } else { antime[0] = 0; }
					}
					else if(hoko == (int)Enum.Dirs.R && antime[0] < 7) { antime[0] = Mathf.Min(antime[0] + 1, 7); }
					else if(hoko == (int)Enum.Dirs.L && antime[0] > 0) { antime[0] = Mathf.Max(antime[0] - 1, 0); }
					// -1 makes Walk's stride cycle restart at 0 when walking begins.
					antime[1] = -1;// 移動
					antime[2] = 9;// ジャンプ

					if((1 <= antime[0]) && (antime[0] < 4)) { anchr = 2; if(hoko == (int)Enum.Dirs.R) { anchr += 100; } }
					else if((4 <= antime[0]) && (antime[0] < 7)) { anchr = 2; if(hoko == (int)Enum.Dirs.L) { anchr += 100; } }
					else { anchr = 1; }
					break;
				}
				
				// 目標の方向へ歩く状態
				case Enum.EnemyBoKingBeastActs.Walk:
				{
					// 足踏み
					if(antime[0] == -1)
					{
						if(hoko == (int)Enum.Dirs.R && antime[0] < 7) { antime[0] = 7; } else { antime[0] = 0; }
					}
					else if(hoko == (int)Enum.Dirs.R && antime[0] < 7) { antime[0] = Mathf.Min(antime[0] + 1, 7); }
					else if(hoko == (int)Enum.Dirs.L && antime[0] > 0) { antime[0] = Mathf.Max(antime[0] - 1, 0); }
					// The stride cycles 0..15, showing sprites 3..10 for two frames each when not
					// turning.
					antime[1] = (antime[1] + 1) % 16;// ゆっくり回す
					antime[2] = 9;// ジャンプ
					if((1 <= antime[0]) && (antime[0] < 4)) { anchr = 2; if(hoko == (int)Enum.Dirs.R) { anchr += 100; } }
					else if((4 <= antime[0]) && (antime[0] < 7)) { anchr = 2; if(hoko == (int)Enum.Dirs.L) { anchr += 100; } }
					else { anchr = antime[1] / 2 + 3; }
					break;
				}
				
				
				
				// ジャンプする状態
				case Enum.EnemyBoKingBeastActs.Jump:
				{
					// A grounded frame shows 14 and resets antime[2] to 9; rising shows 11 until
					// it drops to 6, then 12; falling shows 11 while above 3, then 13.
					if(hoko == (int)Enum.Dirs.R) { antime[0] = 7; } else { antime[0] = 0; }
					antime[1] = -1;// 移動
					if(jump == Enum.MyJumps.Stand)
					{
						antime[2] = 9;
						anchr = 14;
					}
					else if(cvy >= 0)
					{
						if(antime[2] > 6) { anchr = 11; } else { anchr = 12; }
						antime[2] = Mathf.Max(antime[2] - 1, 6);
					}
					else
					{
						if(antime[2] > 3) { anchr = 11; } else { anchr = 13; }
						antime[2] = Mathf.Max(antime[2] - 1, 0);
					}
					break;
				}
				
				
				
				// ボール状態
				case Enum.EnemyBoKingBeastActs.BallToBounce:
				case Enum.EnemyBoKingBeastActs.BallToDrop:
				{
					if(hoko == (int)Enum.Dirs.R) { antime[0] = 7; } else { antime[0] = 0; }
					antime[1] = -1;// 移動
					antime[2] = 9;// ジャンプ
					// With act[2] from 12 down to 1 this gives 14,14,14,15,15,15,16,16,16,17,17,
					// so the ball forms over sprites 14..17.
					anchr = (11 - ((int)act[2] - 1)) / 3 + 14;
					break;
				}
				
				
				
				// ボール状態で跳ねる状態
				case Enum.EnemyBoKingBeastActs.Bounce:
				case Enum.EnemyBoKingBeastActs.Drop:
				{
					if(hoko == (int)Enum.Dirs.R) { antime[0] = 7; } else { antime[0] = 0; }
					antime[1] = (antime[1] + 1) % 18;// ゆっくり回す
					antime[2] = 9;// ジャンプ
					// The roll cycles 0..17: 0..8 show 18,19,20, then 9..17 show 120,119,118, the
					// same sprites mirrored.
					if(antime[1] < 9) { anchr = antime[1] / 3 + 18; } else { anchr = (17 - antime[1]) / 3 + 118; }
					break;
				}
				
				
				
				// ボールから地面に立ち上がるモーションの状態
				case Enum.EnemyBoKingBeastActs.StandFromBounce:
				case Enum.EnemyBoKingBeastActs.StandFromDrop:
				{
					if(hoko == (int)Enum.Dirs.R) { antime[0] = 7; } else { antime[0] = 0; }
					antime[1] = -1;// 移動
					antime[2] = 9;// ジャンプ
					// This is the ball animation reversed: act[2]=12 gives 17 and act[2]=1 gives
					// 14.
					anchr = ((int)act[2] - 1) / 3 + 14;
					break;
				}
				
				
				
				// 剣を振る状態
				case Enum.EnemyBoKingBeastActs.Slash:
				{
					if(hoko == (int)Enum.Dirs.R) { antime[0] = 7; } else { antime[0] = 0; }
					antime[1] = -1;// 移動
					antime[2] = 9;// ジャンプ
					// After the decrement, 17..16 show 21, 15..13 show 22, 12..10 show 23
					// (starting with the hit frame) and 9..0 show 24.
					if(act[2] > 15f) { anchr = 21; } else if(act[2] > 12f) { anchr = 22; } else if(act[2] > 9f) { anchr = 23; } else { anchr = 24; }
					break;
				}
			}

			
			
			// 描画反映
			if(anchr == -1)
			{
				// anchr -1 means no sprite.
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				// anchr % 100 picks the sprite, 100..199 adds flipX, 200..399 adds flipY, and
				// facing left toggles flipX again; e.g. 118 shows Chr[18], whose flip is undone
				// when facing left.
				enSR.sprite = Chr[anchr % 100];
				enSR.flipX = ((anchr / 100) % 2 == 1);
				enSR.flipY = ((anchr / 200) % 2 == 1);
				enSR.flipX ^= (hoko == (int)Enum.Dirs.L);
			}
			UpdateSpritePos(0f, 0f);
		}
		else
		{
			// A defeated boss skips all movement and animation here.
			DeadBoss();
		}
	}

	// フィールド上の敵を生成
	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		// ステータスの更新
		pffl = 20f;// 重力加速度（毎フレーム加算）
		pffd = 0.25f;// 重力減速器（移動量へ反映）
		pfsh = new float[2] { 36f, 54f };// 重力打ち消しフレーム[踏み込みジャンプした時, 自然にジャンプした時] // 上方向のみ
		enhittype = Enum.EnemyHits.Enemy;// 敵との判定を返す種類
		athittype = Enum.AttackHits.Damage;// 攻撃判定の種類
		atpower = 30;// 攻撃判定のダメージ量
		atnum = Enum.MyDamageNums.Normal_Front;// 攻撃判定のダメージを与える直前の状態
		jumpweight = Enum.EnemyJumpWeights.Light;// 踏み込みジャンプの強さ
		hitbevel = true;// 斜面と接触するかどうか
		cliff = Enum.EnemyCliffs.None;// 崖の挙動をするか（反転）
		// These are the standing hit values that the ball states temporarily replace.
		UpdateHit(-8f, 0f, 7f, -16f, -2f, 11f, 0f, -2f, 16f, 28f);

		// 生成した場所からスポーン
		x += 0f;
		// The boss spawns 8 higher than its spawn point; the settle pass below moves it back onto
		// the ground.
		y += 8f;
		// 攻撃用の変数初期化
		act = new float[10];
		// 地面に立っているか判定用
		jump = Enum.MyJumps.Stand;
		// 体力
		if(Game_WarpJudge.stage == Enum.StageZS.Extra)
		{
			// Life is 1000 on the Extra stage and 1200 otherwise.
			life = 1000;
		}
		else
		{
			life = 1200;
		}
		// 見る方向
		hoko = (int)Mathf.Sign(myMC[target].GetPosX() - x);
		// 側面の判定
		sidewall = 0;
		// 画像とアニメーションのステータス
		Chr = _Chr;
		// Spawn starts the turn counter at the facing side, the stride cycle at -1, and the jump
		// frame counter at 9.
		antime = new int[3] { -1, -1, 9 };// 移動, 伏せ, ジャンプ（ワイプは減らす方向へ更新していく）
		if(hoko == (int)Enum.Dirs.R) { antime[0] = 7; } else { antime[0] = 0; }
		anchr = 1;
		if(anchr == -1)
		{
			enSR.sprite = noneChr;
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else
		{
			enSR.sprite = Chr[anchr % 100];
			enSR.flipX = ((anchr / 100) % 2 == 1);
			enSR.flipY = ((anchr / 200) % 2 == 1);
			enSR.flipX ^= (hoko == (int)Enum.Dirs.L);
		}
		UpdateSpritePos(0f, 0f);
		enSR.color = new Color(1f, 1f, 1f, 1f);
		// Registration passes the enemy number minus 50 and the starting life.
		bgWJ.OnBoss(gameObject, (int)_num - 50, life, true);

		// 埋まってないか判定の更新
		SHB.SpHitBG(num, x, y, 0f, -pffd, 0f, 0f, layer, hoko, bevel, jump, Enum.MyLakes.On, 0, 0, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
		// The settle pass uses a downward move of pffd with lake forced On and no conveyor or
		// wind; only position and state come back, not velocity.
		x = SHB.ret_x;
		y = SHB.ret_y;
		layer = SHB.ret_layer;
		hoko = SHB.ret_hoko;
		bevel = SHB.ret_bevel;
		jump = SHB.ret_jump;
		lake = SHB.ret_lake;
		conv = SHB.ret_conv;
		wind = SHB.ret_wind;
		// Position is applied to the object after the settle pass.
		UpdatePos();
	}
}

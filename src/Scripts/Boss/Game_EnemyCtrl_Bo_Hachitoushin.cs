/*
 * Drives a boss enemy as a frame-by-frame state machine and sets up its stats and sprite when it
 * spawns. Each call to Unique first runs the current action's timer, steering and attacks, then
 * runs shared gravity, environment and background collision, then picks an animation frame for the
 * action it ended up in. act[1] holds the current action and act[2] its countdown. cvx/cvy carry
 * the boss's own velocity from frame to frame. The harder difficulties get faster acceleration,
 * more random choices and longer attack volleys. EBUnique must run first, because it allocates
 * act, antime and Chr, which Unique reads.
 */
using System;
using UnityEngine;

public class Game_EnemyCtrl_Bo_Hachitoushin : Game_EnemyCtrl
{
	/// <summary>
	/// Per-frame update. Every action decrements act[2] and, at zero, writes a new act[1]/act[2]
	/// pair, so the boss loops Wait → Chase → (Jump or Sit → attack → Stand) → Wait.
	/// </summary>
	protected override void Unique()
	{
		// On the first frame the action and carried velocity are reset, giving the first Wait a
		// 20-frame countdown.
		if (this.time == 0)
		{
			this.cvx = 0f;
			this.cvy = 0f;
			this.act[1] = 0f;
			this.act[2] = 20f;
		}
		// vx/vy hold only this frame's movement: they are rebuilt below from the environment
		// helpers plus cvx/cvy.
		this.vx = 0f;
		this.vy = 0f;
		if (!this.die)
		{
			switch ((Enum.EnemyBoHachitoushinActs)this.act[1])
			{
			case Enum.EnemyBoHachitoushinActs.Wait:
			{
				this.act[2] -= 1f;
				this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
				// Any difficulty other than Easy or Normal brakes by 0.1875 per frame instead of
				// 0.125; both branches clamp at zero so cvx never overshoots past a stop.
				if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
				{
					if (this.cvx > 0f)
					{
						this.cvx = Mathf.Max(this.cvx - 0.1875f, 0f);
					}
					else if (this.cvx < 0f)
					{
						this.cvx = Mathf.Min(this.cvx + 0.1875f, 0f);
					}
				}
				else if (this.cvx > 0f)
				{
					this.cvx = Mathf.Max(this.cvx - 0.125f, 0f);
				}
				else if (this.cvx < 0f)
				{
					this.cvx = Mathf.Min(this.cvx + 0.125f, 0f);
				}
				if (this.act[2] <= 0f)
				{
					this.UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
					this.act[1] = (float)Enum.EnemyBoHachitoushinActs.Chase;
					// Random.Range with ints excludes the maximum, so a chase lasts 160 to 240
					// frames.
					this.act[2] = UnityEngine.Random.Range(160, 241);
					this.cvx = 0f;
				}
				break;
			}
			case Enum.EnemyBoHachitoushinActs.Chase:
			{
				this.act[2] -= 1f;
				this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
				// Accelerates toward the target each frame, capped at 4.5 on harder difficulties
				// or 3.75 otherwise; from rest at 0.125 per frame the Easy/Normal cap is reached
				// after 30 frames.
				if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
				{
					if (this.hoko == 1)
					{
						this.cvx = Mathf.Min(this.cvx + 0.1875f, 4.5f);
					}
					else
					{
						this.cvx = Mathf.Max(this.cvx - 0.1875f, -4.5f);
					}
				}
				else if (this.hoko == 1)
				{
					this.cvx = Mathf.Min(this.cvx + 0.125f, 3.75f);
				}
				else
				{
					this.cvx = Mathf.Max(this.cvx - 0.125f, -3.75f);
				}
				// When the chase ends, the roll is 0–9 on harder difficulties and 0–8 otherwise,
				// and values below 2 choose Jump. That is 2 in 10 versus 2 in 9; every other roll
				// chooses Sit.
				if (this.act[2] <= 0f)
				{
					int rnd;
					if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
					{
						rnd = UnityEngine.Random.Range(0, 10);
					}
					else
					{
						rnd = UnityEngine.Random.Range(0, 9);
					}
					this.UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
					if (rnd < 2)
					{
						this.act[1] = (float)Enum.EnemyBoHachitoushinActs.Jump;
						if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
						{
							// Gives 19, 25, 31 or 37. Since a hop fires whenever the counter hits
							// 4 mod 6, these give 3, 4, 5 or 6 hops; Easy/Normal's fixed 19 always
							// gives 3.
							this.act[2] = UnityEngine.Random.Range(3, 7) * 6 + 1;
						}
						else
						{
							this.act[2] = 19f;
						}
					}
					else
					{
						// Sit uses a hitbox that differs from the standing one in two arguments;
						// Stand restores the standing values before returning to Wait.
						this.UpdateHit(-8f, 0f, 7f, -16f, 0f, 15f, 0f, 4f, 16f, 40f);
						this.act[1] = (float)Enum.EnemyBoHachitoushinActs.Sit;
						this.act[2] = 24f;
					}
				}
				break;
			}
			case Enum.EnemyBoHachitoushinActs.Jump:
				// The jump counter only advances while grounded, so time in the air does not use
				// up act[2].
				if (this.jump == Enum.MyJumps.Stand)
				{
					this.act[2] -= 1f;
					// pffl is 20 on ground frames and 31 on the frame a hop starts; it is passed
					// to AddGravity after the switch.
					this.pffl = 20f;
					if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
					{
						if (this.cvx > 0f)
						{
							this.cvx = Mathf.Max(this.cvx - 0.1875f, 0f);
						}
						else if (this.cvx < 0f)
						{
							this.cvx = Mathf.Min(this.cvx + 0.1875f, 0f);
						}
					}
					else if (this.cvx > 0f)
					{
						this.cvx = Mathf.Max(this.cvx - 0.125f, 0f);
					}
					else if (this.cvx < 0f)
					{
						this.cvx = Mathf.Min(this.cvx + 0.125f, 0f);
					}
					this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
					// Trace for 19: ground frames count 18, 17, 16, so the hop fires at 16. After
					// landing it counts to 10 and hops, then to 4 and hops, then to 0 and leaves
					// for Wait.
					if (this.act[2] % 6f == 4f)
					{
						this.soundM.sePlay(Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol, 1f);
						this.pffl = 31f;
						if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
						{
							int rnd = UnityEngine.Random.Range(0, 2);
							// Horizontal speed is the distance to the target divided by 49 or 61,
							// clamped to ±16. For example, a target 122 units to the right on Easy
							// gives cvx 2.
							this.cvx = Mathf.Min(Mathf.Max((this.myMC[this.target].GetPosX() - this.x) / (rnd * 12 + 49), -16f), 16f);
							// With pffd set to 0.25 in EBUnique, the launch speed is 6.125 or
							// 7.625 on harder difficulties and always 7.625 on Easy/Normal. The
							// higher launch goes with the larger divisor.
							this.cvy = (rnd * 6 + 24.5f) * this.pffd;
						}
						else
						{
							this.cvx = Mathf.Min(Mathf.Max((this.myMC[this.target].GetPosX() - this.x) / 61f, -16f), 16f);
							this.cvy = 30.5f * this.pffd;
						}
						this.jump = Enum.MyJumps.Jump;
					}
					// The hop count is already spent when the counter reaches 0, so the boss
					// returns to Wait, which is shorter on harder difficulties (20 frames versus
					// 35).
					if (this.act[2] <= 0f)
					{
						this.act[1] = (float)Enum.EnemyBoHachitoushinActs.Wait;
						if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
						{
							this.act[2] = 20f;
						}
						else
						{
							this.act[2] = 35f;
						}
					}
				}
				break;
			case Enum.EnemyBoHachitoushinActs.Sit:
				this.act[2] -= 1f;
				this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
				if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
				{
					if (this.cvx > 0f)
					{
						this.cvx = Mathf.Max(this.cvx - 0.1875f, 0f);
					}
					else if (this.cvx < 0f)
					{
						this.cvx = Mathf.Min(this.cvx + 0.1875f, 0f);
					}
				}
				else if (this.cvx > 0f)
				{
					this.cvx = Mathf.Max(this.cvx - 0.125f, 0f);
				}
				else if (this.cvx < 0f)
				{
					this.cvx = Mathf.Min(this.cvx + 0.125f, 0f);
				}
				// On Hard or Super the sit is cut short at 16 frames left, so an attack follows 8
				// frames after sitting.
				if (this.act[2] <= 0f || ((Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super) && this.act[2] <= 16f))
				{
					int rnd;
					if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
					{
						rnd = UnityEngine.Random.Range(0, 8);
					}
					else
					{
						// Easy/Normal rolls 0–6, so the `rnd < 7` test always catches it and Wave
						// is only reachable on harder difficulties.
						rnd = UnityEngine.Random.Range(0, 7);
					}
					this.UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
					if (rnd < 4)
					{
						this.act[1] = (float)Enum.EnemyBoHachitoushinActs.RapidShot;
						if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
						{
							// Gives 72 to 184 in steps of 16. The multiplier is the shot count,
							// because a shot fires at each multiple of 16 from 32 up to the start
							// value (72 → shots at 64, 48, 32).
							this.act[2] = UnityEngine.Random.Range(3, 11) * 16 + 24;
						}
						else
						{
							this.act[2] = UnityEngine.Random.Range(3, 6) * 16 + 24;
						}
					}
					else if (rnd < 7)
					{
						this.act[1] = (float)Enum.EnemyBoHachitoushinActs.Mini;
						this.act[2] = 40f;
					}
					else
					{
						this.act[1] = (float)Enum.EnemyBoHachitoushinActs.Wave;
						this.act[2] = 96f;
					}
					// Every attack starts from a standstill.
					this.cvx = 0f;
				}
				break;
			case Enum.EnemyBoHachitoushinActs.RapidShot:
				this.act[2] -= 1f;
				// Shots fire every 16 frames. The last one fires at 32, leaving 32 frames of
				// recovery before Stand.
				if (this.act[2] == 32f || this.act[2] == 48f || this.act[2] == 64f || this.act[2] == 80f || this.act[2] == 96f || this.act[2] == 112f || this.act[2] == 128f || this.act[2] == 144f || this.act[2] == 160f || this.act[2] == 176f)
				{
					this.soundM.sePlay(Enum.SE.Pl_Shot, 0.075f * Title_ButtonCtrl.sevol, 1f);
					if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
					{
						// The shot spawns 18 units ahead in the facing direction. Its first
						// setting is 0 when facing right (hoko 1) and 24 when facing left (hoko
						// −1). Harder difficulties give the second setting 5.25 instead of 4.25.
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_RayShot, this.layer, this.x + this.obhitx + this.hoko * 18f, this.y + this.obhity + 0f, new GameObject[2], new float[]
						{
							(-(float)this.hoko + 1f) * 12f,
							5.25f,
							0f,
							20f
						});
					}
					else
					{
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_RayShot, this.layer, this.x + this.obhitx + this.hoko * 18f, this.y + this.obhity + 0f, new GameObject[2], new float[]
						{
							(-(float)this.hoko + 1f) * 12f,
							4.25f,
							0f,
							20f
						});
					}
				}
				if (this.act[2] <= 0f)
				{
					this.act[1] = (float)Enum.EnemyBoHachitoushinActs.Stand;
					this.act[2] = 8f;
				}
				break;
			case Enum.EnemyBoHachitoushinActs.Mini:
				this.act[2] -= 1f;
				// Spawns one minion halfway through the 40-frame action, passing it a value of 2.5
				// signed by facing.
				if (this.act[2] == 32f)
				{
					this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol, 1f);
					this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MiniHachitoushin, this.layer, this.x + this.obhitx + this.hoko * 18f, this.y + this.obhity + 0f, new GameObject[2], new float[]
					{
						this.hoko * 2.5f
					});
				}
				if (this.act[2] <= 0f)
				{
					this.act[1] = (float)Enum.EnemyBoHachitoushinActs.Stand;
					this.act[2] = 8f;
				}
				break;
			case Enum.EnemyBoHachitoushinActs.Wave:
				this.act[2] -= 1f;
				if (this.act[2] == 48f)
				{
					this.soundM.sePlay(Enum.SE.Pl_Laser, 0.075f * Title_ButtonCtrl.sevol, 1f);
					// This spawn passes the boss's own GameObject as its first parent entry,
					// unlike the other spawns, which pass an empty array.
					this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_CycloneWave, this.layer, this.x + this.obhitx + this.hoko * 18f, this.y + this.obhity + 0f, new GameObject[]
					{
						base.gameObject,
						null
					}, new float[1]);
				}
				if (this.act[2] <= 0f)
				{
					this.act[1] = (float)Enum.EnemyBoHachitoushinActs.Stand;
					this.act[2] = 8f;
				}
				break;
			case Enum.EnemyBoHachitoushinActs.Stand:
				this.act[2] -= 1f;
				if (this.act[2] <= 0f)
				{
					// Restores the standing hitbox that Sit replaced, so attacks that end here
					// leave the boss at full size again.
					this.UpdateHit(-8f, 0f, 7f, -16f, 0f, 15f, 0f, 8f, 16f, 48f);
					this.act[1] = (float)Enum.EnemyBoHachitoushinActs.Wait;
					if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
					{
						this.act[2] = 20f;
					}
					else
					{
						this.act[2] = 35f;
					}
				}
				break;
			}
			// Gravity and the environment helpers run after the action logic every living frame,
			// including during attacks.
			base.AddGravity(this.pffl, this.pffd);
			base.HitLake();
			base.HitConv();
			base.HitWind();
			base.OffsetLift();
			this.vx += this.cvx;
			this.vy += this.cvy;
			// SpHitBG resolves movement against the background. Every position, velocity and state
			// field is then overwritten from its ret_ values, so its result, not the values
			// computed above, is what persists.
			this.SHB.SpHitBG(this.num, this.x, this.y, this.vx, this.vy, this.cvx, this.cvy, this.layer, this.hoko, this.bevel, this.jump, this.lake, this.conv, this.wind, this.bghitx, this.bghity, this.obhitx, this.obhity, this.obhitw, this.obhith, this.borningflag);
			this.x = this.SHB.ret_x;
			this.y = this.SHB.ret_y;
			this.vx = this.SHB.ret_vx;
			this.vy = this.SHB.ret_vy;
			this.cvx = this.SHB.ret_cvx;
			this.cvy = this.SHB.ret_cvy;
			this.layer = this.SHB.ret_layer;
			this.hoko = this.SHB.ret_hoko;
			this.bevel = this.SHB.ret_bevel;
			this.jump = this.SHB.ret_jump;
			this.lake = this.SHB.ret_lake;
			this.conv = this.SHB.ret_conv;
			this.wind = this.SHB.ret_wind;
			// Animation is chosen from the action after this frame's transition, so a newly
			// entered action shows its own frame immediately.
			switch ((Enum.EnemyBoHachitoushinActs)this.act[1])
			{
			case Enum.EnemyBoHachitoushinActs.Wait:
				// antime[0] is a turn counter from 0 (facing left) to 7 (facing right). During
				// Wait and Chase it moves one step per frame toward the current facing, so a full
				// turn takes 7 frames.
				if (this.antime[0] == -1)
				{
					if (this.hoko == 1 && this.antime[0] < 7)
					{
						this.antime[0] = 7;
					}
					else
					{
						this.antime[0] = 0;
					}
				}
				else if (this.hoko == 1 && this.antime[0] < 7)
				{
					this.antime[0] = Mathf.Min(this.antime[0] + 1, 7);
				}
				else if (this.hoko == -1 && this.antime[0] > 0)
				{
					this.antime[0] = Mathf.Max(this.antime[0] - 1, 0);
				}
				// Resetting antime[1] to −1 makes the next Chase start its walk cycle at step 0.
				this.antime[1] = -1;
				this.antime[2] = 9;
				// Values 1–6 of the counter are mid-turn and show frame 2. The +100 flip is chosen
				// by which half of the turn the counter is in and which way the boss now faces.
				if (1 <= this.antime[0] && this.antime[0] < 4)
				{
					this.anchr = 2;
					if (this.hoko == 1)
					{
						this.anchr += 100;
					}
				}
				else if (4 <= this.antime[0] && this.antime[0] < 7)
				{
					this.anchr = 2;
					if (this.hoko == -1)
					{
						this.anchr += 100;
					}
				}
				else
				{
					this.anchr = 1;
				}
				break;
			case Enum.EnemyBoHachitoushinActs.Chase:
				if (this.antime[0] == -1)
				{
					if (this.hoko == 1 && this.antime[0] < 7)
					{
						this.antime[0] = 7;
					}
					else
					{
						this.antime[0] = 0;
					}
				}
				else if (this.hoko == 1 && this.antime[0] < 7)
				{
					this.antime[0] = Mathf.Min(this.antime[0] + 1, 7);
				}
				else if (this.hoko == -1 && this.antime[0] > 0)
				{
					this.antime[0] = Mathf.Max(this.antime[0] - 1, 0);
				}
				// The walk cycle repeats every 32 frames: frame 3 for steps 0–11, 4 for 12–15, 5
				// for 16–27 and 4 for 28–31.
				this.antime[1] = (this.antime[1] + 1) % 32;
				this.antime[2] = 9;
				if (1 <= this.antime[0] && this.antime[0] < 4)
				{
					this.anchr = 2;
					if (this.hoko == 1)
					{
						this.anchr += 100;
					}
				}
				else if (4 <= this.antime[0] && this.antime[0] < 7)
				{
					this.anchr = 2;
					if (this.hoko == -1)
					{
						this.anchr += 100;
					}
				}
				else if (this.antime[1] < 12)
				{
					this.anchr = 3;
				}
				else if (this.antime[1] < 16)
				{
					this.anchr = 4;
				}
				else if (this.antime[1] < 28)
				{
					this.anchr = 5;
				}
				else
				{
					this.anchr = 4;
				}
				break;
			case Enum.EnemyBoHachitoushinActs.Jump:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = -1;
				// On the ground the jump pose is frame 9 and antime[2] is reloaded to 9 for the
				// next hop.
				if (this.jump == Enum.MyJumps.Stand)
				{
					this.antime[2] = 9;
					this.anchr = 9;
				}
				else if (this.cvy >= 0f)
				{
					if (this.antime[2] > 6)
					{
						this.anchr = 6;
					}
					else
					{
						this.anchr = 7;
					}
					this.antime[2] = Mathf.Max(this.antime[2] - 1, 6);
				}
				else
				{
					if (this.antime[2] > 3)
					{
						this.anchr = 6;
					}
					else
					{
						this.anchr = 8;
					}
					this.antime[2] = Mathf.Max(this.antime[2] - 1, 0);
				}
				break;
			case Enum.EnemyBoHachitoushinActs.Sit:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = -1;
				this.antime[2] = 9;
				// Frames 10, 11 and 12 follow the 24-frame sit countdown at 20 and 16.
				if (this.act[2] > 20f)
				{
					this.anchr = 10;
				}
				else if (this.act[2] > 16f)
				{
					this.anchr = 11;
				}
				else
				{
					this.anchr = 12;
				}
				break;
			case Enum.EnemyBoHachitoushinActs.RapidShot:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = -1;
				this.antime[2] = 9;
				// With k = act[2] − 25, each 16-frame cycle maps k/2 mod 8 as follows: 0–1 gives
				// 12, 2–3 gives 15, 4 and 6 give 14, 5 and 7 give 13. A shot frame such as
				// act[2]=32 (k=7, k/2=3) therefore shows 15.
				if (this.act[2] > 24f)
				{
					if ((int)(this.act[2] - 25f) / 2 % 8 == 7 || (int)(this.act[2] - 25f) / 2 % 8 == 5)
					{
						this.anchr = 13;
					}
					else if ((int)(this.act[2] - 25f) / 2 % 8 == 6 || (int)(this.act[2] - 25f) / 2 % 8 == 4)
					{
						this.anchr = 14;
					}
					else if ((int)(this.act[2] - 25f) / 4 % 4 == 1)
					{
						this.anchr = 15;
					}
					else if ((int)(this.act[2] - 25f) / 4 % 4 == 0)
					{
						this.anchr = 12;
					}
				}
				else
				{
					this.anchr = 12;
				}
				break;
			case Enum.EnemyBoHachitoushinActs.Mini:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = -1;
				this.antime[2] = 9;
				// The spawn at 32 falls in the `> 28` band, so the minion appears on frame 11.
				if (this.act[2] > 36f)
				{
					this.anchr = 11;
				}
				else if (this.act[2] > 32f)
				{
					this.anchr = 10;
				}
				else if (this.act[2] > 28f)
				{
					this.anchr = 11;
				}
				else
				{
					this.anchr = 12;
				}
				break;
			case Enum.EnemyBoHachitoushinActs.Wave:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = -1;
				this.antime[2] = 9;
				// The three 16-frame bands before the spawn at 48 show frames 16, 18 and 20.
				// Afterward frame 12 holds until Stand.
				if (this.act[2] > 48f)
				{
					if (this.act[2] > 80f)
					{
						this.anchr = 16;
					}
					else if (this.act[2] > 64f)
					{
						this.anchr = 18;
					}
					else
					{
						this.anchr = 20;
					}
					this.anchr += this.antime[1] / 2;
				}
				else
				{
					this.anchr = 12;
				}
				break;
			case Enum.EnemyBoHachitoushinActs.Stand:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = -1;
				this.antime[2] = 9;
				if (this.act[2] > 4f)
				{
					this.anchr = 11;
				}
				else
				{
					this.anchr = 10;
				}
				break;
			}
			if (this.anchr == -1)
			{
				this.enSR.sprite = this.noneChr;
				this.enSR.flipX = false;
				this.enSR.flipY = false;
			}
			else
			{
				// anchr below 100 picks a sprite directly. Adding 100 mirrors it horizontally and
				// adding 200 vertically. The final XOR mirrors again when facing left, so sprites
				// are drawn facing right.
				this.enSR.sprite = this.Chr[this.anchr % 100];
				this.enSR.flipX = (this.anchr / 100 % 2 == 1);
				this.enSR.flipY = (this.anchr / 200 % 2 == 1);
				this.enSR.flipX = (this.enSR.flipX ^ this.hoko == -1);
			}
			this.UpdateSpritePos(0f, 0f);
		}
		else
		{
			// Once die is set, no action logic, physics or animation here runs; DeadBoss handles
			// the whole frame.
			base.DeadBoss();
		}
	}

	/// <summary>
	/// Spawn-time setup. It sets physics and attack parameters and allocates the arrays Unique
	/// depends on. It also registers the boss with bgWJ and settles its starting position through
	/// one background-collision pass.
	/// </summary>
	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		this.pffl = 20f;
		// pffd also scales the jump launch speeds in Unique, so changing it changes hop height.
		this.pffd = 0.25f;
		this.pfsh = new float[]
		{
			36f,
			54f
		};
		this.enhittype = Enum.EnemyHits.Enemy;
		this.athittype = Enum.AttackHits.Damage;
		this.atpower = 30;
		this.atnum = Enum.MyDamageNums.Normal_Front;
		this.jumpweight = Enum.EnemyJumpWeights.Light;
		this.hitbevel = true;
		this.cliff = Enum.EnemyCliffs.None;
		// Same arguments as the Stand reset in Unique; this is the standing hitbox.
		this.UpdateHit(-8f, 0f, 7f, -16f, 0f, 15f, 0f, 8f, 16f, 48f);
		this.x += 0f;
		this.y += 8f;
		// Unique uses only act[1] and act[2], but the array has ten slots.
		this.act = new float[10];
		this.jump = Enum.MyJumps.Stand;
		if (Game_WarpJudge.stage == Enum.StageZS.Extra)
		{
			this.life = 1000;
		}
		else
		{
			this.life = 1000;
		}
		// Facing is set before antime so the turn counter starts fully turned toward the target,
		// with no turning animation on the first frames.
		this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
		this.sidewall = 0;
		this.Chr = _Chr;
		this.antime = new int[]
		{
			-1,
			-1,
			9
		};
		if (this.hoko == 1)
		{
			this.antime[0] = 7;
		}
		else
		{
			this.antime[0] = 0;
		}
		// Sprite setup repeats the per-frame rule from Unique, so the boss is visible and
		// correctly mirrored before its first update.
		this.anchr = 1;
		if (this.anchr == -1)
		{
			this.enSR.sprite = this.noneChr;
			this.enSR.flipX = false;
			this.enSR.flipY = false;
		}
		else
		{
			this.enSR.sprite = this.Chr[this.anchr % 100];
			this.enSR.flipX = (this.anchr / 100 % 2 == 1);
			this.enSR.flipY = (this.anchr / 200 % 2 == 1);
			this.enSR.flipX = (this.enSR.flipX ^ this.hoko == -1);
		}
		this.UpdateSpritePos(0f, 0f);
		this.enSR.color = new Color(1f, 1f, 1f, 1f);
		// The boss id passed is the enemy number minus 50, along with the starting life.
		this.bgWJ.OnBoss(base.gameObject, (int)(_num - 50), this.life, true);
		// The settling pass starts with a downward velocity of −pffd, with lake forced on and
		// conveyor and wind zeroed. Only position and state are copied back, not velocities.
		this.SHB.SpHitBG(this.num, this.x, this.y, 0f, -this.pffd, 0f, 0f, this.layer, this.hoko, this.bevel, this.jump, Enum.MyLakes.On, 0, 0, this.bghitx, this.bghity, this.obhitx, this.obhity, this.obhitw, this.obhith, this.borningflag);
		this.x = this.SHB.ret_x;
		this.y = this.SHB.ret_y;
		this.layer = this.SHB.ret_layer;
		this.hoko = this.SHB.ret_hoko;
		this.bevel = this.SHB.ret_bevel;
		this.jump = this.SHB.ret_jump;
		this.lake = this.SHB.ret_lake;
		this.conv = this.SHB.ret_conv;
		this.wind = this.SHB.ret_wind;
		this.UpdatePos();
	}
}

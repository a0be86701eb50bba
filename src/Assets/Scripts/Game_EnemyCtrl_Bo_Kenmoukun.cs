/*
 * Runs one boss enemy as a state machine. act[1] holds the current state and act[2] a countdown,
 * and a Wait step leads into LowJump hops, which then choose Drop, Dash or one of three spear
 * attacks. On each call, the first switch sets cvx/cvy and spawns spears or shock waves through
 * enpEB. Gravity and environment calls follow, then SHB.SpHitBG resolves terrain and its ret_
 * fields are copied back. A second switch on the possibly updated state picks the sprite code
 * anchr for enSR. EBUnique prepares the state Unique relies on, including allocating act and
 * antime, and Game_WarpJudge.diff shortens waits and speeds attacks above Normal.
 */
using Enum;
using UnityEngine;
using System;

public class Game_EnemyCtrl_Bo_Kenmoukun :Game_EnemyCtrl
{
	/// <summary>
	/// Advances the boss one step. Most states decrement act[2] once per call, and on reaching 0
	/// the state moves on, usually back to Wait.
	/// </summary>
	protected override void Unique()
	{
		// EBUnique leaves act all zeros, so this first call (time 0) is what gives act[1] a
		// defined state: Wait with a 20-step countdown.
		if (this.time == 0)
		{
			this.cvx = 0f;
			this.cvy = 0f;
			this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.Wait;
			this.act[2] = 20f;
		}
		// vx and vy are rebuilt from zero on every call, so only cvx, cvy and the calls after the
		// first switch feed them before SpHitBG.
		this.vx = 0f;
		this.vy = 0f;
		if (!this.die)
		{
            // Scratch value shared by the random picks and the spawn loops in several states.
            Int32 n;

            global::Enum.EnemyBoKenmoukunActs enemyBoKenmoukunActs = (global::Enum.EnemyBoKenmoukunActs)((int)this.act[1]);
            switch (enemyBoKenmoukunActs)
			{
			case global::Enum.EnemyBoKenmoukunActs.Wait:
				this.act[2]-=1;
				// Mathf.Sign returns 1 for zero, so hoko is only ever 1 or -1 when set this way.
				this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
				if (this.act[2] <= 0f)
				{
					this.UpdateTarget(global::Enum.EnemyTargetUpdates.XNear);
					this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
					this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.LowJump;
					// Integer Random.Range excludes the top, giving 3 to 8, so act[2] starts at 13
					// to 33. Hops trigger at act[2] % 4 == 3 and the count only drops while
					// standing, so each unit is one hop: a start of 13 jumps at 11, 7 and 3, and a
					// start of 33 jumps 8 times.
					this.act[2] = UnityEngine.Random.Range(3, 9) * 4 + 1;
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.LowJump:
				// The countdown is frozen while airborne and only standing steps count.
				if (this.jump == global::Enum.MyJumps.Stand)
				{
					this.act[2]-=1;
					this.cvx = 0f;
					this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
					if (this.act[2] % 4f == 3f)
					{
						this.soundM.sePlay(Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);
						if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
						{
							this.cvx = this.hoko * 1.25f;
						}
						else
						{
							this.cvx = this.hoko * 1.75f;
						}
						n = UnityEngine.Random.Range(0, 4);
						// n is 0 to 3, so the jump speed is 13.5, 17.5, 21.5 or 25.5 times pffd,
						// which is 3.375 to 6.375 with the 0.25 pffd set at spawn.
						this.cvy = (n * 4f + 13.5f) * this.pffd;
						this.jump = global::Enum.MyJumps.Jump;
					}
					// After the last hop lands, a 1-in-3 roll picks Drop. Otherwise Dash is chosen
					// when the two horizontal hit-range centers (position plus the mean of the two
					// hit offsets) are under 64 apart, and a ranged attack when they are not.
					if (this.act[2] <= 0f)
					{
						n = UnityEngine.Random.Range(0, 3);
						this.UpdateTarget(global::Enum.EnemyTargetUpdates.XNear);
						this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
						if (n < 1)
						{
							this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.Drop;
							this.act[2] = 4f;
						}
						else if (Mathf.Abs(this.myMC[this.target].GetPosX() + (this.myMC[this.target].GetBGHitX(0) + this.myMC[this.target].GetBGHitX(1)) / 2f - (this.x + (this.bghitx[0] + this.bghitx[1]) / 2f)) < 64f)
						{
							this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.Dash;
							this.act[2] = 44f;
						}
						else
						{
							// At Normal or lower the roll is 0 to 5, so FastShot (n = 6) is
							// reachable only above Normal, where the odds are 3/7, 3/7 and 1/7.
							if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
							{
								n = UnityEngine.Random.Range(0, 6);
							}
							else
							{
								n = UnityEngine.Random.Range(0, 7);
							}
							if (n < 3)
							{
								this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.JumpingShot;
								// JumpingShot jumps when act[2] % 16 == 3. From 12 that happens
								// after 9 standing steps, and from 4 (Hard or Super) after 1.
								// After landing, the steps 2, 1 and 0 remain before Wait.
								this.act[2] = 12f;
								if (Game_WarpJudge.diff == global::Enum.Diffs.Hard || Game_WarpJudge.diff == global::Enum.Diffs.Super)
								{
									this.act[2] -= 8f;
								}
							}
							else if (n < 6)
							{
								this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.LineShot;
								// LineShot fires at act[2] == 24, which is after 16 steps, or
								// after 12 on Hard or Super where it starts at 36.
								this.act[2] = 40f;
								if (Game_WarpJudge.diff == global::Enum.Diffs.Hard || Game_WarpJudge.diff == global::Enum.Diffs.Super)
								{
									this.act[2] -= 4f;
								}
							}
							else
							{
								this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.FastShot;
								this.act[2] = 30f;
							}
						}
					}
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.Dash:
				// Dash timeline from 44: the counter runs down in place to 36, where the charge
				// starts. In the window (16, 36] the counter is held, and once it reaches 16 it
				// runs down to 0 as recovery.
				if (36f >= this.act[2] && this.act[2] > 16f)
				{
					// While the target is still on the hoko side, act[2] is reset each step, so
					// the charge lasts until the target is behind or cvx becomes 0; SpHitBG
					// returns cvx, so terrain can zero it. After that, 20 steps remain to 16 at
					// Normal or lower (from 36), and 12 above Normal (from 28).
					if (this.hoko == (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x))
					{
						if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
						{
							this.act[2] = 36f;
						}
						else
						{
							this.act[2] = 28f;
						}
					}
					else
					{
						this.act[2]-=1;
					}
					// Ends the charge. Setting the counter to exactly 16 sends later steps to the
					// countdown branch, and the weaker attack values come back.
					if (this.act[2] <= 16f || this.cvx == 0f)
					{
						this.soundM.sePlay(Enum.SE.Pl_Tackle_B, 0.075f * Title_ButtonCtrl.sevol);
						this.act[2] = 16f;
						this.cvx = 0f;
						this.atpower = 30;
						this.atnum = global::Enum.MyDamageNums.Normal_Front;
					}
				}
				else
				{
					this.act[2]-=1;
					if (this.act[2] == 36f)
					{
						// This is reached on the step where act[2] drops from 37 to 36, and it
						// sets the charge speed to 5.25 or 7 times hoko along with the stronger
						// attack.
						this.soundM.sePlay(Enum.SE.Pl_Tackle_A, 0.075f * Title_ButtonCtrl.sevol);
						if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
						{
							this.cvx = this.hoko * 5.25f;
						}
						else
						{
							this.cvx = this.hoko * 7f;
						}
						this.atpower = 45;
						this.atnum = global::Enum.MyDamageNums.Slash_Front;
					}
				}
				// Both Dash branches share this exit. Recovery reaching 0 returns to Wait for 20
				// steps, or 10 above Normal.
				if (this.act[2] <= 0f)
				{
					this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.Wait;
					if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
					{
						this.act[2] = 20f;
					}
					else
					{
						this.act[2] = 10f;
					}
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.Drop:
				// Drop starts at 4. The first standing step makes it 3, which launches. Landing
				// makes it 2, which matches % 4 == 2 and triggers the quake.
				if (this.jump == global::Enum.MyJumps.Stand)
				{
					this.act[2]-=1;
					this.cvx = 0f;
					if (this.act[2] % 4f == 3f)
					{
						this.soundM.sePlay(Enum.SE.En_Jump_Hv, 0.075f * Title_ButtonCtrl.sevol);
						this.jumpweight = global::Enum.EnemyJumpWeights.VLight;
						// The x gap to the target divided by 35, clamped to ±16. A gap of 700
						// gives 20, which clamps to 16, and a gap of -140 gives -4.
						this.cvx = Mathf.Min(Mathf.Max((this.myMC[this.target].GetPosX() - this.x) / 35f, -16f), 16f);
						this.cvy = 34.5f * this.pffd;
						this.jump = global::Enum.MyJumps.Jump;
					}
					if (this.act[2] <= 0f || this.act[2] % 4f == 2f)
					{
						this.soundM.sePlay(Enum.SE.En_Quake, 0.075f * Title_ButtonCtrl.sevol);
						// n takes -1 and then 1, spawning two Ee_ShockWave enemies with first
						// settings -4.25 and 4.25.
						for (n = -1; n < 2; n += 2)
						{
							this.enpEB.EnemyBorn(-1, null, -1, global::Enum.EnemyNums.Ee_ShockWave, this.layer, this.x + this.obhitx, this.y + this.obhity - 14f + 8f, new GameObject[2], new float[]
							{
								n * 4.25f,
								30f
							});
						}
						this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.Sit;
						this.act[2] = 24f;
						// Restores the values changed during the dive: pffl back to the 20 set at
						// spawn, and jumpweight to Light.
						this.pffl = 20f;
						this.atpower = 30;
						this.atnum = global::Enum.MyDamageNums.Normal_Front;
						this.jumpweight = global::Enum.EnemyJumpWeights.Light;
					}
				}
				else if (this.cvy == -0.5f * this.pffd)
				{
					// While airborne, this fires only on the step where cvy exactly equals -0.5
					// times pffd. Horizontal motion stops and the boss is driven down at 22 or 30
					// times pffd, with pffl raised to the same figure and the stronger attack.
					this.soundM.sePlay(Enum.SE.Pl_Tackle_A, 0.075f * Title_ButtonCtrl.sevol);
					this.cvx = 0f;
					if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
					{
						this.pffl = 22f;
						this.cvy = -22f * this.pffd;
					}
					else
					{
						this.pffl = 30f;
						this.cvy = -30f * this.pffd;
					}
					this.atpower = 45;
					this.atnum = global::Enum.MyDamageNums.Slash_Front;
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.Sit:
				// Sit holds for 24 steps after the quake, then returns to Wait.
				this.act[2]-=1;
				if (this.act[2] <= 0f)
				{
					this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.Wait;
					if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
					{
						this.act[2] = 20f;
					}
					else
					{
						this.act[2] = 10f;
					}
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.JumpingShot:
				if (this.jump == global::Enum.MyJumps.Stand)
				{
					this.act[2]-=1;
					this.cvx = 0f;
					this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
					if (this.act[2] % 16f == 3f)
					{
						this.soundM.sePlay(Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);
						this.cvx = this.hoko * 1.75f;
						this.cvy = 34.5f * this.pffd;
						this.jump = global::Enum.MyJumps.Jump;
					}
					if (this.act[2] <= 0f)
					{
						this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.Wait;
						if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
						{
							this.act[2] = 35f;
						}
						else
						{
							this.act[2] = 20f;
						}
					}
				}
				else if (this.cvy >= 12.5f * this.pffd && Mathf.FloorToInt((this.cvy - 12.5f * this.pffd) / this.pffd) % 4 == 1)
				{
					// (cvy - 12.5*pffd)/pffd counts pffd units above the threshold, and the launch
					// speed gives 22. A spear fires on any step where this count is 0 or more and
					// leaves remainder 1 mod 4, such as 21, 17, 13, 9, 5 or 1.
					this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
					if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
					{
						// The first setting is 0 when hoko is 1 and 24 when hoko is -1. The second
						// is 2.5, or 3.25 above Normal.
						this.enpEB.EnemyBorn(-1, null, -1, global::Enum.EnemyNums.Ee_Spear, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
						{
							-(float)(this.hoko - 1) * 12f,
							2.5f,
							20f
						});
					}
					else
					{
						this.enpEB.EnemyBorn(-1, null, -1, global::Enum.EnemyNums.Ee_Spear, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
						{
							-(float)(this.hoko - 1) * 12f,
							3.25f,
							20f
						});
					}
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.LineShot:
				this.act[2]-=1;
				if (this.act[2] == 24f)
				{
					this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
					if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
					{
						// All spears spawn on one step from the same point. There are two, with
						// second settings 2.5 and 5, or three above Normal, which adds 7.5.
						for (n = 0; n < 2; n++)
						{
							this.enpEB.EnemyBorn(-1, null, -1, global::Enum.EnemyNums.Ee_Spear, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
							{
								-(float)(this.hoko - 1) * 12f,
								n * 2.5f + 2.5f,
								20f
							});
						}
					}
					else
					{
						for (n = 0; n < 3; n++)
						{
							this.enpEB.EnemyBorn(-1, null, -1, global::Enum.EnemyNums.Ee_Spear, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
							{
								-(float)(this.hoko - 1) * 12f,
								n * 2.5f + 2.5f,
								20f
							});
						}
					}
				}
				if (this.act[2] <= 0f)
				{
					this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.Wait;
					if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
					{
						this.act[2] = 20f;
					}
					else
					{
						this.act[2] = 10f;
					}
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.FastShot:
				this.act[2]-=1;
				// FastShot fires once, six steps in, with second setting 6.75 or 8.5 and third
				// setting 30.
				if (this.act[2] == 24f)
				{
					this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
					if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
					{
						this.enpEB.EnemyBorn(-1, null, -1, global::Enum.EnemyNums.Ee_Spear, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
						{
							-(float)(this.hoko - 1) * 12f,
							6.75f,
							30f
						});
					}
					else
					{
						this.enpEB.EnemyBorn(-1, null, -1, global::Enum.EnemyNums.Ee_Spear, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
						{
							-(float)(this.hoko - 1) * 12f,
							8.5f,
							30f
						});
					}
				}
				if (this.act[2] <= 0f)
				{
					this.act[1] = (float)global::Enum.EnemyBoKenmoukunActs.Wait;
					if (Game_WarpJudge.diff <= global::Enum.Diffs.Normal)
					{
						this.act[2] = 20f;
					}
					else
					{
						this.act[2] = 10f;
					}
				}
				break;
			}
			// These calls run after the state logic, so they act on this step's cvx/cvy. The sums
			// into vx and vy then go to SpHitBG.
			this.AddGravity(this.pffl, this.pffd);
			this.HitLake();
			this.HitConv();
			this.HitWind();
			this.OffsetLift();
			this.vx += this.cvx;
			this.vy += this.cvy;
			// SpHitBG takes the full motion state and publishes its results in ret_ fields, and
			// each copied ret_ field replaces the local value.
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
			// The state is re-read because the first switch may have changed act[1], so this
			// step's animation matches the new state.
			enemyBoKenmoukunActs = (global::Enum.EnemyBoKenmoukunActs)((int)this.act[1]);
			switch (enemyBoKenmoukunActs)
			{
			case global::Enum.EnemyBoKenmoukunActs.Wait:
				// In Wait, antime[0] steps one per call toward 7 when hoko is 1 and toward 0 when
				// hoko is -1. The other states snap it to 7 or 0, and a value of -1 is snapped the
				// same way.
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
				this.antime[1] = 9;
				this.antime[2] = 4;
				// Counts of 1 to 3 and of 4 to 6 show sprite 2, where adding 100 sets the X flip
				// before the final XOR with hoko == -1. Counts of 0 and 7 show sprite 1. For
				// example, hoko 1 with antime[0] at 2 gives anchr 102, so flipX ends true.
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
			case global::Enum.EnemyBoKenmoukunActs.LowJump:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[2] = 4;
				// Standing shows 6. While rising, antime[1] counts down from 9 with a floor of 6,
				// showing 3 for three steps and then 4. While falling it continues down to 0,
				// showing 3 while above 3 and then 5.
				if (this.jump == global::Enum.MyJumps.Stand)
				{
					this.antime[1] = 9;
					this.anchr = 6;
				}
				else if (this.cvy >= 0f)
				{
					if (this.antime[1] > 6)
					{
						this.anchr = 3;
					}
					else
					{
						this.anchr = 4;
					}
					this.antime[1] = Mathf.Max(this.antime[1] - 1, 6);
				}
				else
				{
					if (this.antime[1] > 3)
					{
						this.anchr = 3;
					}
					else
					{
						this.anchr = 5;
					}
					this.antime[1] = Mathf.Max(this.antime[1] - 1, 0);
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.Dash:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = 9;
				// Frames follow the act[2] timeline: 7 above 40, 8 from 40 to 37, then 11 while
				// antime[2] counts down from 4 and 12 after it. From 16 to 13 the frame is 13, and
				// from 12 down it is 7.
				if (this.act[2] > 40f)
				{
					this.antime[2] = 4;
					this.anchr = 7;
				}
				else if (this.act[2] > 36f)
				{
					this.anchr = 8;
				}
				else if (this.act[2] > 16f)
				{
					if (this.antime[2] > 0)
					{
						this.anchr = 11;
					}
					else
					{
						this.anchr = 12;
					}
					this.antime[2] = Mathf.Max(this.antime[2] - 1, 0);
				}
				else if (this.act[2] > 12f)
				{
					this.anchr = 13;
				}
				else
				{
					this.anchr = 7;
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.Drop:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = 9;
				// Standing shows 18 when act[2] % 4 == 3, otherwise 6. Airborne shows 14 while cvy
				// is at least 4 pffd, 15 down to 0, and 16 for four descending steps, then 17.
				if (this.jump == global::Enum.MyJumps.Stand)
				{
					this.antime[2] = 4;
					if (this.act[2] % 4f == 3f)
					{
						this.anchr = 18;
					}
					else
					{
						this.anchr = 6;
					}
				}
				else if (this.cvy >= 4f * this.pffd)
				{
					this.anchr = 14;
				}
				else if (this.cvy >= 0f)
				{
					this.anchr = 15;
				}
				else
				{
					if (this.antime[2] > 0)
					{
						this.anchr = 16;
					}
					else
					{
						this.anchr = 17;
					}
					this.antime[2] = Mathf.Max(this.antime[2] - 1, 0);
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.Sit:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = 9;
				this.antime[2] = 4;
				this.anchr = 18;
				break;
			case global::Enum.EnemyBoKenmoukunActs.JumpingShot:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = 9;
				this.antime[2] = 4;
				// Uses the same count as the spear test. Remainder 1, the spear step, shows 9,
				// remainder 2 shows 8, remainder 3 shows 7, and remainder 0 or below the threshold
				// shows 10.
				if (this.jump == global::Enum.MyJumps.Stand)
				{
					this.anchr = 6;
				}
				else if (this.cvy < 12.5f * this.pffd)
				{
					this.anchr = 10;
				}
				else if (Mathf.FloorToInt((this.cvy - 12.5f * this.pffd) / this.pffd) % 4 == 3)
				{
					this.anchr = 7;
				}
				else if (Mathf.FloorToInt((this.cvy - 12.5f * this.pffd) / this.pffd) % 4 == 2)
				{
					this.anchr = 8;
				}
				else if (Mathf.FloorToInt((this.cvy - 12.5f * this.pffd) / this.pffd) % 4 == 1)
				{
					this.anchr = 9;
				}
				else if (Mathf.FloorToInt((this.cvy - 12.5f * this.pffd) / this.pffd) % 4 == 0)
				{
					this.anchr = 10;
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.LineShot:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = 9;
				this.antime[2] = 4;
				// Bands of four steps around the firing step 24: 7 above 28, 8 from 28 to 25, 9
				// from 24 to 21, and 10 after that.
				if (this.act[2] > 28f)
				{
					this.anchr = 7;
				}
				else if (this.act[2] > 24f)
				{
					this.anchr = 8;
				}
				else if (this.act[2] > 20f)
				{
					this.anchr = 9;
				}
				else
				{
					this.anchr = 10;
				}
				break;
			case global::Enum.EnemyBoKenmoukunActs.FastShot:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = 9;
				this.antime[2] = 4;
				// The same layout with three-step bands: 9 covers 24 to 22.
				if (this.act[2] > 27f)
				{
					this.anchr = 7;
				}
				else if (this.act[2] > 24f)
				{
					this.anchr = 8;
				}
				else if (this.act[2] > 21f)
				{
					this.anchr = 9;
				}
				else
				{
					this.anchr = 10;
				}
				break;
			}
			// The last two digits of anchr pick the sprite, an odd count of hundreds flips X, and
			// an odd count of two-hundreds flips Y. A value of -1 shows noneChr. The XOR with hoko
			// == -1 then mirrors every frame when hoko is -1.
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
		}
		else
		{
			// Once die is set, the state logic and animation here are skipped and DeadBoss runs
			// instead.
			this.DeadBoss();
		}
	}

	/// <summary>
	/// Spawn setup covers the physics constants, hit and attack values, life, animation counters
	/// and first sprite, and ends by resolving the spawn position against terrain.
	/// </summary>
	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref global::Enum.EnemyNums _num, ref UnityEngine.GameObject _layer, ref float _x, ref float _y, ref UnityEngine.GameObject[] _parent, ref float[] _settei, ref UnityEngine.Sprite[] _Chr)
	{
		this.pffl = 20f;
		// Speeds in Unique are multiples of pffd, so for example the 34.5 jump speed becomes
		// 8.625.
		this.pffd = 0.25f;
		this.pfsh = new float[]
		{
			36f,
			54f
		};
		this.enhittype = global::Enum.EnemyHits.Enemy;
		this.athittype = global::Enum.AttackHits.Damage;
		this.atpower = 30;
		this.atnum = global::Enum.MyDamageNums.Normal_Front;
		this.jumpweight = global::Enum.EnemyJumpWeights.Light;
		this.hitbevel = true;
		this.cliff = global::Enum.EnemyCliffs.None;
		this.UpdateHit(-8f, 0f, 7f, -16f, -2f, 11f, 0f, -2f, 16f, 28f);
		this.x += 0f;
		this.y += 8f;
		this.act = new float[10];
		this.jump = global::Enum.MyJumps.Stand;
		// Life is 1000 on the Extra stage and 1200 elsewhere, and the same value is passed to
		// bgWJ.OnBoss below.
		if (Game_WarpJudge.stage == Enum.StageZS.Extra)
		{
			this.life = 1000;
		}
		else
		{
			this.life = 1200;
		}
		// hoko is set toward the target, and antime[0] is snapped to 7 or 0 to match, so Wait's
		// counter starts settled.
		this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
		this.sidewall = 0;
		this.Chr = _Chr;
		this.antime = new int[]
		{
			-1,
			9,
			4
		};
		if (this.hoko == 1)
		{
			this.antime[0] = 7;
		}
		else
		{
			this.antime[0] = 0;
		}
		this.anchr = 1;
		// Uses the same anchr decoding as Unique. With anchr 1 this shows Chr[1], mirrored when
		// hoko is -1.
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
		// Registers this object as the boss with its starting life, passing _num offset by 50.
		this.bgWJ.OnBoss(base.gameObject, (int)(_num - 50), this.life, true);
		// A single pass with vy = -pffd, lake forced On and conveyor and wind at 0 lets SpHitBG
		// place the boss against terrain. Only the position and state fields are copied back, not
		// the velocities.
		this.SHB.SpHitBG(this.num, this.x, this.y, 0f, -this.pffd, 0f, 0f, this.layer, this.hoko, this.bevel, this.jump, global::Enum.MyLakes.On, 0, 0, this.bghitx, this.bghity, this.obhitx, this.obhity, this.obhitw, this.obhith, this.borningflag);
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

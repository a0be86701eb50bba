/*
 * Drives a boss enemy as a timer-driven state machine: act[1] holds the current state and act[2]
 * its countdown, and the boss alternates a movement phase (WaitToMove, then Chase, AwayingBomb or
 * Charge) with an attack phase (WaitToShot, then TireShot, SpinningBomb or Charge). Each call to
 * Unique runs the current state to adjust the carried velocity cvx and spawn grenades or tires
 * through enpEB. It then applies gravity and environment, resolves motion through SHB.SpHitBG and
 * copies all its ret_ values back. A second switch over the state advances the antime counters and
 * picks anchr, which is decoded into a sprite and flip flags. EBUnique sets stats, hitbox, facing
 * and the first sprite, registers the boss with bgWJ and settles it once; Game_WarpJudge.diff
 * changes timers, speeds and projectile counts throughout.
 */
using UnityEngine;

public class Game_EnemyCtrl_Bo_Moukoneyo : Game_EnemyCtrl
{
	/// <summary>
	/// The first switch may change act[1], so the animation switch afterwards always draws the
	/// state just chosen. Once die is set, the state machine and drawing are skipped and only
	/// DeadBoss runs.
	/// </summary>
	protected override void Unique()
	{
		// First call only: the boss starts idle with a 20-call wait before its first move choice.
		if (this.time == 0)
		{
			this.cvx = 0f;
			this.cvy = 0f;
			this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.WaitToMove;
			this.act[2] = 20f;
		}
		// vx and vy are rebuilt from zero each call, so they hold only this call's contributions,
		// while cvx and cvy carry over between calls.
		this.vx = 0f;
		this.vy = 0f;
		if (!this.die)
		{
			// act[1] stores the state as a float cast to the enum; most branches either count
			// act[2] down or wait for cvx to come back as zero.
			switch ((Enum.EnemyBoMoukoneyoActs)(int)this.act[1])
			{
			case Enum.EnemyBoMoukoneyoActs.WaitToMove:
			{
				this.act[2] -= 1f;
				if (this.act[2] <= 0f)
				{
					int pattern;
					// Random.Range with int bounds excludes the upper bound, so Easy and Normal
					// draw 0 to 5 and other difficulties 0 to 6; pattern 6, the Charge, can only
					// come up outside Easy and Normal. With 0 to 5, Chase has 4 in 6 odds and
					// AwayingBomb 2 in 6.
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						pattern = Random.Range(0, 6);
					}
					else
					{
						pattern = Random.Range(0, 7);
					}
					base.UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					if (pattern < 4)
					{
						this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.Chase;
						// Chase lasts 120 to 180 calls inclusive.
						this.act[2] = Random.Range(120, 181);
						// cvx is seeded at 0.0625 toward hoko instead of zero, because the Away
						// and AwayingBomb exits treat cvx == 0 as having come to rest. Starting at
						// 0.0625 with steps of 0.125 or 0.25, cvx stays an odd multiple of 0.0625,
						// as are both caps 4.9375 and 5.9375, so acceleration alone never lands it
						// on zero.
						this.cvx = this.hoko * 0.0625f;
					}
					else
					{
						if (pattern < 6)
						{
							this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.AwayingBomb;
							this.act[2] = 26f;
							this.cvx = this.hoko * 0.0625f;
						}
						else
						{
							this.soundM.sePlay(Enum.SE.En_Charge, 0.075f * Title_ButtonCtrl.sevol);
							this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.Charge;
							if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
							{
								this.act[2] = 60f;
							}
							else
							{
								this.act[2] = Random.Range(20, 61);
							}
						}
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Chase:
			{
				this.act[2] -= 1f;
				// hoko is re-aimed at the target every call; Mathf.Sign returns 1 for zero, so a
				// target at exactly the same x counts as hoko 1.
				this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
				// Easy and Normal accelerate 0.125 per call up to 4.9375, other settings 0.25 up
				// to 5.9375. Example on Hard from 0.0625 with hoko 1: 0.3125, 0.5625, and so on,
				// reaching the 5.9375 cap on the 24th step.
				if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
				{
					if (this.hoko == 1)
					{
						this.cvx = Mathf.Min(this.cvx + 0.125f, 4.9375f);
					}
					else
					{
						this.cvx = Mathf.Max(this.cvx - 0.125f, -4.9375f);
					}
				}
				else
				{
					if (this.hoko == 1)
					{
						this.cvx = Mathf.Min(this.cvx + 0.25f, 5.9375f);
					}
					else
					{
						this.cvx = Mathf.Max(this.cvx - 0.25f, -5.9375f);
					}
				}
				if (this.act[2] <= 0f)
				{
					// Away ignores act[2]; it ends only when cvx comes back as zero.
					this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.Away;
					this.act[2] = 0f;
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Away:
			{
				// cvx here is the ret_cvx that SpHitBG returned on the previous call, and this
				// branch never sets it to zero itself, so the exit happens only when SpHitBG hands
				// back zero.
				if (this.cvx == 0f)
				{
					// After stopping, the boss turns toward x = 216 (hoko 1 when x equals 216) and
					// waits 35 calls on Easy and Normal or 20 otherwise before choosing an attack.
					this.hoko = (int)Mathf.Sign(216f - this.x);
					this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.WaitToShot;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						this.act[2] = 35f;
					}
					else
					{
						this.act[2] = 20f;
					}
				}
				else
				{
					// Acceleration continues the way hoko already points, since this branch does
					// not re-aim it. If a step lands exactly on zero a second step is taken, so
					// the state cannot end through its own arithmetic; e.g. on Easy with cvx
					// -0.125 and hoko 1: -0.125 + 0.125 = 0, then 0.125.
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						if (this.hoko == 1)
						{
							this.cvx = Mathf.Min(this.cvx + 0.125f, 4.9375f);
							if (this.cvx == 0f)
							{
								this.cvx = Mathf.Min(this.cvx + 0.125f, 4.9375f);
							}
						}
						else
						{
							this.cvx = Mathf.Max(this.cvx - 0.125f, -4.9375f);
							if (this.cvx == 0f)
							{
								this.cvx = Mathf.Max(this.cvx - 0.125f, -4.9375f);
							}
						}
					}
					else
					{
						if (this.hoko == 1)
						{
							this.cvx = Mathf.Min(this.cvx + 0.25f, 5.9375f);
							if (this.cvx == 0f)
							{
								this.cvx = Mathf.Min(this.cvx + 0.25f, 5.9375f);
							}
						}
						else
						{
							this.cvx = Mathf.Max(this.cvx - 0.25f, -5.9375f);
							if (this.cvx == 0f)
							{
								this.cvx = Mathf.Max(this.cvx - 0.25f, -5.9375f);
							}
						}
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.AwayingBomb:
			{
				// Both must hold: the throw timer has run out and cvx came back zero; until then
				// the timer keeps going negative while the boss keeps accelerating.
				if (this.cvx == 0f && this.act[2] <= 0f)
				{
					this.hoko = (int)Mathf.Sign(216f - this.x);
					this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.WaitToShot;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						this.act[2] = 35f;
					}
					else
					{
						this.act[2] = 20f;
					}
				}
				else
				{
					// The timer is held at its start value 26 until the target lies on the other
					// side from hoko, so the countdown and the throws begin only once the boss is
					// heading away from the target; a target at the same x reads as hoko 1.
					if (this.act[2] == 26f)
					{
						if (this.hoko != Mathf.Sign(this.myMC[this.target].GetPosX() - this.x))
						{
							this.act[2] -= 1f;
						}
					}
					else
					{
						this.act[2] -= 1f;
					}
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						// Throws are keyed on exact timer values, and the timer falls in whole
						// steps from 26, so each fires once. Easy and Normal throw 3 grenades at
						// 9, 6 and 3, backward (-hoko) from 10 units behind the hit offset and +6
						// in y, each slower in x (4.875, 4.125, 3.375) and larger in the second
						// value (5, 8, 11).
						if (this.act[2] == 9f)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + this.obhitx + this.hoko * -10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
							{
								-(float)this.hoko * 4.875f,
								5f,
								0.25f,
								30f
							});
						}
						if (this.act[2] == 6f)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + this.obhitx + this.hoko * -10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
							{
								-(float)this.hoko * 4.125f,
								8f,
								0.25f,
								30f
							});
						}
						if (this.act[2] == 3f)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + this.obhitx + this.hoko * -10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
							{
								-(float)this.hoko * 3.375f,
								11f,
								0.25f,
								30f
							});
						}
					}
					else
					{
						// Other settings throw 5 grenades 2 calls apart at 9, 7, 5, 3 and 1, the x
						// speed falling by 0.75 from 5.625 to 2.625 and the second value rising by
						// 2 from 4 to 12.
						if (this.act[2] == 9f)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + this.obhitx + this.hoko * -10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
							{
								-(float)this.hoko * 5.625f,
								4f,
								0.25f,
								30f
							});
						}
						if (this.act[2] == 7f)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + this.obhitx + this.hoko * -10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
							{
								-(float)this.hoko * 4.875f,
								6f,
								0.25f,
								30f
							});
						}
						if (this.act[2] == 5f)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + this.obhitx + this.hoko * -10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
							{
								-(float)this.hoko * 4.125f,
								8f,
								0.25f,
								30f
							});
						}
						if (this.act[2] == 3f)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + this.obhitx + this.hoko * -10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
							{
								-(float)this.hoko * 3.375f,
								10f,
								0.25f,
								30f
							});
						}
						if (this.act[2] == 1f)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + this.obhitx + this.hoko * -10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
							{
								-(float)this.hoko * 2.625f,
								12f,
								0.25f,
								30f
							});
						}
					}
					// Same skip-zero acceleration as Away, so the boss keeps moving while the
					// grenades go out.
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						if (this.hoko == 1)
						{
							this.cvx = Mathf.Min(this.cvx + 0.125f, 4.9375f);
							if (this.cvx == 0f)
							{
								this.cvx = Mathf.Min(this.cvx + 0.125f, 4.9375f);
							}
						}
						else
						{
							this.cvx = Mathf.Max(this.cvx - 0.125f, -4.9375f);
							if (this.cvx == 0f)
							{
								this.cvx = Mathf.Max(this.cvx - 0.125f, -4.9375f);
							}
						}
					}
					else
					{
						if (this.hoko == 1)
						{
							this.cvx = Mathf.Min(this.cvx + 0.25f, 5.9375f);
							if (this.cvx == 0f)
							{
								this.cvx = Mathf.Min(this.cvx + 0.25f, 5.9375f);
							}
						}
						else
						{
							this.cvx = Mathf.Max(this.cvx - 0.25f, -5.9375f);
							if (this.cvx == 0f)
							{
								this.cvx = Mathf.Max(this.cvx - 0.25f, -5.9375f);
							}
						}
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Charge:
			{
				// Charge only counts down (60 calls, or 20 to 60 drawn at random); the launch
				// happens when it reaches zero.
				this.act[2] -= 1f;
				if (this.act[2] <= 0f)
				{
					this.soundM.sePlay(Enum.SE.En_Dash, 0.075f * Title_ButtonCtrl.sevol);
					this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.Dash;
					this.act[2] = 1f;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						// Dash speed is fixed at launch, 6.5 or 10 times hoko; the Dash branch
						// never adds to cvx.
						this.cvx = this.hoko * 6.5f;
					}
					else
					{
						this.cvx = this.hoko * 10f;
					}
					// Contact damage rises to 45 with the Press kind for the dash; the Dash exit
					// puts back the 30 and Normal_Front set in EBUnique.
					this.atpower = 45;
					this.atnum = Enum.MyDamageNums.Press;
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Dash:
			{
				// As in Away, the dash ends only when SpHitBG returns cvx as zero.
				if (this.cvx == 0f)
				{
					this.hoko = (int)Mathf.Sign(216f - this.x);
					this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.WaitToShot;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						this.act[2] = 35f;
					}
					else
					{
						this.act[2] = 20f;
					}
					this.atpower = 30;
					this.atnum = Enum.MyDamageNums.Normal_Front;
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.WaitToShot:
			{
				this.act[2] -= 1f;
				if (this.act[2] <= 0f)
				{
					int pattern;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						pattern = Random.Range(0, 6);
					}
					else
					{
						pattern = Random.Range(0, 7);
					}
					base.UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					// Same draw as in WaitToMove: 0 to 3 picks TireShot, 4 and 5 SpinningBomb, 6
					// Charge.
					if (pattern < 4)
					{
						this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.TireShot;
						this.act[2] = 96f;
					}
					else
					{
						if (pattern < 6)
						{
							this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.SpinningBomb;
							// The start value decides which release points of SpinningBomb are
							// reached: 36 on Easy and Normal, 54 otherwise.
							if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
							{
								this.act[2] = 36f;
							}
							else
							{
								this.act[2] = 54f;
							}
						}
						else
						{
							this.soundM.sePlay(Enum.SE.En_Charge, 0.075f * Title_ButtonCtrl.sevol);
							this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.Charge;
							if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
							{
								this.act[2] = 60f;
							}
							else
							{
								this.act[2] = Random.Range(20, 61);
							}
						}
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.TireShot:
			{
				this.act[2] -= 1f;
				// act[2] is decremented before the check, so from 96 the shots come at 80, 56, 32
				// and 8: four tires 24 calls apart, thrown forward from 10 units ahead of the hit
				// offset and -8 in y, at 5.25 or 6.25 times hoko with second value 0.
				if (this.act[2] == 8f || this.act[2] == 32f || this.act[2] == 56f || this.act[2] == 80f)
				{
					this.soundM.sePlay(Enum.SE.En_Tire, 0.075f * Title_ButtonCtrl.sevol);
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Tire, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + -8f, new GameObject[2], new float[]
						{
							this.hoko * 5.25f,
							0f,
							0.25f,
							30f
						});
					}
					else
					{
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Tire, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + -8f, new GameObject[2], new float[]
						{
							this.hoko * 6.25f,
							0f,
							0.25f,
							30f
						});
					}
				}
				if (this.act[2] <= 0f)
				{
					// Both attacks end the same way: face x = 216 and return to WaitToMove with a
					// 35 or 20 call wait, closing the move and attack loop.
					this.hoko = (int)Mathf.Sign(216f - this.x);
					this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.WaitToMove;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						this.act[2] = 35f;
					}
					else
					{
						this.act[2] = 20f;
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.SpinningBomb:
			{
				this.act[2] -= 1f;
				// Release points are 9 calls apart. From 36 only 30, 21, 12 and 3 are reached,
				// giving 4 grenades; from 54 all six are.
				if (this.act[2] == 3f || this.act[2] == 12f || this.act[2] == 21f || this.act[2] == 30f || this.act[2] == 39f || this.act[2] == 48f)
				{
					this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						// x speed grows as the timer falls: (30 - t) / 9 + 2 gives 2, 3, 4, 5 at t
						// = 30, 21, 12, 3, times 1.25 for 2.5, 3.75, 5 and 6.25. These go forward
						// along hoko, unlike the backward throws of AwayingBomb.
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + this.obhitx + this.hoko * -10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
						{
							this.hoko * ((30f - this.act[2]) / 9f + 2f) * 1.25f,
							12f,
							0.25f,
							30f
						});
					}
					else
					{
						// (48 - t) / 9 + 1 gives 1 to 6 for t = 48 down to 3, times 1.125 for
						// 1.125 up to 6.75 in steps of 1.125.
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + this.obhitx + this.hoko * -10f, this.y + this.obhity + 6f, new GameObject[2], new float[]
						{
							this.hoko * ((48f - this.act[2]) / 9f + 1f) * 1.125f,
							12f,
							0.25f,
							30f
						});
					}
				}
				if (this.act[2] <= 0f)
				{
					this.hoko = (int)Mathf.Sign(216f - this.x);
					this.act[1] = (float)Enum.EnemyBoMoukoneyoActs.WaitToMove;
					if (Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal)
					{
						this.act[2] = 35f;
					}
					else
					{
						this.act[2] = 20f;
					}
				}
				break;
			}
			}
			// The state logic above only sets cvx and cvy; gravity and the lake, conveyor, wind
			// and lift steps run next, and the carried velocity is added into vx and vy
			// afterwards.
			this.AddGravity(this.pffl, this.pffd);
			this.HitLake();
			this.HitConv();
			this.HitWind();
			this.OffsetLift();
			this.vx += this.cvx;
			this.vy += this.cvy;
			// SpHitBG takes the proposed motion and returns results in its ret_ fields; each one
			// copied back replaces the boss's value, including cvx and hoko, which is how the
			// zero-cvx exits and any facing change reach the next call.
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
			// antime[0] is a turn counter from 0 (settled at hoko -1) to 7 (settled at hoko 1);
			// antime[1], [2] and [3] drive the walk, shot and spin loops, and each branch sets the
			// ones it does not use to -1 so a loop restarts at its first frame when re-entered.
			switch ((Enum.EnemyBoMoukoneyoActs)(int)this.act[1])
			{
			case Enum.EnemyBoMoukoneyoActs.WaitToMove:
			case Enum.EnemyBoMoukoneyoActs.WaitToShot:
			{
				// -1 means not started: the counter snaps to 7 for hoko 1 and to 0 otherwise,
				// since the < 7 test always passes here. Otherwise it moves one step per call
				// toward the end matching hoko, so a full reversal takes 7 calls.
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
				else
				{
					if (this.hoko == 1 && this.antime[0] < 7)
					{
						this.antime[0] = Mathf.Min(this.antime[0] + 1, 7);
					}
					else
					{
						if (this.hoko == -1 && this.antime[0] > 0)
						{
							this.antime[0] = Mathf.Max(this.antime[0] - 1, 0);
						}
					}
				}
				this.antime[1] = -1;
				this.antime[2] = -1;
				this.antime[3] = -1;
				// Mid-turn, sprite 2 is shown. Counts 1 to 3 always end flipped in x and 4 to 6
				// never: count 2 with hoko 1 gives anchr 102, flip bit on, XOR false, so flipped;
				// with hoko -1 it gives anchr 2, flip bit off, XOR true, so flipped as well.
				if (1 <= this.antime[0] && this.antime[0] < 4)
				{
					this.anchr = 2;
					if (this.hoko == 1)
					{
						this.anchr += 100;
					}
				}
				else
				{
					if (4 <= this.antime[0] && this.antime[0] < 7)
					{
						this.anchr = 2;
						if (this.hoko == -1)
						{
							this.anchr += 100;
						}
					}
					else
					{
						// Settled at 0 or 7, the idle sprite 1 shows.
						this.anchr = 1;
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Chase:
			case Enum.EnemyBoMoukoneyoActs.Away:
			case Enum.EnemyBoMoukoneyoActs.AwayingBomb:
			case Enum.EnemyBoMoukoneyoActs.Dash:
			{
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
				else
				{
					if (this.hoko == 1 && this.antime[0] < 7)
					{
						this.antime[0] = Mathf.Min(this.antime[0] + 1, 7);
					}
					else
					{
						if (this.hoko == -1 && this.antime[0] > 0)
						{
							this.antime[0] = Mathf.Max(this.antime[0] - 1, 0);
						}
					}
				}
				// Walk counter: -1 becomes 0, then it repeats 0 to 7.
				this.antime[1] = (this.antime[1] + 1) % 8;
				this.antime[2] = -1;
				this.antime[3] = -1;
				if (1 <= this.antime[0] && this.antime[0] < 4)
				{
					this.anchr = 2;
					if (this.hoko == 1)
					{
						this.anchr += 100;
					}
				}
				else
				{
					if (4 <= this.antime[0] && this.antime[0] < 7)
					{
						this.anchr = 2;
						if (this.hoko == -1)
						{
							this.anchr += 100;
						}
					}
					else
					{
						// antime[1] / 2 + 3 shows sprites 3, 4, 5 and 6, each for 2 calls.
						this.anchr = this.antime[1] / 2 + 3;
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Charge:
			case Enum.EnemyBoMoukoneyoActs.TireShot:
			{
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
				else
				{
					if (this.hoko == 1 && this.antime[0] < 7)
					{
						this.antime[0] = Mathf.Min(this.antime[0] + 1, 7);
					}
					else
					{
						if (this.hoko == -1 && this.antime[0] > 0)
						{
							this.antime[0] = Mathf.Max(this.antime[0] - 1, 0);
						}
					}
				}
				this.antime[1] = -1;
				this.antime[2] = (this.antime[2] + 1) % 8;
				this.antime[3] = -1;
				if (1 <= this.antime[0] && this.antime[0] < 4)
				{
					this.anchr = 2;
					if (this.hoko == 1)
					{
						this.anchr += 100;
					}
				}
				else
				{
					if (4 <= this.antime[0] && this.antime[0] < 7)
					{
						this.anchr = 2;
						if (this.hoko == -1)
						{
							this.anchr += 100;
						}
					}
					else
					{
						// Shot cycle over 8 calls: antime[2] / 2 runs 0 to 3, mapped to sprites 7,
						// 1, 8 and 1.
						int frameIndex = this.antime[2] / 2;
						if (frameIndex != 0)
						{
							if (frameIndex != 1)
							{
								if (frameIndex != 2)
								{
									if (frameIndex == 3)
									{
										this.anchr = 1;
									}
								}
								else
								{
									this.anchr = 8;
								}
							}
							else
							{
								this.anchr = 1;
							}
						}
						else
						{
							this.anchr = 7;
						}
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.SpinningBomb:
			{
				// The spin skips the gradual turn and puts antime[0] straight at its settled end.
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = -1;
				this.antime[2] = -1;
				// 18-call cycle in six phases of 3 calls: sprites 1, 9, 9 flipped, 1 flipped, 2
				// flipped, then 2.
				this.antime[3] = (this.antime[3] + 1) % 18;
				switch (this.antime[3] / 3)
				{
				case 0:
					this.anchr = 1;
					break;
				case 1:
					this.anchr = 9;
					break;
				case 2:
					this.anchr = 109;
					break;
				case 3:
					this.anchr = 101;
					break;
				case 4:
					this.anchr = 102;
					break;
				case 5:
					this.anchr = 2;
					break;
				}
				break;
			}
			}
			// anchr encodes the frame: anchr % 100 indexes Chr, an odd anchr / 100 sets the x flip
			// bit and an odd anchr / 200 the y flip bit; -1 shows noneChr unflipped.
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
				// The x flip is then inverted for hoko -1, so codes are written as seen at hoko 1:
				// anchr 109 with hoko -1 shows Chr[9] unflipped.
				this.enSR.flipX = (this.enSR.flipX ^ (this.hoko == -1));
			}
			this.UpdateSpritePos(0f, 0f);
		}
		else
		{
			this.DeadBoss();
		}
	}

	/// <summary>
	/// Of the ref parameters only _Chr and _num are read; the rest of the setup comes from fields
	/// and Game_WarpJudge.
	/// </summary>
	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		// pffl and pffd are passed to AddGravity on every call to Unique; -pffd is also the vy of
		// the single settle call below.
		this.pffl = 20f;
		this.pffd = 0.25f;
		this.pfsh = new float[]
		{
			36f,
			54f
		};
		this.enhittype = Enum.EnemyHits.Enemy;
		this.athittype = Enum.AttackHits.Damage;
		// 30 with Normal_Front is the base contact damage that the Dash exit restores after a
		// Press dash.
		this.atpower = 30;
		this.atnum = Enum.MyDamageNums.Normal_Front;
		this.jumpweight = Enum.EnemyJumpWeights.Light;
		this.hitbevel = true;
		this.cliff = Enum.EnemyCliffs.None;
		base.UpdateHit(-14f, 0f, 13f, -16f, -2f, 11f, 0f, -2f, 28f, 28f);
		this.x += 0f;
		// The spawn point is moved by 8 in y before the settle call.
		this.y += 8f;
		this.act = new float[10];
		this.jump = Enum.MyJumps.Stand;
		// Life is 1000 on the Extra stage and 800 on any other; the same value goes to
		// bgWJ.OnBoss.
		if (Game_WarpJudge.stage == Enum.StageZS.Extra)
		{
			this.life = 1000;
		}
		else
		{
			this.life = 800;
		}
		// Faces the target at spawn; equal x gives hoko 1.
		this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
		this.sidewall = 0;
		this.Chr = _Chr;
		// All four animation counters start at -1, then antime[0] is put at its settled end so the
		// first frames are not drawn mid-turn.
		this.antime = new int[]
		{
			-1,
			-1,
			-1,
			-1
		};
		if (this.hoko == 1)
		{
			this.antime[0] = 7;
		}
		else
		{
			this.antime[0] = 0;
		}
		// The first sprite is the idle sprite 1, decoded the same way as in Unique.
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
			this.enSR.flipX = (this.enSR.flipX ^ (this.hoko == -1));
		}
		this.UpdateSpritePos(0f, 0f);
		this.enSR.color = new Color(1f, 1f, 1f, 1f);
		this.bgWJ.OnBoss(base.gameObject, (int)_num - 50, this.life, true);
		// One SpHitBG pass with no horizontal motion, vy of -pffd, lake On and zero conveyor and
		// wind; only position, layer, facing and ground states are copied back, leaving vx, vy,
		// cvx and cvy as they were, and UpdatePos then applies the result.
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

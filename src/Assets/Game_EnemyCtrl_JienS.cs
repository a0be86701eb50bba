/*
 * Runs a hopping enemy that waits in place, then dashes at the nearest player and jumps when one
 * comes close. Unique runs once per frame, and act[1] selects the state. It picks a velocity for
 * the current state, adds the shared forces, and lets SHB.SpHitBG resolve collisions before
 * copying its results back. A second switch on the settled state then picks the animation frame in
 * anchr. EBUnique sets the spawn stats, faces the target, and settles the body once with SpHitBG.
 */
using System;
using UnityEngine;

public class Game_EnemyCtrl_JienS : Game_EnemyCtrl
{
	protected override void Unique()
	{
		// On the first frame the state machine starts in Wait with a 27-step hop counter, with no
		// controlled velocity.
		if (this.time == 0)
		{
			this.cvx = 0f;
			this.cvy = 0f;
			this.act[1] = (float)Enum.EnemyJienSActs.Wait;
			this.act[2] = 27f;
		}
		// vx and vy are rebuilt from zero every frame by gravity, the environment and cvx/cvy, so
		// no velocity carries over except through cvx/cvy.
		this.vx = 0f;
		this.vy = 0f;
		if (!this.die)
		{
			switch ((Enum.EnemyJienSActs)this.act[1])
			{
			case Enum.EnemyJienSActs.Wait:
			{
				this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
				if (this.jump == Enum.MyJumps.Stand)
				{
					// The counter only goes down on frames spent standing, so it pauses in the
					// air. Starting from 27, the hop check fires at 19, 10 and 1, which gives
					// three hops in place. The dash starts on the first landing that brings it to
					// 0.
					this.act[2] -= 1f;
					this.cvx = 0f;
					if ((int)this.act[2] % 9 == 1)
					{
						this.soundM.sePlay(Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);
						this.cvx = 0f;
						this.cvy = 16.5f * this.pffd;
						this.jump = Enum.MyJumps.Jump;
					}
					// The target is picked again and the dash speed is fixed here. cvx is not set
					// again during the dash, apart from what SpHitBG returns.
					if ((int)this.act[2] <= 0)
					{
						this.UpdateTarget(Enum.EnemyTargetUpdates.XNear);
						this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
						Enum.Diffs difficulty = Game_WarpJudge.diff;
						if (difficulty != Enum.Diffs.Easy && difficulty != Enum.Diffs.Normal)
						{
							this.cvx = this.hoko * 4.375f;
						}
						else
						{
							this.cvx = this.hoko * 2.75f;
						}
						this.act[1] = (float)Enum.EnemyJienSActs.Dash;
						this.act[2] = 1f;
					}
				}
				break;
			}
			case Enum.EnemyJienSActs.Dash:
				// act[2] is 1 until the dash jump is taken, then 0 while the enemy waits to land.
				if (this.act[2] == 1f)
				{
					// Each player's centre is its position plus the middle of its BG hit box, and
					// the same holds for this enemy. The jump fires when either player is
					// horizontally within 36 units on Easy/Normal or 60 on Hard/Super.
					if (((Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) && (Mathf.Abs(this.myMC[this.target].GetPosX() + (this.myMC[this.target].GetBGHitX(0) + this.myMC[this.target].GetBGHitX(1)) / 2f - (this.x + (this.bghitx[0] + this.bghitx[1]) / 2f)) < 36f || Mathf.Abs(this.myMC[(this.target + 1) % 2].GetPosX() + (this.myMC[(this.target + 1) % 2].GetBGHitX(0) + this.myMC[(this.target + 1) % 2].GetBGHitX(1)) / 2f - (this.x + (this.bghitx[0] + this.bghitx[1]) / 2f)) < 36f)) || ((Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super) && (Mathf.Abs(this.myMC[this.target].GetPosX() + (this.myMC[this.target].GetBGHitX(0) + this.myMC[this.target].GetBGHitX(1)) / 2f - (this.x + (this.bghitx[0] + this.bghitx[1]) / 2f)) < 60f || Mathf.Abs(this.myMC[(this.target + 1) % 2].GetPosX() + (this.myMC[(this.target + 1) % 2].GetBGHitX(0) + this.myMC[(this.target + 1) % 2].GetBGHitX(1)) / 2f - (this.x + (this.bghitx[0] + this.bghitx[1]) / 2f)) < 60f)))
					{
						this.soundM.sePlay(Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);
						// On Hard/Super, if either player's centre is at least 36 units above this
						// one, a high jump is taken (25.5 × 0.25 = 6.375 up) with a slower forward
						// speed. Otherwise the short jump keeps the dash speed.
						if ((Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super) && (this.myMC[this.target].GetPosY() + (this.myMC[this.target].GetBGHitY(0) + this.myMC[this.target].GetBGHitY(1)) / 2f - (this.y + (this.bghity[0] + this.bghity[1]) / 2f) >= 36f || this.myMC[(this.target + 1) % 2].GetPosY() + (this.myMC[(this.target + 1) % 2].GetBGHitY(0) + this.myMC[(this.target + 1) % 2].GetBGHitY(1)) / 2f - (this.y + (this.bghity[0] + this.bghity[1]) / 2f) >= 36f))
						{
							this.cvx = this.hoko * 2.5f;
							this.cvy = 25.5f * this.pffd;
						}
						else
						{
							this.cvy = 13.5f * this.pffd;
						}
						this.jump = Enum.MyJumps.Jump;
						this.act[2] = 0f;
					}
				}
				else if (this.act[2] == 0f && this.jump == Enum.MyJumps.Stand)
				{
					// After landing from the dash jump, the enemy stops and goes back to Wait with
					// a fresh 27-step counter.
					this.UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
					this.cvx = 0f;
					this.cvy = 0f;
					this.act[1] = (float)Enum.EnemyJienSActs.Wait;
					this.act[2] = 27f;
					// The facing counter is snapped so the Wait animation does not play a turn
					// right after the dash.
					if (this.hoko == 1)
					{
						this.antime[0] = 7;
					}
					else
					{
						this.antime[0] = 0;
					}
				}
				break;
			}
			// Forces are added in this order before cvx/cvy, and SpHitBG then clips the summed
			// motion against the level.
			base.AddGravity(this.pffl, this.pffd);
			this.HitLake();
			this.HitConv();
			this.HitWind();
			this.OffsetLift();
			this.vx += this.cvx;
			this.vy += this.cvy;
			// Every moved value goes through SpHitBG, and only its ret_ results are stored, so
			// collisions can change position, speed, facing and jump state.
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
			switch ((Enum.EnemyJienSActs)(int)this.act[1])
			{
			case Enum.EnemyJienSActs.Wait:
			{
				// antime[0] is a facing counter: 7 means fully right, 0 fully left, and -1 means
				// not yet set, which snaps it to the current facing. Otherwise it moves one step
				// per frame toward hoko.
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
				// Setting -1 here makes the dash cycle start at step 0 the next time Dash is
				// entered.
				this.antime[1] = -1;
				// Mid-turn, sprite 0 is shown. The 100 offset combined with the later XOR on hoko
				// == -1 mirrors it for counter values 1–3 and leaves it unmirrored for 4–6,
				// whichever way the turn goes.
				if (this.antime[0] >= 1 && this.antime[0] < 4)
				{
					this.anchr = 0;
					if (this.hoko == 1)
					{
						this.anchr += 100;
					}
				}
				else if (this.antime[0] >= 4 && this.antime[0] < 7)
				{
					this.anchr = 0;
					if (this.hoko == -1)
					{
						this.anchr += 100;
					}
				}
				else if (this.jump == Enum.MyJumps.Stand)
				{
					// While standing, the pose follows the hop counter in groups of three. For
					// example, act[2] = 20 gives (18/3) % 3 = 0, which shows sprite 4, and 17
					// gives 5 % 3 = 2, also 4.
					if ((int)((this.act[2] - 2f) / 3f) % 3 == 2)
					{
						this.anchr = 4;
					}
					else if ((int)((this.act[2] - 2f) / 3f) % 3 == 1)
					{
						this.anchr = 5;
					}
					else if ((int)((this.act[2] - 2f) / 3f) % 3 == 0)
					{
						this.anchr = 4;
					}
				}
				else
				{
					// Airborne in Wait, the enemy shows sprite 1.
					this.anchr = 1;
				}
				break;
			}
			case Enum.EnemyJienSActs.Dash:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				// The dash cycle has 18 steps. Steps 0–8 show sprites 0, 1 and 2. Steps 9–17 give
				// 103, 102 and 101, which are sprites 3, 2 and 1 mirrored by the hundreds digit.
				this.antime[1] = (this.antime[1] + 1) % 18;
				if (this.antime[1] < 9)
				{
					this.anchr = this.antime[1] / 3;
				}
				else
				{
					this.anchr = (17 - this.antime[1]) / 3 + 101;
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
				// anchr packs the frame: the last two digits index Chr, an odd hundreds count
				// mirrors horizontally, and an odd count of 200s mirrors vertically. Facing left
				// then inverts flipX.
				this.enSR.sprite = this.Chr[this.anchr % 100];
				this.enSR.flipX = (this.anchr / 100 % 2 == 1);
				this.enSR.flipY = (this.anchr / 200 % 2 == 1);
				this.enSR.flipX = (this.enSR.flipX ^ this.hoko == -1);
			}
			base.UpdateSpritePos(0f, 0f);
		}
		else
		{
			// A dead enemy skips all movement and animation and runs the shared death handling.
			base.DeadZako();
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		this.pffl = 20f;
		// pffd also scales the jump speeds. For example, the Wait hop gives 16.5 × 0.25 = 4.125
		// upward.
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
		base.UpdateHit(-8f, 0f, 7f, -8f, 0f, 7f, 0f, -1f, 16f, 14f);
		this.x += 0f;
		this.y += 0f;
		this.act = new float[10];
		this.jump = Enum.MyJumps.Stand;
		this.life = 88;
		// The enemy spawns facing the current target, and the facing counter is matched to that
		// side so no turn plays on the first frames.
		this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
		this.sidewall = 0;
		this.Chr = _Chr;
		this.antime = new int[]
		{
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
		base.UpdateSpritePos(0f, 0f);
		this.enSR.color = new Color(1f, 1f, 1f, 1f);
		// One SpHitBG pass with a small downward speed settles the new enemy against the level,
		// with the lake flag on and no conveyor or wind. Velocities are not copied back.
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

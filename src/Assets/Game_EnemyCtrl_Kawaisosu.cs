/*
 * Runs an enemy that walks for a while, stops, turns to the target, and fires one aimed ice shot
 * before walking again. Unique counts act[2] down every frame, switches between Walk and Shot in
 * act[1], and applies the shared forces and SpHitBG collision. A second switch then picks the
 * sprite from the state, the remaining time and the facing counter. EBUnique sets its stats,
 * including turning at cliffs, and settles it on the ground once.
 */
using System;
using UnityEngine;

public class Game_EnemyCtrl_Kawaisosu : Game_EnemyCtrl
{
	protected override void Unique()
	{
		if (this.time == 0)
		{
            // The first walk speed depends on difficulty. Hard and Super walk at 1.5 units per
            // frame, the rest at 1.
            Enum.Diffs difficulty = Game_WarpJudge.diff;
            if (difficulty != Enum.Diffs.Easy && difficulty != Enum.Diffs.Normal)
            {
                this.cvx = this.hoko * 1.5f;
            }
            else
            {
                this.cvx = this.hoko * 1f;
            }
			this.cvy = 0f;
			this.act[1] = (float)Enum.EnemyKawaisosuActs.Walk;
			this.act[2] = 45f;
		}
		this.vx = 0f;
		this.vy = 0f;
		if (!this.die)
		{
			// Unlike a standing-only counter, this one drops every frame in both states, including
			// the frame a new value is set.
			this.act[2] -= 1f;
			switch ((Enum.EnemyKawaisosuActs)this.act[1])
			{
			case Enum.EnemyKawaisosuActs.Walk:
				// When the walk time runs out, the enemy picks the nearest target, faces it,
				// stops, and starts the shot sequence.
				if (this.act[2] <= 0f)
				{
					this.UpdateTarget(Enum.EnemyTargetUpdates.ANear);
					this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
					this.cvx = 0f;
					this.act[1] = (float)Enum.EnemyKawaisosuActs.Shot;
					Enum.Diffs difficulty = Game_WarpJudge.diff;
					// The shot timer starts higher on Easy/Normal, so the shot at 58 comes 18
					// frames after stopping instead of 12.
					if (difficulty != Enum.Diffs.Easy && difficulty != Enum.Diffs.Normal)
					{
						this.act[2] = 70f;
					}
					else
					{
						this.act[2] = 76f;
					}
				}
				break;
			case Enum.EnemyKawaisosuActs.Shot:
			{
				this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
				if (this.act[2] == 58f)
				{
					this.soundM.sePlay(Enum.SE.En_Ice, 0.075f * Title_ButtonCtrl.sevol);
					// The aim runs from the muzzle 10 units in front of the body to just below the
					// target. Atan2 / π × 24 turns the angle into 48 steps per full turn. For
					// example, straight up gives π/2 → 12, and straight left gives π → 24.
					int rad = Mathf.RoundToInt(Mathf.Atan2(this.myMC[this.target].GetPosY() - 2f - (this.y + this.obhity + 1f), this.myMC[this.target].GetPosX() - (this.x + this.obhitx + this.hoko * 10f)) / Mathf.PI * 24f);
					// Angles below the horizontal come out negative. Adding 48 maps them into
					// 0–47, so straight down (-12) becomes 36.
					if (rad < 0)
					{
						rad += 48;
					}
					this.act[1] = (float)Enum.EnemyKawaisosuActs.Shot;
					Enum.Diffs difficulty = Game_WarpJudge.diff;
					if (difficulty != Enum.Diffs.Easy && difficulty != Enum.Diffs.Normal)
					{
						// The shot is spawned at the muzzle point used for aiming, moving faster
						// on Hard/Super (3.75) than otherwise (3).
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_IceCracker, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + 1f, new GameObject[2], new float[]
						{
							rad,
							3.75f,
							0f,
							30f
						});
					}
					else
					{
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_IceCracker, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + 1f, new GameObject[2], new float[]
						{
							rad,
							3f,
							0f,
							30f
						});
					}
				}
				// Hard and Super leave the shot state at 15 instead of 0, which cuts the recovery
				// to 55 of their 70 frames.
				if (this.act[2] <= 0f || ((Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super) && this.act[2] <= 15f))
				{
					this.act[1] = (float)Enum.EnemyKawaisosuActs.Walk;
					Enum.Diffs difficulty = Game_WarpJudge.diff;
					if (difficulty != Enum.Diffs.Easy && difficulty != Enum.Diffs.Normal)
					{
						// Random.Range with ints excludes the upper bound, so the next walk lasts
						// 75–135 frames on Hard/Super and 90–150 otherwise. The walk resumes
						// toward the side being faced.
						this.act[2] = UnityEngine.Random.Range(0, 61) + 75;
                        this.cvx = this.hoko * 1.5f;
					}
					else
					{
						this.act[2] = UnityEngine.Random.Range(0, 61) + 90;
                        this.cvx = this.hoko * 1f;
					}
				}
				break;
			}
			}
			// Movement uses the same force order and SpHitBG round trip as the walk, so collisions
			// and cliff turning can change hoko and cvx.
			base.AddGravity(this.pffl, this.pffd);
			this.HitLake();
			this.HitConv();
			this.HitWind();
			this.OffsetLift();
			this.vx += this.cvx;
			this.vy += this.cvy;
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
			switch ((Enum.EnemyKawaisosuActs)this.act[1])
			{
			case Enum.EnemyKawaisosuActs.Walk:
			{
				// antime[0] is the facing counter (7 right, 0 left, -1 unset), and it steps one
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
				// The walk cycle has 12 steps and shows sprites 1, 2, 3 and back to 2, each for
				// three steps. For example, step 8 gives (11 − 8)/3 + 2 = 3.
				this.antime[1] = (this.antime[1] + 1) % 12;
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
				else if (this.antime[1] < 6)
				{
					this.anchr = this.antime[1] / 3 + 1;
				}
				else
				{
					this.anchr = (11 - this.antime[1]) / 3 + 2;
				}
				break;
			}
			case Enum.EnemyKawaisosuActs.Shot:
				// During the wind-up frames (act[2] above 50), the facing snaps to the target so
				// the shot poses never show a turn.
				if (this.act[2] > 50f)
				{
					if (this.hoko == 1)
					{
						this.antime[0] = 7;
					}
					else
					{
						this.antime[0] = 0;
					}
				}
				else if (this.antime[0] == -1)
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
				// Resetting to -1 makes the walk cycle restart at step 0 (sprite 1) when walking
				// resumes.
				this.antime[1] = -1;
				// Wind-up poses 4–7 last four frames each. At 58, the frame the shot fires, sprite
				// 6 is shown.
				if (this.act[2] > 62f)
				{
					this.anchr = 4;
				}
				else if (this.act[2] > 58f)
				{
					this.anchr = 5;
				}
				else if (this.act[2] > 54f)
				{
					this.anchr = 6;
				}
				else if (this.act[2] > 50f)
				{
					this.anchr = 7;
				}
				else if (this.antime[0] >= 1 && this.antime[0] < 4)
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
				else
				{
					// After the wind-up, the enemy holds sprite 2 until the shot state ends,
					// unless it is turning.
					this.anchr = 2;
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
				// The sprite code works as in the walk: the remainder indexes Chr, the hundreds
				// digit sets the mirroring, and facing left inverts flipX.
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
		// Cliffs are set to turn the walker back, unlike a plain enemy.
		this.cliff = Enum.EnemyCliffs.Turn;
		base.UpdateHit(-8f, 0f, 7f, -8f, -1f, 5f, 0f, -1f, 16f, 14f);
		this.x += 0f;
		this.y += 0f;
		this.act = new float[10];
		this.jump = Enum.MyJumps.Stand;
		this.life = 88;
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
		// One SpHitBG pass with a small downward speed settles the new enemy, with the lake flag
		// on and no conveyor or wind.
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

/*
 * Drives a walking enemy that turns to shoot when a player is level with it and otherwise walks
 * toward a player, with speeds and timings set by Game_WarpJudge.diff. EBUnique runs once at spawn
 * to set its stats, hit box, facing and first sprite, and to settle it against the background.
 * Unique then runs every frame: act[1] holds the Walk/Shot state and act[2] the shot countdown,
 * and both feed the movement step and the sprite choice that follow. Movement is rebuilt each
 * frame from cvx and cvy, then passed through SHB.SpHitBG, and its ret_ values are copied back
 * into the enemy's own fields.
 */
using Enum;
using UnityEngine;

public class Game_EnemyCtrl_Wakattemasu : Game_EnemyCtrl
{
	protected override void Unique()
	{
		// On the first frame, start walking in the facing direction at 1 unit per frame, or 1.25
		// on difficulties above Normal.
		if (this.time == 0)
		{
			switch (Game_WarpJudge.diff)
			{
			case Diffs.Easy:
			case Diffs.Normal:
				this.cvx = this.hoko * 1f;
				this.cvy = 0f;
				break;
			default:
				this.cvx = this.hoko * 1.25f;
				this.cvy = 0f;
				break;
			}
			this.act[1] = (float)EnemyWakattemasuActs.Walk;
			this.act[2] = 0f;
		}
		// vx and vy are rebuilt from zero each frame, so only forces added below and the steady
		// cvx/cvy carry into this frame's move.
		this.vx = 0f;
		this.vy = 0f;
		if (!this.die)
		{
			EnemyWakattemasuActs enemyAct = (EnemyWakattemasuActs)this.act[1];
			if (enemyAct != EnemyWakattemasuActs.Walk)
			{
				if (enemyAct == EnemyWakattemasuActs.Shot)
				{
					// The countdown starts at 40 (Easy/Normal) or 32 and is decremented before the
					// checks, so from 40 the shot fires after 24 frames and the state ends 16
					// frames later.
					this.act[2] -= 1f;
					// The first element is 0 when facing right and 24 when facing left (hoko -1
					// gives (1+1)*12); the second is 4.25, or 5.25 above Normal.
					if (this.act[2] == 16f)
					{
						this.soundM.sePlay(SE.Pl_Shot, 0.075f * Title_ButtonCtrl.sevol);
						switch (Game_WarpJudge.diff)
						{
						case Diffs.Easy:
						case Diffs.Normal:
							this.enpEB.EnemyBorn(-1, null, -1, EnemyNums.Ee_RayShot, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + 4f, new GameObject[2], new float[]
							{
								(-(float)this.hoko + 1f) * 12f,
								4.25f,
								0f,
								20f
							});
							break;
						default:
							this.enpEB.EnemyBorn(-1, null, -1, EnemyNums.Ee_RayShot, this.layer, this.x + this.obhitx + this.hoko * 10f, this.y + this.obhity + 4f, new GameObject[2], new float[]
							{
								(-(float)this.hoko + 1f) * 12f,
								5.25f,
								0f,
								20f
							});
							break;
						}
					}
					// On Hard and Super the recovery is cut short at 4: from 32, the shot comes
					// after 16 frames and walking resumes after 28.
					if (this.act[2] <= 0f || ((Game_WarpJudge.diff == Diffs.Hard || Game_WarpJudge.diff == Diffs.Super) && this.act[2] <= 4f))
					{
						// After shooting, the enemy re-aims at the horizontally nearest player and
						// sets off toward it at the difficulty's walk speed.
						this.UpdateTarget(EnemyTargetUpdates.XNear);
						this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
						this.act[1] = (float)EnemyWakattemasuActs.Walk;
						this.act[2] = 0f;
						switch (Game_WarpJudge.diff)
						{
						case Diffs.Easy:
						case Diffs.Normal:
							this.cvx = this.hoko * 1f;
							break;
						default:
							this.cvx = this.hoko * 1.25f;
							break;
						}
					}
				}
			}
			else if (Mathf.Abs(this.myMC[this.target].GetPosY() + (this.myMC[this.target].GetBGHitY(0) + this.myMC[this.target].GetBGHitY(1)) / 2f - (this.y + (this.bghity[0] + this.bghity[1]) / 2f)) < 16f || Mathf.Abs(this.myMC[(this.target + 1) % 2].GetPosY() + (this.myMC[(this.target + 1) % 2].GetBGHitY(0) + this.myMC[(this.target + 1) % 2].GetBGHitY(1)) / 2f - (this.y + (this.bghity[0] + this.bghity[1]) / 2f)) < 16f)
			{
				this.UpdateTarget(EnemyTargetUpdates.YNear);
				this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
				this.act[1] = (float)EnemyWakattemasuActs.Shot;
				switch (Game_WarpJudge.diff)
				{
				case Diffs.Easy:
				case Diffs.Normal:
					this.act[2] = 40f;
					break;
				default:
					this.act[2] = 32f;
					break;
				}
				// Stops walking while the shot winds up; the walk speed is set again once the
				// countdown ends.
				this.cvx = 0f;
			}
			this.AddGravity(this.pffl, this.pffd);
			this.HitLake();
			this.HitConv();
			this.HitWind();
			this.OffsetLift();
			this.vx += this.cvx;
			this.vy += this.cvy;
			// SpHitBG gets the whole movement and collision state, and every ret_ field read below
			// replaces the matching field, including hoko, so a wall or cliff can turn the enemy
			// around.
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
			switch ((EnemyWakattemasuActs)this.act[1])
			{
			case EnemyWakattemasuActs.Walk:
				// antime[0] runs from 0 (facing left) to 7 (facing right) and moves one step per
				// frame toward the current facing, so a turn takes up to 7 frames; -1 means it has
				// not been set yet.
				if (this.jump == MyJumps.Stand)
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
					else if (this.hoko == 1 && this.antime[0] < 7)
					{
						this.antime[0] = Mathf.Min(this.antime[0] + 1, 7);
					}
					else if (this.hoko == -1 && this.antime[0] > 0)
					{
						this.antime[0] = Mathf.Max(this.antime[0] - 1, 0);
					}
					this.antime[1] = (this.antime[1] + 1) % 24;
					this.antime[2] = -1;
					// During a turn, frame 0 is shown, flipped for the first half of a right turn
					// and the second half of a left turn; once the turn is done, the 24-frame walk
					// cycle gives frames 1 to 8 (antime[1] / 3 + 1).
					if (1 <= this.antime[0] && this.antime[0] < 4)
					{
						this.anchr = 0;
						if (this.hoko == 1)
						{
							this.anchr += 100;
						}
					}
					else if (4 <= this.antime[0] && this.antime[0] < 7)
					{
						this.anchr = 0;
						if (this.hoko == -1)
						{
							this.anchr += 100;
						}
					}
					else
					{
						this.anchr = this.antime[1] / 3 + 1;
					}
				}
				else
				{
					// Off the ground, the turn snaps to the facing direction and frame 9 is shown.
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
					this.anchr = 9;
				}
				break;
			case EnemyWakattemasuActs.Shot:
				if (this.hoko == 1)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = -1;
				// Frames 10 and 11 alternate every 2 frames during wind-up (act[2] above 16); once
				// the shot has fired, frame 12 is held.
				this.antime[2] = (this.antime[2] + 1) % 4;
				if (this.act[2] > 16f)
				{
					this.anchr = this.antime[2] / 2 + 10;
				}
				else
				{
					this.anchr = 12;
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
				// anchr % 100 picks the sprite, and the hundreds digit adds flips; facing left
				// then toggles flipX, so 100 facing left ends up unflipped.
				this.enSR.sprite = this.Chr[this.anchr % 100];
				this.enSR.flipX = (this.anchr / 100 % 2 == 1);
				this.enSR.flipY = (this.anchr / 200 % 2 == 1);
				this.enSR.flipX = (this.enSR.flipX ^ this.hoko == -1);
			}
			this.UpdateSpritePos(0f, 0f);
		}
		else
		{
			// Once dead, none of the movement or animation above runs.
			this.DeadZako();
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		this.pffl = 20f;
		this.pffd = 0.25f;
		this.pfsh = new float[]
		{
			36f,
			54f
		};
		this.enhittype = EnemyHits.Enemy;
		this.athittype = AttackHits.Damage;
		this.atpower = 30;
		this.atnum = MyDamageNums.Normal_Front;
		this.jumpweight = EnemyJumpWeights.Light;
		this.hitbevel = true;
		this.cliff = EnemyCliffs.Turn;
		// The box values are passed in one call, and y is lifted by 4 after it; a 10-slot act
		// array leaves act[1] at 0 and act[2] at 0 for the first Unique frame.
		this.UpdateHit(-6f, 0f, 5f, -12f, -4f, 3f, 0f, -4f, 12f, 16f);
		this.x += 0f;
		this.y += 4f;
		this.act = new float[10];
		this.jump = MyJumps.Stand;
		this.life = 72;
		// Faces the current target at spawn, and the turn counter starts fully on that side, so no
		// turn animation plays on the first frame.
		this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
		this.sidewall = 0;
		this.Chr = _Chr;
		this.antime = new int[]
		{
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
		// Initial settle against the background with a downward speed of pffd and lake set on;
		// only position and contact fields are copied back here, and velocities are left alone.
		this.SHB.SpHitBG(this.num, this.x, this.y, 0f, -this.pffd, 0f, 0f, this.layer, this.hoko, this.bevel, this.jump, MyLakes.On, 0, 0, this.bghitx, this.bghity, this.obhitx, this.obhity, this.obhitw, this.obhith, this.borningflag);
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

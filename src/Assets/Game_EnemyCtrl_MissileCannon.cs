/*
 * Runs an invisible, fixed emitter that fires a missile in one of four set directions at random
 * intervals. act[2] counts down to each shot and is refilled with a random delay, and act[3] holds
 * the direction chosen at spawn. Each shot plays a sound and spawns a flash effect plus the
 * missile at the muzzle. EBUnique moves the spawn point 8 units toward the firing direction and
 * turns off all hits.
 */
using System;
using UnityEngine;

public class Game_EnemyCtrl_MissileCannon : Game_EnemyCtrl
{
	protected override void Unique()
	{
		if (this.time == 0)
		{
            // The random first delay spreads the shots of several cannons apart. It is 1–136
            // frames on Hard/Super and 1–226 otherwise.
            Enum.Diffs difficulty = Game_WarpJudge.diff;
            if (difficulty != Enum.Diffs.Easy && difficulty != Enum.Diffs.Normal)
            {
                this.act[2] = UnityEngine.Random.Range(0, 136) + 1;
            }
            else
            {
                this.act[2] = UnityEngine.Random.Range(0, 226) + 1;
            }
		}
		this.vx = 0f;
		this.vy = 0f;
		if (!this.die)
		{
			// The delay counts down each frame, and a shot fires on the frame it reaches 0.
			this.act[2] -= 1f;
			if (this.act[2] <= 0f)
			{
				this.soundM.sePlay(Enum.SE.En_Cannon, 0.075f * Title_ButtonCtrl.sevol);
				// A flash effect spawns at the muzzle before the missile.
				this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Clash, this.layer, this.x + this.obhitx, this.y + this.obhity, new GameObject[2], new float[]
				{
					0f,
					0f,
					-1f,
					0f
				});
				Enum.Diffs difficulty = Game_WarpJudge.diff;
				float spd;
				if (difficulty != Enum.Diffs.Easy && difficulty != Enum.Diffs.Normal)
				{
					spd = 4.5f;
				}
				else
				{
					spd = 3.75f;
				}
				// Each direction moves the missile's start 1.5 units out that way and passes a
				// fixed first value: 0 right, 12 up, 24 left, 36 down. Any other act[3] fires no
				// missile, but the sound, flash and reload still happen.
				switch ((Enum.EnemyMissileCannonHokos)this.act[3])
				{
				case Enum.EnemyMissileCannonHokos.Up:
					this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileS, this.layer, this.x + this.obhitx, this.y + this.obhity + 1.5f, new GameObject[2], new float[]
					{
						12f,
						spd,
						20f
					});
					break;
				case Enum.EnemyMissileCannonHokos.Down:
					this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileS, this.layer, this.x + this.obhitx, this.y + this.obhity - 1.5f, new GameObject[2], new float[]
					{
						36f,
						spd,
						20f
					});
					break;
				case Enum.EnemyMissileCannonHokos.Right:
					this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileS, this.layer, this.x + this.obhitx + 1.5f, this.y + this.obhity, new GameObject[2], new float[]
					{
						0f,
						spd,
						20f
					});
					break;
				case Enum.EnemyMissileCannonHokos.Left:
					this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_MissileS, this.layer, this.x + this.obhitx - 1.5f, this.y + this.obhity, new GameObject[2], new float[]
					{
						24f,
						spd,
						20f
					});
					break;
				}
				Enum.Diffs difficulty2 = Game_WarpJudge.diff;
				// The reload delay (Random.Range with an exclusive upper bound) is 96–132 frames
				// on Hard/Super and 186–222 otherwise, shorter than the possible first delay.
				if (difficulty2 != Enum.Diffs.Easy && difficulty2 != Enum.Diffs.Normal)
				{
					this.act[2] = UnityEngine.Random.Range(96, 133);
				}
				else
				{
					this.act[2] = UnityEngine.Random.Range(186, 223);
				}
			}
			this.vx += this.cvx;
			this.vy += this.cvy;
			this.x += this.vx;
			this.y += this.vy;
			// anchr is -1 every frame, so the cannon is drawn with noneChr and the art comes from
			// elsewhere.
			this.anchr = -1;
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
		}
		else
		{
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
		this.enhittype = Enum.EnemyHits.None;
		this.athittype = Enum.AttackHits.None;
		this.atpower = 30;
		this.atnum = Enum.MyDamageNums.Normal_Front;
		this.jumpweight = Enum.EnemyJumpWeights.VLight;
		this.hitbevel = false;
		this.cliff = Enum.EnemyCliffs.None;
		base.UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 2f, 2f);
		this.enBC.enabled = false;
		// _settei[0] chooses the firing direction, and the cannon sits 8 units from its placed
		// point toward that side.
		switch ((Enum.EnemyMissileCannonHokos)_settei[0])
		{
		case Enum.EnemyMissileCannonHokos.Up:
			this.x += 0f;
			this.y += 8f;
			break;
		case Enum.EnemyMissileCannonHokos.Down:
			this.x += 0f;
			this.y -= 8f;
			break;
		case Enum.EnemyMissileCannonHokos.Right:
			this.x += 8f;
			this.y += 0f;
			break;
		case Enum.EnemyMissileCannonHokos.Left:
			this.x -= 8f;
			this.y += 0f;
			break;
		}
		// The direction is kept in act[3] for Unique. All other slots start at 0, so act[2] gets
		// its delay on the first frame.
		this.act = new float[]
		{
			0f,
			0f,
			0f,
			_settei[0],
			0f,
			0f,
			0f,
			0f,
			0f,
			0f
		};
		this.jump = Enum.MyJumps.Stand;
		// With no hit types and the collider disabled, the cannon's life value of 28 is never
		// reduced by code in this file.
		this.life = 28;
		this.hoko = 1;
		this.sidewall = 0;
		this.Chr = _Chr;
		this.antime = new int[]
		{
			-1
		};
		this.anchr = -1;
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
		this.UpdatePos();
	}
}

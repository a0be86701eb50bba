/*
 * Runs a stationary mine that starts counting down when a player comes near, then bursts into a
 * ring of projectiles and removes itself. The Wait and Count states live in act[1], and act[2]
 * holds the countdown. Each frame it only follows lifts, with no gravity or collision, and picks a
 * blink frame whose speed doubles while counting. EBUnique turns off its hit types and collider
 * and lowers it 4 units.
 */
using System;
using UnityEngine;

public class Game_EnemyCtrl_Landmine : Game_EnemyCtrl
{
	protected override void Unique()
	{
		// Only cvy is reset here, so cvx keeps whatever value it had.
		if (this.time == 0)
		{
			this.cvy = 0f;
			this.cvy = 0f;
			this.act[1] = (float)Enum.EnemyLandMineActs.Wait;
			this.act[2] = 0f;
		}
		this.vx = 0f;
		this.vy = 0f;
		if (!this.die)
		{
			switch ((Enum.EnemyLandMineActs)this.act[1])
			{
			case Enum.EnemyLandMineActs.Wait:
				// Either player whose centre is within 48 units on both axes (a square, not a
				// circle) arms the mine.
				if ((Mathf.Abs(this.myMC[this.target].GetPosX() + (this.myMC[this.target].GetBGHitX(0) + this.myMC[this.target].GetBGHitX(1)) / 2f - (this.x + (this.bghitx[0] + this.bghitx[1]) / 2f)) < 48f && Mathf.Abs(this.myMC[this.target].GetPosY() + (this.myMC[this.target].GetBGHitY(0) + this.myMC[this.target].GetBGHitY(1)) / 2f - (this.y + (this.bghity[0] + this.bghity[1]) / 2f)) < 48f) || (Mathf.Abs(this.myMC[(this.target + 1) % 2].GetPosX() + (this.myMC[(this.target + 1) % 2].GetBGHitX(0) + this.myMC[(this.target + 1) % 2].GetBGHitX(1)) / 2f - (this.x + (this.bghitx[0] + this.bghitx[1]) / 2f)) < 48f && Mathf.Abs(this.myMC[(this.target + 1) % 2].GetPosY() + (this.myMC[(this.target + 1) % 2].GetBGHitY(0) + this.myMC[(this.target + 1) % 2].GetBGHitY(1)) / 2f - (this.y + (this.bghity[0] + this.bghity[1]) / 2f)) < 48f))
				{
					this.act[1] = (float)Enum.EnemyLandMineActs.Count;
					// Hard and Super give 24 frames before the blast, and other difficulties give
					// 64.
					if (Game_WarpJudge.diff != Enum.Diffs.Easy && Game_WarpJudge.diff != Enum.Diffs.Normal)
					{
						this.act[2] = 24f;
					}
					else
					{
						this.act[2] = 64f;
					}
				}
				break;
			case Enum.EnemyLandMineActs.Count:
			{
				this.act[2] -= 1f;
				// The mine goes off when the countdown ends, or sooner if either player's centre
				// comes within 8 units on both axes.
				if (this.act[2] <= 0f || (Mathf.Abs(this.myMC[this.target].GetPosX() + (this.myMC[this.target].GetBGHitX(0) + this.myMC[this.target].GetBGHitX(1)) / 2f - (this.x + (this.bghitx[0] + this.bghitx[1]) / 2f)) < 8f && Mathf.Abs(this.myMC[this.target].GetPosY() + (this.myMC[this.target].GetBGHitY(0) + this.myMC[this.target].GetBGHitY(1)) / 2f - (this.y + (this.bghity[0] + this.bghity[1]) / 2f)) < 8f) || (Mathf.Abs(this.myMC[(this.target + 1) % 2].GetPosX() + (this.myMC[(this.target + 1) % 2].GetBGHitX(0) + this.myMC[(this.target + 1) % 2].GetBGHitX(1)) / 2f - (this.x + (this.bghitx[0] + this.bghitx[1]) / 2f)) < 8f && Mathf.Abs(this.myMC[(this.target + 1) % 2].GetPosY() + (this.myMC[(this.target + 1) % 2].GetBGHitY(0) + this.myMC[(this.target + 1) % 2].GetBGHitY(1)) / 2f - (this.y + (this.bghity[0] + this.bghity[1]) / 2f)) < 8f))
				{
					this.soundM.sePlay(Enum.SE.Pl_Bomb, 0.075f * Title_ButtonCtrl.sevol);
					// Each loop spawns two projectiles at the mine's centre, 24 in all. Their
					// first values run 0, 4, …, 44 and 2, 6, …, 46, so the faster set (6) and the
					// slower set (4) interleave.
					for (int i = 0; i < 12; i++)
					{
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_GrenadeC, this.layer, this.x + this.obhitx, this.y + this.obhity, new GameObject[2], new float[]
						{
							i * 4,
							6f,
							60f
						});
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_GrenadeC, this.layer, this.x + this.obhitx, this.y + this.obhity, new GameObject[2], new float[]
						{
							i * 4 + 2,
							4f,
							60f
						});
					}
					// Returning right after destruction skips movement and animation for the
					// removed mine.
					this.DestroyEnemy(false);
					return;
				}
				break;
			}
			}
			// No gravity or SpHitBG is applied: the mine only follows a lift under it, plus any
			// cvx/cvy.
			this.OffsetLift();
			this.vx += this.cvx;
			this.vy += this.cvy;
			this.x += this.vx;
			this.y += this.vy;
			switch ((Enum.EnemyLandMineActs)this.act[1])
			{
			case Enum.EnemyLandMineActs.Wait:
				// The blink counter starts at -1, so the first Wait frame is step 0. Counting adds
				// 2 per frame, so the cycle runs twice as fast.
				this.antime[0] = (this.antime[0] + 1) % 16;
				break;
			case Enum.EnemyLandMineActs.Count:
				this.antime[0] = (this.antime[0] + 2) % 16;
				break;
			}
			// The 16 steps show sprites 0, 1, 2, 1, four steps each. For example, step 12 gives
			// (15 − 12)/4 + 1 = 1.
			if (this.antime[0] < 8)
			{
				this.anchr = this.antime[0] / 4;
			}
			else
			{
				this.anchr = (15 - this.antime[0]) / 4 + 1;
			}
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
		// A tiny hit box, no hit types and a disabled collider make the mine unhittable, with life
		// 1.
		base.UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 2f, 2f);
		this.enBC.enabled = false;
		this.x += 0f;
		// The mine spawns 4 units lower than its placed position, and it is not settled by
		// SpHitBG.
		this.y -= 4f;
		this.act = new float[10];
		this.jump = Enum.MyJumps.Stand;
		this.life = 1;
		this.hoko = 1;
		this.sidewall = 0;
		this.Chr = _Chr;
		// Only one animation counter is used, and hoko is fixed at 1, so the sprite is never
		// mirrored.
		this.antime = new int[]
		{
			-1
		};
		this.anchr = 0;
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

/*
 * Drives an invisible, harmless object that, once its act[1] is 1 and its act[2] countdown runs
 * out, stops BGM channel 1, writes two values into Game_WarpJudge.warppoint, sets
 * Game_WarpJudge.gameflag to Next and starts a fade-out. EBUnique copies the first three _settei
 * values into act and sizes the hit box, and Unique reads act every frame.
 */
using Enum;
using UnityEngine;

public class Game_EnemyCtrl_WarpPoint : Game_EnemyCtrl
{
	protected override void Unique()
	{
		// On the first frame, type None sets act[1] to 0, and the Anonymous and Named types set it
		// to 2; any other type leaves act[1] unchanged.
		if (this.time == 0)
		{
			EnemyWarpPointTypes enemyWarpPointTypes = (EnemyWarpPointTypes)this.act[0];
			if (enemyWarpPointTypes != EnemyWarpPointTypes.None)
			{
				if (enemyWarpPointTypes == EnemyWarpPointTypes.Anonymous || enemyWarpPointTypes == EnemyWarpPointTypes.Named)
				{
					this.act[1] = 2f;
				}
			}
			else
			{
				this.act[1] = 0f;
			}
		}
		this.vx = 0f;
		this.vy = 0f;
		if ((int)this.act[1] == 1)
		{
			// Because act[2] starts at 0 here, if act[1] becomes 1 while act[2] is still 0, the
			// warp fires on that same frame.
			this.act[2] -= 1f;
			if (this.act[2] <= 0f)
			{
				this.soundM.bgmStop(1);
				// act[4] (from _settei[2]) goes into slot 0 and act[3] (from _settei[1]) into slot
				// 1, the opposite of their order in _settei.
				Game_WarpJudge.warppoint[0] = (int)this.act[4];
				Game_WarpJudge.warppoint[1] = (int)this.act[3];
				Game_WarpJudge.gameflag = GameFlags.Next;
				FadeChange.isFadeOut = true;
			}
		}
		this.vx += this.cvx;
		this.vy += this.cvy;
		// The object moves by cvx and cvy directly, with no background collision.
		this.x += this.vx;
		this.y += this.vy;
		if (!this.die)
		{
			// anchr is forced to -1 every frame, so only the else branch can never run and noneChr
			// is always shown.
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
			}
			this.UpdateSpritePos(0f, 0f);
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		float margin = 0f;
		this.pffl = 20f;
		this.pffd = 0.25f;
		this.pfsh = new float[]
		{
			36f,
			54f
		};
		this.enhittype = EnemyHits.Enemy;
		this.athittype = AttackHits.None;
		this.atpower = 0;
		this.atnum = MyDamageNums.Normal_Front;
		this.jumpweight = EnemyJumpWeights.VLight;
		this.hitbevel = false;
		this.cliff = EnemyCliffs.None;
		switch (Game_WarpJudge.diff)
		{
		case Diffs.Easy:
		case Diffs.Normal:
			// margin adds 8 units to the enlarged boxes below on Easy/Normal and 4 above that.
			margin = 8f;
			break;
		default:
			margin = 4f;
			break;
		}
		this.UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 2f, 2f);
		this.x += 0f;
		this.y += 8f;
		this.act = new float[]
		{
			_settei[0],
			0f,
			0f,
			_settei[1],
			_settei[2],
			0f,
			0f,
			0f,
			0f,
			0f
		};
		this.jump = MyJumps.Stand;
		this.life = 1;
		// On the root layer, a point within 16 units of the left or right edge drops the earlier
		// +8 on y and gets a box whose last value grows with _settei[3]: for _settei[3] = 3 on
		// Easy, the final three values are 16, 32 and 56.
		if (this.layer == this.flpFB.GetRoot().gameObject && (this.x < 16f || (this.flpFB.GetRootW() - 1) * 16 <= this.x))
		{
			this.x += 0f;
			this.y -= 8f;
			this.UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, (_settei[3] - 1f) * 8f, 24f + margin, _settei[3] * 16f + margin);
		}
		else if (this.layer == this.flpFB.GetRoot().gameObject && (this.y < 16f || (this.flpFB.GetRootH() - 1) * 16 <= this.y))
		{
			this.x += 0f;
			this.y -= 8f;
			// For points near the top or bottom edge, the _settei[3] terms move to the other
			// offset and size slots.
			this.UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, (_settei[3] - 1f) * 8f, 0f, _settei[3] * 16f + margin, 24f + margin);
		}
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
		}
		this.UpdateSpritePos(0f, 0f);
		this.enSR.color = new Color(1f, 1f, 1f, 1f);
		this.UpdatePos();
	}
}

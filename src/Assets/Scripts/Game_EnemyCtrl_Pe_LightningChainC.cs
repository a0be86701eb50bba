/*
 * Spawns a short-lived spark that moves at angle act[1] (in 48ths of a turn) and speed act[2] for
 * six ticks, stops at tick 6 and is removed at tick 12. Its sprite grows through frames 0–2 and
 * shrinks back over that span. It uses a fixed 12x12 hitbox, a fixed facing and the base lake
 * handling.
 */
using UnityEngine;

public class Game_EnemyCtrl_Pe_LightningChainC : Game_EnemyCtrl
{
	/* ここから敵固有の処理 */

	protected override void Unique()
	{
		if (time == 0)
		{
			cvx = Mathf.Cos(act[1] / 24f * Mathf.PI) * act[2];
			cvy = Mathf.Sin(act[1] / 24f * Mathf.PI) * act[2];
		}

		vx = vy = 0f;

		if (time == 6)
		{
			cvx = 0;
			cvy = 0;
		}
		if (time == 12)
		{
			DestroyEnemy();
			return;
		}

		vx += cvx;
		vy += cvy;

		SHB.SmashBlock(num, x, y, vx, vy, layer, jump,
			obhitx, obhity, obhitw - 0f, obhith - 0f, false, Game_WarpJudge.plchara[(int)(act[0]) / 0x10]);

		x += vx;
		y += vy;

		if (!die)
		{
			// time 0–5 gives frames 0,0,1,1,2,2 and time 6–11 gives 2,2,1,1,0,0, so the grow and
			// shrink mirror each other.
			if (time < 6)
			{
				anchr = (time) / 2;
			}
			else
			{
				anchr = (11 - time) / 2;
			}

			if (anchr == -1)
			{
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.sprite = Chr[anchr % 100];
				enSR.flipX = anchr / 100 % 2 == 1;
				enSR.flipY = anchr / 200 % 2 == 1;
				enSR.flipX = (enSR.flipX ^ hoko == -1);
			}

			UpdateSpritePos(0f, 0f);
		}

	}

	protected override void EBUnique(
		ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{

		pffl = 20f;
		pffd = 0.25f;
		pfsh = new float[] { 0x24, 0x36 };
		enhittype = Enum.EnemyHits.Attack;
		athittype = Enum.AttackHits.None;
		atpower = 32;
		atnum = Enum.MyDamageNums.Spark_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 12f, 12f);
		x = x + 0;
		y = y + 0;
		// _settei holds [0] player id, [1] angle index, [2] speed.
		act = new float[10] { _settei[0], _settei[1], _settei[2], 0f, 0f, 0f, 0f, 0f, 0f, 0f };
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = 1;
		sidewall = 0;
		Chr = _Chr;
		antime = new int[1] { -1 };
		anchr = 0;
		if (anchr == -1)
		{
			enSR.sprite = noneChr;
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else
		{
			enSR.sprite = Chr[anchr % 100];
			enSR.flipX = anchr / 100 % 2 == 1;
			enSR.flipY = anchr / 200 % 2 == 1;
			enSR.flipX = (enSR.flipX ^ hoko == -1);
		}
		UpdateSpritePos(0f, 0f);
		enSR.color = new Color(1f, 1f, 1f, 1f);
		// This sorting order is above the segments' 0x15D, so sparks draw over them in the same
		// sorting layer.
		enSR.sortingOrder = 0x173;
		UpdatePos();
	}
}

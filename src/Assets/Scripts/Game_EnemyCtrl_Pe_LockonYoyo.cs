/*
 * Moves a shot that flies straight at speed 6. When parent[0] holds an enemy, it homes in on it at
 * up to 8.5 units per axis per tick. It resolves background collision through SpHitBG and adopts
 * the returned state. It bursts into a hit effect when it smashes a block or the returned cvx
 * equals 100. act[2] stores whether a target existed at launch, so losing that target ends the
 * shot, while a shot launched without one keeps flying.
 */
using UnityEngine;

public class Game_EnemyCtrl_Pe_LockonYoyo : Game_EnemyCtrl
{
	/* ここから敵固有の処理 */

	protected override void Unique()
	{
		if (time == 0)
		{
			if (parent[0] == null)
			{
				act[2] = 0f;
			}
			else
			{
				act[2] = 1f;
			}

			// Launch speed is 6, with x mirrored by hoko; Up and Down have no case here.
			switch ((Enum.MyAttackHokos)(int)(act[3]))
			{
				case Enum.MyAttackHokos.Front:
					cvx = hoko * 6f;
					cvy = 0f;
					break;
				case Enum.MyAttackHokos.FrontUp:		//22.5でいく
					cvx = hoko * Mathf.Cos(22.5f / 360f * Mathf.PI * 2f) * 6f;
					cvy = Mathf.Sin(22.5f / 360f * Mathf.PI * 2f) * 6f;
					break;
				case Enum.MyAttackHokos.FrontDown:		//22.5でいく
					cvx = hoko * Mathf.Cos(337.5f / 360f * Mathf.PI * 2f) * 6f;
					cvy = Mathf.Sin(337.5f / 360f * Mathf.PI * 2f) * 6f;
					break;
			}
		}

		vx = vy = 0f;

		// A shine effect appears every fourth tick, at a random point in the hitbox widened by 8.
		if ((time % 4) == 1)
		{
			enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_ShineS,
				layer, x + obhitx + Random.Range(-obhitw / 2 - 8f, obhitw / 2 + 8f), y + obhity + Random.Range(-obhith / 2 - 8f, obhith / 2 + 8f),
				new GameObject[] { null, null }, new float[] { 0f, 0f, 0f, 2f, 0f });
		}

		if (parent[0] == null)
		{
			// If the target disappears, a homing shot ends; a shot launched without a target keeps
			// its launch velocity.
			if (act[2] == 1)
			{
				DestroyEnemy();
				return;
			}
		}
		else
		{
			var eppar = parent[0].GetComponent<Game_EnemyCtrl>();
			// Each axis is the direction to the target times 8.5, clamped to the remaining
			// distance so the shot stops on the target instead of passing it.
			float rad = Mathf.Atan2(eppar.GetPosY() - y, eppar.GetPosX() - x);
			if (Mathf.Sign(Mathf.Cos(rad) * 8.5f) == 1f)
			{
				cvx = Mathf.Min(eppar.GetPosX() - x, Mathf.Cos(rad) * 8.5f);
			}
			else
			{
				cvx = Mathf.Max(eppar.GetPosX() - x, Mathf.Cos(rad) * 8.5f);
			}

			if (Mathf.Sign(Mathf.Sin(rad) * 8.5f) == 1f)
			{
				cvy = Mathf.Min(eppar.GetPosY() - y, Mathf.Sin(rad) * 8.5f);
			}
			else
			{
				cvy = Mathf.Max(eppar.GetPosY() - y, Mathf.Sin(rad) * 8.5f);
			}
		}

		HitLake();

		vx += cvx;
		vy += cvy;

		SHB.SmashBlock(num, x, y, vx, vy, layer, jump,
			obhitx, obhity, obhitw - 0f, obhith - 0f, false, Game_WarpJudge.plchara[(int)(act[0]) / 0x10]);
		// Background collision runs only when no block was smashed. Its results replace position,
		// velocity, layer, facing and environment state, so it also performs the move.
		if (!SHB.ret_smashflag)
		{
			SHB.SpHitBG(num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind,
			   bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
			x = SHB.ret_x;
			y = SHB.ret_y;
			vx = SHB.ret_vx;
			vy = SHB.ret_vy;
			cvx = SHB.ret_cvx;
			cvy = SHB.ret_cvy;
			layer = SHB.ret_layer;
			hoko = SHB.ret_hoko;
			bevel = SHB.ret_bevel;
			jump = SHB.ret_jump;
			lake = SHB.ret_lake;
			conv = SHB.ret_conv;
			wind = SHB.ret_wind;

		}
		else
		{
			// After a smash, the shot simply moves by its velocity before it is removed below.
			x += vx;
			y += vy;
		}

		if (SHB.ret_smashflag || cvx == 100f)
		{
			enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x + obhitx, y + obhity,
				new GameObject[] { null, null }, new float[] { 0, 0, 0 });
			DestroyEnemy();
			return;
		}

		if (!die)
		{
			// A single frame, flipped by facing, which SpHitBG may have changed.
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
		// Power 20 against the lightning shots' 32, with a normal rather than spark damage type
		// and a 10x10 hitbox.
		atpower = 20;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 10f, 10f);
		x = x + 0;
		y = y + 0;
		// _settei holds [0] player id, [1] facing and [2] attack direction, as for the lightning
		// head.
		act = new float[10] { _settei[0], 0f, 0f, _settei[2], 0f, 0f, 0f, 0f, 0f, 0f };
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = (int)_settei[1];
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
		UpdatePos();
	}
}

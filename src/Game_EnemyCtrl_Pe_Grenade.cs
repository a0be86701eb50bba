/*
 * A thrown grenade that slides, falls under AddGravity, rolls its sprite and bursts into
 * Pe_GrenadeC fragments. Each frame Unique decays the horizontal speed and runs AddGravity,
 * HitLake, HitConv and OffsetLift. It then resolves terrain through SHB. It explodes on a smash,
 * when cvx is exactly 100, or at time 60.
 */
using System;
using Enum;
using UnityEngine;
public class Game_EnemyCtrl_Pe_Grenade : Game_EnemyCtrl
{
	protected override void Unique()
	{
		if (time == 0)
		{
			// act[6] comes from _settei[2] and act[5] from _settei[3]. A nonzero act[6] gives a
			// slow launch of 2.125 in x and only 0.09375 in y.
			if (act[6] == 0f)
			{
				if (act[5] == 0f)
				{
					cvx = hoko * 4.125f;
					cvy = 1.375f;
				}
				else
				{
					cvx = hoko * 5.375f;
					cvy = 1.375f;
				}
			}
			else
			{
				cvx = hoko * 2.125f;
				cvy = 0.09375f;
			}
		}
		vx = 0f;
		vy = 0f;
		if (jump == MyJumps.Jump)
		{
			// With jump at MyJumps.Jump and act[6] at 0, cvx loses 0.25 per frame and clamps at 0,
			// so a 4.125 launch reaches 0 on the 17th frame. Every other case loses only 0.0625
			// per frame.
			if (act[6] == 0f)
			{
				if (cvx > 0f)
				{
					cvx = Mathf.Max(cvx - 0.25f, 0f);
				}
				else if (cvx < 0f)
				{
					cvx = Mathf.Min(cvx + 0.25f, 0f);
				}
			}
			else if (cvx > 0f)
			{
				cvx = Mathf.Max(cvx - 0.0625f, 0f);
			}
			else if (cvx < 0f)
			{
				cvx = Mathf.Min(cvx + 0.0625f, 0f);
			}
		}
		else if (cvx > 0f)
		{
			cvx = Mathf.Max(cvx - 0.0625f, 0f);
		}
		else if (cvx < 0f)
		{
			cvx = Mathf.Min(cvx + 0.0625f, 0f);
		}
		AddGravity(pffl, pffd);
		HitLake();
		HitConv();
		OffsetLift();
		vx += cvx;
		vy += cvy;
		SHB.SmashBlock(num, x, y, vx, vy, layer, jump, obhitx, obhity, obhitw - 0f, obhith - 0f, false, Game_WarpJudge.plchara[(int)act[0] / 16]);
		// Terrain is resolved only when nothing was smashed. All the ret_ fields SpHitBG returns
		// are copied back, so the next frame starts from the corrected state.
		if (!SHB.ret_smashflag)
		{
			SHB.SpHitBG(num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag);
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
			x += vx;
			y += vy;
		}
		if (SHB.ret_smashflag || cvx == 100f || time >= 60)
		{
			soundM.sePlay(SE.Pl_Bomb, 0.075f * Title_ButtonCtrl.sevol);
			for (int i = 0; i < 6; i++)
			{
				// Fragment i gets the angle step i*8, which GrenadeC turns into i*60 degrees, and
				// speed 3, forming a ring of six. act[5] is passed on and sets the fragments'
				// lifetime.
				enpEB.EnemyBorn(-1, null, -1, EnemyNums.Pe_GrenadeC, layer, x + obhitx, y + obhity, new GameObject[2], new float[4] { act[0], i * 8f, 3f, act[5] });
			}
			if (act[5] == 2f)
			{
				for (int j = 0; j < 6; j++)
				{
					// An act[5] of 2 adds a second ring, turned by 30 degrees, at speed 4.5.
					enpEB.EnemyBorn(-1, null, -1, EnemyNums.Pe_GrenadeC, layer, x + obhitx, y + obhity, new GameObject[2], new float[4]
					{
						act[0],
						j * 8f + 4f,
						4.5f,
						act[5]
					});
				}
			}
			DestroyEnemy(judge_time: false);
			return;
		}
		if (!die)
		{
			// antime advances by 2 in the Jump state when cvx is nonzero, not at all in that state
			// when cvx is 0, and by 1 otherwise. Each quarter of its 0–15 cycle shows Chr[0] with
			// no flip, then flipY, then both flips, then flipX.
			if (jump == MyJumps.Jump)
			{
				if (cvx != 0f)
				{
					antime[0] = (antime[0] + 2) % 16;
				}
			}
			else
			{
				antime[0] = (antime[0] + 1) % 16;
			}
			switch (antime[0] / 4)
			{
			case 0:
				anchr = 0;
				break;
			case 1:
				anchr = 200;
				break;
			case 2:
				anchr = 300;
				break;
			case 3:
				anchr = 100;
				break;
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
				enSR.flipX = enSR.flipX ^ (hoko == -1);
			}
			UpdateSpritePos();
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		pffl = 20f;
		pffd = 0.25f;
		pfsh = new float[2] { 36f, 54f };
		enhittype = EnemyHits.Attack;
		athittype = AttackHits.None;
		atpower = 8;
		atnum = MyDamageNums.Normal_Front;
		jumpweight = EnemyJumpWeights.VLight;
		hitbevel = true;
		cliff = EnemyCliffs.None;
		UpdateHit(-4f, 0f, 3f, -4f, 2f, 7f, 0f, 0f, 8f, 8f);
		x += 0f;
		y += 0f;
		act = new float[10] { _settei[0], 0f, 0f, 0f, 0f, _settei[3], _settei[2], 0f, 0f, 0f };
		jump = MyJumps.Jump;
		life = 1;
		hoko = (int)_settei[1];
		sidewall = 0;
		Chr = _Chr;
		// The start is -1, 3, 7 or 11, so the first +1 or +2 in Unique lands in a random quarter.
		antime = new int[1] { UnityEngine.Random.Range(0, 4) * 4 - 1 };
		switch (antime[0] / 4)
		{
		case 0:
			anchr = 0;
			break;
		case 1:
			anchr = 200;
			break;
		case 2:
			anchr = 300;
			break;
		case 3:
			anchr = 100;
			break;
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
			enSR.flipX = enSR.flipX ^ (hoko == -1);
		}
		UpdateSpritePos();
		enSR.color = new Color(1f, 1f, 1f, 1f);
		UpdatePos();
	}
}

/*
 * One explosion fragment from the grenade. It waits two frames, flies straight for six frames at
 * the angle in act[1] and the speed in act[2], then stops and plays out its frames until it
 * despawns. When act[5] is 2, the frames loop for a while before they shrink.
 */
using System;
using Enum;
using UnityEngine;
public class Game_EnemyCtrl_Pe_GrenadeC : Game_EnemyCtrl
{
	protected override void Unique()
	{
		if (time == 0)
		{
			cvx = 0f;
			cvy = 0f;
		}
		vx = 0f;
		vy = 0f;
		if (time == 2)
		{
			// The angle is act[1]*7.5 degrees. With act[1]=8 and act[2]=3 that is 60 degrees, so
			// cvx = 1.5 and cvy ≈ 2.6. The motion from time 2 to 7 then covers 18 units.
			cvx = Mathf.Cos(act[1] / 24f * (float)Math.PI) * act[2];
			cvy = Mathf.Sin(act[1] / 24f * (float)Math.PI) * act[2];
		}
		if (time == 8)
		{
			cvx = 0f;
			cvy = 0f;
		}
		// An act[5] of 2 gives a 28-frame life and any other value gives 14. The check runs first,
		// so the animation never sees time 28 or 14.
		if (act[5] == 2f)
		{
			if (time == 28)
			{
				DestroyEnemy(judge_time: false);
				return;
			}
		}
		else if (time == 14)
		{
			DestroyEnemy(judge_time: false);
			return;
		}
		vx += cvx;
		vy += cvy;
		SHB.SmashBlock(num, x, y, vx, vy, layer, jump, obhitx, obhity, obhitw - 0f, obhith - 0f, false, Game_WarpJudge.plchara[(int)act[0] / 16]);
		x += vx;
		y += vy;
		if (!die)
		{
			if (act[5] == 2f)
			{
				// Times 0–7 grow through frames 0–3. Times 8–21 alternate frames 2 and 3 every two
				// frames. Times 22–27 step down 3,3,2,2,1,1.
				if (time < 8)
				{
					antime[0] = -1;
					anchr = time / 2;
				}
				else if (time >= 22)
				{
					antime[0] = -1;
					anchr = (27 - time) / 2 + 1;
				}
				else
				{
					antime[0] = (antime[0] + 1) % 4;
					anchr = antime[0] / 2 + 2;
				}
			}
			else if (time < 8)
			{
				antime[0] = -1;
				anchr = time / 2;
			}
			else if (time >= 8)
			{
				antime[0] = -1;
				// Times 8–13 step down through frames 3,3,2,2,1,1; for example, time 10 gives
				// (13-10)/2+1 = 2.
				anchr = (13 - time) / 2 + 1;
			}
			else
			{
				antime[0] = (antime[0] + 1) % 4;
				anchr = antime[0] / 2 + 2;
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
		hitbevel = false;
		cliff = EnemyCliffs.None;
		UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 12f, 12f);
		x += 0f;
		y += 0f;
		act = new float[10] { _settei[0], _settei[1], _settei[2], 0f, 0f, _settei[3], 0f, 0f, 0f, 0f };
		jump = MyJumps.Jump;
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
			enSR.flipX = enSR.flipX ^ (hoko == -1);
		}
		UpdateSpritePos();
		enSR.color = new Color(1f, 1f, 1f, 1f);
		// This fixed order does not depend on the owner, unlike the other hitboxes.
		enSR.sortingOrder = 371;
		UpdatePos();
	}
}

/*
 * A fire hitbox that climbs at a fixed rate. Every frame it adds 16 to y, spawns two sparkles
 * scattered around its hit area, and shows the unflipped sprite Chr[0]. Unique has no despawn
 * condition and makes no SmashBlock call.
 */
using System;
using Enum;
using UnityEngine;
public class Game_EnemyCtrl_Pe_FlameRise : Game_EnemyCtrl
{
	protected override void Unique()
	{
		if (time == 0)
		{
			cvx = 0f;
			// vx and vy are cleared each frame and refilled from cvx and cvy, so this value
			// becomes a steady 16 units per frame.
			cvy = 16f;
		}
		vx = 0f;
		vy = 0f;
		for (int i = 0; i < 2; i++)
		{
			// Each sparkle lands anywhere in the hit area widened by 8 units on every side.
			enpEB.EnemyBorn(-1, null, -1, EnemyNums.Ef_ShineS, layer, x + obhitx + UnityEngine.Random.Range((0f - obhitw) / 2f - 8f, obhitw / 2f + 8f), y + obhity + UnityEngine.Random.Range((0f - obhith) / 2f - 8f, obhith / 2f + 8f), new GameObject[2], new float[5] { 0f, 0f, 0f, 2f, 0f });
		}
		vx += cvx;
		vy += cvy;
		x += vx;
		y += vy;
		if (!die)
		{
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
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		pffl = 20f;
		pffd = 0.25f;
		pfsh = new float[2] { 36f, 54f };
		enhittype = EnemyHits.Attack;
		athittype = AttackHits.None;
		atpower = 32;
		atnum = MyDamageNums.Fire_Front;
		jumpweight = EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = EnemyCliffs.None;
		// Unique never calls UpdateHit, so these values last for the whole life of the object.
		UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 500f, 16f);
		x += 0f;
		y += 0f;
		act = new float[10] { _settei[0], 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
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
		enSR.sortingOrder = 360 - (int)_settei[0] / 16;
		UpdatePos();
	}
}

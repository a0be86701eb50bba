using UnityEngine;

public class Game_EnemyCtrl_Pe_Yoyo : Game_EnemyCtrl
{
	/* ここから敵固有の処理 */

	protected override void Unique()
	{
		int ang = 0;
		float chax = 0f, chay = 0f;
		if (parent[0] == null)
		{
			DestroyEnemy();
			return;
		}
		var plcs = parent[0].GetComponent<Game_MyCtrl>();

		if (time == 0)
		{
			// Angles are in 48ths of a turn. With hoko 1, Front, FrontUp and FrontDown give 0, 6
			// and 42. With hoko -1 they give 24, 18 and 78, and the % 48 below turns 78 into 30.
			switch ((Enum.MyAttackHokos)act[3])
			{
				case Enum.MyAttackHokos.Front:
					ang = ((-hoko) + 1) * 12;
					break;
				case Enum.MyAttackHokos.Up:
					ang = 12;
					break;
				case Enum.MyAttackHokos.Down:
					ang = 36;
					break;
				case Enum.MyAttackHokos.FrontUp:
					ang = ((-hoko) + 1) * 6 + 6;
					break;
				case Enum.MyAttackHokos.FrontDown:
					ang = ((-hoko) + 1) * 18 + 42;
					break;
			}
			// act[4] must be 0, 1 or 2, giving offsets of 0, +3 and -3 steps (22.5 degrees). A
			// negative result such as 0 - 3 stays -3 after % 48, which cos and sin accept.
			ang += new int[] { 0, 3, -3 }[(int)act[4]];	//アマミの3つは扇に広がる
			ang %= 48;
			cvx = Mathf.Cos(ang / 24f * Mathf.PI);
			cvy = Mathf.Sin(ang / 24f * Mathf.PI);
			cvx *= 16f;
			cvy *= 16f;
			act[1] = (int)Enum.EnemyPeYoyoActs.Go;
			// Goes outbound for 10 ticks at 16 per tick, about 160 before it turns back.
			act[2] = 10f;
		}

		vx = vy = 0f;

		switch ((Enum.EnemyPeYoyoActs)act[1])
		{
			case Enum.EnemyPeYoyoActs.Go:
				act[2]--;
				if (act[2] <= 0f)
				{
					act[1] = (int)Enum.EnemyPeYoyoActs.Back;
				}
				break;
			case Enum.EnemyPeYoyoActs.Back:
				switch ((Enum.MyAttackHokos)act[3])
				{
					case Enum.MyAttackHokos.Front:
						chax = plcs.GetPosX() + 10f * hoko;
						chay = plcs.GetPosY() + 4f;
						break;
					case Enum.MyAttackHokos.Up:
						chax = plcs.GetPosX() + 4f * hoko;
						chay = plcs.GetPosY() + 10f;
						break;
					case Enum.MyAttackHokos.Down:
						chax = plcs.GetPosX() + 4f * hoko;
						chay = plcs.GetPosY() - 2f;
						break;
					case Enum.MyAttackHokos.FrontUp:
						chax = plcs.GetPosX() + 8f * hoko;
						chay = plcs.GetPosY() + 8f;
						break;
					case Enum.MyAttackHokos.FrontDown:
						chax = plcs.GetPosX() + 8f * hoko;
						chay = plcs.GetPosY() + 0f;
						break;
				}

				// Sitting lowers the hand point by 12, the same as in YoyoS.
				if (plcs.GetSit())
				{
					chay -= 12f;
				}

				// The return heading snaps to the nearest 48th of a turn. Each axis is then
				// clamped to the remaining gap so the yoyo lands on the hand point instead of
				// overshooting. Mathf.Sign(0) is 1, so a zero gap takes the Min branch.
				ang = Mathf.RoundToInt(Mathf.Atan2(chay - y, chax - x) / Mathf.PI * 24f);
				if (ang < 0)
				{
					ang += 48;
				}

				cvx = Mathf.Cos(ang / 24f * Mathf.PI);
				cvy = Mathf.Sin(ang / 24f * Mathf.PI);
				cvx *= 16f;
				cvy *= 16f;

				if (Mathf.Sign(chax - x) == 1f)
				{
					cvx = Mathf.Min(cvx, chax - x);
				}
				else
				{
					cvx = Mathf.Max(cvx, chax - x);
				}

				if (Mathf.Sign(chay - y) == 1f)
				{
					cvy = Mathf.Min(cvy, chay - y);
				}
				else
				{
					cvy = Mathf.Max(cvy, chay - y);
				}
				break;
		}

		HitLake();

		vx += cvx;
		vy += cvy;

		SHB.SmashBlock(num, x, y, vx, vy, layer, jump,
			obhitx, obhity, obhitw - 0f, obhith - 0f, false, Game_WarpJudge.plchara[(int)(act[0]) / 0x10]);

		x += vx;
		y += vy;

		//手元に戻ったら消える (攻撃の終わり)
		if (act[1] == (int)Enum.EnemyPeYoyoActs.Back)
		{
			// Both axes must be within 0.25 of the hand point.
			if (Mathf.Abs(chax - x) < 0.25f && Mathf.Abs(chay - y) < 0.25f)
			{
				DestroyEnemy();
				return;
			}
		}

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
				enSR.flipX = (enSR.flipX ^ hoko == -1);
			}

			UpdateSpritePos(0f, 0f);
		}

	}

	protected override void EBUnique(
		ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{

		// Counts the shot against the player number (settei[0] / 16) at spawn.
		Game_EnemyBorn.plshotcnt[(int)_settei[0] / 0x10]++;

		pffl = 20f;
		pffd = 0.25f;
		pfsh = new float[] { 0x24, 0x36 };
		enhittype = Enum.EnemyHits.Attack;
		athittype = Enum.AttackHits.None;
		atpower = 20;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 10f, 10f);
		x = x + 0;
		y = y + 0;
		act = new float[10] { _settei[0], 0f, 0f, _settei[2], _settei[3], 0f, 0f, 0f, 0f, 0f };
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

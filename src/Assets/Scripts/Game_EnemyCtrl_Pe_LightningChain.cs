/*
 * Drives a shot owned by the player in parent[0]. It flies outward at 18 units per tick for ten
 * ticks, in one of 48 fixed directions, then homes back to an anchor point beside the player and
 * is removed once within 0.25 units of it. EBUnique fills the act slots that Unique reads: act[0]
 * the player id (divided by 0x10 to index player tables), act[1] the Go/Back phase, act[2] the
 * phase counter and later a one-shot flag, and act[3] the attack direction. HitLake tracks the
 * water line for splashes.
 */
using UnityEngine;

public class Game_EnemyCtrl_Pe_LightningChain : Game_EnemyCtrl
{
	/* ここから敵固有の処理 */

	protected override void Unique()
	{
		int ang = 0;
		float chax = 0f, chay = 0f;
		// Without the owning player there is no anchor to return to, so the shot is removed at
		// once.
		if (parent[0] == null)
		{
			DestroyEnemy();
			return;
		}
		var plcs = parent[0].GetComponent<Game_MyCtrl>();

		// The launch angle counts 48ths of a full turn (7.5° each) and is mirrored by hoko. Front
		// gives 0 (right) for hoko 1 and 24 (left) for hoko -1; FrontUp gives 6 or 18 (45° or
		// 135°).
		if (time == 0)
		{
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
					// With hoko -1 this is 78, which the modulo below folds to 30 (225°); with
					// hoko 1 it is 42 (315°).
					ang = ((-hoko) + 1) * 18 + 42;
					break;
			}
			ang %= 48;
			cvx = Mathf.Cos(ang / 24f * Mathf.PI);
			cvy = Mathf.Sin(ang / 24f * Mathf.PI);
			cvx *= 16f + 2f;
			cvy *= 16f + 2f;
			act[1] = (int)Enum.EnemyPeYoyoActs.Go;
			// act[2] is decremented later in this same tick, so it reaches 0 on the tenth call and
			// the outward phase lasts ten ticks.
			act[2] = 10f;
		}

		vx = vy = 0f;

		// On odd ticks a small shine effect appears at a random point inside the hitbox widened by
		// 8 on every side.
		if ((time % 2) == 1)
		{
			enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_ShineS,
				layer, x + obhitx + Random.Range(-obhitw / 2 - 8f, obhitw / 2 + 8f), y + obhity + Random.Range(-obhith / 2 - 8f, obhith / 2 + 8f),
				new GameObject[] { null, null }, new float[] { 0f, 0f, 0f, 2f, 0f });
		}

		switch ((Enum.EnemyPeYoyoActs)act[1])
		{
			case Enum.EnemyPeYoyoActs.Go:
				act[2]--;
				if (act[2] <= 0f)
				{
					// act[2] becomes a one-shot flag for the hitbox change below. The Back branch
					// does not run on this tick, so the outward velocity still applies once more.
					act[1] = (int)Enum.EnemyPeYoyoActs.Back;
					act[2] = 1;
				}
				break;
			case Enum.EnemyPeYoyoActs.Back:
				if (act[2] == 1f)
				{
					// The return trip uses a square 18x18 hitbox centred on the shot in place of
					// the direction-shaped one set at spawn.
					UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 16f + 2f, 16f + 2f);
					act[2] = 0f;
				}
				// The anchor is offset from the player by attack direction and mirrored by hoko;
				// crouching lowers it by 12.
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

				if (plcs.GetSit())
				{
					chay -= 12f;
				}

				// The angle to the anchor is rounded to the nearest 48th and folded into 0–47, so
				// the return path uses the same 7.5° steps as the launch.
				ang = Mathf.RoundToInt(Mathf.Atan2(chay - y, chax - x) / Mathf.PI * 24f);
				if (ang < 0)
				{
					ang += 48;
				}

				cvx = Mathf.Cos(ang / 24f * Mathf.PI);
				cvy = Mathf.Sin(ang / 24f * Mathf.PI);
				cvx *= 16f + 2f;
				cvy *= 16f + 2f;

				// Each axis is clamped to the remaining distance so the shot stops on the anchor
				// instead of passing it; for example, 5 units left on x with cvx 18 gives cvx 5.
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

		if (act[1] == (int)Enum.EnemyPeYoyoActs.Back)
		{
			if (Mathf.Abs(chax - x) < 0.25f && Mathf.Abs(chay - y) < 0.25f)
			{
				DestroyEnemy();
				return;
			}
		}

		if (!die)
		{
			// antime cycles 0–17. Each 3-tick step maps to 0, 101, 2, 100, 1, 102: the three
			// sprites twice, with flipX toggled on alternate steps.
			antime[0] = (antime[0] + 1) % 18;
			anchr = antime[0] / 3 % 3 + (antime[0] / 3 % 2) * 100;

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

		// Counts this shot in the owning player's shot tally, indexed by the same id/0x10 as
		// act[0].
		Game_EnemyBorn.plshotcnt[(int)_settei[0] / 0x10]++;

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
		// The first hitbox is stretched along the launch direction (26x18, 18x26 or 22x22) and
		// shifted 4 or 2 units back toward the player, mirrored by _settei[1].
		switch ((Enum.MyAttackHokos)_settei[2])
		{
			case Enum.MyAttackHokos.Front:
				UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, -4f * _settei[1], 0f, 26f, 18f);
				break;
			case Enum.MyAttackHokos.Up:
				UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, -4f, 18f, 26f);
				break;
			case Enum.MyAttackHokos.Down:
				UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 4f, 18f, 26f);
				break;
			case Enum.MyAttackHokos.FrontUp:
				UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, -2f * _settei[1], -2f, 22f, 22f);
				break;
			case Enum.MyAttackHokos.FrontDown:
				UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, -2f * _settei[1], 2f, 22f, 22f);
				break;
		}
		x = x + 0;
		y = y + 0;
		// _settei is read as [0] player id, [1] facing, [2] attack direction.
		act = new float[10] { _settei[0], 0f, 0f, _settei[2], 0f, 0f, 0f, 0f, 0f, 0f };
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = (int)_settei[1];
		sidewall = 0;
		Chr = _Chr;
		// Starts at -1 so the first increment in Unique gives frame 0.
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

	protected override void HitLake()
	{
		// With lakeh negative, the lake state is left unchanged.
		if (Game_FieldScrl.lakeh >= 0)
		{
			// Crossing into the water from On spawns a splash, with sound only for a non-zero jump
			// weight. The time > 0 check keeps the spawn tick silent. Within 12 units of the line
			// counts as Surface, deeper as Under.
			if (y + bghity[0] <= Game_FieldScrl.lakeh)
			{
				if (lake == Enum.MyLakes.On && time > 0)
				{
					if ((int)jumpweight != 0)
					{
						soundM.sePlay(Enum.SE.En_Splash, 0.075f * Title_ButtonCtrl.sevol);
					}
					enpEB.SplashBorn(x);
				}
				if (Game_FieldScrl.lakeh - 12f < y + bghity[0])
				{
					lake = Enum.MyLakes.Surface;
				}
				else
				{
					lake = Enum.MyLakes.Under;
				}
			}
			else
			{
				if (lake != Enum.MyLakes.On && time > 0)
				{
					if ((int)jumpweight != 0)
					{
						soundM.sePlay(Enum.SE.En_Splash, 0.075f * Title_ButtonCtrl.sevol);
					}
					enpEB.SplashBorn(x);
				}
				lake = Enum.MyLakes.On;
			}
		}
	}
}

using UnityEngine;

public class Game_EnemyCtrl_Pe_WheelYoyo : Game_EnemyCtrl
{
	/* ここから敵固有の処理 */

	protected override void Unique()
	{
		if (parent[0] == null)
		{
			DestroyEnemy();
			return;
		}
		var plcs = parent[0].GetComponent<Game_MyCtrl>();

		//ホイールヨーヨーの間だけ回る
		if (!plcs.GetEnabled(true) || plcs.GetAttackNum() != Enum.MyAttackNums.Skill0)
		{
			DestroyEnemy();
			return;
		}

		if (time == 0)
		{
			// act[2] is in 48ths of a turn: 0 is in front for hoko 1, and 24 is in front for hoko
			// -1.
			act[2] = (hoko == 1) ? 0f : 24f;		//前から上を通って後ろへ
		}

		vx = vy = 0f;

		// A sparkle spawns every 4 ticks (1, 5, 9 …), scattered over the hit box grown by 8 on
		// each side.
		if ((time % 4) == 1)
		{
			enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_ShineS,
				layer, x + obhitx + Random.Range(-obhitw / 2 - 8f, obhitw / 2 + 8f), y + obhity + Random.Range(-obhith / 2 - 8f, obhith / 2 + 8f),
				new GameObject[] { null, null }, new float[] { 0f, 0f, 0f, 2f, 0f });
		}

		//自機の周りを半径32で回る (16フレームで1周)
		act[2] += hoko * 3f;
		// cvx, cvy are the whole gap to the orbit point, so the yoyo lands on the circle each tick
		// instead of easing toward it.
		cvx = plcs.GetPosX() + Mathf.Cos(act[2] / 24f * Mathf.PI) * 32f - x;
		cvy = plcs.GetPosY() + Mathf.Sin(act[2] / 24f * Mathf.PI) * 32f - y;

		HitLake();

		vx += cvx;
		vy += cvy;

		SHB.SmashBlock(num, x, y, vx, vy, layer, jump,
			obhitx, obhity, obhitw - 0f, obhith - 0f, false, Game_WarpJudge.plchara[(int)(act[0]) / 0x10]);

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
				// == binds tighter than ^, so this reads flipX ^ (hoko == -1).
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
		atpower = 20;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 10f, 10f);
		x = x + 0;
		y = y + 0;
		act = new float[10] { _settei[0], 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
		jump = Enum.MyJumps.Jump;
		life = 1;
		// _parent[0] must hold a Game_MyCtrl at spawn. Its hoko fixes the spin direction for the
		// whole attack.
		hoko = _parent[0].GetComponent<Game_MyCtrl>().GetHoko();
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

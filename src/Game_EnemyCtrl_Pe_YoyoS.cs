using UnityEngine;

public class Game_EnemyCtrl_Pe_YoyoS : Game_EnemyCtrl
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
		if (!plcs.GetEnabled(true))
		{
			DestroyEnemy();
			return;
		}

		// parent[0] is the player and parent[1] the yoyo. The segment goes when either is gone,
		// when the player is disabled, or when the yoyo is flagged destroyed.
		if (parent[1] == null)
		{
			DestroyEnemy();
			return;
		}
		var enpar = parent[1].GetComponent<Game_EnemyCtrl>();
		if (enpar.GetDestroyFlag())
		{
			DestroyEnemy();
			return;
		}

		vx = vy = 0f;

		float chax = plcs.GetPosX(), chay = plcs.GetPosY();

		// These hand points must match the Back offsets in Game_EnemyCtrl_Pe_Yoyo, or the segments
		// will not line up with the returning yoyo. An unknown direction keeps the bare player
		// position.
		switch ((Enum.MyAttackHokos)enpar.GetAction(3))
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

		//手元からヨーヨーまでを4等分した点に並ぶ
		cvx = enpar.GetPosX() - chax;
		cvy = enpar.GetPosY() - chay;
		cvx /= 4f;
		cvy /= 4f;
		// act[1] of 0, 1 or 2 sits 1/4, 2/4 or 3/4 of the way out. With the hand at x 0 and the
		// yoyo at 80, act[1] = 1 lands at 40. Subtracting x makes the move end exactly there each
		// tick.
		cvx *= act[1] + 1;
		cvy *= act[1] + 1;
		cvx += chax;
		cvy += chay;
		cvx -= x;
		cvy -= y;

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
				enSR.flipX = (enSR.flipX ^ hoko == -1);
			}

			UpdateSpritePos(0f, 0f);
		}

	}

	protected override void EBUnique(
		ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		// _parent[1] must be a live Game_EnemyCtrl at spawn; hoko is copied from it once.
		Game_EnemyCtrl enpar = _parent[1].GetComponent<Game_EnemyCtrl>();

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
		UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 12f, 12f);
		x = x + 0;
		y = y + 0;
		act = new float[10] { _settei[0], _settei[1], 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = enpar.GetHoko();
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
		enSR.sortingOrder = 0x15D;
		UpdatePos();
	}
}

using System;
using Enum;
using UnityEngine;
public class Game_EnemyCtrl_Pe_ToxicCount : Game_EnemyCtrl
{
	protected override void Unique()
	{
		if (parent[0] == null)
		{
			DestroyEnemy(judge_time: false);
			return;
		}
		Game_MyCtrl plcs = parent[0].GetComponent<Game_MyCtrl>();
		// The counter belongs to one reset of the player: it removes itself once GetResetCount no
		// longer equals act[0] or the player is disabled.
		if (!plcs.GetEnabled(false) || plcs.GetResetCount() != (int)act[0])
		{
			DestroyEnemy(judge_time: false);
			return;
		}
		vx = 0f;
		vy = 0f;
		x = plcs.GetPosX() + plcs.GetObjectHitX();
		// Sits 8 above the top of the player's hit box and follows it every tick.
		y = plcs.GetPosY() + plcs.GetObjectHitY() + plcs.GetObjectHitH() / 2f + 8f;
		if (!die)
		{
			// 毒沼で数える間だけ、残りの秒数 (1秒に120ずつ減る) を頭の上に出す
			if (plcs.GetDie() == MyDies.None && plcs.GetToxic() <= 1200)
			{
				// Rounds up to whole seconds: 1200 shows Chr[10], 121 shows 2, 120 and 1 show 1,
				// and 0 shows 0. Chr needs 11 entries.
				anchr = (plcs.GetToxic() + 119) / 120;
			}
			else
			{
				anchr = -1;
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
				// There is no hoko flip here, so digits are never mirrored.
				enSR.flipY = anchr / 200 % 2 == 1;
			}
			UpdateSpritePos();
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		pffl = 20f;
		pffd = 0.25f;
		pfsh = new float[2] { 36f, 54f };
		enhittype = EnemyHits.None;
		athittype = AttackHits.None;
		atpower = 0;
		atnum = MyDamageNums.None;
		jumpweight = EnemyJumpWeights.None;
		hitbevel = false;
		cliff = EnemyCliffs.None;
		UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 0f, 0f, 0f, 0f);
		act = new float[10] { _settei[0], 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
		jump = MyJumps.Jump;
		life = 1;
		hoko = 1;
		sidewall = 0;
		Chr = _Chr;
		antime = new int[1] { -1 };
		anchr = -1;
		enSR.sprite = noneChr;
		enSR.flipX = false;
		enSR.flipY = false;
		UpdateSpritePos();
		enSR.color = new Color(1f, 1f, 1f, 1f);
		UpdatePos();
	}
}

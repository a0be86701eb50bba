/*
 * Keeps a marker with no sprite and no hit on one player, and knocks that player out when they
 * leave the scroll window. Each frame, Unique copies the player's position. It removes the marker
 * once the player object is gone or disabled, or once the player's reset count no longer matches
 * the value EBUnique stored in act[0].
 */
using System;
using Enum;
using UnityEngine;
public class Game_EnemyCtrl_Pe_Camera : Game_EnemyCtrl
{
	protected override void Unique()
	{
		if (parent[0] == null)
		{
			DestroyEnemy(judge_time: false);
			return;
		}
		Game_MyCtrl component = parent[0].GetComponent<Game_MyCtrl>();
		if (!component.GetEnabled(false) || component.GetResetCount() != (int)act[0])
		{
			DestroyEnemy(judge_time: false);
			return;
		}
		vx = 0f;
		vy = 0f;
		x = component.GetPosX();
		y = component.GetPosY();
		// 画面から大きく外れた (敵が消えるのと同じ範囲) 自機はスクロールアウト
		if (component.GetDie() == MyDies.None && (x < Game_FieldScrl.scrollx - 80f || Game_FieldScrl.scrollx + 480f < x || y < Game_FieldScrl.scrolly - 80f || Game_FieldScrl.scrolly + 320f < y))
		{
			// Example: with scrollx 100, a live player is lost below x 20 or above x 580. As long
			// as GetDie then reports ScrollOut, this fires once.
			soundM.sePlay(SE.Pl_Lost, 0.075f * Title_ButtonCtrl.sevol);
			Game_WarpJudge.pllife[component.GetID()] = 0;
			bgWJ.DrawGuage(component.GetID());
			component.SetAttackNum(MyAttackNums.None);
			component.SetAttackTime(0);
			component.SetCVecX(0f);
			component.SetDie(MyDies.ScrollOut);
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
		UpdatePos();
	}
}

/*
 * A strike hitbox tied to the player in parent[0], with two forms chosen by act[6] (from
 * _settei[1]). Form 0 sits at the player's y plus 26, sparkles every other frame and hits for 32.
 * The other form sits at y minus 18, sparkles every frame, hits for 40 and flips its sprites in Y.
 * It jumps onto that point each frame and lives only while the character is Moraler using Skill2
 * or Skill2_N.
 */
using System;
using Enum;
using UnityEngine;
public class Game_EnemyCtrl_Pe_HelmetBreaker : Game_EnemyCtrl
{
	protected override void Unique()
	{
		// A missing or disabled owner despawns the object at once.
		if (parent[0] == null)
		{
			DestroyEnemy(judge_time: false);
			return;
		}
		Game_MyCtrl component = parent[0].GetComponent<Game_MyCtrl>();
		if (!component.GetEnabled(true))
		{
			DestroyEnemy(judge_time: false);
			return;
		}
		hoko = component.GetHoko();
		if (time == 0)
		{
			act[2] = 0f;
		}
		vx = 0f;
		vy = 0f;
		if (act[6] == 0f)
		{
			if (time % 2 == 1)
			{
				enpEB.EnemyBorn(-1, null, -1, EnemyNums.Ef_ShineS, layer, x + obhitx + UnityEngine.Random.Range((0f - obhitw) / 2f - 8f, obhitw / 2f + 8f), y + obhity + UnityEngine.Random.Range((0f - obhith) / 2f - 8f, obhith / 2f + 8f), new GameObject[2], new float[5] { 0f, 0f, 0f, 2f, 0f });
			}
		}
		else
		{
			enpEB.EnemyBorn(-1, null, -1, EnemyNums.Ef_ShineS, layer, x + obhitx + UnityEngine.Random.Range((0f - obhitw) / 2f - 8f, obhitw / 2f + 8f), y + obhity + UnityEngine.Random.Range((0f - obhith) / 2f - 8f, obhith / 2f + 8f), new GameObject[2], new float[5] { 0f, 0f, 0f, 2f, 0f });
		}
		if (act[6] == 0f)
		{
			// vx and vy start from 0 and cvx and cvy are the full offset to the target, so the
			// move below puts the object exactly on the target.
			float posX = component.GetPosX();
			float targetY = component.GetPosY() + 26f;
			cvx = posX - x;
			cvy = targetY - y;
		}
		else
		{
			float posX = component.GetPosX();
			float targetY = component.GetPosY() - 18f;
			cvx = posX - x;
			cvy = targetY - y;
		}
		if (Game_WarpJudge.plchara[(int)act[0] / 16] != PlCharas.Moraler || (component.GetAttackNum() != MyAttackNums.Skill2 && component.GetAttackNum() != MyAttackNums.Skill2_N))
		{
			// 99999 forces the despawn check below to fire on this frame.
			act[2] = 99999f;
		}
		else if (Game_WarpJudge.plchara[(int)act[0] / 16] != PlCharas.Moraler || ((component.GetAttackNum() != MyAttackNums.Skill2 && component.GetAttackNum() != MyAttackNums.Skill2_N) || component.GetPerfAttackStart((int)component.GetAttackNum() - 1) > component.GetAttackTime() || component.GetAttackTime() >= component.GetPerfAttackCenter((int)component.GetAttackNum() - 1) || act[2] != 0f))
		{
			// Reached only with a matching character and attack. act[2] holds at 0 while the
			// attack time is inside the GetPerfAttackStart–GetPerfAttackCenter window and counting
			// has not begun; otherwise it rises once per frame.
			act[2]++;
		}
		vx += cvx;
		vy += cvy;
		SHB.SmashBlock(num, x, y, vx, vy, layer, jump, obhitx, obhity, obhitw - 0f, obhith - 0f, false, Game_WarpJudge.plchara[(int)act[0] / 16]);
		x += vx;
		y += vy;
		// Only act[2] values 1 and 2 survive this check, so the object lasts two frames after
		// counting begins.
		if (act[2] >= 3f)
		{
			DestroyEnemy(judge_time: false);
			return;
		}
		if (!die)
		{
			// Times 0 and 1 show frames 0 and 1, and frame 2 holds while act[2] is 0. act[2]
			// values 1 and 2 then show frames 3 and 4, and the +200 of the second form flips the
			// same index in Y.
			if (time < 2)
			{
				anchr = time;
			}
			else if (act[2] == 0f)
			{
				anchr = 2;
			}
			else
			{
				anchr = (int)act[2] + 2;
			}
			if (act[6] != 0f)
			{
				anchr += 200;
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
		Game_MyCtrl component = _parent[0].GetComponent<Game_MyCtrl>();
		pffl = 20f;
		pffd = 0.25f;
		pfsh = new float[2] { 36f, 54f };
		enhittype = EnemyHits.Attack;
		athittype = AttackHits.None;
		if (_settei[1] == 0f)
		{
			atpower = 32;
		}
		else
		{
			atpower = 40;
		}
		atnum = MyDamageNums.Slash_Front;
		jumpweight = EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = EnemyCliffs.None;
		if (_settei[1] == 0f)
		{
			UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 16 * component.GetHoko(), -20f, 36f, 44f);
		}
		else
		{
			UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 16 * component.GetHoko(), 20f, 36f, 44f);
		}
		x += 0f;
		y += 0f;
		act = new float[10] { _settei[0], 0f, 0f, 0f, 0f, 0f, _settei[1], 0f, 0f, 0f };
		jump = MyJumps.Jump;
		life = 1;
		hoko = component.GetHoko();
		sidewall = 0;
		Chr = _Chr;
		antime = new int[1] { -1 };
		anchr = ((!(_settei[1] == 0f)) ? 200 : 0);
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
		// The drawing order drops by the player's ID, as in the dash slash.
		enSR.sortingOrder = 360 - component.GetID();
		UpdatePos();
	}
}

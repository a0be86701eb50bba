/*
 * A slash hitbox that rides on the player object in parent[0]: each frame it jumps onto the
 * player's position, takes the player's facing, sparkles, and strikes blocks through SmashBlock.
 * It lives only while the character at plchara[act[0]/16] is Moraler using Skill1. The counter
 * act[2] picks the sprite and ends the object when it reaches 7.
 */
using System;
using Enum;
using UnityEngine;
public class Game_EnemyCtrl_Pe_DashSlash : Game_EnemyCtrl
{
	protected override void Unique()
	{
		// Without an owner, or with a disabled one, there is nothing to follow, so the object
		// despawns at once.
		if (parent[0] == null)
		{
			DestroyEnemy(judge_time: false);
			return;
		}
		Game_MyCtrl plcs = parent[0].GetComponent<Game_MyCtrl>();
		if (!plcs.GetEnabled(true))
		{
			DestroyEnemy(judge_time: false);
			return;
		}
		hoko = plcs.GetHoko();
		if (time == 0)
		{
			act[2] = 0f;
		}
		vx = 0f;
		vy = 0f;
		if (time % 3 == 1)
		{
			enpEB.EnemyBorn(-1, null, -1, EnemyNums.Ef_ShineS, layer, x + obhitx + UnityEngine.Random.Range((0f - obhitw) / 2f - 8f, obhitw / 2f + 8f), y + obhity + UnityEngine.Random.Range((0f - obhith) / 2f - 8f, obhith / 2f + 8f), new GameObject[2], new float[5] { 0f, 0f, 0f, 2f, 0f });
		}
		// vx and vy were zeroed above and cvx and cvy hold the whole offset to the player, so the
		// move below lands exactly on the player.
		float posX = plcs.GetPosX();
		float posY = plcs.GetPosY();
		cvx = posX - x;
		cvy = posY - y;
		// 99999 makes the despawn check below fire on this frame.
		if (Game_WarpJudge.plchara[(int)act[0] / 16] != PlCharas.Moraler || plcs.GetAttackNum() != MyAttackNums.Skill1)
		{
			act[2] = 99999f;
		}
		else if (Game_WarpJudge.plchara[(int)act[0] / 16] != PlCharas.Moraler || plcs.GetAttackNum() != MyAttackNums.Skill1 || plcs.GetPerfAttackStart((int)plcs.GetAttackNum() - 1) > plcs.GetAttackTime() || plcs.GetAttackTime() >= plcs.GetPerfAttackCenter((int)plcs.GetAttackNum() - 1) || act[2] != 0f)
		{
			// Reached only with a matching character and attack. The counter stays at 0 while the
			// attack time is inside the GetPerfAttackStart–GetPerfAttackCenter window. Once it
			// leaves that window, or once counting has begun, it rises by one each frame.
			act[2]++;
		}
		vx += cvx;
		vy += cvy;
		SHB.SmashBlock(num, x, y, vx, vy, layer, jump, obhitx, obhity, obhitw - 0f, obhith - 0f, false, Game_WarpJudge.plchara[(int)act[0] / 16]);
		x += vx;
		y += vy;
		if (act[2] >= 7f)
		{
			DestroyEnemy(judge_time: false);
			return;
		}
		if (!die)
		{
			// act[2] 0 gives frame 6, 1–3 give frame 7 and 4–6 give frame 8; for example, act[2]=4
			// gives (4+2)/3+6 = 8.
			anchr = ((int)act[2] + 2) / 3 + 6;
			if (anchr == -1)
			{
				enSR.sprite = noneChr;
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				// The sprite is Chr[anchr%100]. A hundreds digit of 1 flips X, 2 flips Y and 3
				// flips both, and facing -1 inverts flipX.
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
		Game_MyCtrl plcs = _parent[0].GetComponent<Game_MyCtrl>();
		pffl = 20f;
		pffd = 0.25f;
		pfsh = new float[2] { 36f, 54f };
		enhittype = EnemyHits.Attack;
		athittype = AttackHits.None;
		atpower = 20;
		atnum = MyDamageNums.Slash_Front;
		jumpweight = EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = EnemyCliffs.None;
		UpdateHit(-1f, 0f, 0f, -1f, 0f, 0f, 24 * plcs.GetHoko(), 0f, 68f, 20f);
		x += 0f;
		y += 0f;
		act = new float[10] { _settei[0], 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
		jump = MyJumps.Jump;
		life = 1;
		hoko = plcs.GetHoko();
		sidewall = 0;
		Chr = _Chr;
		antime = new int[1] { -1 };
		// This is the frame Unique shows while act[2] is still 0.
		anchr = 6;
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
		// The drawing order drops by the player's ID; for example, ID 2 gives 358.
		enSR.sortingOrder = 360 - plcs.GetID();
		UpdatePos();
	}
}

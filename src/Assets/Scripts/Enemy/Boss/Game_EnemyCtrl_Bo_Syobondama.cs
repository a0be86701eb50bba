/*
 * Runs a boss body with no sprite, no collider and no hit types. Its Unique only adds cvx and cvy
 * straight to the position, with HitLake as the one environment step and no background collision.
 * EBUnique gives it 1888 life, spawns an Ee_SyobondamaBubble enemy with this object as its first
 * parent entry, and registers it on the boss gauge. When die is set, Unique hands over to
 * DeadBoss.
 */
using UnityEngine;

public class Game_EnemyCtrl_Bo_Syobondama : Game_EnemyCtrl {  //ショボン玉
	//////////オーバーライドしてね
    protected override void Unique() {
        if (time == 0) {	//はじめ１回だけ
            cvx = 0;
            cvy = 0;
        }
        vx = 0;
        vy = 0;	//基礎値
		
        if (die == false) {
			HitLake();
            vx += cvx;
            vy += cvy;
            // There is no SpHitBG call, so the position moves by cvx and cvy with no collision.
            // Both are zero from the first frame unless something else changes them.
            x += vx;    y += vy;

			//画像
			anchr = -1;
			if(anchr == -1){
				enSR.sprite = noneChr;
				enSR.flipX = false;		enSR.flipY = false;
			}
			else{
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100)%2 == 1;	enSR.flipY = (anchr/200)%2 == 1;
				enSR.flipX = enSR.flipX ^ hoko == -1;
			}
			UpdateSpritePos(0, 0);
        }else{    DeadBoss();    }
    }
	
	///■■ユニーク■■
    protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr) {
        pffl = 20;
        pffd = 0.25f;
        pfsh = new float[] { 36, 54 };
        enhittype = Enum.EnemyHits.None;
		athittype = Enum.AttackHits.None;	atpower = 30;		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		UpdateHit(-1,0, 0,-1, 0,0, 0,0, 2,2);
        // With the collider off and enhittype and athittype set to None, the body neither takes
        // nor deals contact hits.
        enBC.enabled = false;	//無敵
        x += 0;		y += 0;
        act = new float[10];
        jump = Enum.MyJumps.Jump;
        if (Game_WarpJudge.stage == Enum.StageZS.Extra) {
            life = 1888;    // extra
        } else {
            life = 1888;
        }
        hoko = 1;
        sidewall = 0;
        Chr = _Chr;
        antime = new int[]{-1};
		anchr = -1;
		if(anchr == -1){
			enSR.sprite = noneChr;
			enSR.flipX = false;		enSR.flipY = false;
		}
		else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100)%2 == 1;	enSR.flipY = (anchr/200)%2 == 1;
			enSR.flipX = enSR.flipX ^ hoko == -1;
		}
		UpdateSpritePos(0, 0);
        enSR.color = new Color(1, 1, 1, 1);

        // The bubble is spawned at the fixed point (312, 88), not relative to x and y, with this
        // object in its parent array and settings {3, 21}.
        enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_SyobondamaBubble, layer, 312, 88, new GameObject[2]{gameObject, null}, new float[]{3, 21});

        bgWJ.OnBoss(gameObject, (int)_num - 50, life, true);

        UpdatePos();
    }
}

/*
 * Drives an enemy that stays in place and alternates a guarded phase with a firing phase, counting
 * act[2] down by one each update. Unique faces the target each update and advances the phase
 * machine in act[1]. It then applies gravity and terrain with zero drift and picks a frame from
 * the phase and the remaining count. Shots are spawned as separate enemies through
 * enpEB.EnemyBorn. EBUnique sets physics, hit box, damage, 88 life and a one-element turn counter,
 * then settles the body on terrain once.
 */
using UnityEngine;

public class Game_EnemyCtrl_TaruA : Game_EnemyCtrl
{//==========

	protected override void Unique()
	{//----------

		//時間経過
		if( time == 0 )
		{
			cvx = 0;
			cvy = 0;
			// The opening guard phase starts at 30, not 120, and act[2] is decremented later in
			// this same update, so it runs from 29. Counts move in whole steps, so the float
			// equality tests below match exactly.
			act[1] = (int)Enum.EnemyTaruAActs.Guard;
			act[2] = 30;
			guard[0] = true;
			guard[1] = true;
		}

		//移動量の初期化
		vx = 0;
		vy = 0;

		//死亡していない時
		if( die == false )
		{
			//行動パターン
			hoko = (int)Mathf.Sign( myMC[target].GetPosX() - x );
			act[2]--;
			switch( (Enum.EnemyTaruAActs)act[1] )
			{
				case Enum.EnemyTaruAActs.Guard:
					{
						// A full 120-count guard phase raises the guards at 111, and at 9 it drops
						// them, re-picks the target and faces it. At 0 it switches to Shot with
						// 80. The 30-count opening phase never reaches 111 and relies on the
						// guards set on the first update.
						if( act[2] == 2.0f * 60 - 9 )
						{
							guard[0] = true;
							guard[1] = true;
						}
						if( act[2] == 9 )
						{
							UpdateTarget( Enum.EnemyTargetUpdates.XNear );
							hoko = (int)Mathf.Sign( myMC[target].GetPosX() - x );

							guard[0] = false;
							guard[1] = false;
						}
						if( act[2] <= 0 )
						{
							act[1] = (int)Enum.EnemyTaruAActs.Shot;
							act[2] = 80f;
						}
					}
					break;

				case Enum.EnemyTaruAActs.Shot:
					{
						// At count 68, the 12th update of Shot, the sound plays and RayShot
						// enemies spawn 10 units ahead in the facing direction. The first setting
						// is 0 facing right and 24 facing left, from (-hoko + 1) * 12. Easy/Normal
						// spawn one shot with 4.25; Hard/Super spawn two, with 5.25 and 3.125.
						if( act[2] == 68 )
						{
							soundM.sePlay( Enum.SE.Pl_Shot, 0.075f * Title_ButtonCtrl.sevol );
							switch( Game_WarpJudge.diff )
							{
								case Enum.Diffs.Easy:
								case Enum.Diffs.Normal:
									{
										enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Ee_RayShot, layer, x + obhitx + hoko * ( 7f + 3f ), y + obhity + 6, new GameObject[2], new float[] { ( -hoko + 1 ) * 12f, 4.25f, 0, 20f } );
									}
									break;
								case Enum.Diffs.Hard:
								case Enum.Diffs.Super:
									{
										enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Ee_RayShot, layer, x + obhitx + hoko * ( 7f + 3f ), y + obhity + 6, new GameObject[2], new float[] { ( -hoko + 1 ) * 12f, 5.25f, 0, 20f } );
										enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Ee_RayShot, layer, x + obhitx + hoko * ( 7f + 3f ), y + obhity + 6, new GameObject[2], new float[] { ( -hoko + 1 ) * 12f, 3.125f, 0, 20f } );
									}
									break;
							}
						}
						// Shot ends at 0 on Easy/Normal (80 updates) and at 20 on Hard/Super (60
						// updates); each following guard phase gets the full 120.
						if( act[2] <= 0f || ( ( Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super ) && act[2] <= 20 ) )
						{
							act[1] = (int)Enum.EnemyTaruAActs.Guard;
							act[2] = 120f;
						}
					}
					break;
			}

			//移動挙動
			{
				//重力・湖処理・壁床天井天井処理
				AddGravity( pffl, pffd );
				HitLake();
				// Only lake and lift effects apply here, with no conveyor or wind handling.
				// cvx/cvy were zeroed on the first update.
				OffsetLift();
				vx += cvx;
				vy += cvy;

				SHB.SpHitBG( num, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag );
				x = SHB.ret_x;
				y = SHB.ret_y;
				vx = SHB.ret_vx;
				vy = SHB.ret_vy;
				cvx = SHB.ret_cvx;
				cvy = SHB.ret_cvy;
				layer = SHB.ret_layer;
				hoko = SHB.ret_hoko;
				bevel = SHB.ret_bevel;
				jump = SHB.ret_jump;
				lake = SHB.ret_lake;
				conv = SHB.ret_conv;
				wind = SHB.ret_wind;
			}

			//アニメーション決定
			switch( (Enum.EnemyTaruAActs)act[1] )
			{
				case Enum.EnemyTaruAActs.Guard:
					{
						//最初のアニメーション算出
						if( hoko == 1 )
						{
							antime[0] = 7;
						}
						else
						{
							antime[0] = 0;
						}

						//表示画像算出
						if( act[2] > ( 2.0f * 60 - 3 ) || act[2] <= 9 - 6 )
						{
							anchr = 4;
						}
						else if( act[2] > ( 2.0f * 60 - 3 ) - 3 || act[2] <= 9 - 3 )
						{
							anchr = 3;
						}
						else if( act[2] > ( 2.0f * 60 - 3 ) - 6 || act[2] <= 9 )
						{
							anchr = 2;
						}
						else
						{
							anchr = 1;
						}
					}
					break;

				case Enum.EnemyTaruAActs.Shot:
					{
						//最初のアニメーション算出
						if( act[2] > 60 )
						{
							if( hoko == 1 )
							{
								antime[0] = 7;
							}
							else
							{
								antime[0] = 0;
							}
						}
						else
						{
							if( antime[0] == -1 )
							{
								if( hoko == 1 && antime[0] < 7 )
								{
									antime[0] = 7;
								}
								else
								{
									antime[0] = 0;
								}
							}
							//向き反転に合わせたアニメーション算出
							else if( hoko == 1 && antime[0] < 7 )
							{
								antime[0] = Mathf.Min( antime[0] + 1, 7 );
							}
							else if( hoko == -1 && antime[0] > 0 )
							{
								antime[0] = Mathf.Max( antime[0] - 1, 0 );
							}
						}

						//表示画像算出
						if( 1 <= antime[0] && antime[0] < 4 )
						{
							anchr = 0;
							if( hoko == 1 ) anchr += 100;
						}
						else if( 4 <= antime[0] && antime[0] < 7 )
						{
							anchr = 0;
							if( hoko == -1 ) anchr += 100;
						}
						else if( act[2] > 72 )
						{
							anchr = 6;
						}
						else if( act[2] > 68 )
						{
							anchr = 7;
						}
						else if( act[2] > 64 )
						{
							anchr = 8;
						}
						else if( act[2] > 60 )
						{
							anchr = 9;
						}
						else
						{
							anchr = 5;
						}
					}
					break;
			}

			//スプライト入れ替え
			if( anchr == -1 )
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
				enSR.flipX = enSR.flipX ^ ( hoko == -1 );
			}
			UpdateSpritePos( 0f, 0f );

			//死亡している時
		}
		else
		{
			DeadZako();
		}

	}//----------

	protected override void EBUnique( ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr )
	{//----------

		//重力
		pffl = 20f;
		pffd = 0.25f;
		pfsh = new float[] { 36f, 54f };

		//敵との接触
		enhittype = Enum.EnemyHits.Enemy;

		//攻撃種類
		athittype = Enum.AttackHits.Damage;

		//ダメージ及びノックバック
		atpower = 30;
		atnum = Enum.MyDamageNums.Normal_Front;

		//衝撃
		jumpweight = Enum.EnemyJumpWeights.Light;

		//すり抜け床
		hitbevel = true;

		//崖
		cliff = Enum.EnemyCliffs.None;

		//当たり判定
		UpdateHit( -10f, 0, 9f, -16f, -8f, -1f, 0, -4f, 20f, 24f );
		x += 0f;
		y += 8f;

		//行動パターン
		act = new float[10];

		//衝撃
		jump = Enum.MyJumps.Stand;

		//体力
		life = 88;

		//表示
		hoko = (int)Mathf.Sign( myMC[target].GetPosX() - x );

		//その他
		sidewall = 0;

		//表示画像
		Chr = _Chr;

		//最初のアニメーション算出
		antime = new int[1] { -1 };
		if( hoko == 1 )
		{
			antime[0] = 7;
		}
		else
		{
			antime[0] = 0;
		}

		//挙動
		anchr = 1;

		//スプライト入れ替え
		if( anchr == -1 )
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
			enSR.flipX = enSR.flipX ^ ( hoko == -1 );
		}
		UpdateSpritePos( 0f, 0f );

		//半透明を解除
		enSR.color = new Color( 1f, 1f, 1f, 1f );

		//設定が上手くいっていなかったら地形判定を行いエラーを防止
		SHB.SpHitBG( num, x, y, 0f, -pffd, 0f, 0f, layer, hoko, bevel, jump, Enum.MyLakes.On, 0, 0, bghitx, bghity, obhitx, obhity, obhitw, obhith, borningflag );
		x = SHB.ret_x;
		y = SHB.ret_y;
		layer = SHB.ret_layer;
		hoko = SHB.ret_hoko;
		bevel = SHB.ret_bevel;
		jump = SHB.ret_jump;
		lake = SHB.ret_lake;
		conv = SHB.ret_conv;
		wind = SHB.ret_wind;


		//オブジェクトの情報を更新
		UpdatePos();

	}//----------

}//==========

/*
 * Drives an enemy that walks along terrain until either player comes within 96 units of it on both
 * axes, then dashes in a straight line toward its target. Unique runs once per update: it rebuilds
 * vx/vy from zero, picks the action from act[1], moves by that action, picks a sprite frame and
 * applies it. EBUnique runs at spawn to set physics, damage, hit box, life, facing and the first
 * frame, then settles the body on terrain once. cvx/cvy carry a constant per-update drift across
 * updates, while vx/vy are rebuilt every call.
 */
using UnityEngine;

public class Game_EnemyCtrl_Shrimp : Game_EnemyCtrl
{//==========

	protected override void Unique()
	{//----------

		//時間経過
		if( time == 0 )
		{
			// Walk speed scales with difficulty: facing right (hoko 1), Normal gives cvx 1.25 per
			// update and Hard gives 1.75; facing left flips the sign.
			switch( Game_WarpJudge.diff )
			{
				case Enum.Diffs.Easy:
				case Enum.Diffs.Normal:
					{
						cvx = hoko * 1.25f;
						cvy = 0;
					}
					break;
				case Enum.Diffs.Hard:
				case Enum.Diffs.Super:
					{
						cvx = hoko * 1.75f;
						cvy = 0;
					}
					break;
			}
			act[1] = (int)Enum.EnemyShrimpActs.Walk;
		}

		//移動量の初期化
		vx = 0;
		vy = 0;

		//死亡していない時
		if( die == false )
		{
			//行動パターン
			switch( (Enum.EnemyShrimpActs)act[1] )
			{
				case Enum.EnemyShrimpActs.Walk:
					{
						// Checks both players, target and the other index (target + 1) % 2, by
						// hit-box centre: position plus the mean of its two hit edges. Either
						// player under 96 away on both axes triggers the dash, so a player 80 away
						// horizontally but 100 away vertically does not.
						if( ( Mathf.Abs( myMC[target].GetPosX() + ( myMC[target].GetBGHitX( 0 ) + myMC[target].GetBGHitX( 1 ) ) / 2 - ( x + ( bghitx[0] + bghitx[1] ) / 2 ) ) < 96f && Mathf.Abs( myMC[target].GetPosY() + ( myMC[target].GetBGHitY( 0 ) + myMC[target].GetBGHitY( 1 ) ) / 2 - ( y + ( bghity[0] + bghity[1] ) / 2 ) ) < 96f )
						 || ( Mathf.Abs( myMC[( target + 1 ) % 2].GetPosX() + ( myMC[( target + 1 ) % 2].GetBGHitX( 0 ) + myMC[( target + 1 ) % 2].GetBGHitX( 1 ) ) / 2 - ( x + ( bghitx[0] + bghitx[1] ) / 2 ) ) < 96f && Mathf.Abs( myMC[( target + 1 ) % 2].GetPosY() + ( myMC[( target + 1 ) % 2].GetBGHitY( 0 ) + myMC[( target + 1 ) % 2].GetBGHitY( 1 ) ) / 2 - ( y + ( bghity[0] + bghity[1] ) / 2 ) ) < 96f ) )
						{
							UpdateTarget( Enum.EnemyTargetUpdates.ANear );
							hoko = (int)Mathf.Sign( myMC[target].GetPosX() - x );

							soundM.sePlay( Enum.SE.En_Fire, 0.075f * Title_ButtonCtrl.sevol );
							
							act[1] = (int)Enum.EnemyShrimpActs.Dash;
							atpower = 45;
							atnum = Enum.MyDamageNums.Fire_Front;
							hitbevel = false;
							// From here the body deals 45 damage with fire knockback, uses a new
							// hit box and has hitbevel turned off, the reverse of its spawn
							// setting.
							UpdateHit( -1f, 0, 0, -1f, 0, 0, 0, -2f, 24f, 16f );

							//攻撃開始位置の移動挙動計算
							int rad = Mathf.RoundToInt( Mathf.Atan2( myMC[target].GetPosY() - 2f - ( y + obhity + 1f ), myMC[target].GetPosX() - ( x + obhitx + hoko * 10f ) ) / Mathf.PI * 24f );
							cvx = Mathf.Cos( ( rad / 24f ) * Mathf.PI );
							cvy = Mathf.Sin( ( rad / 24f ) * Mathf.PI );
							// The unit direction is scaled to the dash speed: 4.25 per update on
							// Easy/Normal and 5.25 on Hard/Super.
							switch( Game_WarpJudge.diff )
							{
								case Enum.Diffs.Easy:
								case Enum.Diffs.Normal:
									{
										cvx *= 4.25f;
										cvy *= 4.25f;
									}
									break;
								case Enum.Diffs.Hard:
								case Enum.Diffs.Super:
									{
										cvx *= 5.25f;
										cvy *= 5.25f;
									}
									break;
							}

							// Nothing in this method leaves Dash, so this velocity holds for the
							// rest of the enemy's life.
							jump = Enum.MyJumps.Jump;
							guard[0] = true;
							guard[1] = true;
						}
					}
					break;

				case Enum.EnemyShrimpActs.Dash:
					{
					}
					break;
			}

			//移動挙動
			switch( (Enum.EnemyShrimpActs)act[1] )
			{
				case Enum.EnemyShrimpActs.Walk:
					{
						//重力・湖処理・壁床天井天井処理
						AddGravity( pffl, pffd );
						HitLake();
						HitConv();
						HitWind();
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
					break;

				case Enum.EnemyShrimpActs.Dash:
					{
						// Dash moves by lake handling plus the fixed cvx/cvy only, with no gravity
						// and no SpHitBG terrain pass.
						HitLake();
						vx += cvx;
						vy += cvy;

						x += vx;
						y += vy;
					}
					break;
			}

			//アニメーション決定
			switch( (Enum.EnemyShrimpActs)act[1] )
			{
				case Enum.EnemyShrimpActs.Walk:
					{
						// antime[0] is a 0..7 turn counter, where 7 means facing right and 0 means
						// facing left. After hoko flips, it steps one per update toward the new
						// end.
						if( jump == Enum.MyJumps.Stand )
						{
							//最初のアニメーション算出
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

							//歩行アニメーション算出
							antime[1] = ( antime[1] + 1 ) % 24;

							//特殊アニメーション算出
							antime[2] = -1;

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
							else
							{
								anchr = antime[1] / 3 + 1;
							}
						}
						else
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

							//歩行アニメーション算出
							antime[1] = -1;

							//特殊アニメーション算出
							antime[2] = -1;

							//表示画像算出
							anchr = 9;
						}
					}
					break;

				case Enum.EnemyShrimpActs.Dash:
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

						//歩行アニメーション算出
						antime[1] = -1;

						//特殊アニメーション算出
						antime[2] = ( antime[2] + 1 ) % 4;

						//表示画像算出
						anchr = ( antime[2] / 2 + 10 );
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

	/// <summary>
	/// Mathf.Sign returns 1 at zero distance, so the facing set here is never 0, and the turn
	/// counter starts at an end.
	/// </summary>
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
		cliff = Enum.EnemyCliffs.Turn;

		//当たり判定
		UpdateHit( -8f, 0, 7f, -14f, -2f, 9f, 0, -2f, 16f, 24f );
		x += 0f;
		y += 6f;

		//行動パターン
		act = new float[10];

		//衝撃
		jump = Enum.MyJumps.Stand;

		//体力
		life = 24;

		//表示
		hoko = (int)Mathf.Sign( myMC[target].GetPosX() - x );

		//その他
		sidewall = 0;

		//表示画像
		Chr = _Chr;

		//最初のアニメーション算出
		antime = new int[3] { -1, -1, -1 };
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

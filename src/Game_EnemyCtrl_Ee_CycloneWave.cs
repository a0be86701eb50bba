/*
 * Runs a wave attached to the parent enemy in _parent[0]. Each frame it copies the parent's facing
 * and snaps to a point 18 units ahead of and 4 above the parent. It removes itself once the parent
 * is gone or dead, or is no longer in its Wave action past counter 16. The parent's counter from
 * GetAction(2) also drives sparkle bursts and a frame index that grows and then shrinks both the
 * sprite and the hit size.
 */
using UnityEngine;
public class Game_EnemyCtrl_Ee_CycloneWave : Game_EnemyCtrl {
	protected override void Unique() {
		// UnityEngine.Object overloads ==, so a destroyed parent also compares equal to null here.
		if(parent[0]==null) {
			DestroyEnemy(false);
		}
		else {
			Game_EnemyCtrl ee = parent[0].GetComponent<Game_EnemyCtrl>();
			if(ee.GetDie()) {
				DestroyEnemy(false);
			}
			else {
				hoko = ee.GetHoko();
				if(time==0) {
					act[2] = 0.0f;
				}
				vx = 0.0f;
				vy = 0.0f;
				if(!die) {
					// At parent counters 18, 20, 22, 24 and 26 this spawns eight Ef_ShineS
					// sparkles, four above and four below, up to 256 units to either side. The
					// vertical band moves out by 4 each time, from 0–4 at 18 to 16–20 at 26.
					switch((int)ee.GetAction(2)-16) {
						case 10: {
							for(int a=0; a<4; ++a) {
								enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(16.0f,20.0f),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
								enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(-20.0f,-16.0f),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
							}
						}break;
						case 8: {
							for(int a=0; a<4; ++a) {
								enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(12.0f,16.0f),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
								enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(-16.0f,-12.0f),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
							}
						}break;
						case 6: {
							for(int a=0; a<4; ++a) {
								enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(8.0f,12.0f),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
								enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(-12.0f,-8.0f),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
							}
						}break;
						case 4: {
							for(int a=0; a<4; ++a) {
								enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(4.0f,8.0f),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
								enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(-8.0f,-4.0f),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
							}
						}break;
						case 2: {
							for(int a=0; a<4; ++a) {
								enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(0.0f,4.0f),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
								enpEB.EnemyBorn(-1,null,-1,Enum.EnemyNums.Ef_ShineS,layer,x+obhitx+hoko*Random.Range(-256.0f,256.0f),y+obhity+Random.Range(-4.0f,0.0f),new GameObject[2],new float[5]{0.0f,0.0f,0.0f,1.0f,0.0f});
							}
						}break;
					}
					// Setting cvx to the gap and adding it to x lands the wave exactly on the
					// target point in one step. For example, a parent at x 100 facing left puts
					// the wave at 82.
					float Xp = ee.GetPosX()+18.0f*hoko, Yp = ee.GetPosY()+4.0f;
					cvx = Xp-x;
					cvy = Yp-y;
					vx += cvx;
					vy += cvy;
					x += vx;
					y += vy;
					// This check runs after the sparkles and the move, so the frame in which the
					// parent leaves Wave still emits its sparkles before removal.
					if(ee.GetAction(1)!=(float)Enum.EnemyBoHachitoushinActs.Wave||ee.GetAction(2)<=16.0f) {
						DestroyEnemy(false);
					}
					else {
						// The frame index comes from counter c. Up to c 32 it is (c-17)/2, which
						// reaches 5 at c 27. From 33 on it is (48-c)/2, so c 39 gives 4 and c 47
						// gives 0. Both results are clamped to 0–5.
						if((int)ee.GetAction(2)-16>16) {
							anchr = (Mathf.Min(Mathf.Max(0,(48-(int)ee.GetAction(2))/2),5));
						}
						else {
							anchr = (Mathf.Min(Mathf.Max(0,((int)ee.GetAction(2)-17)/2),5));
						}
						// The last argument tracks the frame, from 8 at frame 0 to 48 at frame 5,
						// matching the 8 set at spawn. The 250*hoko term follows the parent's
						// facing.
						UpdateHit(-1.0f,0.0f,0.0f,-1.0f,0.0f,0.0f,250*hoko,0.0f,500.0f,anchr*8+8);
						if(anchr==-1) {
							enSR.sprite = noneChr;
							enSR.flipX = false;
							enSR.flipY = false;
						}
						else {
							enSR.sprite = Chr[anchr%100];
							enSR.flipX = (anchr/100)%2==1;
							enSR.flipY = (anchr/200)%2==1;
							enSR.flipX = enSR.flipX^hoko==-1;
						}
						UpdateSpritePos(0.0f,0.0f);
					}
				}
			}
		}
	}
	protected override void EBUnique(ref int _id,ref Game_FieldCtrl _eb_field,ref int _eb_id,ref Enum.EnemyNums _num,ref GameObject _layer,ref float _x,ref float _y,
	ref GameObject[] _parent,ref float[] _settei,ref Sprite[] _Chr) {
		// Setup has no null check, so the parent must exist and carry a Game_EnemyCtrl when this
		// is spawned.
		Game_EnemyCtrl ee = _parent[0].GetComponent<Game_EnemyCtrl>();
		
		pffl = 20.0f;
		pffd = 0.25f;
		pfsh = new float[2]{36.0f,54.0f};
		enhittype = Enum.EnemyHits.Enemy;
		athittype = Enum.AttackHits.None;
		atpower = 45;
		atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		// Facing is copied before UpdateHit so that hoko*250 already points the parent's way.
		hoko = ee.GetHoko();
		UpdateHit(-1.0f,0.0f,0.0f,-1.0f,0.0f,0.0f,hoko*250,0.0f,500.0f,8.0f);
		x += 0.0f;
		y += 0.0f;
		
		act = new float[10];
		jump = Enum.MyJumps.Jump;
		life = 1;
		sidewall = 0;
		Chr = _Chr;
		antime = new int[1]{-1};
		anchr = 0;
		if(anchr==-1) {
			enSR.sprite = noneChr;
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else {
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100)%2==1;
			enSR.flipY = (anchr/200)%2==1;
			enSR.flipX = enSR.flipX^hoko==-1;
		}
		UpdateSpritePos(0.0f,0.0f);
		
		enSR.color = new Color(1.0f,1.0f,1.0f,1.0f);
		enSR.sortingOrder = 369;
		
		UpdatePos();
	}
}

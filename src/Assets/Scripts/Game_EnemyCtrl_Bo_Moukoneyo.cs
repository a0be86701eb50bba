using UnityEngine;

public class Game_EnemyCtrl_Bo_Moukoneyo : Game_EnemyCtrl
{
	protected override void Unique()
	{
		if (this.time == 0)
		{
			this.cvx = 0f;
			this.cvy = 0f;
			this.act[1] = 0f;
			this.act[2] = 20f;
		}
		this.vx = 0f;
		this.vy = 0f;
		if (!this.die)
		{
			Enum.Diffs difficulty = Game_WarpJudge.diff;
			Enum.EnemyBoMoukoneyoActs currentAct = (Enum.EnemyBoMoukoneyoActs)(int)this.act[1];
			switch (currentAct)
			{
			case Enum.EnemyBoMoukoneyoActs.WaitToMove:
			{
				this.act[2] -= 1f;
				bool waitOver = (float)this.act[2] <= 0f;
				if (waitOver)
				{
					difficulty = Game_WarpJudge.diff;
					int pattern;
					bool easyPattern = (uint)difficulty <= 1U;
					if (easyPattern)
					{
						pattern = Random.Range(0, 6);
					}
					else
					{
						pattern = Random.Range(0, 7);
					}
					base.UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					bool startChase = pattern < 4;
					if (startChase)
					{
						this.act[1] = 1f;
						this.act[2] = (float)Random.Range(120, 181);
						this.cvx = (float)this.hoko * 0.0625f;
					}
					else
					{
						bool startBomb = pattern < 6;
						if (startBomb)
						{
							this.act[1] = 3f;
							this.act[2] = 26f;
							this.cvx = (float)this.hoko * 0.0625f;
						}
						else
						{
							this.soundM.sePlay(Enum.SE.En_Charge, 0.075f * Title_ButtonCtrl.sevol);
							this.act[1] = 4f;
							difficulty = Game_WarpJudge.diff;
							bool easyCharge = (uint)difficulty <= 1U;
							if (easyCharge)
							{
								this.act[2] = 60f;
							}
							else
							{
								this.act[2] = (float)Random.Range(20, 61);
							}
						}
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Chase:
			{
				this.act[2] -= 1f;
				this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
				difficulty = Game_WarpJudge.diff;
				bool easyChase = (uint)difficulty <= 1U;
				if (easyChase)
				{
					bool toRight = this.hoko == 1;
					if (toRight)
					{
						this.cvx = Mathf.Min(this.cvx + 0.125f, 4.9375f);
					}
					else
					{
						this.cvx = Mathf.Max(this.cvx - 0.125f, -4.9375f);
					}
				}
				else
				{
					bool toRight = this.hoko == 1;
					if (toRight)
					{
						this.cvx = Mathf.Min(this.cvx + 0.25f, 5.9375f);
					}
					else
					{
						this.cvx = Mathf.Max(this.cvx - 0.25f, -5.9375f);
					}
				}
				bool chaseOver = (float)this.act[2] <= 0f;
				if (chaseOver)
				{
					this.act[1] = 2f;
					this.act[2] = 0f;
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Away:
			{
				bool stopped = this.cvx == 0f;
				if (stopped)
				{
					this.hoko = (int)Mathf.Sign(216f - this.x);
					this.act[1] = 6f;
					difficulty = Game_WarpJudge.diff;
					bool easyWait = (uint)difficulty <= 1U;
					if (easyWait)
					{
						this.act[2] = 35f;
					}
					else
					{
						this.act[2] = 20f;
					}
				}
				else
				{
					difficulty = Game_WarpJudge.diff;
					bool easyMove = (uint)difficulty <= 1U;
					if (easyMove)
					{
						bool toRight = this.hoko == 1;
						if (toRight)
						{
							this.cvx = Mathf.Min(this.cvx + 0.125f, 4.9375f);
							bool stillStopped = this.cvx == 0f;
							if (stillStopped)
							{
								this.cvx = Mathf.Min(this.cvx + 0.125f, 4.9375f);
							}
						}
						else
						{
							this.cvx = Mathf.Max(this.cvx - 0.125f, -4.9375f);
							bool stillStopped = this.cvx == 0f;
							if (stillStopped)
							{
								this.cvx = Mathf.Max(this.cvx - 0.125f, -4.9375f);
							}
						}
					}
					else
					{
						bool toRight = this.hoko == 1;
						if (toRight)
						{
							this.cvx = Mathf.Min(this.cvx + 0.25f, 5.9375f);
							bool stillStopped = this.cvx == 0f;
							if (stillStopped)
							{
								this.cvx = Mathf.Min(this.cvx + 0.25f, 5.9375f);
							}
						}
						else
						{
							this.cvx = Mathf.Max(this.cvx - 0.25f, -5.9375f);
							bool stillStopped = this.cvx == 0f;
							if (stillStopped)
							{
								this.cvx = Mathf.Max(this.cvx - 0.25f, -5.9375f);
							}
						}
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.AwayingBomb:
			{
				bool backToStart = this.cvx == 0f && (float)this.act[2] <= 0f;
				if (backToStart)
				{
					this.hoko = (int)Mathf.Sign(216f - this.x);
					this.act[1] = 6f;
					difficulty = Game_WarpJudge.diff;
					bool easyWait = (uint)difficulty <= 1U;
					if (easyWait)
					{
						this.act[2] = 35f;
					}
					else
					{
						this.act[2] = 20f;
					}
				}
				else
				{
					bool atStart = (float)this.act[2] == 26f;
					if (atStart)
					{
						bool turned = (float)this.hoko != Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
						if (turned)
						{
							this.act[2] -= 1f;
						}
					}
					else
					{
						this.act[2] -= 1f;
					}
					difficulty = Game_WarpJudge.diff;
					bool easyBombs = (uint)difficulty <= 1U;
					if (easyBombs)
					{
						bool throwFirst = (float)this.act[2] == 9f;
						if (throwFirst)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + (float)this.obhitx + (float)this.hoko * -10f, this.y + (float)this.obhity + 6f, new GameObject[2], new float[]
							{
								(float)(-(float)this.hoko) * 4.875f,
								5f,
								0.25f,
								30f
							});
						}
						bool throwSecond = (float)this.act[2] == 6f;
						if (throwSecond)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + (float)this.obhitx + (float)this.hoko * -10f, this.y + (float)this.obhity + 6f, new GameObject[2], new float[]
							{
								(float)(-(float)this.hoko) * 4.125f,
								8f,
								0.25f,
								30f
							});
						}
						bool throwThird = (float)this.act[2] == 3f;
						if (throwThird)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + (float)this.obhitx + (float)this.hoko * -10f, this.y + (float)this.obhity + 6f, new GameObject[2], new float[]
							{
								(float)(-(float)this.hoko) * 3.375f,
								11f,
								0.25f,
								30f
							});
						}
					}
					else
					{
						bool throwFirst = (float)this.act[2] == 9f;
						if (throwFirst)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + (float)this.obhitx + (float)this.hoko * -10f, this.y + (float)this.obhity + 6f, new GameObject[2], new float[]
							{
								(float)(-(float)this.hoko) * 5.625f,
								4f,
								0.25f,
								30f
							});
						}
						bool throwSecond = (float)this.act[2] == 7f;
						if (throwSecond)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + (float)this.obhitx + (float)this.hoko * -10f, this.y + (float)this.obhity + 6f, new GameObject[2], new float[]
							{
								(float)(-(float)this.hoko) * 4.875f,
								6f,
								0.25f,
								30f
							});
						}
						bool throwThird = (float)this.act[2] == 5f;
						if (throwThird)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + (float)this.obhitx + (float)this.hoko * -10f, this.y + (float)this.obhity + 6f, new GameObject[2], new float[]
							{
								(float)(-(float)this.hoko) * 4.125f,
								8f,
								0.25f,
								30f
							});
						}
						bool throwFourth = (float)this.act[2] == 3f;
						if (throwFourth)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + (float)this.obhitx + (float)this.hoko * -10f, this.y + (float)this.obhity + 6f, new GameObject[2], new float[]
							{
								(float)(-(float)this.hoko) * 3.375f,
								10f,
								0.25f,
								30f
							});
						}
						bool throwFifth = (float)this.act[2] == 1f;
						if (throwFifth)
						{
							this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + (float)this.obhitx + (float)this.hoko * -10f, this.y + (float)this.obhity + 6f, new GameObject[2], new float[]
							{
								(float)(-(float)this.hoko) * 2.625f,
								12f,
								0.25f,
								30f
							});
						}
					}
					difficulty = Game_WarpJudge.diff;
					bool easyMove = (uint)difficulty <= 1U;
					if (easyMove)
					{
						bool toRight = this.hoko == 1;
						if (toRight)
						{
							this.cvx = Mathf.Min(this.cvx + 0.125f, 4.9375f);
							bool stillStopped = this.cvx == 0f;
							if (stillStopped)
							{
								this.cvx = Mathf.Min(this.cvx + 0.125f, 4.9375f);
							}
						}
						else
						{
							this.cvx = Mathf.Max(this.cvx - 0.125f, -4.9375f);
							bool stillStopped = this.cvx == 0f;
							if (stillStopped)
							{
								this.cvx = Mathf.Max(this.cvx - 0.125f, -4.9375f);
							}
						}
					}
					else
					{
						bool toRight = this.hoko == 1;
						if (toRight)
						{
							this.cvx = Mathf.Min(this.cvx + 0.25f, 5.9375f);
							bool stillStopped = this.cvx == 0f;
							if (stillStopped)
							{
								this.cvx = Mathf.Min(this.cvx + 0.25f, 5.9375f);
							}
						}
						else
						{
							this.cvx = Mathf.Max(this.cvx - 0.25f, -5.9375f);
							bool stillStopped = this.cvx == 0f;
							if (stillStopped)
							{
								this.cvx = Mathf.Max(this.cvx - 0.25f, -5.9375f);
							}
						}
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Charge:
			{
				this.act[2] -= 1f;
				bool chargeOver = (float)this.act[2] <= 0f;
				if (chargeOver)
				{
					this.soundM.sePlay(Enum.SE.En_Dash, 0.075f * Title_ButtonCtrl.sevol);
					this.act[1] = 5f;
					this.act[2] = 1f;
					difficulty = Game_WarpJudge.diff;
					bool easyDash = (uint)difficulty <= 1U;
					if (easyDash)
					{
						this.cvx = (float)this.hoko * 6.5f;
					}
					else
					{
						this.cvx = (float)this.hoko * 10f;
					}
					this.atpower = 45;
					this.atnum = Enum.MyDamageNums.Press;
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Dash:
			{
				bool stopped = this.cvx == 0f;
				if (stopped)
				{
					this.hoko = (int)Mathf.Sign(216f - this.x);
					this.act[1] = 6f;
					difficulty = Game_WarpJudge.diff;
					bool easyWait = (uint)difficulty <= 1U;
					if (easyWait)
					{
						this.act[2] = 35f;
					}
					else
					{
						this.act[2] = 20f;
					}
					this.atpower = 30;
					this.atnum = Enum.MyDamageNums.Normal_Front;
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.WaitToShot:
			{
				this.act[2] -= 1f;
				bool waitOver = (float)this.act[2] <= 0f;
				if (waitOver)
				{
					difficulty = Game_WarpJudge.diff;
					int pattern;
					bool easyPattern = (uint)difficulty <= 1U;
					if (easyPattern)
					{
						pattern = Random.Range(0, 6);
					}
					else
					{
						pattern = Random.Range(0, 7);
					}
					base.UpdateTarget(Enum.EnemyTargetUpdates.XNear);
					bool startTireShot = pattern < 4;
					if (startTireShot)
					{
						this.act[1] = 7f;
						this.act[2] = 96f;
					}
					else
					{
						bool startSpin = pattern < 6;
						if (startSpin)
						{
							this.act[1] = 8f;
							difficulty = Game_WarpJudge.diff;
							bool easySpin = (uint)difficulty <= 1U;
							if (easySpin)
							{
								this.act[2] = 36f;
							}
							else
							{
								this.act[2] = 54f;
							}
						}
						else
						{
							this.soundM.sePlay(Enum.SE.En_Charge, 0.075f * Title_ButtonCtrl.sevol);
							this.act[1] = 4f;
							difficulty = Game_WarpJudge.diff;
							bool easyCharge = (uint)difficulty <= 1U;
							if (easyCharge)
							{
								this.act[2] = 60f;
							}
							else
							{
								this.act[2] = (float)Random.Range(20, 61);
							}
						}
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.TireShot:
			{
				this.act[2] -= 1f;
				bool shotFrame = (float)this.act[2] == 8f || (float)this.act[2] == 32f || (float)this.act[2] == 56f || (float)this.act[2] == 80f;
				if (shotFrame)
				{
					this.soundM.sePlay(Enum.SE.En_Tire, 0.075f * Title_ButtonCtrl.sevol);
					difficulty = Game_WarpJudge.diff;
					bool easyShot = (uint)difficulty <= 1U;
					if (easyShot)
					{
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Tire, this.layer, this.x + (float)this.obhitx + (float)this.hoko * 10f, this.y + (float)this.obhity + -8f, new GameObject[2], new float[]
						{
							(float)this.hoko * 5.25f,
							0f,
							0.25f,
							30f
						});
					}
					else
					{
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Tire, this.layer, this.x + (float)this.obhitx + (float)this.hoko * 10f, this.y + (float)this.obhity + -8f, new GameObject[2], new float[]
						{
							(float)this.hoko * 6.25f,
							0f,
							0.25f,
							30f
						});
					}
				}
				bool shotOver = (float)this.act[2] <= 0f;
				if (shotOver)
				{
					this.hoko = (int)Mathf.Sign(216f - this.x);
					this.act[1] = 0f;
					difficulty = Game_WarpJudge.diff;
					bool easyWait = (uint)difficulty <= 1U;
					if (easyWait)
					{
						this.act[2] = 35f;
					}
					else
					{
						this.act[2] = 20f;
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.SpinningBomb:
			{
				this.act[2] -= 1f;
				bool throwFrame = (float)this.act[2] == 3f || (float)this.act[2] == 12f || (float)this.act[2] == 21f || (float)this.act[2] == 30f || (float)this.act[2] == 39f || (float)this.act[2] == 48f;
				if (throwFrame)
				{
					this.soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol);
					difficulty = Game_WarpJudge.diff;
					bool easyThrow = (uint)difficulty <= 1U;
					if (easyThrow)
					{
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + (float)this.obhitx + (float)this.hoko * -10f, this.y + (float)this.obhity + 6f, new GameObject[2], new float[]
						{
							(float)this.hoko * ((30f - (float)this.act[2]) / 9f + 2f) * 1.25f,
							12f,
							0.25f,
							30f
						});
					}
					else
					{
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_Grenade, this.layer, this.x + (float)this.obhitx + (float)this.hoko * -10f, this.y + (float)this.obhity + 6f, new GameObject[2], new float[]
						{
							(float)this.hoko * ((48f - (float)this.act[2]) / 9f + 1f) * 1.125f,
							12f,
							0.25f,
							30f
						});
					}
				}
				bool spinOver = (float)this.act[2] <= 0f;
				if (spinOver)
				{
					this.hoko = (int)Mathf.Sign(216f - this.x);
					this.act[1] = 0f;
					difficulty = Game_WarpJudge.diff;
					bool easyWait = (uint)difficulty <= 1U;
					if (easyWait)
					{
						this.act[2] = 35f;
					}
					else
					{
						this.act[2] = 20f;
					}
				}
				break;
			}
			}
			this.AddGravity(this.pffl, this.pffd);
			this.HitLake();
			this.HitConv();
			this.HitWind();
			this.OffsetLift();
			this.vx += this.cvx;
			this.vy += this.cvy;
			this.SHB.SpHitBG(this.num, this.x, this.y, this.vx, this.vy, this.cvx, this.cvy, this.layer, this.hoko, this.bevel, this.jump, this.lake, this.conv, this.wind, this.bghitx, this.bghity, this.obhitx, this.obhity, this.obhitw, this.obhith, this.borningflag);
			this.x = this.SHB.ret_x;
			this.y = this.SHB.ret_y;
			this.vx = this.SHB.ret_vx;
			this.vy = this.SHB.ret_vy;
			this.cvx = this.SHB.ret_cvx;
			this.cvy = this.SHB.ret_cvy;
			this.layer = this.SHB.ret_layer;
			this.hoko = this.SHB.ret_hoko;
			this.bevel = this.SHB.ret_bevel;
			this.jump = this.SHB.ret_jump;
			this.lake = this.SHB.ret_lake;
			this.conv = this.SHB.ret_conv;
			this.wind = this.SHB.ret_wind;
			currentAct = (Enum.EnemyBoMoukoneyoActs)(int)this.act[1];
			switch (currentAct)
			{
			case Enum.EnemyBoMoukoneyoActs.WaitToMove:
			case Enum.EnemyBoMoukoneyoActs.WaitToShot:
			{
				bool unset = this.antime[0] == -1;
				if (unset)
				{
					bool facingRight = this.hoko == 1 && this.antime[0] < 7;
					if (facingRight)
					{
						this.antime[0] = 7;
					}
					else
					{
						this.antime[0] = 0;
					}
				}
				else
				{
					bool turnRight = this.hoko == 1 && this.antime[0] < 7;
					if (turnRight)
					{
						this.antime[0] = Mathf.Min(this.antime[0] + 1, 7);
					}
					else
					{
						bool turnLeft = this.hoko == -1 && this.antime[0] > 0;
						if (turnLeft)
						{
							this.antime[0] = Mathf.Max(this.antime[0] - 1, 0);
						}
					}
				}
				this.antime[1] = -1;
				this.antime[2] = -1;
				this.antime[3] = -1;
				bool firstTurnHalf = 1 <= this.antime[0] && this.antime[0] < 4;
				if (firstTurnHalf)
				{
					this.anchr = 2;
					bool faceRight = this.hoko == 1;
					if (faceRight)
					{
						this.anchr += 100;
					}
				}
				else
				{
					bool secondTurnHalf = 4 <= this.antime[0] && this.antime[0] < 7;
					if (secondTurnHalf)
					{
						this.anchr = 2;
						bool faceLeft = this.hoko == -1;
						if (faceLeft)
						{
							this.anchr += 100;
						}
					}
					else
					{
						this.anchr = 1;
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Chase:
			case Enum.EnemyBoMoukoneyoActs.Away:
			case Enum.EnemyBoMoukoneyoActs.AwayingBomb:
			case Enum.EnemyBoMoukoneyoActs.Dash:
			{
				bool unset = this.antime[0] == -1;
				if (unset)
				{
					bool facingRight = this.hoko == 1 && this.antime[0] < 7;
					if (facingRight)
					{
						this.antime[0] = 7;
					}
					else
					{
						this.antime[0] = 0;
					}
				}
				else
				{
					bool turnRight = this.hoko == 1 && this.antime[0] < 7;
					if (turnRight)
					{
						this.antime[0] = Mathf.Min(this.antime[0] + 1, 7);
					}
					else
					{
						bool turnLeft = this.hoko == -1 && this.antime[0] > 0;
						if (turnLeft)
						{
							this.antime[0] = Mathf.Max(this.antime[0] - 1, 0);
						}
					}
				}
				this.antime[1] = (this.antime[1] + 1) % 8;
				this.antime[2] = -1;
				this.antime[3] = -1;
				bool firstTurnHalf = 1 <= this.antime[0] && this.antime[0] < 4;
				if (firstTurnHalf)
				{
					this.anchr = 2;
					bool faceRight = this.hoko == 1;
					if (faceRight)
					{
						this.anchr += 100;
					}
				}
				else
				{
					bool secondTurnHalf = 4 <= this.antime[0] && this.antime[0] < 7;
					if (secondTurnHalf)
					{
						this.anchr = 2;
						bool faceLeft = this.hoko == -1;
						if (faceLeft)
						{
							this.anchr += 100;
						}
					}
					else
					{
						this.anchr = this.antime[1] / 2 + 3;
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.Charge:
			case Enum.EnemyBoMoukoneyoActs.TireShot:
			{
				bool unset = this.antime[0] == -1;
				if (unset)
				{
					bool facingRight = this.hoko == 1 && this.antime[0] < 7;
					if (facingRight)
					{
						this.antime[0] = 7;
					}
					else
					{
						this.antime[0] = 0;
					}
				}
				else
				{
					bool turnRight = this.hoko == 1 && this.antime[0] < 7;
					if (turnRight)
					{
						this.antime[0] = Mathf.Min(this.antime[0] + 1, 7);
					}
					else
					{
						bool turnLeft = this.hoko == -1 && this.antime[0] > 0;
						if (turnLeft)
						{
							this.antime[0] = Mathf.Max(this.antime[0] - 1, 0);
						}
					}
				}
				this.antime[1] = -1;
				this.antime[2] = (this.antime[2] + 1) % 8;
				this.antime[3] = -1;
				bool firstTurnHalf = 1 <= this.antime[0] && this.antime[0] < 4;
				if (firstTurnHalf)
				{
					this.anchr = 2;
					bool faceRight = this.hoko == 1;
					if (faceRight)
					{
						this.anchr += 100;
					}
				}
				else
				{
					bool secondTurnHalf = 4 <= this.antime[0] && this.antime[0] < 7;
					if (secondTurnHalf)
					{
						this.anchr = 2;
						bool faceLeft = this.hoko == -1;
						if (faceLeft)
						{
							this.anchr += 100;
						}
					}
					else
					{
						int shakeFrame = this.antime[2] / 2;
						int frameIndex = shakeFrame;
						if (frameIndex != 0)
						{
							if (frameIndex != 1)
							{
								if (frameIndex != 2)
								{
									if (frameIndex == 3)
									{
										this.anchr = 1;
									}
								}
								else
								{
									this.anchr = 8;
								}
							}
							else
							{
								this.anchr = 1;
							}
						}
						else
						{
							this.anchr = 7;
						}
					}
				}
				break;
			}
			case Enum.EnemyBoMoukoneyoActs.SpinningBomb:
			{
				bool faceRight = this.hoko == 1;
				if (faceRight)
				{
					this.antime[0] = 7;
				}
				else
				{
					this.antime[0] = 0;
				}
				this.antime[1] = -1;
				this.antime[2] = -1;
				this.antime[3] = (this.antime[3] + 1) % 18;
				int spinFrame = this.antime[3] / 3;
				int frameIndex = spinFrame;
				switch (frameIndex)
				{
				case 0:
					this.anchr = 1;
					break;
				case 1:
					this.anchr = 9;
					break;
				case 2:
					this.anchr = 109;
					break;
				case 3:
					this.anchr = 101;
					break;
				case 4:
					this.anchr = 102;
					break;
				case 5:
					this.anchr = 2;
					break;
				}
				break;
			}
			}
			bool hidden = this.anchr == -1;
			if (hidden)
			{
				this.enSR.sprite = this.noneChr;
				this.enSR.flipX = false;
				this.enSR.flipY = false;
			}
			else
			{
				this.enSR.sprite = this.Chr[this.anchr % 100];
				this.enSR.flipX = (this.anchr / 100 % 2 == 1);
				this.enSR.flipY = (this.anchr / 200 % 2 == 1);
				this.enSR.flipX = (this.enSR.flipX ^ (this.hoko == -1));
			}
			this.UpdateSpritePos(0f, 0f);
		}
		else
		{
			this.DeadBoss();
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr)
	{
		this.pffl = 20f;
		this.pffd = 0.25f;
		this.pfsh = new float[]
		{
			36f,
			54f
		};
		this.enhittype = Enum.EnemyHits.Enemy;
		this.athittype = Enum.AttackHits.Damage;
		this.atpower = 30;
		this.atnum = Enum.MyDamageNums.Normal_Front;
		this.jumpweight = Enum.EnemyJumpWeights.Light;
		this.hitbevel = true;
		this.cliff = Enum.EnemyCliffs.None;
		base.UpdateHit(-14f, 0f, 13f, -16f, -2f, 11f, 0f, -2f, 28f, 28f);
		this.x += 0f;
		this.y += 8f;
		this.act = new float[10];
		this.jump = Enum.MyJumps.Stand;
		bool extraStage = Game_WarpJudge.stage == Enum.StageZS.Extra;
		if (extraStage)
		{
			this.life = 1000;
		}
		else
		{
			this.life = 800;
		}
		this.hoko = (int)Mathf.Sign(this.myMC[this.target].GetPosX() - this.x);
		this.sidewall = 0;
		this.Chr = _Chr;
		this.antime = new int[]
		{
			-1,
			-1,
			-1,
			-1
		};
		bool faceRight = this.hoko == 1;
		if (faceRight)
		{
			this.antime[0] = 7;
		}
		else
		{
			this.antime[0] = 0;
		}
		this.anchr = 1;
		bool hidden = this.anchr == -1;
		if (hidden)
		{
			this.enSR.sprite = this.noneChr;
			this.enSR.flipX = false;
			this.enSR.flipY = false;
		}
		else
		{
			this.enSR.sprite = this.Chr[this.anchr % 100];
			this.enSR.flipX = (this.anchr / 100 % 2 == 1);
			this.enSR.flipY = (this.anchr / 200 % 2 == 1);
			this.enSR.flipX = (this.enSR.flipX ^ (this.hoko == -1));
		}
		this.UpdateSpritePos(0f, 0f);
		this.enSR.color = new Color(1f, 1f, 1f, 1f);
		this.bgWJ.OnBoss(base.gameObject, (int)_num - 50, this.life, true);
		this.SHB.SpHitBG(this.num, this.x, this.y, 0f, -this.pffd, 0f, 0f, this.layer, this.hoko, this.bevel, this.jump, Enum.MyLakes.On, 0, 0, this.bghitx, this.bghity, this.obhitx, this.obhity, this.obhitw, this.obhith, this.borningflag);
		this.x = this.SHB.ret_x;
		this.y = this.SHB.ret_y;
		this.layer = this.SHB.ret_layer;
		this.hoko = this.SHB.ret_hoko;
		this.bevel = this.SHB.ret_bevel;
		this.jump = this.SHB.ret_jump;
		this.lake = this.SHB.ret_lake;
		this.conv = this.SHB.ret_conv;
		this.wind = this.SHB.ret_wind;
		this.UpdatePos();
	}
}

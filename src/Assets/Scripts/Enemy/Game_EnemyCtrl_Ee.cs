/*
 * Seven short-lived attack objects are defined here, each a subclass of Game_EnemyCtrl. Each one
 * fills in EBUnique, which runs at spawn, and Unique, which runs once per frame and is driven by
 * `time`. EBUnique copies the spawn array `_settei` into `act` and sets the attack values, the hit
 * box and the first sprite. On frame 0, Unique turns `act` into a velocity, then moves the object
 * each frame until DeadShot or DestroyEnemy ends it. Some of these objects spawn children through
 * enpEB.EnemyBorn, passing a new settei array that the child's EBUnique reads in the same way. In
 * `anchr`, the value modulo 100 picks the sprite in Chr, bit 100 flips X and bit 200 flips Y.
 */
using UnityEngine;

public class Game_EnemyCtrl_Ee_FingerLaser : Game_EnemyCtrl {

	/// <summary>
	/// Must be spawned with a parent. The laser dies silently (DestroyEnemy(false)) as soon as that
	/// parent is gone or dying, so it never outlives its source.
	/// </summary>
	protected override void Unique(){
		if(parent[0] == null){
			DestroyEnemy(false);
			return;
		}
		Game_EnemyCtrl parentCtrl = parent[0].GetComponent<Game_EnemyCtrl>();
		if(parentCtrl.GetDie()){
			DestroyEnemy(false);
			return;
		}
		// The facing is copied from the parent on every frame, so the sprite mirror below follows
		// the parent's turns.
		hoko = parentCtrl.GetHoko();
		if(time == 0){
			act[2] = 0;
		}
		
		vx = 0;
		vy = 0;
		if(!die){
			// Spawns an Ef_Clash effect every fourth frame (time 1, 5, 9, ...), at the laser's hit
			// x and a fixed y of 32.
			if(time%4 == 1){
				enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Clash, layer, x+obhitx, 32, new GameObject[2], new float[]{12,2,-1,0});
			}
			
			//発射元の位置に追従する
			float targetX = parentCtrl.GetPosX();
			float targetY = 136;
			cvx = targetX - x;
			cvy = targetY - y;
			// act[2] is a grace counter. It stays at 0 only while the parent is still in
			// HighJumpToLaser and the counter has never started. After it starts, it counts up
			// every frame, whatever the parent does next.
			if(parentCtrl.GetAction(1) != (float)Enum.EnemyBoCookleActs.HighJumpToLaser || act[2] != 0){
				act[2]++;
			}
			// Because vx and vy were zeroed above, the step equals the whole distance to the
			// target, so the laser snaps exactly onto the parent's x and y 136 each frame. It does
			// not ease toward them.
			vx += cvx;
			vy += cvy;
			x += vx;
			y += vy;
			
			// For example, if the parent leaves the laser action at frame t, act[2] reads 1, 2 and
			// 3 on frames t, t+1 and t+2, and the laser is removed on frame t+2. If the parent is
			// never in that action, the laser is removed on frame 2.
			if(act[2] >= 3){
				DestroyEnemy(false);
				return;
			}
			
			//見た目アップデート
			if(time < 2){
				anchr = 0;
			}else if(act[2] == 0){
				anchr = 1;
			}else{
				anchr = 0;
			}
			
			// The ninth argument is 4 for sprite 0 and 8 for sprite 1, so the hit box changes with
			// the drawn frame.
			UpdateHit(-1,0,0, -1,0,0 ,0,0,anchr*4+4,340);
			
			if(anchr == -1){
				enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
			}else{
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
				enSR.flipX = enSR.flipX ^ (hoko==-1);
			}
			
			UpdateSpritePos(0,0);
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr){
		// _parent[0] is used here with no null check, so the spawner has to pass a live parent.
		Game_EnemyCtrl parentCtrl = _parent[0].GetComponent<Game_EnemyCtrl>();
		//アタック用当たり判定
		pffl = 20;
		pffd = 0.25f;
		pfsh = new float[]{36,54};
		enhittype = Enum.EnemyHits.Enemy;	athittype = Enum.AttackHits.None;
		atpower = 30;			atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		
		UpdateHit(-1,0,0, -1,0,0 ,0,0,4,340);
		
		x = x + 0;
		y = y + 0;
		// All ten act slots start at 0, so act[2] enters Unique at 0, and Unique also resets it on
		// frame 0.
		act = new float[10];
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = parentCtrl.GetHoko();
		sidewall = 0;
		Chr = _Chr;
		antime = new int[]{-1};
		anchr = 0;
		//見た目アップデート
		if(anchr == -1){
			enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
		}else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
			enSR.flipX = enSR.flipX ^ (hoko==-1);
		}
		UpdateSpritePos(0,0);
		enSR.color = new Color (1f, 1f, 1f, 1f);
		UpdatePos();
	}
}
public class Game_EnemyCtrl_Ee_FlameCannon : Game_EnemyCtrl {

	protected override void Unique(){
		if(time == 0){
			// The angle is act[1] in steps of 1/48 of a turn (act[1]/24·π radians) and the speed
			// is act[2]. For example, act[1]=12 gives π/2, so cvx≈0 and cvy=act[2].
			cvx = Mathf.Cos(act[1]/24*Mathf.PI)*act[2];
			cvy = Mathf.Sin(act[1]/24*Mathf.PI)*act[2];
		}
		
		vx = 0;
		vy = 0;
		if(!die){
			// cvx is used as a marker: once SpHitBG returns it as 100, the shot stops moving and
			// the HIT branch below ends it.
			if(cvx != 100){
				HitLake();
				
				vx += cvx;
				vy += cvy;
				SHB.SpHitBG(num,x,y,vx,vy,cvx,cvy,layer,hoko,bevel,jump,lake,conv,wind,bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
				x = SHB.ret_x;	y = SHB.ret_y;
				vx = SHB.ret_vx;	vy = SHB.ret_vy;
				cvx = SHB.ret_cvx;	cvy = SHB.ret_cvy;
				layer = SHB.ret_layer;	hoko = SHB.ret_hoko;
				bevel = SHB.ret_bevel;	jump = SHB.ret_jump;
				lake = SHB.ret_lake;	conv = SHB.ret_conv;
				wind = SHB.ret_wind;
			}
			
			if(cvx == 100){							//================HIT
				enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x+obhitx, y+obhity, new GameObject[2], new float[3]);		//ヒットエフェクトの生成
				DeadShot();
				return;
			}
			
			//見た目アップデート
			antime[0] = (antime[0]+1)%12;		//================ANIME
			if(antime[0] < 6){
				anchr = antime[0]/3;
			}else{
				anchr = (11-antime[0])/3+1;
			}
			
			if(anchr == -1){
				enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
			}else{
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
				enSR.flipX = enSR.flipX ^ (hoko==-1);
			}
			
			UpdateSpritePos(0,0);
		}else{
			DeadShot();
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr){
		//アタック用当たり判定
		pffl = 20;
		pffd = 0.25f;
		pfsh = new float[]{36,54};
		enhittype = Enum.EnemyHits.Enemy;	athittype = Enum.AttackHits.None;
		// _settei is read as {angle, speed, attack power}.
		atpower = (int)_settei[2];			atnum = Enum.MyDamageNums.Fire_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		
		UpdateHit(-4,0,3, -4,0,3 ,0,0,14,14);
		
		x = x + 0;
		y = y + 0;
		// act[1] and act[2] hold the angle and speed. Unique reads them only on frame 0.
		act = new float[10]{0,_settei[0],_settei[1],0,0,0,0,0,0,0};
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = 1;
		sidewall = 0;
		Chr = _Chr;
		antime = new int[]{-1};
		anchr = 0;
		//見た目アップデート
		if(anchr == -1){
			enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
		}else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
			enSR.flipX = enSR.flipX ^ (hoko==-1);
		}
		UpdateSpritePos(0,0);
		enSR.color = new Color (1f, 1f, 1f, 1f);
		UpdatePos();
	}
}
public class Game_EnemyCtrl_Ee_FlameDrop : Game_EnemyCtrl {

	protected override void Unique(){
		if(time == 0){
			// act[2] is scaled by pffd, the same value that AddGravity uses as gravity, so the
			// launch height scales with the gravity setting. For example, act[2]=8 and pffd=0.5
			// give cvy=4.
			cvx = act[1];
			cvy = act[2]*pffd;
		}
		
		vx = 0;
		vy = 0;
		if(!die){
			// SpHitBG can return cvx as 100 or 200. Both values stop the movement step and pick
			// the ending below.
			if(cvx != 100 && cvx != 200){
				AddGravity(pffl, pffd);
				HitLake();
				
				vx += cvx;
				vy += cvy;
				SHB.SpHitBG(num,x,y,vx,vy,cvx,cvy,layer,hoko,bevel,jump,lake,conv,wind,bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
				x = SHB.ret_x;	y = SHB.ret_y;
				vx = SHB.ret_vx;	vy = SHB.ret_vy;
				cvx = SHB.ret_cvx;	cvy = SHB.ret_cvy;
				layer = SHB.ret_layer;	hoko = SHB.ret_hoko;
				bevel = SHB.ret_bevel;	jump = SHB.ret_jump;
				lake = SHB.ret_lake;	conv = SHB.ret_conv;
				wind = SHB.ret_wind;
			}
			
			if(cvx == 100 || cvx == 200){			
				if(cvx == 100){
					enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x+obhitx, y+obhity, new GameObject[2], new float[3]);		//ヒットエフェクトの生成
				}else{
					soundM.sePlay(Enum.SE.Pl_Bomb,0.075f*Title_ButtonCtrl.sevol);		//================SE
					soundM.sePlay(Enum.SE.En_Fire,0.075f*Title_ButtonCtrl.sevol);		//================SE
					// Four flames are spawned, all with angle 12 (π/2), speeds 0, 2, 4 and 6, and
					// attack power 30. Each moves for 9 frames in FlameDropC, so they end 0, 18,
					// 36 and 54 units apart along one line.
					for(int i = 0;i<4;i++){
						enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_FlameDropC, layer, x+obhitx, y+obhity, new GameObject[2], new float[]{12,2*i,30});		//炎の生成
					}
				}
				DeadShot();
				return;
			}
			
			//見た目アップデート
			antime[0] = (antime[0]+1)%12;		//================ANIME
			if(antime[0] < 6){
				anchr = antime[0]/3;
			}else{
				anchr = (11-antime[0])/3+1;
			}
			
			if(anchr == -1){
				enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
			}else{
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
				enSR.flipX = enSR.flipX ^ (hoko==-1);
			}
			
			UpdateSpritePos(0,0);
		}else{
			DeadShot();
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr){
		//アタック用当たり判定
		pffl = 20;
		// _settei is read as {horizontal speed, vertical launch factor, gravity, attack power}.
		// pffd is the gravity for AddGravity and also scales the launch in Unique.
		pffd = _settei[2];
		pfsh = new float[]{36,54};
		enhittype = Enum.EnemyHits.Enemy;	athittype = Enum.AttackHits.Damage;
		atpower = (int)_settei[3];			atnum = Enum.MyDamageNums.Fire_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		
		UpdateHit(-4,0,3, -4,0,3 ,0,0,14,14);
		
		x = x + 0;
		y = y + 0;
		act = new float[10]{0,_settei[0],_settei[1],0,0,0,0,0,0,0};
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = 1;
		sidewall = 0;
		Chr = _Chr;
		antime = new int[]{-1};
		anchr = 0;
		//見た目アップデート
		if(anchr == -1){
			enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
		}else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
			enSR.flipX = enSR.flipX ^ (hoko==-1);
		}
		UpdateSpritePos(0,0);
		enSR.color = new Color (1f, 1f, 1f, 1f);
		UpdatePos();
	}
}
public class Game_EnemyCtrl_Ee_FlameDropC : Game_EnemyCtrl {

	protected override void Unique(){
		if(time == 0){
			// The angle in 1/48 turns and the speed come from the spawner. For FlameDropC,
			// act[1]=12 and act[2] is 0, 2, 4 or 6.
			cvx = Mathf.Cos(act[1]/24*Mathf.PI)*act[2];
			cvy = Mathf.Sin(act[1]/24*Mathf.PI)*act[2];
		}
		
		vx = 0;
		vy = 0;
		if(!die){
			if(cvx != 100){
				// The flame moves on frames 0 to 8 with no terrain check, because x and y are
				// added directly. It stays still from frame 9 and is removed on frame 27.
				if(time == 9){
					cvx = 0;
					cvy = 0;
				}
				if(time == 27){
					DeadShot();
					return;
				}
				vx += cvx;
				vy += cvy;
				x += vx;
				y += vy;
			}
			
			if(cvx == 100){							//================HIT
				enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x+obhitx, y+obhity, new GameObject[2], new float[3]);		//ヒットエフェクトの生成
				DeadShot();
				return;
			}
			
			//見た目アップデート
			if(time < 9){
				antime[0] = -1;
				anchr = (time)/3;
			}else if(time >= 18){
				antime[0] = -1;
				anchr = (26-time)/3;
			}else{
				antime[0] = (antime[0]+1)%6;
				anchr = antime[0]/3+1;
			}
			
			if(anchr == -1){
				enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
			}else{
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
				enSR.flipX = enSR.flipX ^ (hoko==-1);
			}
			
			UpdateSpritePos(0,0);
		}else{
			DeadShot();
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr){
		//アタック用当たり判定
		pffl = 20;
		pffd = 0.25f;
		pfsh = new float[]{36,54};
		enhittype = Enum.EnemyHits.Enemy;	athittype = Enum.AttackHits.None;
		// _settei is read as {angle, speed, attack power}.
		atpower = (int)_settei[2];			atnum = Enum.MyDamageNums.Fire_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		
		UpdateHit(-1,0, 0,-1,0, 0,0,0,14,14);
		
		x = x + 0;
		y = y + 0;
		act = new float[10]{0,_settei[0],_settei[1],0,0,0,0,0,0,0};
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = 1;
		sidewall = 0;
		Chr = _Chr;
		antime = new int[]{-1};
		anchr = 0;
		//見た目アップデート
		if(anchr == -1){
			enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
		}else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
			enSR.flipX = enSR.flipX ^ (hoko==-1);
		}
		UpdateSpritePos(0,0);
		enSR.color = new Color (1f, 1f, 1f, 1f);
		UpdatePos();
	}
}
public class Game_EnemyCtrl_Ee_Grenade : Game_EnemyCtrl {

	protected override void Unique(){
		if(time == 0){
			cvx = act[1];
			cvy = act[2]*pffd;
		}
		
		vx = 0;
		vy = 0;
		if(!die){
			if(cvx != 100){
				// Ground friction: while the grenade is standing, its horizontal speed moves 0.25
				// toward zero each frame. For example, cvx=1 becomes 0.75, 0.5, 0.25 and then 0,
				// and it never crosses zero.
				if(jump == Enum.MyJumps.Stand){
					if(cvx > 0){
						cvx = Mathf.Max(cvx-0.25f, 0);
					}else if(cvx < 0){
						cvx = Mathf.Min(cvx+0.25f, 0);
					}
				}
				AddGravity(pffl, pffd);
				HitLake();
				HitConv();
				OffsetLift();
				
				vx += cvx;
				vy += cvy;
				SHB.SpHitBG(num,x,y,vx,vy,cvx,cvy,layer,hoko,bevel,jump,lake,conv,wind,bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
				x = SHB.ret_x;	y = SHB.ret_y;
				vx = SHB.ret_vx;	vy = SHB.ret_vy;
				cvx = SHB.ret_cvx;	cvy = SHB.ret_cvy;
				layer = SHB.ret_layer;	hoko = SHB.ret_hoko;
				bevel = SHB.ret_bevel;	jump = SHB.ret_jump;
				lake = SHB.ret_lake;	conv = SHB.ret_conv;
				wind = SHB.ret_wind;
			}
			
			// The grenade explodes when SpHitBG reports 100, after 60 frames even if nothing was
			// hit, or, in the else branch, when it dies.
			if(cvx == 100 || (time >= 60)){		//================BOMB
				soundM.sePlay(Enum.SE.Pl_Bomb,0.075f*Title_ButtonCtrl.sevol);		//================SE
				// Six blasts are spawned at angles 0, 8, ..., 40, which is every 60°. Each has
				// speed 3 and this grenade's atpower.
				for(int i = 0;i < 6;i++){
					enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_GrenadeC, layer, x+obhitx, y+obhity, new GameObject[2], new float[]{i*8,3,atpower});		//炎の生成
				}
				DeadShot();
				return;
			}
			
			//見た目アップデート
			if(jump == Enum.MyJumps.Stand){
				if(cvx != 0){
					antime[0] = (antime[0]+2)%16;		//================ANIME
				}
			}else{
				antime[0] = (antime[0]+1)%16;		//================ANIME
			}
			// The single sprite Chr[0] is rotated by flips through the quarters of the 16-step
			// cycle: none, flip Y, both, flip X. Unlike the other shots, this path ignores hoko.
			if(antime[0]/4 == 0){
				anchr = 0;
			}else if(antime[0]/4 == 1){
				anchr = 200;
			}else if(antime[0]/4 == 2){
				anchr = 300;
			}else if(antime[0]/4 == 3){
				anchr = 100;
			}
			
			if(anchr == -1){
				enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
			}else{
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
			}
			
			UpdateSpritePos(0,0);
		}else{
			soundM.sePlay(Enum.SE.Pl_Bomb,0.075f*Title_ButtonCtrl.sevol);		//================SE
			for(int i = 0;i < 6;i++){
				enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_GrenadeC, layer, x+obhitx, y+obhity, new GameObject[2], new float[]{i*8,3,atpower});		//炎の生成
			}
			DeadShot();
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr){
		//アタック用当たり判定
		pffl = 20;
		// _settei is read as {horizontal speed, vertical launch factor, gravity, attack power}, as
		// in FlameDrop.
		pffd = _settei[2];
		pfsh = new float[]{36,54};
		enhittype = Enum.EnemyHits.Enemy;	athittype = Enum.AttackHits.Damage;
		atpower = (int)_settei[3];			atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = true;
		cliff = Enum.EnemyCliffs.None;
		
		UpdateHit(-4,0,3, -4,2,7 ,0,0,8,8);
		
		x = x + 0;
		y = y + 0;
		act = new float[10]{0,_settei[0],_settei[1],0,0,0,0,0,0,0};
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = 1;
		sidewall = 0;
		Chr = _Chr;
		// Random.Range(0,4) gives 0 to 3, so antime starts at -1, 3, 7 or 11. The first increment
		// in Unique lands on the start of a random quarter: 0, 4, 8 or 12.
		antime = new int[]{Random.Range(0,4)*4-1};
		// C# integer division truncates, so -1/4 and 3/4 are both 0. The spawn-time sprite is one
		// quarter behind the one Unique shows on frame 0.
		if(antime[0]/4 == 0){
			anchr = 0;
		}else if(antime[0]/4 == 1){
			anchr = 200;
		}else if(antime[0]/4 == 2){
			anchr = 300;
		}else if(antime[0]/4 == 3){
			anchr = 100;
		}
		//見た目アップデート
		if(anchr == -1){
			enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
		}else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
			enSR.flipX = enSR.flipX ^ (hoko==-1);
		}
		UpdateSpritePos(0,0);
		enSR.color = new Color (1f, 1f, 1f, 1f);
		UpdatePos();
	}
}
public class Game_EnemyCtrl_Ee_GrenadeC : Game_EnemyCtrl {

	protected override void Unique(){
		if(time == 0){
			cvx = 0;
			cvy = 0;
		}
		
		vx = 0;
		vy = 0;
		if(!die){
			if(cvx != 100){
				// The blast waits on frames 0 and 1, moves at the given angle and speed on frames
				// 2 to 7 (18 units at speed 3), then stays still until it is removed on frame 14.
				if(time == 2){
					cvx = Mathf.Cos(act[1]/24*Mathf.PI)*act[2];
					cvy = Mathf.Sin(act[1]/24*Mathf.PI)*act[2];
				}
				if(time == 8){
					cvx = 0;
					cvy = 0;
				}
				if(time == 14){
					DeadShot();
					return;
				}
				vx += cvx;
				vy += cvy;
				x += vx;
				y += vy;
			}
			
			if(cvx == 100){							//================HIT
				enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x+obhitx, y+obhity, new GameObject[2], new float[3]);		//ヒットエフェクトの生成
				DeadShot();
				return;
			}
			
			//見た目アップデート
			if(time < 8){
				antime[0] = -1;
				anchr = (time)/2;
			}else{
				antime[0] = -1;
				anchr = (13-time)/2+1;
			}
			
			if(anchr == -1){
				enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
			}else{
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
				enSR.flipX = enSR.flipX ^ (hoko==-1);
			}
			
			UpdateSpritePos(0,0);
		}else{
			DeadShot();
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr){
		//アタック用当たり判定
		pffl = 20;
		pffd = 0.25f;
		pfsh = new float[]{36,54};
		enhittype = Enum.EnemyHits.Enemy;	athittype = Enum.AttackHits.None;
		// _settei is read as {angle, speed, attack power}.
		atpower = (int)_settei[2];			atnum = Enum.MyDamageNums.Normal_Front;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		
		UpdateHit(-1,0, 0,-1,0, 0,0,0,12,12);
		
		x = x + 0;
		y = y + 0;
		act = new float[10]{0,_settei[0],_settei[1],0,0,0,0,0,0,0};
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = 1;
		sidewall = 0;
		Chr = _Chr;
		antime = new int[]{-1};
		anchr = 0;
		//見た目アップデート
		if(anchr == -1){
			enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
		}else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
			enSR.flipX = enSR.flipX ^ (hoko==-1);
		}
		UpdateSpritePos(0,0);
		enSR.color = new Color (1f, 1f, 1f, 1f);
		UpdatePos();
	}
}
public class Game_EnemyCtrl_Ee_IceCracker : Game_EnemyCtrl {
	protected override void Unique(){
		if(time == 0){
			cvx = Mathf.Cos(act[1]/24*Mathf.PI)*act[2];
			cvy = Mathf.Sin(act[1]/24*Mathf.PI)*act[2];
		}
		
		vx = 0;
		vy = 0;
		if(!die){
			if(cvx != 100 && cvx != 200){
				HitLake();
				
				vx += cvx;
				vy += cvy;
				// For frames 0 to 4, the terrain check is skipped, so a shot spawned inside a
				// block, such as a split child, can get out of it first.
				if(time < 5){						//少しの間は地形の当たり判定を行わない
					x += vx;
					y += vy;
				}else{
					SHB.SpHitBG(num,x,y,vx,vy,cvx,cvy,layer,hoko,bevel,jump,lake,conv,wind,bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
					x = SHB.ret_x;	y = SHB.ret_y;
					vx = SHB.ret_vx;	vy = SHB.ret_vy;
					cvx = SHB.ret_cvx;	cvy = SHB.ret_cvy;
					layer = SHB.ret_layer;	hoko = SHB.ret_hoko;
					bevel = SHB.ret_bevel;	jump = SHB.ret_jump;
					lake = SHB.ret_lake;	conv = SHB.ret_conv;
					wind = SHB.ret_wind;
				}
			}
			
			// Only act[0]==0 splits. Children are spawned with act[0]=1, so they end normally on a
			// later 200 instead of splitting again.
			if(cvx == 200 && act[0] == 0){
				
				//氷塊に当たった時の分裂移動
				int myvolcnt = Mathf.RoundToInt(Mathf.Atan2(myMC[target].GetPosY()-2-y,myMC[target].GetPosX()-x)/Mathf.PI*24);
				if(myvolcnt < 0){
					myvolcnt += 48;
				}
				
				// Three pieces are spawned at the aim step minus 4, the aim step and the aim step
				// plus 4, which is ±30°, all wrapped into 0–47. They keep this shot's speed and
				// get attack power 20.
				for(int i = -1;i<2;i++){
					enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ee_IceCracker, layer, x+obhitx, y+obhity, new GameObject[2], new float[]{(myvolcnt+i*4+48)%48, act[2], 1, 20});		//全周移動の複数生成
				}				
				DeadShot();
				return;
			}
			
			if(cvx == 100 || cvx == 200){
				enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x+obhitx, y+obhity, new GameObject[2], new float[3]);		//ヒットエフェクトの生成
				DeadShot();
				return;
			}
			
			//見た目アップデート
			
			anchr = 0;
			
			if(anchr == -1){
				enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
			}else{
				enSR.sprite = Chr[anchr%100];
				enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
				enSR.flipX = enSR.flipX ^ (hoko==-1);
			}
			
			UpdateSpritePos(0,0);
		}else{
			DeadShot();
		}
	}

	protected override void EBUnique(ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr){
		//アタック用当たり判定
		pffl = 20;
		pffd = 0.25f;
		pfsh = new float[]{36,54};
		enhittype = Enum.EnemyHits.Enemy;	athittype = Enum.AttackHits.None;
		// _settei is read as {angle, speed, size, attack power}.
		atpower = (int)_settei[3];	atnum = Enum.MyDamageNums.Ice;
		jumpweight = Enum.EnemyJumpWeights.VLight;
		hitbevel = false;
		cliff = Enum.EnemyCliffs.None;
		
		// The size picks both the hit box and the sprite. A size matching neither case sets
		// neither of them.
		switch((Enum.EnemyEeIceCrackerSizes)_settei[2]){
			case Enum.EnemyEeIceCrackerSizes.Large:		//大きサイズ
				UpdateHit(-3,0,2, -3,0,2 ,0,0,12,12);
				break;
			case Enum.EnemyEeIceCrackerSizes.Small:		//小サイズ
				UpdateHit(-1,0,0, -1,0,0 ,0,0,8,8);
				break;
		}
		
		x = x + 0;
		y = y + 0;
		// act[0] holds the size value that decides whether the shot splits on a 200 result.
		act = new float[]{_settei[2],_settei[0],_settei[1],0,0,0,0,0,0,0};
		jump = Enum.MyJumps.Jump;
		life = 1;
		hoko = 1;
		sidewall = 0;
		switch((Enum.EnemyEeIceCrackerSizes)_settei[2]){
			case Enum.EnemyEeIceCrackerSizes.Large:		//大きサイズ
				// Chr is cut down to one sprite, so anchr 0 always shows _Chr[2] for Large or
				// _Chr[0] for Small.
				Chr = new Sprite[]{_Chr[2]};
				break;
			case Enum.EnemyEeIceCrackerSizes.Small:		//小サイズ
				Chr = new Sprite[]{_Chr[0]};
				break;
		}
		antime = new int[]{-1};
		anchr = 0;
		//見た目アップデート
		if(anchr == -1){
			enSR.sprite = noneChr;	enSR.flipX = false;	enSR.flipY = false;
		}else{
			enSR.sprite = Chr[anchr%100];
			enSR.flipX = (anchr/100)%2==1;	enSR.flipY = (anchr/200)%2==1;
			enSR.flipX = enSR.flipX ^ (hoko==-1);
		}
		UpdateSpritePos(0,0);
		enSR.color = new Color (1f, 1f, 1f, 1f);
		UpdatePos();
	}
}

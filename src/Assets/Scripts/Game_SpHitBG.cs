/*
 * Resolves tile collisions for players, enemies and their shots against each field in the field
 * array, and breaks blocks struck by attacks. SpHitBG takes a body's position, velocity, stance
 * and probe offsets. It samples probe points against every field's hit bits at last frame's and
 * next frame's positions, then picks the nearest floor, ceiling and walls across fields. It writes
 * the corrected position and new movement state into the public ret_ fields, and applies tile
 * effects and per-kind reactions through DamagePlayer and KillZako along the way. SmashBlock
 * separately turns breakable cells under a hit box into effects and items and reports this in
 * ret_smashflag. SetEC must run first, because both methods dereference the components it looks
 * up.
 */
using UnityEngine;

public class Game_SpHitBG : MonoBehaviour {
	/// <summary>
	/// Output x after SpHitBG. It starts as the input x and ends as nextX, after boundary clamps,
	/// wall snaps and cliff reactions have been applied.
	/// </summary>
	public float ret_x;

	public float ret_y;

	/// <summary>
	/// Output facing, +1 or -1. SpHitBG copies hoko in, then may flip it when an enemy bounces off
	/// a wall, touches a damaging wall cell or reacts to a cliff edge.
	/// </summary>
	public int ret_hoko = 1;

	/// <summary>
	/// Output per-frame velocity. It is zeroed on the axis where a surface stopped the body, or
	/// replaced for bounces, springs, sinking and knockback.
	/// </summary>
	public float ret_vx;

	public float ret_vy;

	/// <summary>
	/// Output carried horizontal velocity. Besides real speeds, several enemy and shot kinds get
	/// 100, 200, 300, 400 or 500 written here on contact, and DamagePlayer resets it to 0 when a
	/// player dies. Its meaning therefore depends on the kind passed as num.
	/// </summary>
	public float ret_cvx;

	/// <summary>
	/// Output carried vertical velocity. DamagePlayer sets it to exactly 100 for a knock-capable
	/// hit, and SpHitBG compares it with 100 right after each DamagePlayer call to decide on
	/// knockback.
	/// </summary>
	public float ret_cvy;

	/// <summary>
	/// Set to the landed field's GameObject when a floor is taken, or null if the chosen index is
	/// out of range. Otherwise it keeps the layer passed in.
	/// </summary>
	public GameObject ret_layer;

	public int ret_sidewall;

	public Enum.MyBevels ret_bevel;

	public Enum.MyJumps ret_jump;

	public Enum.MyLakes ret_lake;

	/// <summary>
	/// Output conveyor speed: -2, -1, 1 or 2 when the landed cell carries a conveyor value,
	/// otherwise the conv passed in, unchanged.
	/// </summary>
	public int ret_conv;

	public int ret_wind;

	/// <summary>
	/// Set to true together with ret_cansit at the end of SpHitBG for the two player kinds. Enemy
	/// calls leave both flags as they were.
	/// </summary>
	public bool ret_canstand;

	public bool ret_cansit;

	/// <summary>
	/// True after SmashBlock when at least one breakable cell passed the timer and on-screen checks
	/// and spawned a hit effect.
	/// </summary>
	public bool ret_smashflag;

	public bool ret_rotchangeflag;

	/// <summary>
	/// Two flags written at the end of SpHitBG: [0] a floor was taken, [1] a ceiling was taken. A
	/// -1 boundary clamp counts as taken.
	/// </summary>
	public bool[] ret_verhitrecord = new bool[2];

	/// <summary>
	/// Field spawner found by SetEC. It supplies the field array and the root width and height used
	/// by the stage-edge clamps.
	/// </summary>
	private Game_FieldBorn flpFB;

	/// <summary>
	/// Both player controllers, index 0 and 1, found by SetEC. Player paths index this array with
	/// the value derived from num.
	/// </summary>
	private Game_MyCtrl[] myMC = new Game_MyCtrl[2];

	private Game_EnemyBorn enpEB;

	/// <summary>
	/// Controller of the enemy this component serves, passed to SetEC. It is read on every
	/// non-player path, so it must be set before an enemy call.
	/// </summary>
	private Game_EnemyCtrl enEC;

	private Game_WarpJudge bgWJ;

	private SoundManager soundM;

	/// <summary>
	/// Moves one body by (vx, vy) against each field and writes the result to the ret_ fields. The
	/// arrays bghitx_i and bghity_i hold nine probe offsets: a pair each for the floor (0,1),
	/// ceiling (2,3), left (4,5) and right (6,7) sides, plus a ninth point. layer is the object
	/// being ridden, and jump, bevel and lake give the current stance. With borningflag set,
	/// last-frame positions equal this frame's, so field motion is ignored.
	/// </summary>
	public void SpHitBG(Enum.EnemyNums num, float x, float y, float vx, float vy, float cvx, float cvy, GameObject layer, int hoko, Enum.MyBevels bevel, Enum.MyJumps jump, Enum.MyLakes lake, int conv, int wind, float[] bghitx_i, float[] bghity_i, float obhitx, float obhity, float obhitw, float obhith, bool borningflag) {
		Game_FieldCtrl[] fields = this.flpFB.GetFieldArray();
		// Maps a negative num to a player index, for example -1 to 0 and -2 to 1. It is only used
		// as an index on paths reached by player kinds.
		int player = -(int)num - 1;
		// Standing on an object tagged Enemy. Later this stops the walk-off check from switching
		// the body to Jump when no tile floor is found.
		bool onEnemy = false;
		if (jump != Enum.MyJumps.Jump && layer != null && layer.tag == "Enemy") {
			onEnemy = true;
		}
		// Inputs are copied to the outputs first, so any branch that does not touch a value
		// returns the caller's own.
		this.ret_x = x;
		this.ret_y = y;
		this.ret_vx = vx;
		this.ret_vy = vy;
		this.ret_cvx = cvx;
		this.ret_cvy = cvy;
		this.ret_layer = layer;
		this.ret_hoko = hoko;
		this.ret_bevel = bevel;
		this.ret_jump = jump;
		this.ret_lake = lake;
		this.ret_conv = conv;
		this.ret_wind = wind;
		// Default target position. Boundary clamps, surface snaps, sinking and cliff reactions
		// overwrite nextX or nextY later.
		float nextX = x + vx;
		float nextY = y + vy;
		float layerVecX;
		float layerVecY;
		// layerVec is the ridden field's motion this frame. It is subtracted when testing other
		// fields, so the ride is not counted as the body's own movement. Airborne bodies and
		// non-field layers have none.
		if (jump == Enum.MyJumps.Jump) {
			layerVecX = 0f;
			layerVecY = 0f;
		} else if (layer != null && layer.tag == "Field") {
			layerVecX = layer.GetComponent<Game_FieldCtrl>().GetVecX();
			layerVecY = layer.GetComponent<Game_FieldCtrl>().GetVecY();
		} else {
			layerVecX = 0f;
			layerVecY = 0f;
		}
		// Per side (floor, ceiling, left, right) these hold a field index, -2 for none, or -1 for
		// a stage or scroll boundary. nearFields keeps the nearest surface regardless of movement
		// direction and only feeds the crush checks. hitFields keeps the surface actually collided
		// with and drives every response.
		int[] nearFields = new int[]
		{
			-2,
			-2,
			-2,
			-2
		};
		int[] hitFields = new int[]
		{
			-2,
			-2,
			-2,
			-2
		};
		// Slope kind of the cell that was landed on, read from its slope bits once a floor is
		// taken.
		Enum.MyBevels landBevel = Enum.MyBevels.Horizon;
		// First field index that tripped each water probe: [0] the bottom-middle probe at the next
		// position, [1] the probe 13 above it at the next position, [2] either of them at the
		// current position.
		int[] waterFields = new int[]
		{
			-2,
			-2,
			-2
		};
		// Results gathered while resolving the floor; -2 means nothing found. cliffDir becomes +1
		// or -1 when the floor is held only by an end probe, or when a standing body finds no
		// floor at all.
		int ladderField = -2;
		int conveyorField = -2;
		int conveyorSpeed = 0;
		int sinkField = -2;
		int sinkLevel = 0;
		int springField = -2;
		int springPower = 0;
		int cliffDir = 0;
		int knockField = -2;
		// Per-field candidate surfaces, seeded 80 units beyond the body so any real surface is
		// nearer. The tests floorY > y - 64 and ceilY < y + 64, and the matching wall tests, are
		// how the code tells that a surface was found. The Point arrays record which probe
		// produced it.
		float[] floorY = new float[fields.Length];
		float[] ceilY = new float[fields.Length];
		float[] leftX = new float[fields.Length];
		float[] rightX = new float[fields.Length];
		int[] floorPoint = new int[fields.Length];
		int[] ceilPoint = new int[fields.Length];
		int[] leftPoint = new int[fields.Length];
		int[] rightPoint = new int[fields.Length];
		Enum.MyBevels[] floorBevel = new Enum.MyBevels[fields.Length];
		for (int i = 0; i < fields.Length; i++) {
			floorY[i] = y - 80f;
			ceilY[i] = y + 80f;
			leftX[i] = x - 80f;
			rightX[i] = x + 80f;
			floorBevel[i] = Enum.MyBevels.Horizon;
		}
		// Probes per side: the largest of two probe-coordinate spans split into 16-unit steps plus
		// one, and 3. For example, a vertical span of 40 gives ceil(40/16) + 1 = 4, which is
		// bumped to 5 below.
		int pointCount = Mathf.Max(new int[]
		{
			Mathf.CeilToInt(Mathf.Abs(Mathf.Ceil((bghitx_i[4] + bghitx_i[5]) / 2f) - Mathf.Ceil((bghity_i[6] + bghity_i[7]) / 2f)) / 16f) + 1,
			Mathf.CeilToInt(Mathf.Abs(Mathf.Ceil((bghity_i[0] + bghity_i[1]) / 2f) - Mathf.Ceil((bghity_i[2] + bghity_i[3]) / 2f)) / 16f) + 1,
			3
		});
		// An odd count keeps one middle probe plus an equal number of inner probes stepping in
		// from each end.
		if (pointCount % 2 == 0) {
			pointCount++;
		}
		// Side s uses slots from s*pointCount: the middle, the two ends, then inner pairs. Sides 0
		// and 1 vary in x, sides 2 and 3 vary in y. The last five slots are extra probes for water
		// and ladders; with pointCount 5 that is 25 slots in all.
		float[] pointX = new float[4 * pointCount + 5];
		float[] pointY = new float[4 * pointCount + 5];
		for (int side = 0; side < 4; side++) {
			pointX[side * pointCount] = Mathf.Ceil((bghitx_i[side * 2] + bghitx_i[side * 2 + 1]) / 2f);
			pointX[side * pointCount + 1] = bghitx_i[side * 2];
			pointX[side * pointCount + 2] = bghitx_i[side * 2 + 1];
			// Inner pairs step 16 inward from each end and are clamped at the opposite end. With
			// ends -10 and 10 and pointCount 5, slots 3 and 4 become min(6, 10) = 6 and max(-6,
			// -10) = -6.
			for (int k = 0; k < (pointCount - 3) / 2; k++) {
				if (side < 2) {
					pointX[side * pointCount + 3 + k * 2] = Mathf.Min(bghitx_i[side * 2] + (k + 1) * 16, bghitx_i[side * 2 + 1]);
					pointX[side * pointCount + 3 + k * 2 + 1] = Mathf.Max(bghitx_i[side * 2 + 1] - (k + 1) * 16, bghitx_i[side * 2]);
				} else {
					pointX[side * pointCount + 3 + k * 2] = bghitx_i[side * 2];
					pointX[side * pointCount + 3 + k * 2 + 1] = bghitx_i[side * 2 + 1];
				}
			}
		}
		// Slot 4pc takes the ninth offset. Slots 4pc+1 to 4pc+4 all take the floor side's middle
		// x.
		pointX[4 * pointCount] = bghitx_i[8];
		pointX[4 * pointCount + 1] = Mathf.Ceil((bghitx_i[0] + bghitx_i[1]) / 2f);
		pointX[4 * pointCount + 2] = Mathf.Ceil((bghitx_i[0] + bghitx_i[1]) / 2f);
		pointX[4 * pointCount + 3] = pointX[4 * pointCount + 2];
		pointX[4 * pointCount + 4] = pointX[4 * pointCount + 2];
		for (int side = 0; side < 4; side++) {
			pointY[side * pointCount] = Mathf.Ceil((bghity_i[side * 2] + bghity_i[side * 2 + 1]) / 2f);
			pointY[side * pointCount + 1] = bghity_i[side * 2];
			pointY[side * pointCount + 2] = bghity_i[side * 2 + 1];
			for (int k = 0; k < (pointCount - 3) / 2; k++) {
				if (side < 2) {
					pointY[side * pointCount + 3 + k * 2] = bghity_i[side * 2];
					pointY[side * pointCount + 3 + k * 2 + 1] = bghity_i[side * 2 + 1];
				} else {
					pointY[side * pointCount + 3 + k * 2] = Mathf.Min(bghity_i[side * 2] + (k + 1) * 16, bghity_i[side * 2 + 1]);
					pointY[side * pointCount + 3 + k * 2 + 1] = Mathf.Max(bghity_i[side * 2 + 1] - (k + 1) * 16, bghity_i[side * 2]);
				}
			}
		}
		pointY[4 * pointCount] = bghity_i[8];
		// Slot 4pc+1 is 13 above the floor middle and separates Under from Surface in the water
		// logic. Slot 4pc+2 is at the left side's middle height, and slots 4pc+3 and 4pc+4 sit 13
		// below and above it; these three are the ladder probes.
		pointY[4 * pointCount + 1] = Mathf.Ceil((bghity_i[0] + bghity_i[1]) / 2f) + 13f;
		pointY[4 * pointCount + 2] = Mathf.Ceil((bghity_i[4] + bghity_i[5]) / 2f);
		pointY[4 * pointCount + 3] = pointY[4 * pointCount + 2] - 13f;
		pointY[4 * pointCount + 4] = pointY[4 * pointCount + 2] + 13f;
		// Cell coordinates per field and probe. cur uses last frame's body and field positions;
		// next uses the moved body against the field's current position.
		int[,] curCellX = new int[fields.Length, 4 * pointCount + 5];
		int[,] curCellY = new int[fields.Length, 4 * pointCount + 5];
		int[,] nextCellX = new int[fields.Length, 4 * pointCount + 5];
		int[,] nextCellY = new int[fields.Length, 4 * pointCount + 5];
		for (int i = 0; i < fields.Length; i++) {
			float fieldVecX = fields[i].GetVecX();
			float fieldVecY = fields[i].GetVecY();
			float fieldPosX = fields[i].GetPosX();
			float fieldPosY = fields[i].GetPosY();
			// prevField is the field's position minus its velocity, that is, where it was last
			// frame.
			float prevFieldX = fieldPosX;
			float prevFieldY = fieldPosY;
			float movedX = x + vx;
			float movedY = y + vy;
			float curX = x;
			float curY = y;
			// Without borningflag, a jumping body tests every field at the field's old position. A
			// body riding one field tests the other fields with the ride undone. The ridden field
			// itself compares raw positions, so being carried is not seen as movement.
			if (!borningflag) {
				if (jump == Enum.MyJumps.Jump) {
					prevFieldX -= fieldVecX;
					prevFieldY -= fieldVecY;
				} else if (fields[i].gameObject != layer) {
					prevFieldX -= fieldVecX;
					prevFieldY -= fieldVecY;
					curX -= layerVecX;
					curY -= layerVecY;
				}
			}
			// Field 0 indices are clamped into its grid, so probes outside it read its border
			// cells. Other fields get raw indices, which may be negative or past the grid, passed
			// straight to GetFieldHit.
			if (i == 0) {
				for (int k = 0; k < 4 * pointCount + 5; k++) {
					curCellX[i, k] = Mathf.FloorToInt(Mathf.Min(Mathf.Max(0f, Mathf.Floor((curX + pointX[k] - prevFieldX) / 16f)), fields[i].GetFieldW() - 1));
					curCellY[i, k] = Mathf.FloorToInt(Mathf.Min(Mathf.Max(0f, Mathf.Floor((curY + pointY[k] - prevFieldY) / 16f)), fields[i].GetFieldH() - 1));
					nextCellX[i, k] = Mathf.FloorToInt(Mathf.Min(Mathf.Max(0f, Mathf.Floor((movedX + pointX[k] - fieldPosX) / 16f)), fields[i].GetFieldW() - 1));
					nextCellY[i, k] = Mathf.FloorToInt(Mathf.Min(Mathf.Max(0f, Mathf.Floor((movedY + pointY[k] - fieldPosY) / 16f)), fields[i].GetFieldH() - 1));
				}
			} else {
				for (int k = 0; k < 4 * pointCount + 5; k++) {
					curCellX[i, k] = Mathf.FloorToInt((curX + pointX[k] - prevFieldX) / 16f);
					curCellY[i, k] = Mathf.FloorToInt((curY + pointY[k] - prevFieldY) / 16f);
					nextCellX[i, k] = Mathf.FloorToInt((movedX + pointX[k] - fieldPosX) / 16f);
					nextCellY[i, k] = Mathf.FloorToInt((movedY + pointY[k] - fieldPosY) / 16f);
				}
			}
		}
		// The following switches set per-kind rules. slopeAllSides lets slope cells count on every
		// side, not only the floor. snapVertical and snapHorizontal decide whether a hit snaps the
		// position even when the body is not moving into the surface, and also gate the
		// opposite-probe checks on candidate surfaces.
		bool slopeAllSides = false;
		switch (num) {
		case Enum.EnemyNums.Pe_RayShot:
		case Enum.EnemyNums.Pe_SpreadShot:
		case Enum.EnemyNums.Pe_LockonYoyo:
		case Enum.EnemyNums.Pe_BladeWave:
		case Enum.EnemyNums.Pe_MultiMolotov:
			slopeAllSides = true;
			break;
		}
		switch (num) {
		case Enum.EnemyNums.Ee_RayShot:
		case Enum.EnemyNums.Ee_FlameCannon:
		case Enum.EnemyNums.Ee_IceCracker:
		case Enum.EnemyNums.Ee_MissileS:
		case Enum.EnemyNums.Ee_MissileH:
		case Enum.EnemyNums.Ee_FlameDrop:
		case Enum.EnemyNums.Ee_BurnerE:
		case Enum.EnemyNums.Ee_Egg:
		case Enum.EnemyNums.Ee_KnifeS:
		case Enum.EnemyNums.Ee_KnifeFP:
		case Enum.EnemyNums.Ee_KnifeFD:
		case Enum.EnemyNums.Ee_SteelFP:
		case Enum.EnemyNums.Ee_SyobonShotS:
		case Enum.EnemyNums.Ee_LargeGrenade:
		case Enum.EnemyNums.Ee_WingWave:
		case Enum.EnemyNums.Ee_Spear:
		case Enum.EnemyNums.Ee_TowelS:
		case Enum.EnemyNums.Ee_BeanS:
			slopeAllSides = true;
			break;
		}
		// Pe_Grenade and Ee_ShockWave, Ee_Tire, Ee_Grenade and Ee_OeeB lose vertical snapping
		// without gaining slopes on all sides.
		bool snapVertical = true;
		switch (num) {
		case Enum.EnemyNums.Pe_RayShot:
		case Enum.EnemyNums.Pe_SpreadShot:
		case Enum.EnemyNums.Pe_LockonYoyo:
		case Enum.EnemyNums.Pe_BladeWave:
		case Enum.EnemyNums.Pe_Grenade:
		case Enum.EnemyNums.Pe_MultiMolotov:
			snapVertical = false;
			break;
		}
		switch (num) {
		case Enum.EnemyNums.Ee_RayShot:
		case Enum.EnemyNums.Ee_FlameCannon:
		case Enum.EnemyNums.Ee_IceCracker:
		case Enum.EnemyNums.Ee_MissileS:
		case Enum.EnemyNums.Ee_MissileH:
		case Enum.EnemyNums.Ee_ShockWave:
		case Enum.EnemyNums.Ee_FlameDrop:
		case Enum.EnemyNums.Ee_BurnerE:
		case Enum.EnemyNums.Ee_Egg:
		case Enum.EnemyNums.Ee_KnifeS:
		case Enum.EnemyNums.Ee_KnifeFP:
		case Enum.EnemyNums.Ee_KnifeFD:
		case Enum.EnemyNums.Ee_SteelFP:
		case Enum.EnemyNums.Ee_Tire:
		case Enum.EnemyNums.Ee_Grenade:
		case Enum.EnemyNums.Ee_OeeB:
		case Enum.EnemyNums.Ee_SyobonShotS:
		case Enum.EnemyNums.Ee_LargeGrenade:
		case Enum.EnemyNums.Ee_WingWave:
		case Enum.EnemyNums.Ee_Spear:
		case Enum.EnemyNums.Ee_TowelS:
		case Enum.EnemyNums.Ee_BeanS:
			snapVertical = false;
			break;
		}
		bool snapHorizontal = true;
		switch (num) {
		case Enum.EnemyNums.Pe_RayShot:
		case Enum.EnemyNums.Pe_SpreadShot:
		case Enum.EnemyNums.Pe_LockonYoyo:
		case Enum.EnemyNums.Pe_BladeWave:
		case Enum.EnemyNums.Pe_MultiMolotov:
			snapHorizontal = false;
			break;
		}
		switch (num) {
		case Enum.EnemyNums.Ee_RayShot:
		case Enum.EnemyNums.Ee_FlameCannon:
		case Enum.EnemyNums.Ee_IceCracker:
		case Enum.EnemyNums.Ee_MissileS:
		case Enum.EnemyNums.Ee_MissileH:
		case Enum.EnemyNums.Ee_FlameDrop:
		case Enum.EnemyNums.Ee_BurnerE:
		case Enum.EnemyNums.Ee_Egg:
		case Enum.EnemyNums.Ee_KnifeS:
		case Enum.EnemyNums.Ee_KnifeFP:
		case Enum.EnemyNums.Ee_KnifeFD:
		case Enum.EnemyNums.Ee_SteelFP:
		case Enum.EnemyNums.Ee_LargeGrenade:
		case Enum.EnemyNums.Ee_WingWave:
		case Enum.EnemyNums.Ee_Spear:
		case Enum.EnemyNums.Ee_TowelS:
		case Enum.EnemyNums.Ee_BeanS:
			snapHorizontal = false;
			break;
		}
		// ladderSolid decides whether cells with bit 4096 block the body, and whether the 8192 and
		// ladder-top checks run. A player on a ladder passes through them unless its ladder time
		// is within -7..0; the listed kinds always pass through.
		bool ladderSolid = true;
		if ((int)num < 0 && jump == Enum.MyJumps.Ladder) {
			if (this.myMC[player].GetLadderTime() <= -8 || 0 < this.myMC[player].GetLadderTime()) {
				ladderSolid = false;
			}
		}
		if (num == Enum.EnemyNums.JienF || num == Enum.EnemyNums.SRight || num == Enum.EnemyNums.Boon || num == Enum.EnemyNums.Scarcinov || num == Enum.EnemyNums.Hosshu || num == Enum.EnemyNums.Mothler || num == Enum.EnemyNums.Bo_Oeebird || num == Enum.EnemyNums.Ee_SyobondamaBubble) {
			ladderSolid = false;
		}
		switch (num) {
		case Enum.EnemyNums.Pe_RayShot:
		case Enum.EnemyNums.Pe_SpreadShot:
		case Enum.EnemyNums.Pe_LockonYoyo:
		case Enum.EnemyNums.Pe_BladeWave:
		case Enum.EnemyNums.Ee_RayShot:
		case Enum.EnemyNums.Ee_FlameCannon:
		case Enum.EnemyNums.Ee_IceCracker:
		case Enum.EnemyNums.Ee_MissileS:
		case Enum.EnemyNums.Ee_MissileH:
		case Enum.EnemyNums.Ee_BurnerE:
		case Enum.EnemyNums.Ee_Egg:
		case Enum.EnemyNums.Ee_KnifeS:
		case Enum.EnemyNums.Ee_SyobondamaBubble:
		case Enum.EnemyNums.Ee_SyobonShotS:
		case Enum.EnemyNums.Ee_WingWave:
		case Enum.EnemyNums.Ee_Spear:
		case Enum.EnemyNums.Ee_TowelS:
		case Enum.EnemyNums.Ee_BeanS:
			ladderSolid = false;
			break;
		}
		// spikeKills and crushKills let damaging cells and crushing kill an enemy through
		// KillZako. They apply to kinds with value 32 or below and to the two named kinds; SSun
		// and Collins are excluded from spikes only.
		bool spikeKills = false;
		if ((int)num <= 32 && num != Enum.EnemyNums.SSun && num != Enum.EnemyNums.Collins) {
			spikeKills = true;
		}
		if (num == Enum.EnemyNums.Ee_Yutarou || num == Enum.EnemyNums.Ee_SyobondamaBubble) {
			spikeKills = true;
		}
		bool crushKills = false;
		if ((int)num <= 32) {
			crushKills = true;
		}
		if (num == Enum.EnemyNums.Ee_Yutarou || num == Enum.EnemyNums.Ee_SyobondamaBubble) {
			crushKills = true;
		}
		// hitTypes[field, offset, probe] is the surface kind at the probe's cell (offset 0), one
		// row up (1), one row down (2), one column right (3) or one column left (4). The other
		// arrays hold edge bits, ladder-top bits, and the water, ladder and sink probe results.
		Enum.BGHitTypes[,,] hitTypes = new Enum.BGHitTypes[fields.Length, 5, 4 * pointCount + 1];
		bool[,,] ladderTop = new bool[fields.Length, 2, pointCount];
		bool[,] waterHit = new bool[fields.Length, 3];
		bool[,] ladderHit = new bool[fields.Length, 3];
		bool[,] sinkHit = new bool[fields.Length, pointCount];
		int[,] sinkLevels = new int[fields.Length, pointCount];
		bool[,,] edgeHit = new bool[fields.Length, 4, 4 * pointCount + 1];
		bool[,] ladderCap = new bool[fields.Length, pointCount];
		for (int i = 0; i < fields.Length; i++) {
			int offsetX = 0;
			int offsetY = 0;
			int cellHit = 0;
			int hitMask = 0;
			// Edge bits 256, 512, 1024 and 2048 fill edgeHit slots 0 to 3. Slots 0 and 1 read the
			// old column and new row, slots 2 and 3 the new column and old row, for all probes of
			// all four sides.
			for (int side = 1; side < 5; side++) {
				offsetX = 0;
				offsetY = 0;
				switch (side) {
				case 1:
					hitMask = 256;
					break;
				case 2:
					hitMask = 512;
					break;
				case 3:
					hitMask = 1024;
					break;
				case 4:
					hitMask = 2048;
					break;
				}
				for (int k = 0; k < 4 * pointCount; k++) {
					switch ((side - 1) / 2) {
					case 0:
						cellHit = fields[i].GetFieldHit(curCellX[i, k] + offsetX, nextCellY[i, k] + offsetY);
						break;
					case 1:
						cellHit = fields[i].GetFieldHit(nextCellX[i, k] + offsetX, curCellY[i, k] + offsetY);
						break;
					}
					if ((cellHit & hitMask) != 0) {
						edgeHit[i, side - 1, k] = true;
					}
				}
			}
			// Bit 8192 under a floor probe sets ladderCap, which enables the one-row-up ladder-top
			// check further down.
			if (ladderSolid) {
				offsetX = 0;
				offsetY = 0;
				hitMask = 8192;
				for (int k = 0; k < pointCount; k++) {
					cellHit = fields[i].GetFieldHit(curCellX[i, k] + offsetX, nextCellY[i, k] + offsetY);
					if ((cellHit & hitMask) != 0) {
						ladderCap[i, k] = true;
					}
				}
			}
			// Classifies each probe's cell and its four neighbours. Floor and ceiling probes read
			// the old column and new row, and wall probes the new column and old row, so each axis
			// is tested with only its own movement. Each side tests its own solid bit: 1, 2, 4 or
			// 8.
			for (int offset = 0; offset < 5; offset++) {
				switch (offset) {
				case 0:
					offsetX = 0;
					offsetY = 0;
					break;
				case 1:
					offsetX = 0;
					offsetY = 1;
					break;
				case 2:
					offsetX = 0;
					offsetY = -1;
					break;
				case 3:
					offsetX = 1;
					offsetY = 0;
					break;
				case 4:
					offsetX = -1;
					offsetY = 0;
					break;
				}
				for (int k = 0; k < 4 * pointCount; k++) {
					switch (k / pointCount) {
					case 0:
						cellHit = fields[i].GetFieldHit(curCellX[i, k] + offsetX, nextCellY[i, k] + offsetY);
						hitMask = 1;
						break;
					case 1:
						cellHit = fields[i].GetFieldHit(curCellX[i, k] + offsetX, nextCellY[i, k] + offsetY);
						hitMask = 2;
						break;
					case 2:
						cellHit = fields[i].GetFieldHit(nextCellX[i, k] + offsetX, curCellY[i, k] + offsetY);
						hitMask = 4;
						break;
					case 3:
						cellHit = fields[i].GetFieldHit(nextCellX[i, k] + offsetX, curCellY[i, k] + offsetY);
						hitMask = 8;
						break;
					}
					// Cells with bit 4096 are skipped unless ladderSolid. A skipped neighbour also
					// clears the matching edge bit, so it cannot trigger an edge snap later.
					if ((cellHit & 4096) == 0 | ladderSolid) {
						// Slidem collides only with solid bits and never with slope cells.
						if (num == Enum.EnemyNums.Slidem) {
							if ((cellHit & hitMask) != 0) {
								hitTypes[i, offset, k] = Enum.BGHitTypes.Horizon;
							}
						} else if ((cellHit & hitMask) != 0) {
							hitTypes[i, offset, k] = Enum.BGHitTypes.Horizon;
						} else if ((cellHit & 240) == 16) {
							if (k / pointCount == 0 || slopeAllSides) {
								hitTypes[i, offset, k] = Enum.BGHitTypes.StrongUp;
							}
						} else if ((cellHit & 240) == 32) {
							if (k / pointCount == 0 || slopeAllSides) {
								hitTypes[i, offset, k] = Enum.BGHitTypes.StrongDown;
							}
						} else if ((cellHit & 240) == 48) {
							if (k / pointCount == 0 || slopeAllSides) {
								hitTypes[i, offset, k] = Enum.BGHitTypes.WeakUpLow;
							}
						} else if ((cellHit & 240) == 64) {
							if (k / pointCount == 0 || slopeAllSides) {
								hitTypes[i, offset, k] = Enum.BGHitTypes.WeakUpHigh;
							}
						} else if ((cellHit & 240) == 80) {
							if (k / pointCount == 0 || slopeAllSides) {
								hitTypes[i, offset, k] = Enum.BGHitTypes.WeakDownHigh;
							}
						} else if ((cellHit & 240) == 96 && (k / pointCount == 0 || slopeAllSides)) {
							hitTypes[i, offset, k] = Enum.BGHitTypes.WeakDownLow;
						}
					} else if (offset != 0 && edgeHit[i, offset - 1, k]) {
						edgeHit[i, offset - 1, k] = false;
					}
				}
			}
			// ladderTop level 0 is bit 4096 at the floor probe's own cell. Level 1 is the cell one
			// row up, checked only where ladderCap was found.
			if (ladderSolid) {
				for (int level = 0; level < 2; level++) {
					switch (level) {
					case 0:
						offsetX = 0;
						offsetY = 0;
						break;
					case 1:
						offsetX = 0;
						offsetY = 1;
						break;
					}
					for (int k = 0; k < pointCount; k++) {
						if (level == 0 || ladderCap[i, k]) {
							cellHit = fields[i].GetFieldHit(curCellX[i, k] + offsetX, nextCellY[i, k] + offsetY);
							hitMask = 4096;
							if ((cellHit & hitMask) != 0) {
								ladderTop[i, level, k] = true;
							}
						}
					}
				}
			}
			// Water uses bit 16384. Slot 2 is set from either probe at the current position, so it
			// means the body was already wet.
			offsetX = 0;
			offsetY = 0;
			cellHit = fields[i].GetFieldHit(nextCellX[i, 0] + offsetX, nextCellY[i, 0] + offsetY);
			hitMask = 16384;
			if ((cellHit & hitMask) != 0) {
				waterHit[i, 0] = true;
			}
			offsetX = 0;
			offsetY = 0;
			cellHit = fields[i].GetFieldHit(nextCellX[i, 4 * pointCount + 1] + offsetX, nextCellY[i, 4 * pointCount + 1] + offsetY);
			hitMask = 16384;
			if ((cellHit & hitMask) != 0) {
				waterHit[i, 1] = true;
			}
			offsetX = 0;
			offsetY = 0;
			cellHit = fields[i].GetFieldHit(curCellX[i, 0] + offsetX, curCellY[i, 0] + offsetY);
			hitMask = 16384;
			if ((cellHit & hitMask) != 0) {
				waterHit[i, 2] = true;
			}
			offsetX = 0;
			offsetY = 0;
			cellHit = fields[i].GetFieldHit(curCellX[i, 4 * pointCount + 1] + offsetX, curCellY[i, 4 * pointCount + 1] + offsetY);
			hitMask = 16384;
			if ((cellHit & hitMask) != 0) {
				waterHit[i, 2] = true;
			}
			// Ladder probes test bit 32768 at the three points around the left side's middle
			// height, all at the next position.
			offsetX = 0;
			offsetY = 0;
			cellHit = fields[i].GetFieldHit(nextCellX[i, 4 * pointCount + 2] + offsetX, nextCellY[i, 4 * pointCount + 2] + offsetY);
			hitMask = 32768;
			if ((cellHit & hitMask) != 0) {
				ladderHit[i, 0] = true;
			}
			offsetX = 0;
			offsetY = 0;
			cellHit = fields[i].GetFieldHit(nextCellX[i, 4 * pointCount + 3] + offsetX, nextCellY[i, 4 * pointCount + 3] + offsetY);
			hitMask = 32768;
			if ((cellHit & hitMask) != 0) {
				ladderHit[i, 1] = true;
			}
			offsetX = 0;
			offsetY = 0;
			cellHit = fields[i].GetFieldHit(nextCellX[i, 4 * pointCount + 4] + offsetX, nextCellY[i, 4 * pointCount + 4] + offsetY);
			hitMask = 32768;
			if ((cellHit & hitMask) != 0) {
				ladderHit[i, 2] = true;
			}
			// Bits 20–23 equal to 7 or 8 under a floor probe mark a sinking cell, with level 0 or
			// 1.
			offsetX = 0;
			offsetY = 0;
			for (int k = 0; k < pointCount; k++) {
				cellHit = fields[i].GetFieldHit(curCellX[i, k] + offsetX, nextCellY[i, k] + offsetY);
				if ((cellHit & 15728640) == 7340032) {
					sinkHit[i, k] = true;
					sinkLevels[i, k] = 0;
				} else if ((cellHit & 15728640) == 8388608) {
					sinkHit[i, k] = true;
					sinkLevels[i, k] = 1;
				}
			}
		}
		// Stage-boundary rules apply to the two player kinds only.
		if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
			float movedX = x + vx;
			float movedY = y + vy;
			// Fall-out below -24: if a death guard remains and the player is neither fall-guarded
			// nor joining, it is put back with its bottom probe at 0 and cvy 10.625. Fall guard
			// and invincibility are set and one guard is spent. Otherwise life drops to 0 and the
			// player dies by falling.
			if (movedY + pointY[0] < -24f) {
				if (Game_WarpJudge.pldeathgd[player] > 0 && !this.myMC[player].GetFallGuard() && !this.myMC[player].GetJoin()) {
					this.soundM.sePlay(Enum.SE.Bg_Spring, 0.075f * Title_ButtonCtrl.sevol);
					nextY = -pointY[0];
					cvy = 10.625f;
					this.ret_cvy = cvy;
					jump = Enum.MyJumps.Jump;
					this.ret_jump = jump;
					// These character and skill combinations are reset to no attack, with their
					// locks cleared, before the bounce.
					if ((Game_WarpJudge.plchara[player] == Enum.PlCharas.Giko && this.myMC[player].GetAttackNum() == Enum.MyAttackNums.Skill0) || (Game_WarpJudge.plchara[player] == Enum.PlCharas.Moraler && this.myMC[player].GetAttackNum() == Enum.MyAttackNums.Skill1) || (Game_WarpJudge.plchara[player] == Enum.PlCharas.Moraler && (this.myMC[player].GetAttackNum() == Enum.MyAttackNums.Skill2 || this.myMC[player].GetAttackNum() == Enum.MyAttackNums.Skill2_N))) {
						this.myMC[player].SetAttackNum(Enum.MyAttackNums.None);
						this.myMC[player].SetAttackTime(0);
						this.myMC[player].SetAttackWalkLock(false);
						this.myMC[player].SetAttackDualFallLock(false);
					}
					this.myMC[player].SetFallGuard(true);
					this.myMC[player].SetMutekiDamage_Fall();
					Game_WarpJudge.pldeathgd[player]--;
				} else {
					this.soundM.sePlay(Enum.SE.Pl_Lost, 0.075f * Title_ButtonCtrl.sevol);
					Game_WarpJudge.pllife[player] = 0;
					this.bgWJ.DrawGuage(player);
					jump = Enum.MyJumps.Jump;
					this.ret_jump = jump;
					this.myMC[player].SetAttackNum(Enum.MyAttackNums.None);
					this.myMC[player].SetAttackTime(0);
					this.myMC[player].SetDie(Enum.MyDies.Fall);
					cvx = 0f;
					this.ret_cvx = cvx;
				}
			}
			// Left stage edge at x 16: moving left past it puts the left-middle probe 1/128 left
			// of 16. The side is marked -1, which blocks field hits on both horizontal sides
			// later.
			if (movedX + pointX[2 * pointCount] <= 16f && vx <= 0f) {
				nearFields[2] = -1;
				hitFields[2] = -1;
				nextX = -pointX[2 * pointCount] + 16f - 0.0078125f;
			}
			// The right stage edge is the root width times 16, minus 16; the right-middle probe is
			// set exactly on it.
			if (this.flpFB.GetRootW() * 16 - 16f <= movedX + pointX[3 * pointCount] && vx >= 0f) {
				nearFields[3] = -1;
				hitFields[3] = -1;
				nextX = this.flpFB.GetRootW() * 16 - 16f - pointX[3 * pointCount];
			}
			// With vertical autoscroll, the fall-out test follows scrolly with a -40 threshold.
			// The ceiling-middle probe is clamped 240 above scrolly and marked as a -1 ceiling.
			if (Game_StageInit.autoscry != 0) {
				if (movedY + pointY[0] - Game_FieldScrl.scrolly < -40f) {
					if (Game_WarpJudge.pldeathgd[player] > 0 && !this.myMC[player].GetFallGuard() && !this.myMC[player].GetJoin()) {
						this.soundM.sePlay(Enum.SE.Bg_Spring, 0.075f * Title_ButtonCtrl.sevol);
						nextY = -pointY[0] + Game_FieldScrl.scrolly;
						cvy = 10.625f;
						this.ret_cvy = cvy;
						jump = Enum.MyJumps.Jump;
						this.ret_jump = jump;
						if ((Game_WarpJudge.plchara[player] == Enum.PlCharas.Giko && this.myMC[player].GetAttackNum() == Enum.MyAttackNums.Skill0) || (Game_WarpJudge.plchara[player] == Enum.PlCharas.Moraler && (this.myMC[player].GetAttackNum() == Enum.MyAttackNums.Skill2 || this.myMC[player].GetAttackNum() == Enum.MyAttackNums.Skill2_N))) {
							this.myMC[player].SetAttackNum(Enum.MyAttackNums.None);
							this.myMC[player].SetAttackTime(0);
							this.myMC[player].SetAttackWalkLock(false);
							this.myMC[player].SetAttackDualFallLock(false);
						}
						this.myMC[player].SetFallGuard(true);
						this.myMC[player].SetMutekiDamage_Fall();
						Game_WarpJudge.pldeathgd[player]--;
					} else {
						this.soundM.sePlay(Enum.SE.Pl_Lost, 0.075f * Title_ButtonCtrl.sevol);
						Game_WarpJudge.pllife[player] = 0;
						this.bgWJ.DrawGuage(player);
						jump = Enum.MyJumps.Jump;
						this.ret_jump = jump;
						this.myMC[player].SetAttackNum(Enum.MyAttackNums.None);
						this.myMC[player].SetAttackTime(0);
						this.myMC[player].SetDie(Enum.MyDies.Fall);
						cvx = 0f;
						this.ret_cvx = cvx;
					}
				}
				if (movedY + pointY[pointCount] - Game_FieldScrl.scrolly >= 240f && vy >= 0f) {
					nearFields[1] = -1;
					hitFields[1] = -1;
					nextY = 240f - pointY[pointCount] + Game_FieldScrl.scrolly;
				}
			} else if (this.myMC[0].GetEnabled(true) && this.myMC[1].GetEnabled(true) && Game_FieldScrl.leader != player && this.flpFB.GetRootH() > 27) {
				if (movedY + pointY[0] - Game_FieldScrl.scrolly <= -80f || (320f <= movedY + pointY[pointCount] - Game_FieldScrl.scrolly && this.flpFB.GetRootH() * 16 - 16f > movedY + pointY[pointCount])) {
					this.myMC[player].SetTime(-2);
				}
			}
			// Horizontal autoscroll clamps the side probes to scrollx and scrollx + 400.
			// Otherwise, on a root wider than 37 columns, a non-leader beyond -80 or 480 of
			// scrollx gets SetTime(-2).
			if (Game_StageInit.autoscrx != 0) {
				if (movedX + pointX[2 * pointCount] - Game_FieldScrl.scrollx <= 0f && vx <= 0f) {
					nearFields[2] = -1;
					hitFields[2] = -1;
					nextX = -pointX[2 * pointCount] + Game_FieldScrl.scrollx - 0.0078125f;
				}
				if (400f <= movedX + pointX[3 * pointCount] - Game_FieldScrl.scrollx && vx >= 0f) {
					nearFields[3] = -1;
					hitFields[3] = -1;
					nextX = 400f - pointX[3 * pointCount] + Game_FieldScrl.scrollx;
				}
			} else if (this.myMC[0].GetEnabled(true) && this.myMC[1].GetEnabled(true) && Game_FieldScrl.leader != player && this.flpFB.GetRootW() > 37) {
				if (movedX + pointX[2 * pointCount] - Game_FieldScrl.scrollx <= -80f || 480f <= movedX + pointX[3 * pointCount] - Game_FieldScrl.scrollx) {
					this.myMC[player].SetTime(-2);
				}
			}
		}
		// Second pass: per field, find the nearest floor, ceiling and walls from the classified
		// probes. Unlike the first pass, cur positions here also add the field's own velocity when
		// the body is jumping or the field is not the ridden one.
		for (int i = 0; i < fields.Length; i++) {
			float fieldVecX = fields[i].GetVecX();
			float fieldVecY = fields[i].GetVecY();
			float fieldPosX = fields[i].GetPosX();
			float fieldPosY = fields[i].GetPosY();
			float prevFieldX = fieldPosX;
			float prevFieldY = fieldPosY;
			float movedX = x + vx;
			float movedY = y + vy;
			float curX = x;
			float curY = y;
			if (!borningflag) {
				if (jump == Enum.MyJumps.Jump) {
					prevFieldX -= fieldVecX;
					prevFieldY -= fieldVecY;
					curX += fieldVecX;
					curY += fieldVecY;
				} else if (fields[i].gameObject != layer) {
					prevFieldX -= fieldVecX;
					prevFieldY -= fieldVecY;
					curX -= layerVecX;
					curX += fieldVecX;
					curY -= layerVecY;
					curY += fieldVecY;
				}
			}
			// Standing search: probes are tried in order, and the first one that yields a floor
			// wins. For each probe the cell one row up, the same cell, then one row down are
			// checked. A surface is accepted only when it fits the current bevel and walking
			// direction, so a standing body follows slope changes by up to one cell.
			if (jump == Enum.MyJumps.Stand) {
				for (int k = 0; k < pointCount; k++) {
					// cellTop is the lower 16-multiple of the probe's next y within the field;
					// subX is the probe's old x within its cell. For example, local x 37 gives
					// subX 5. A StrongUp surface in that cell is then at cellTop + 6, and a
					// WeakUpLow one at cellTop + 5/2 + 1 = cellTop + 3.
					int cellTop = Mathf.FloorToInt(movedY + pointY[k] - fieldPosY) / 16 * 16;
					int subX = Mathf.FloorToInt(curX + pointX[k] - prevFieldX) % 16;
					// Slopes are only taken at the middle probe; end and inner probes find flat
					// surfaces only.
					if (k == 0) {
						Enum.BGHitTypes below = hitTypes[i, 1, k];
						if (below == Enum.BGHitTypes.StrongUp && (bevel == Enum.MyBevels.Horizon || bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.WeakUp)) {
							floorY[i] = cellTop + 16 + subX + 1 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.StrongUp;
						}
						if (below == Enum.BGHitTypes.StrongDown && (bevel == Enum.MyBevels.Horizon || bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakDown)) {
							floorY[i] = cellTop + 16 + 16 - subX + fieldPosY;
							floorBevel[i] = Enum.MyBevels.StrongDown;
						}
						if (below == Enum.BGHitTypes.WeakUpLow && (bevel == Enum.MyBevels.Horizon || bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.WeakUp)) {
							floorY[i] = cellTop + 16 + subX / 2 + 1 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakUp;
						}
						// The high halves of weak slopes are entered from the row below only when
						// the body is already on that slope or is spawning.
						if (below == Enum.BGHitTypes.WeakUpHigh && (borningflag || bevel == Enum.MyBevels.WeakUp)) {
							floorY[i] = cellTop + 16 + subX / 2 + 9 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakUp;
						}
						if (below == Enum.BGHitTypes.WeakDownHigh && (borningflag || bevel == Enum.MyBevels.WeakDown)) {
							floorY[i] = cellTop + 16 + 16 - subX / 2 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakDown;
						}
						if (below == Enum.BGHitTypes.WeakDownLow && (bevel == Enum.MyBevels.Horizon || bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakDown)) {
							floorY[i] = cellTop + 16 + 8 - subX / 2 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakDown;
						}
					}
					// A floor above y - 64 means one was found; the probe index is kept for
					// snapping and the search stops.
					if (floorY[i] > y - 64f) {
						floorPoint[i] = k;
						break;
					}
					Enum.BGHitTypes here = hitTypes[i, 0, k];
					// A flat cell at the probe's own row counts while standing only when the body
					// moves toward the high end of its current slope. For StrongUp, whose surface
					// rises with subX, that means moving right.
					if (here == Enum.BGHitTypes.Horizon && ((movedX <= curX && (bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakDown)) || (movedX >= curX && (bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.WeakUp)))) {
						floorY[i] = cellTop + 16 + fieldPosY;
						floorBevel[i] = Enum.MyBevels.Horizon;
					}
					if (k == 0) {
						if (here == Enum.BGHitTypes.StrongUp && ((movedX <= curX && (bevel == Enum.MyBevels.Horizon || bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakDown)) || (movedX >= curX && (bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakDown)))) {
							floorY[i] = cellTop + subX + 1 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.StrongUp;
						}
						if (here == Enum.BGHitTypes.StrongDown && ((movedX <= curX && (bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakUp)) || (movedX >= curX && (bevel == Enum.MyBevels.Horizon || bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakUp)))) {
							floorY[i] = cellTop + 16 - subX + fieldPosY;
							floorBevel[i] = Enum.MyBevels.StrongDown;
						}
						if (here == Enum.BGHitTypes.WeakUpLow && ((movedX <= curX && bevel == Enum.MyBevels.WeakUp) || (movedX >= curX && (bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakUp || bevel == Enum.MyBevels.WeakDown)))) {
							floorY[i] = cellTop + subX / 2 + 1 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakUp;
						}
						if (here == Enum.BGHitTypes.WeakUpHigh && ((movedX <= curX && (bevel == Enum.MyBevels.Horizon || bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakUp || bevel == Enum.MyBevels.WeakDown)) || (movedX >= curX && bevel == Enum.MyBevels.WeakUp))) {
							floorY[i] = cellTop + subX / 2 + 9 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakUp;
						}
						if (here == Enum.BGHitTypes.WeakDownHigh && ((movedX <= curX && bevel == Enum.MyBevels.WeakDown) || (movedX >= curX && (bevel == Enum.MyBevels.Horizon || bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.WeakUp || bevel == Enum.MyBevels.WeakDown)))) {
							floorY[i] = cellTop + 16 - subX / 2 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakDown;
						}
						if (here == Enum.BGHitTypes.WeakDownLow && ((movedX <= curX && (bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.WeakUp || bevel == Enum.MyBevels.WeakDown)) || (movedX >= curX && bevel == Enum.MyBevels.WeakDown))) {
							floorY[i] = cellTop + 8 - subX / 2 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakDown;
						}
					}
					if (floorY[i] > y - 64f) {
						floorPoint[i] = k;
						break;
					}
					// The row below gives a flat floor at its top when the body moves toward the
					// low end of its slope, and the matching slopes continue downhill.
					Enum.BGHitTypes above = hitTypes[i, 2, k];
					if (above == Enum.BGHitTypes.Horizon && ((movedX <= curX && (bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.WeakUp)) || (movedX >= curX && (bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakDown)))) {
						floorY[i] = cellTop + fieldPosY;
						floorBevel[i] = Enum.MyBevels.Horizon;
					}
					if (k == 0) {
						if (above == Enum.BGHitTypes.StrongUp && movedX <= curX && (bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.WeakUp)) {
							floorY[i] = cellTop - 16 + subX + 1 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.StrongUp;
						}
						if (above == Enum.BGHitTypes.StrongDown && movedX >= curX && (bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakDown)) {
							floorY[i] = cellTop - subX + fieldPosY;
							floorBevel[i] = Enum.MyBevels.StrongDown;
						}
						if (above == Enum.BGHitTypes.WeakUpLow && movedX <= curX && bevel == Enum.MyBevels.WeakUp) {
							floorY[i] = cellTop - 16 + subX / 2 + 1 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakUp;
						}
						if (above == Enum.BGHitTypes.WeakUpHigh && movedX <= curX && (bevel == Enum.MyBevels.StrongUp || bevel == Enum.MyBevels.WeakUp)) {
							floorY[i] = cellTop - 16 + subX / 2 + 9 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakUp;
						}
						if (above == Enum.BGHitTypes.WeakDownHigh && movedX >= curX && (bevel == Enum.MyBevels.StrongDown || bevel == Enum.MyBevels.WeakDown)) {
							floorY[i] = cellTop - subX / 2 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakDown;
						}
						if (above == Enum.BGHitTypes.WeakDownLow && movedX >= curX && bevel == Enum.MyBevels.WeakDown) {
							floorY[i] = cellTop - 16 + 8 - subX / 2 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakDown;
						}
					}
					if (floorY[i] > y - 64f) {
						floorPoint[i] = k;
						break;
					}
				}
			}
			// With no floor yet, a probe whose cell has ladderCap and a ladder-top bit one row up
			// may land on that upper cell. This only happens through CrossesSurface, so a body far
			// below the surface is not snapped up onto it.
			if (floorY[i] <= y - 64f) {
				for (int k = 0; k < pointCount; k++) {
					if (ladderCap[i, k] && ladderTop[i, 1, k]) {
						int cellTop = Mathf.FloorToInt(movedY + pointY[k] - fieldPosY) / 16 * 16;
						int subX = Mathf.FloorToInt(curX + pointX[k] - prevFieldX) % 16;
						float depthNext = movedY + pointY[k] - fieldPosY - cellTop;
						float depthCur = curY + pointY[k] - prevFieldY - cellTop;
						Enum.BGHitTypes below = hitTypes[i, 1, k];
						// A flat candidate from a non-middle probe counts only when the middle
						// probe sees nothing, so a slope under the middle wins over flat ends.
						// With snapHorizontal set, it also needs the same-slot ceiling probe to be
						// clear.
						if (below == Enum.BGHitTypes.Horizon && (k == 0 || hitTypes[i, 1, 0] == Enum.BGHitTypes.None) && (!snapHorizontal || hitTypes[i, 1, k + pointCount] == Enum.BGHitTypes.None) && CrossesSurface(depthNext, depthCur, 32, 8)) {
							floorY[i] = cellTop + 16 + 16 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.Horizon;
						}
						if (k == 0) {
							if (below == Enum.BGHitTypes.StrongUp && CrossesSurface(depthNext, depthCur, 16 + subX + 1, 12)) {
								floorY[i] = cellTop + 16 + subX + 1 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.StrongUp;
							}
							if (below == Enum.BGHitTypes.StrongDown && CrossesSurface(depthNext, depthCur, 32 - subX, 12)) {
								floorY[i] = cellTop + 16 + 16 - subX + fieldPosY;
								floorBevel[i] = Enum.MyBevels.StrongDown;
							}
							if (below == Enum.BGHitTypes.WeakUpLow && CrossesSurface(depthNext, depthCur, 16 + subX / 2 + 1, 10)) {
								floorY[i] = cellTop + 16 + subX / 2 + 1 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakUp;
							}
							if (below == Enum.BGHitTypes.WeakUpHigh && CrossesSurface(depthNext, depthCur, 16 + subX / 2 + 9, 10)) {
								floorY[i] = cellTop + 16 + subX / 2 + 9 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakUp;
							}
							if (below == Enum.BGHitTypes.WeakDownHigh && CrossesSurface(depthNext, depthCur, 32 - subX / 2, 10)) {
								floorY[i] = cellTop + 16 + 16 - subX / 2 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakDown;
							}
							if (below == Enum.BGHitTypes.WeakDownLow && CrossesSurface(depthNext, depthCur, 24 - subX / 2, 10)) {
								floorY[i] = cellTop + 16 + 8 - subX / 2 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakDown;
							}
						}
					}
					if (floorY[i] > y - 64f) {
						floorPoint[i] = k;
						break;
					}
				}
			}
			// General floor search, with three cases per probe. An edge bit at the middle probe,
			// outside a ladder top, snaps onto the slope one row up with no depth test. A
			// ladder-top cell needs CrossesSurface. Any other cell takes flat surfaces directly
			// and takes slopes only when the probe's next depth is under the slope line.
			if (floorY[i] <= y - 64f) {
				for (int k = 0; k < pointCount; k++) {
					int cellTop = Mathf.FloorToInt(movedY + pointY[k] - fieldPosY) / 16 * 16;
					int subX = Mathf.FloorToInt(curX + pointX[k] - prevFieldX) % 16;
					float depthNext = movedY + pointY[k] - fieldPosY - cellTop;
					float depthCur = curY + pointY[k] - prevFieldY - cellTop;
					if (edgeHit[i, 0, k] && !ladderTop[i, 1, k] && k == 0) {
						Enum.BGHitTypes below = hitTypes[i, 1, k];
						if (below == Enum.BGHitTypes.StrongUp) {
							floorY[i] = cellTop + 16 + subX + 1 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.StrongUp;
						}
						if (below == Enum.BGHitTypes.StrongDown) {
							floorY[i] = cellTop + 16 + 16 - subX + fieldPosY;
							floorBevel[i] = Enum.MyBevels.StrongDown;
						}
						if (below == Enum.BGHitTypes.WeakUpLow) {
							floorY[i] = cellTop + 16 + subX / 2 + 1 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakUp;
						}
						if (below == Enum.BGHitTypes.WeakUpHigh) {
							floorY[i] = cellTop + 16 + subX / 2 + 9 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakUp;
						}
						if (below == Enum.BGHitTypes.WeakDownHigh) {
							floorY[i] = cellTop + 16 + 16 - subX / 2 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakDown;
						}
						if (below == Enum.BGHitTypes.WeakDownLow) {
							floorY[i] = cellTop + 16 + 8 - subX / 2 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.WeakDown;
						}
					} else if (ladderTop[i, 0, k]) {
						Enum.BGHitTypes here = hitTypes[i, 0, k];
						if (here == Enum.BGHitTypes.Horizon && (k == 0 || hitTypes[i, 0, 0] == Enum.BGHitTypes.None) && (!snapHorizontal || hitTypes[i, 0, k + pointCount] == Enum.BGHitTypes.None) && CrossesSurface(depthNext, depthCur, 16, 8)) {
							floorY[i] = cellTop + 16 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.Horizon;
						}
						if (k == 0) {
							if (here == Enum.BGHitTypes.StrongUp && CrossesSurface(depthNext, depthCur, subX + 1, 12)) {
								floorY[i] = cellTop + subX + 1 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.StrongUp;
							}
							if (here == Enum.BGHitTypes.StrongDown && CrossesSurface(depthNext, depthCur, 16 - subX, 12)) {
								floorY[i] = cellTop + 16 - subX + fieldPosY;
								floorBevel[i] = Enum.MyBevels.StrongDown;
							}
							if (here == Enum.BGHitTypes.WeakUpLow && CrossesSurface(depthNext, depthCur, subX / 2 + 1, 10)) {
								floorY[i] = cellTop + subX / 2 + 1 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakUp;
							}
							if (here == Enum.BGHitTypes.WeakUpHigh && CrossesSurface(depthNext, depthCur, subX / 2 + 9, 10)) {
								floorY[i] = cellTop + subX / 2 + 9 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakUp;
							}
							if (here == Enum.BGHitTypes.WeakDownHigh && CrossesSurface(depthNext, depthCur, 16 - subX / 2, 10)) {
								floorY[i] = cellTop + 16 - subX / 2 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakDown;
							}
							if (here == Enum.BGHitTypes.WeakDownLow && CrossesSurface(depthNext, depthCur, 8 - subX / 2, 10)) {
								floorY[i] = cellTop + 8 - subX / 2 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakDown;
							}
						}
					} else {
						Enum.BGHitTypes here = hitTypes[i, 0, k];
						if (here == Enum.BGHitTypes.Horizon && (k == 0 || hitTypes[i, 0, 0] == Enum.BGHitTypes.None) && (!snapHorizontal || hitTypes[i, 0, k + pointCount] == Enum.BGHitTypes.None)) {
							floorY[i] = cellTop + 16 + fieldPosY;
							floorBevel[i] = Enum.MyBevels.Horizon;
						}
						if (k == 0) {
							// Example with subX 5 on StrongUp: the surface is at 6 within the
							// cell. A probe at depth 4 lands at cellTop + 6, while one at depth 9
							// is above the slope and passes.
							if (here == Enum.BGHitTypes.StrongUp && depthNext < subX + 1) {
								floorY[i] = cellTop + subX + 1 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.StrongUp;
							}
							if (here == Enum.BGHitTypes.StrongDown && depthNext < 16 - subX) {
								floorY[i] = cellTop + 16 - subX + fieldPosY;
								floorBevel[i] = Enum.MyBevels.StrongDown;
							}
							if (here == Enum.BGHitTypes.WeakUpLow && depthNext < subX / 2 + 1) {
								floorY[i] = cellTop + subX / 2 + 1 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakUp;
							}
							if (here == Enum.BGHitTypes.WeakUpHigh && depthNext < subX / 2 + 9) {
								floorY[i] = cellTop + subX / 2 + 9 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakUp;
							}
							if (here == Enum.BGHitTypes.WeakDownHigh && depthNext < 16 - subX / 2) {
								floorY[i] = cellTop + 16 - subX / 2 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakDown;
							}
							if (here == Enum.BGHitTypes.WeakDownLow && depthNext < 8 - subX / 2) {
								floorY[i] = cellTop + 8 - subX / 2 + fieldPosY;
								floorBevel[i] = Enum.MyBevels.WeakDown;
							}
						}
					}
					if (floorY[i] > y - 64f) {
						floorPoint[i] = k;
						break;
					}
				}
			}
			// Ceiling search over side-1 probes: a solid cell gives a ceiling at its lower edge.
			// The middle probe is skipped when its edge bit 512 is set, and the floor's
			// middle-priority and snapHorizontal rules apply.
			for (int k = pointCount; k < 2 * pointCount; k++) {
				if (!edgeHit[i, 1, k] || k != pointCount) {
					if (hitTypes[i, 0, k] == Enum.BGHitTypes.Horizon && (k == pointCount || hitTypes[i, 0, pointCount] == Enum.BGHitTypes.None) && (!snapHorizontal || hitTypes[i, 0, k - pointCount] == Enum.BGHitTypes.None)) {
						ceilY[i] = Mathf.FloorToInt(movedY + pointY[k] - fieldPosY) / 16 * 16 + fieldPosY;
					}
				}
				if (ceilY[i] < y + 64f) {
					ceilPoint[i] = k;
					break;
				}
			}
			// Left wall search over side-2 probes: a solid cell gives a wall at its right edge,
			// and slot 2pc+1 is skipped while standing on a slope. At the middle probe, an edge
			// bit moves the test one column right to its down-slopes. Otherwise down-slopes in the
			// cell itself act as walls at a height-dependent x.
			for (int k = 2 * pointCount; k < 3 * pointCount; k++) {
				if (jump != Enum.MyJumps.Stand || bevel == Enum.MyBevels.Horizon || k != 2 * pointCount + 1) {
					int cellLeft = Mathf.FloorToInt(movedX + pointX[k] - fieldPosX) / 16 * 16;
					// subY is the probe's old y within its cell. For example, subY 5 on StrongDown
					// puts the wall at cellLeft + 11, and on WeakDownHigh at cellLeft + min(22,
					// 16) = cellLeft + 16.
					int subY = Mathf.FloorToInt(curY + pointY[k] - prevFieldY) % 16;
					float depthX = movedX + pointX[k] - fieldPosX - cellLeft;
					if (edgeHit[i, 2, k] && k == 2 * pointCount) {
						if (hitTypes[i, 3, k] == Enum.BGHitTypes.StrongDown) {
							leftX[i] = cellLeft + 16 + 16 - subY + fieldPosX;
						}
						if (hitTypes[i, 3, k] == Enum.BGHitTypes.WeakDownHigh) {
							leftX[i] = cellLeft + 16 + Mathf.Min(32 - subY * 2, 16) + fieldPosX;
						}
						if (hitTypes[i, 3, k] == Enum.BGHitTypes.WeakDownLow) {
							leftX[i] = cellLeft + 16 + 16 - subY * 2 + fieldPosX;
						}
					} else {
						if (hitTypes[i, 0, k] == Enum.BGHitTypes.Horizon && (k == 2 * pointCount || hitTypes[i, 0, 2 * pointCount] == Enum.BGHitTypes.None) && (!snapVertical || hitTypes[i, 0, k + pointCount] == Enum.BGHitTypes.None)) {
							leftX[i] = cellLeft + 16 + fieldPosX;
						}
						if (k == 2 * pointCount) {
							if (hitTypes[i, 0, k] == Enum.BGHitTypes.StrongDown && depthX < 16 - subY) {
								leftX[i] = cellLeft + 16 - subY + fieldPosX;
							}
							if (hitTypes[i, 0, k] == Enum.BGHitTypes.WeakDownHigh && depthX < Mathf.Min(32 - subY * 2, 16)) {
								leftX[i] = cellLeft + Mathf.Min(32 - subY * 2, 16) + fieldPosX;
							}
							if (hitTypes[i, 0, k] == Enum.BGHitTypes.WeakDownLow && depthX < 16 - subY * 2) {
								leftX[i] = cellLeft + 16 - subY * 2 + fieldPosX;
							}
						}
					}
					if (leftX[i] > x - 64f) {
						leftPoint[i] = k;
						break;
					}
				}
			}
			// Right wall search mirrors the left one. Solid cells give a wall at their left edge,
			// up-slopes give cellLeft + subY or the weak variants, and an edge bit at the middle
			// probe looks one column left.
			for (int k = 3 * pointCount; k < 4 * pointCount; k++) {
				if (jump != Enum.MyJumps.Stand || bevel == Enum.MyBevels.Horizon || k != 3 * pointCount + 1) {
					int cellLeft = Mathf.FloorToInt(movedX + pointX[k] - fieldPosX) / 16 * 16;
					int subY = Mathf.FloorToInt(curY + pointY[k] - prevFieldY) % 16;
					float depthX = movedX + pointX[k] - fieldPosX - cellLeft;
					if (edgeHit[i, 3, k] && k == 3 * pointCount) {
						if (hitTypes[i, 4, k] == Enum.BGHitTypes.StrongUp) {
							rightX[i] = cellLeft - 16 + subY + fieldPosX;
						}
						if (hitTypes[i, 4, k] == Enum.BGHitTypes.WeakUpLow) {
							rightX[i] = cellLeft - 16 + subY * 2 + fieldPosX;
						}
						if (hitTypes[i, 4, k] == Enum.BGHitTypes.WeakUpHigh) {
							rightX[i] = cellLeft - 16 + Mathf.Max(subY * 2 - 16, 0) + fieldPosX;
						}
					} else {
						if (hitTypes[i, 0, k] == Enum.BGHitTypes.Horizon && (k == 3 * pointCount || hitTypes[i, 0, 3 * pointCount] == Enum.BGHitTypes.None) && (!snapVertical || hitTypes[i, 0, k - pointCount] == Enum.BGHitTypes.None)) {
							rightX[i] = cellLeft + fieldPosX;
						}
						if (k == 3 * pointCount) {
							if (hitTypes[i, 0, k] == Enum.BGHitTypes.StrongUp && depthX > subY) {
								rightX[i] = cellLeft + subY + fieldPosX;
							}
							if (hitTypes[i, 0, k] == Enum.BGHitTypes.WeakUpLow && depthX > subY * 2) {
								rightX[i] = cellLeft + subY * 2 + fieldPosX;
							}
							if (hitTypes[i, 0, k] == Enum.BGHitTypes.WeakUpHigh && depthX > Mathf.Max(subY * 2 - 16, 0)) {
								rightX[i] = cellLeft + Mathf.Max(subY * 2 - 16, 0) + fieldPosX;
							}
						}
					}
					if (rightX[i] < x + 64f) {
						rightPoint[i] = k;
						break;
					}
				}
			}
			// Sinking cells give a floor only when nothing else did. The floor sits at the lower
			// of the probe's old height and the top of its next cell, so the body can settle into
			// the cell but is not lifted.
			if (floorY[i] <= y - 64f) {
				for (int k = 0; k < pointCount; k++) {
					if (sinkHit[i, k]) {
						floorY[i] = Mathf.Min(curY + pointY[k] - prevFieldY, Mathf.FloorToInt(movedY + pointY[k] - fieldPosY) / 16 * 16 + 16) + fieldPosY;
						floorBevel[i] = Enum.MyBevels.Horizon;
						if (floorY[i] > y - 64f) {
							floorPoint[i] = k;
							break;
						}
					}
				}
			}
		}
		// An axis keeps the raw x+vx or y+vy unless a boundary clamp marked one of its sides with
		// -1.
		if (hitFields[2] == -2 && hitFields[3] == -2) {
			nextX = x + vx;
		}
		if (hitFields[0] == -2 && hitFields[1] == -2) {
			nextY = y + vy;
		}
		// Resolve pass: the highest floor, lowest ceiling, rightmost left wall and leftmost right
		// wall win, and the first field holding each extreme is recorded. A floor and a ceiling
		// can only both be taken from one field, and likewise the two walls; a -1 boundary mark
		// blocks the opposite side.
		for (int i = 0; i < fields.Length; i++) {
			int cellHit = 0;
			int hitMask = 0;
			float fieldVecX = fields[i].GetVecX();
			float fieldVecY = fields[i].GetVecY();
			float fieldPosX = fields[i].GetPosX();
			float fieldPosY = fields[i].GetPosY();
			float goalX = nextX;
			float goalY = nextY;
			float curX = x;
			float curY = y;
			// slopeY projects the old height along the slope by the horizontal step, so walking
			// along a slope is not read as moving into it. For example, on StrongUp moving 2 right
			// gives slopeY = curY + 2; on WeakUp it gives curY + 1.
			float slopeY = curY;
			if (!borningflag) {
				if (jump == Enum.MyJumps.Jump) {
					curX += fieldVecX;
					curY += fieldVecY;
					slopeY = curY;
					switch (floorBevel[i]) {
					case Enum.MyBevels.StrongUp:
						slopeY += goalX - curX;
						break;
					case Enum.MyBevels.StrongDown:
						slopeY -= goalX - curX;
						break;
					case Enum.MyBevels.WeakUp:
						slopeY += (goalX - curX) / 2f;
						break;
					case Enum.MyBevels.WeakDown:
						slopeY -= (goalX - curX) / 2f;
						break;
					}
				} else if (fields[i].gameObject != layer) {
					curX -= layerVecX;
					curX += fieldVecX;
					curY -= layerVecY;
					curY += fieldVecY;
					slopeY = curY;
					switch (floorBevel[i]) {
					case Enum.MyBevels.StrongUp:
						slopeY += goalX - curX;
						break;
					case Enum.MyBevels.StrongDown:
						slopeY -= goalX - curX;
						break;
					case Enum.MyBevels.WeakUp:
						slopeY += (goalX - curX) / 2f;
						break;
					case Enum.MyBevels.WeakDown:
						slopeY -= (goalX - curX) / 2f;
						break;
					}
				}
			}
			// nearFields keeps the extreme surface even when the body is moving away from it; only
			// the crush checks at the end use it.
			if (Mathf.Max(floorY) > y - 64f && Mathf.Max(floorY) == floorY[i] && nearFields[0] == -2) {
				nearFields[0] = i;
			}
			// Taking a floor requires moving down relative to slopeY. The snap puts the chosen
			// probe 1/128 below the surface line, so it still reads the landed cell. Without
			// snapVertical the snap happens only when the body moves strictly below slopeY.
			if ((hitFields[1] == -2 || hitFields[1] == i) && Mathf.Max(floorY) > y - 64f && Mathf.Max(floorY) == floorY[i] && goalY <= slopeY && hitFields[0] < 0) {
				hitFields[0] = i;
				if (snapVertical || goalY < slopeY) {
					nextY = floorY[i] - pointY[floorPoint[i]] - 0.0078125f;
				}
				// floorRow is the row just under the surface (floorY - 1); its cell bits decide
				// landBevel and any floor effect.
				int floorCol = curCellX[i, floorPoint[i]];
				int floorRow = Mathf.FloorToInt((floorY[i] - 1f - fieldPosY) / 16f);
				if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
					fields[i].SetFieldRide(floorCol, floorRow, true);
				}
				cellHit = fields[i].GetFieldHit(floorCol, floorRow);
				hitMask = 240;
				// WeakUpLow and WeakUpHigh cells both give WeakUp, and the two down variants both
				// give WeakDown.
				switch (cellHit & hitMask) {
				case 0:
					landBevel = Enum.MyBevels.Horizon;
					break;
				case 16:
					landBevel = Enum.MyBevels.StrongUp;
					break;
				case 32:
					landBevel = Enum.MyBevels.StrongDown;
					break;
				case 48:
					landBevel = Enum.MyBevels.WeakUp;
					break;
				case 64:
					landBevel = Enum.MyBevels.WeakUp;
					break;
				case 80:
					landBevel = Enum.MyBevels.WeakDown;
					break;
				case 96:
					landBevel = Enum.MyBevels.WeakDown;
					break;
				}
				hitMask = 15728640;
				// The floor is held by an end probe rather than the middle: slot 1 gives cliffDir
				// +1 and slot 2 gives -1.
				if (floorPoint[i] == 1) {
					cliffDir = 1;
				} else if (floorPoint[i] == 2) {
					cliffDir = -1;
				}
				// Bits 20–23 of the landed cell select an effect. Values 1 and 2 damage players
				// for 60 or 1200 with an upward knock flag, or kill enemies that have spikeKills.
				// This happens only when the body moves strictly into the floor.
				if ((cellHit & hitMask) == 1048576 && goalY < slopeY) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
						if (this.myMC[player].GetDie() == Enum.MyDies.None) {
							this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Front, 60, 1, false);
							// DamagePlayer sets ret_cvy to exactly 100 when it applied a knock, so
							// this test records the field for the knockback step after landing.
							if (this.ret_cvy == 100f) {
								knockField = i;
							}
						}
					} else if (!this.enEC.GetDie() && spikeKills) {
						this.KillZako();
					}
				} else if ((cellHit & hitMask) == 2097152 && goalY < slopeY) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
						if (this.myMC[player].GetDie() == Enum.MyDies.None) {
							this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Front, 1200, 1, false);
							if (this.ret_cvy == 100f) {
								knockField = i;
							}
						}
					} else if (!this.enEC.GetDie() && spikeKills) {
						this.KillZako();
					}
				} else if ((cellHit & hitMask) == 3145728) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__ || this.enEC.GetHitBevel()) {
						conveyorField = i;
						conveyorSpeed = -1;
					}
				} else if ((cellHit & hitMask) == 4194304) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__ || this.enEC.GetHitBevel()) {
						conveyorField = i;
						conveyorSpeed = -2;
					}
				} else if ((cellHit & hitMask) == 5242880) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__ || this.enEC.GetHitBevel()) {
						conveyorField = i;
						conveyorSpeed = 1;
					}
				} else if ((cellHit & hitMask) == 6291456) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__ || this.enEC.GetHitBevel()) {
						conveyorField = i;
						conveyorSpeed = 2;
					}
				} else if ((cellHit & hitMask) == 9437184) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__ || this.enEC.GetHitBevel()) {
						springField = i;
						springPower = 0;
						fields[i].AddOnceChangeChip(new int[] { 1, floorCol, floorRow, 31 });
						fields[i].AddOnceChangeChip(new int[] { 2, floorCol, floorRow, 31 });
						fields[i].AddOnceChangeChip(new int[] { 3, floorCol, floorRow, 31 });
						fields[i].AddOnceChangeChip(new int[] { 4, floorCol, floorRow, 31 });
						fields[i].AddOnceChangeChip(new int[] { 5, floorCol, floorRow, 32 });
						fields[i].AddOnceChangeChip(new int[] { 6, floorCol, floorRow, 32 });
						fields[i].AddOnceChangeChip(new int[] { 7, floorCol, floorRow, 32 });
						fields[i].AddOnceChangeChip(new int[] { 8, floorCol, floorRow, 32 });
						fields[i].AddOnceChangeChip(new int[] { 9, floorCol, floorRow, 33 });
						fields[i].AddOnceChangeChip(new int[] { 10, floorCol, floorRow, 33 });
						fields[i].AddOnceChangeChip(new int[] { 11, floorCol, floorRow, 33 });
						fields[i].AddOnceChangeChip(new int[] { 12, floorCol, floorRow, 33 });
						fields[i].AddOnceChangeChip(new int[] { 13, floorCol, floorRow, 30 });
					}
				} else if ((cellHit & hitMask) == 10485760) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__ || this.enEC.GetHitBevel()) {
						springField = i;
						springPower = 1;
						fields[i].AddOnceChangeChip(new int[] { 1, floorCol, floorRow, 31 });
						fields[i].AddOnceChangeChip(new int[] { 2, floorCol, floorRow, 31 });
						fields[i].AddOnceChangeChip(new int[] { 3, floorCol, floorRow, 31 });
						fields[i].AddOnceChangeChip(new int[] { 4, floorCol, floorRow, 31 });
						fields[i].AddOnceChangeChip(new int[] { 5, floorCol, floorRow, 32 });
						fields[i].AddOnceChangeChip(new int[] { 6, floorCol, floorRow, 32 });
						fields[i].AddOnceChangeChip(new int[] { 7, floorCol, floorRow, 32 });
						fields[i].AddOnceChangeChip(new int[] { 8, floorCol, floorRow, 32 });
						fields[i].AddOnceChangeChip(new int[] { 9, floorCol, floorRow, 33 });
						fields[i].AddOnceChangeChip(new int[] { 10, floorCol, floorRow, 33 });
						fields[i].AddOnceChangeChip(new int[] { 11, floorCol, floorRow, 33 });
						fields[i].AddOnceChangeChip(new int[] { 12, floorCol, floorRow, 33 });
						fields[i].AddOnceChangeChip(new int[] { 13, floorCol, floorRow, 30 });
					}
				} else if ((cellHit & hitMask) == 11534336) {
					if ((num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) && fields[i].GetField(floorCol, floorRow) == 34) {
						fields[i].SetField(floorCol, floorRow, 10034, true);
						fields[i].SetFieldMuteki(floorCol, floorRow, 30);
					}
				} else if ((cellHit & hitMask) == 12582912) {
					// Value 12 calls SetIce(8) on a player whose lake state is On.
					if ((num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) && this.myMC[player].GetLake() == Enum.MyLakes.On) {
						this.myMC[player].SetIce(8);
					}
				} else if ((cellHit & hitMask) == 13631488) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
						fields[i].AddOnceVec(new float[]
						{
							1f,
							-1.5f,
							0f
						});
					}
				} else if ((cellHit & hitMask) == 14680064) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
						fields[i].AddOnceVec(new float[]
						{
							1f,
							1.5f,
							0f
						});
					}
				}
				// Sinking is recorded only if the probe that held the floor was itself on a
				// sinking cell.
				if (sinkHit[i, floorPoint[i]] && (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__ || this.enEC.GetHitBevel())) {
					sinkField = i;
					sinkLevel = sinkLevels[i, floorPoint[i]];
				}
			}
			if (Mathf.Min(ceilY) < y + 64f && Mathf.Min(ceilY) == ceilY[i] && nearFields[1] == -2) {
				nearFields[1] = i;
			}
			// A ceiling needs no floor taken from another field and upward or zero motion. It
			// snaps the chosen probe exactly to the ceiling line with no 1/128 margin. Damage
			// passes a downward knock flag of -1.
			if ((hitFields[0] == -2 || hitFields[0] == i) && Mathf.Min(ceilY) < y + 64f && Mathf.Min(ceilY) == ceilY[i] && goalY >= curY && hitFields[1] < 0) {
				hitFields[1] = i;
				if (snapVertical || goalY > curY) {
					nextY = ceilY[i] - pointY[ceilPoint[i]];
				}
				cellHit = fields[i].GetFieldHit(curCellX[i, ceilPoint[i]], Mathf.FloorToInt((ceilY[i] + 1f - fieldPosY) / 16f));
				hitMask = 15728640;
				if ((cellHit & hitMask) == 1048576 && goalY > curY) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
						if (this.myMC[player].GetDie() == Enum.MyDies.None) {
							this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Front, 60, -1, false);
							if (this.ret_cvy == 100f) {
								knockField = i;
							}
						}
					} else if (!this.enEC.GetDie() && spikeKills) {
						this.KillZako();
					}
				} else if ((cellHit & hitMask) == 2097152 && goalY > curY) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
						if (this.myMC[player].GetDie() == Enum.MyDies.None) {
							this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Front, 1200, -1, false);
							if (this.ret_cvy == 100f) {
								knockField = i;
							}
						}
					} else if (!this.enEC.GetDie() && spikeKills) {
						this.KillZako();
					}
				}
			}
			if (Mathf.Max(leftX) > x - 64f && Mathf.Max(leftX) == leftX[i] && nearFields[2] == -2) {
				nearFields[2] = i;
			}
			// The left wall snaps the left-middle or chosen probe 1/128 left of the wall line.
			// Damage comes from behind when facing right (hoko 1), and wall damage never sets a
			// knock.
			if ((hitFields[3] == -2 || hitFields[3] == i) && Mathf.Max(leftX) > x - 64f && Mathf.Max(leftX) == leftX[i] && goalX <= curX && hitFields[2] < 0) {
				hitFields[2] = i;
				if (snapHorizontal || goalX < curX) {
					nextX = leftX[i] - pointX[leftPoint[i]] - 0.0078125f;
				}
				cellHit = fields[i].GetFieldHit(Mathf.FloorToInt((leftX[i] - 1f - fieldPosX) / 16f), curCellY[i, leftPoint[i]]);
				hitMask = 15728640;
				if ((cellHit & hitMask) == 1048576 && goalX < curX) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
						if (this.myMC[player].GetDie() == Enum.MyDies.None) {
							if (hoko == 1) {
								this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Back, 60, 0, false);
							} else {
								this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Front, 60, 0, false);
							}
						}
					} else if (!this.enEC.GetDie()) {
						if (spikeKills) {
							this.KillZako();
						}
						// An enemy touching a damaging left wall is turned to face -1, whether or
						// not spikeKills lets it die.
						this.ret_hoko = -1;
					}
				} else if ((cellHit & hitMask) == 2097152 && goalX < curX) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
						if (this.myMC[player].GetDie() == Enum.MyDies.None) {
							if (hoko == 1) {
								this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Back, 1200, 0, false);
							} else {
								this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Front, 1200, 0, false);
							}
						}
					} else if (!this.enEC.GetDie()) {
						if (spikeKills) {
							this.KillZako();
						}
						this.ret_hoko = -1;
					}
				}
			}
			if (Mathf.Min(rightX) < x + 64f && Mathf.Min(rightX) == rightX[i] && nearFields[3] == -2) {
				nearFields[3] = i;
			}
			// The right wall snaps exactly onto the line, with facing and damage direction
			// mirrored.
			if ((hitFields[2] == -2 || hitFields[2] == i) && Mathf.Min(rightX) < x + 64f && Mathf.Min(rightX) == rightX[i] && goalX >= curX && hitFields[3] < 0) {
				hitFields[3] = i;
				if (snapHorizontal || goalX > curX) {
					nextX = rightX[i] - pointX[rightPoint[i]];
				}
				cellHit = fields[i].GetFieldHit(Mathf.FloorToInt((rightX[i] + 1f - fieldPosX) / 16f), curCellY[i, rightPoint[i]]);
				hitMask = 15728640;
				if ((cellHit & hitMask) == 1048576 && goalX > curX) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
						if (this.myMC[player].GetDie() == Enum.MyDies.None) {
							if (hoko == 1) {
								this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Front, 60, 0, false);
							} else {
								this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Back, 60, 0, false);
							}
						}
					} else if (!this.enEC.GetDie()) {
						if (spikeKills) {
							this.KillZako();
						}
						this.ret_hoko = 1;
					}
				} else if ((cellHit & hitMask) == 2097152 && goalX > curX) {
					if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
						if (this.myMC[player].GetDie() == Enum.MyDies.None) {
							if (hoko == 1) {
								this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Front, 1200, 0, false);
							} else {
								this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Back, 1200, 0, false);
							}
						}
					} else if (!this.enEC.GetDie()) {
						if (spikeKills) {
							this.KillZako();
						}
						this.ret_hoko = 1;
					}
				}
			}
			// Only the first field index per probe is kept.
			if (waterHit[i, 0] && waterFields[0] == -2) {
				waterFields[0] = i;
			}
			if (waterHit[i, 1] && waterFields[1] == -2) {
				waterFields[1] = i;
			}
			if (waterHit[i, 2] && waterFields[2] == -2) {
				waterFields[2] = i;
			}
			// Any of the three ladder probes selects the first field that has one.
			if ((ladderHit[i, 0] || ladderHit[i, 1] || ladderHit[i, 2]) && ladderField == -2) {
				ladderField = i;
			}
		}
		// A body standing on a field that found no floor this frame is walking off; cliffDir
		// follows the direction of nextX.
		if (hitFields[0] == -2 && jump == Enum.MyJumps.Stand && layer != null && layer.tag == "Field") {
			if (nextX > x) {
				cliffDir = 1;
			} else if (nextX < x) {
				cliffDir = -1;
			}
		}
		// Player response. Floor only means landing: a squat and landing sound play if the player
		// was airborne with no spring or knock pending, air jumps reset to 1, fall guard and join
		// clear, and the player rides the landed field. A floor and a ceiling together trigger
		// neither branch.
		if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
			if (this.myMC[player].GetDie() == Enum.MyDies.None) {
				if (hitFields[0] != -2 && hitFields[1] == -2) {
					if (jump != Enum.MyJumps.Stand && springField == -2 && knockField == -2) {
						this.myMC[player].SetAnit_Squat();
						if (Game_WarpJudge.plchara[this.myMC[player].GetID()] == Enum.PlCharas.Giko) {
							this.soundM.sePlay(Enum.SE.Pl_Stand_Gk, 0.075f * Title_ButtonCtrl.sevol);
						} else {
							this.soundM.sePlay(Enum.SE.Pl_Stand, 0.075f * Title_ButtonCtrl.sevol);
						}
					}
					this.ret_jump = Enum.MyJumps.Stand;
					this.myMC[player].SetAirJumpCount(1);
					this.myMC[player].SetFallGuard(false);
					this.myMC[player].SetJoin(false);
					if (0 <= hitFields[0] && hitFields[0] < fields.Length) {
						this.ret_layer = fields[hitFields[0]].gameObject;
					} else {
						this.ret_layer = null;
					}
					this.ret_bevel = landBevel;
					this.ret_cvy = 0f;
					this.ret_vy = 0f;
				}
				// Ceiling only: a ladder climber drops into Jump with any upward cvy removed;
				// otherwise only vy stops.
				if (hitFields[0] == -2 && hitFields[1] != -2) {
					if (jump == Enum.MyJumps.Ladder) {
						this.ret_jump = Enum.MyJumps.Jump;
						this.myMC[player].SetAirJumpCount(1);
						this.myMC[player].SetFallGuard(false);
						this.myMC[player].SetJoin(false);
						if (cvy > 0f) {
							this.ret_cvy = 0f;
						}
						this.ret_vy = 0f;
					} else {
						this.ret_vy = 0f;
					}
				}
				// A wall stops vx, but stops cvx only when it points into the wall, so a push away
				// from it is kept.
				if (hitFields[2] != -2 && hitFields[3] == -2) {
					if (cvx < 0f) {
						this.ret_cvx = 0f;
					}
					this.ret_vx = 0f;
				}
				if (hitFields[2] == -2 && hitFields[3] != -2) {
					if (cvx > 0f) {
						this.ret_cvx = 0f;
					}
					this.ret_vx = 0f;
				}
				// Water runs when the stage lake type is neither None nor Toxic, or when lakeh is
				// negative. A wet probe at the next position gives Surface, or Under when the
				// 13-above probe is wet; otherwise lake becomes On. A splash spawns on a change
				// between On and a wet state once GetTime() is positive.
				if ((Game_StageInit.laken != Enum.LakeNums.None && Game_StageInit.laken != Enum.LakeNums.Toxic) || Game_FieldScrl.lakeh < 0f) {
					if (waterFields[0] != -2 || waterFields[1] != -2) {
						int waterField;
						if (waterFields[0] != -2) {
							waterField = waterFields[0];
						} else {
							waterField = waterFields[1];
						}
						if (lake == Enum.MyLakes.On && this.myMC[player].GetTime() > 0) {
							float waterPosY = fields[waterField].GetPosY();
							this.soundM.sePlay(Enum.SE.Pl_Splash, 0.075f * Title_ButtonCtrl.sevol);
							// On entering, the splash y is the bottom probe rounded up to a cell
							// boundary; leaving uses Floor instead.
							this.enpEB.SplashBorn(fields[waterField].gameObject, nextX, Mathf.Ceil((nextY + pointY[0] - waterPosY) / 16f) * 16f + waterPosY);
						}
						if (waterFields[1] == -2) {
							this.ret_lake = Enum.MyLakes.Surface;
						} else {
							this.ret_lake = Enum.MyLakes.Under;
						}
					} else {
						if (lake != Enum.MyLakes.On && this.myMC[player].GetTime() > 0 && waterFields[2] != -2) {
							float waterPosY = fields[waterFields[2]].GetPosY();
							this.soundM.sePlay(Enum.SE.Pl_Splash, 0.075f * Title_ButtonCtrl.sevol);
							this.enpEB.SplashBorn(fields[waterFields[2]].gameObject, nextX, Mathf.Floor((nextY + pointY[0] - waterPosY) / 16f) * 16f + waterPosY);
						}
						this.ret_lake = Enum.MyLakes.On;
					}
				}
				// Ladder tracking: while climbing, the ladder follows what the probes see and is
				// cleared when they see none. Otherwise a new ladder is picked up, or the held one
				// is updated or cleared. SetLadderY receives the three probe flags of the chosen
				// field.
				if (jump == Enum.MyJumps.Ladder) {
					if (ladderField != -2) {
						this.myMC[player].SetLadder(fields[ladderField].gameObject);
						for (int n = 0; n < 3; n++) {
							this.myMC[player].SetLadderY(n, ladderHit[Mathf.Max(ladderField, 0), n]);
						}
					} else {
						this.myMC[player].SetLadder(null);
					}
				} else if (this.myMC[player].GetLadder() == null) {
					if (ladderField != -2) {
						this.myMC[player].SetLadder(fields[ladderField].gameObject);
						for (int n = 0; n < 3; n++) {
							this.myMC[player].SetLadderY(n, ladderHit[Mathf.Max(ladderField, 0), n]);
						}
					}
				} else if (ladderField != -2) {
					this.myMC[player].SetLadder(fields[ladderField].gameObject);
					for (int n = 0; n < 3; n++) {
						this.myMC[player].SetLadderY(n, ladderHit[Mathf.Max(ladderField, 0), n]);
					}
				} else {
					this.myMC[player].SetLadder(null);
				}
				if (conveyorField != -2) {
					this.ret_conv = conveyorSpeed;
				}
				// Sinking moves the body down 0.75 per call at level 0 and 1.5 at level 1, applied
				// to both nextY and ret_vy.
				if (sinkField != -2) {
					this.ret_vy += -0.75f * (sinkLevel + 1);
					nextY += -0.75f * (sinkLevel + 1);
				}
				// Spring: cvy is GetPerfFallDash(2) when sitting or (0) otherwise in lake state
				// On, or (5) in other states, multiplied by GetPerfSpringHeight(power). Air jumps
				// become 0 and some skills are cancelled.
				if (springField != -2) {
					this.soundM.sePlay(Enum.SE.Bg_Spring, 0.075f * Title_ButtonCtrl.sevol);
					if (lake == Enum.MyLakes.On) {
						if (this.myMC[player].GetSit()) {
							this.ret_cvy = this.myMC[player].GetPerfFallDash(2);
						} else {
							this.ret_cvy = this.myMC[player].GetPerfFallDash(0);
						}
					} else {
						this.ret_cvy = this.myMC[player].GetPerfFallDash(5);
					}
					this.ret_cvy *= this.myMC[player].GetPerfSpringHeight(springPower);
					this.ret_vy = this.ret_cvy;
					this.ret_jump = Enum.MyJumps.Jump;
					this.myMC[player].SetAirJumpCount(0);
					if ((Game_WarpJudge.plchara[player] == Enum.PlCharas.Giko && this.myMC[player].GetAttackNum() == Enum.MyAttackNums.Skill0) || (Game_WarpJudge.plchara[player] == Enum.PlCharas.Moraler && (this.myMC[player].GetAttackNum() == Enum.MyAttackNums.Skill2 || this.myMC[player].GetAttackNum() == Enum.MyAttackNums.Skill2_N))) {
						this.myMC[player].SetAttackNum(Enum.MyAttackNums.None);
						this.myMC[player].SetAttackTime(0);
						this.myMC[player].SetAttackWalkLock(false);
						this.myMC[player].SetAttackDualFallLock(false);
					}
				}
				// Knockback runs after landing and overrides the ret_cvy of 0 set there. A floor
				// hit launches the player up at 22 times GetPerfFallDash(0); a ceiling hit pushes
				// down by the same amount.
				if (knockField != -2) {
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						this.ret_jump = Enum.MyJumps.Jump;
						this.myMC[player].SetAirJumpCount(1);
						this.myMC[player].SetFallGuard(false);
						this.myMC[player].SetJoin(false);
						this.ret_cvy = 22f * this.myMC[player].GetPerfFallDash(0);
						this.ret_vy = this.ret_cvy;
					}
					if (hitFields[0] == -2 && hitFields[1] != -2) {
						this.ret_jump = Enum.MyJumps.Jump;
						this.ret_cvy = -22f * this.myMC[player].GetPerfFallDash(0);
						this.ret_vy = this.ret_cvy;
					}
				}
				// Walk-off: a standing player with no floor, not on an enemy, becomes airborne.
				if (jump == Enum.MyJumps.Stand && hitFields[0] == -2 && !onEnemy) {
					this.ret_jump = Enum.MyJumps.Jump;
				}
				// Losing the ladder while climbing drops the player into Jump with vertical speed
				// cleared.
				if (jump == Enum.MyJumps.Ladder && this.myMC[player].GetLadder() == null) {
					this.ret_jump = Enum.MyJumps.Jump;
					this.myMC[player].SetAirJumpCount(1);
					this.myMC[player].SetFallGuard(false);
					this.myMC[player].SetJoin(false);
					this.ret_cvy = 0f;
					this.ret_vy = 0f;
				}
			}
		} else if (!this.enEC.GetDie()) {
			if (this.enEC.GetHitBevel()) {
				// Ground kinds mostly land and stop vertically, and differ on walls. This boss
				// group stops, Item and the default case bounce by reversing cvx and facing, and
				// the next boss group reverses cvx without turning.
				switch (num) {
				case Enum.EnemyNums.Okotowari:
				case Enum.EnemyNums.Bo_Moukoneyo:
				case Enum.EnemyNums.Bo_Oeebird:
				case Enum.EnemyNums.Bo_Cookle:
				case Enum.EnemyNums.Bo_Kenmoukun:
				case Enum.EnemyNums.Bo_Tenuguisan:
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						if (jump != Enum.MyJumps.Stand && springField == -2 && knockField == -2) {
							switch (this.enEC.GetJumpWeight()) {
							case Enum.EnemyJumpWeights.Light:
								this.soundM.sePlay(Enum.SE.En_Stand_Lg, 0.075f * Title_ButtonCtrl.sevol);
								break;
							case Enum.EnemyJumpWeights.Heavy:
								this.soundM.sePlay(Enum.SE.En_Stand_Hv, 0.075f * Title_ButtonCtrl.sevol);
								break;
							}
						}
						this.ret_jump = Enum.MyJumps.Stand;
						if (0 <= hitFields[0] && hitFields[0] < fields.Length) {
							this.ret_layer = fields[hitFields[0]].gameObject;
						} else {
							this.ret_layer = null;
						}
						this.ret_bevel = landBevel;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[0] == -2 && hitFields[1] != -2) {
						this.ret_vy = 0f;
					}
					if (hitFields[2] != -2 && hitFields[3] == -2) {
						this.ret_cvx = 0f;
						this.ret_vx = this.ret_cvx;
					}
					if (hitFields[2] == -2 && hitFields[3] != -2) {
						this.ret_cvx = 0f;
						this.ret_vx = this.ret_cvx;
					}
					break;
				case Enum.EnemyNums.Item:
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						if (jump != Enum.MyJumps.Stand && springField == -2 && knockField == -2) {
							switch (this.enEC.GetJumpWeight()) {
							case Enum.EnemyJumpWeights.Light:
								this.soundM.sePlay(Enum.SE.En_Stand_Lg, 0.075f * Title_ButtonCtrl.sevol);
								break;
							case Enum.EnemyJumpWeights.Heavy:
								this.soundM.sePlay(Enum.SE.En_Stand_Hv, 0.075f * Title_ButtonCtrl.sevol);
								break;
							}
						}
						this.ret_jump = Enum.MyJumps.Stand;
						if (0 <= hitFields[0] && hitFields[0] < fields.Length) {
							this.ret_layer = fields[hitFields[0]].gameObject;
						} else {
							this.ret_layer = null;
						}
						this.ret_bevel = landBevel;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
						this.ret_cvx = 0f;
						this.ret_vx = 0f;
					}
					if (hitFields[0] == -2 && hitFields[1] != -2) {
						this.ret_vy = 0f;
					}
					if (hitFields[2] != -2 && hitFields[3] == -2) {
						this.ret_cvx = Mathf.Abs(cvx);
						this.ret_vx = this.ret_cvx;
						if (!this.enEC.GetDie() && cvx < 0f) {
							this.ret_hoko = (int)Mathf.Sign(this.ret_cvx);
						}
					}
					if (hitFields[2] == -2 && hitFields[3] != -2) {
						this.ret_cvx = -Mathf.Abs(cvx);
						this.ret_vx = this.ret_cvx;
						if (!this.enEC.GetDie() && cvx > 0f) {
							this.ret_hoko = (int)Mathf.Sign(this.ret_cvx);
						}
					}
					break;
				case Enum.EnemyNums.Bo_Detteiu:
				case Enum.EnemyNums.Bo_Tsuchan:
				case Enum.EnemyNums.Bo_Owata:
				case Enum.EnemyNums.Bo_Hachitoushin:
				case Enum.EnemyNums.Bo_Neeno:
				case Enum.EnemyNums.Bo_KingBeast:
				case Enum.EnemyNums.Bo_Vines:
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						if (jump != Enum.MyJumps.Stand && springField == -2 && knockField == -2) {
							switch (this.enEC.GetJumpWeight()) {
							case Enum.EnemyJumpWeights.Light:
								this.soundM.sePlay(Enum.SE.En_Stand_Lg, 0.075f * Title_ButtonCtrl.sevol);
								break;
							case Enum.EnemyJumpWeights.Heavy:
								this.soundM.sePlay(Enum.SE.En_Stand_Hv, 0.075f * Title_ButtonCtrl.sevol);
								break;
							}
						}
						this.ret_jump = Enum.MyJumps.Stand;
						if (0 <= hitFields[0] && hitFields[0] < fields.Length) {
							this.ret_layer = fields[hitFields[0]].gameObject;
						} else {
							this.ret_layer = null;
						}
						this.ret_bevel = landBevel;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[0] == -2 && hitFields[1] != -2) {
						this.ret_vy = 0f;
					}
					if (hitFields[2] != -2 && hitFields[3] == -2) {
						this.ret_cvx = Mathf.Abs(cvx);
						this.ret_vx = this.ret_cvx;
					}
					if (hitFields[2] == -2 && hitFields[3] != -2) {
						this.ret_cvx = -Mathf.Abs(cvx);
						this.ret_vx = this.ret_cvx;
					}
					break;
				// These kinds land, but a ceiling or any wall writes 100 to ret_cvx instead of
				// stopping them.
				case Enum.EnemyNums.Pe_Grenade:
				case Enum.EnemyNums.Ee_Tire:
				case Enum.EnemyNums.Ee_Grenade:
				case Enum.EnemyNums.Ee_OeeB:
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						this.ret_jump = Enum.MyJumps.Stand;
						if (0 <= hitFields[0] && hitFields[0] < fields.Length) {
							this.ret_layer = fields[hitFields[0]].gameObject;
						} else {
							this.ret_layer = null;
						}
						this.ret_bevel = landBevel;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[0] == -2 && hitFields[1] != -2) {
						this.ret_cvx = 100f;
					}
					if (hitFields[2] != -2 || hitFields[3] != -2) {
						this.ret_cvx = 100f;
					}
					break;
				// ret_cvx gets 100, 200, 300, 400 or 500 depending on which sides were hit, and
				// later checks overwrite earlier ones. For example, a floor plus a left wall gives
				// 100 then 300, leaving 300.
				case Enum.EnemyNums.Pe_MultiMolotov:
				case Enum.EnemyNums.Ee_LargeGrenade:
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						this.ret_cvx = 100f;
						this.ret_vx = 0f;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[0] == -2 && hitFields[1] != -2) {
						this.ret_cvx = 200f;
						this.ret_vx = 0f;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[2] != -2 && hitFields[3] == -2) {
						this.ret_cvx = 300f;
						this.ret_vx = 0f;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[2] == -2 && hitFields[3] != -2) {
						this.ret_cvx = 400f;
						this.ret_vx = 0f;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[0] != -2 && hitFields[1] != -2 && hitFields[2] != -2 && hitFields[3] != -2) {
						this.ret_cvx = 500f;
						this.ret_vx = 0f;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					break;
				case Enum.EnemyNums.Ee_Yutarou:
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						if (jump != Enum.MyJumps.Stand && springField == -2 && knockField == -2) {
							switch (this.enEC.GetJumpWeight()) {
							case Enum.EnemyJumpWeights.Light:
								this.soundM.sePlay(Enum.SE.En_Stand_Lg, 0.075f * Title_ButtonCtrl.sevol);
								break;
							case Enum.EnemyJumpWeights.Heavy:
								this.soundM.sePlay(Enum.SE.En_Stand_Hv, 0.075f * Title_ButtonCtrl.sevol);
								break;
							}
						}
						this.ret_jump = Enum.MyJumps.Stand;
						if (0 <= hitFields[0] && hitFields[0] < fields.Length) {
							this.ret_layer = fields[hitFields[0]].gameObject;
						} else {
							this.ret_layer = null;
						}
						this.ret_bevel = landBevel;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[0] == -2 && hitFields[1] != -2) {
						this.ret_vy = 0f;
					}
					// Ee_Yutarou at a wall while standing alternates using action slot 2. The
					// first time it hops, with cvx ±0.25 and cvy 20 times GetPerfFallDash; the
					// next time it reverses. In the air it only stops vx.
					if (hitFields[2] != -2 && hitFields[3] == -2) {
						if (jump == Enum.MyJumps.Stand) {
							if (this.enEC.GetAction(2) == 0f) {
								this.enEC.SetAction(2, 1f);
								this.ret_cvx = -0.25f;
								this.ret_vx = 0f;
								this.ret_cvy = 20f * this.enEC.GetPerfFallDash();
								this.ret_vy = this.ret_cvy;
								this.ret_jump = Enum.MyJumps.Jump;
								this.ret_bevel = Enum.MyBevels.Horizon;
							} else {
								this.enEC.SetAction(2, 0f);
								this.ret_cvx = Mathf.Abs(cvx);
								this.ret_vx = this.ret_cvx;
							}
							if (!this.enEC.GetDie() && cvx < 0f) {
								this.ret_hoko = (int)Mathf.Sign(this.ret_cvx);
							}
						} else {
							this.ret_vx = 0f;
						}
					}
					if (hitFields[2] == -2 && hitFields[3] != -2) {
						if (jump == Enum.MyJumps.Stand) {
							if (this.enEC.GetAction(2) == 0f) {
								this.enEC.SetAction(2, 1f);
								this.ret_cvx = 0.25f;
								this.ret_vx = 0f;
								this.ret_cvy = 20f * this.enEC.GetPerfFallDash();
								this.ret_vy = this.ret_cvy;
								this.ret_jump = Enum.MyJumps.Jump;
								this.ret_bevel = Enum.MyBevels.Horizon;
							} else {
								this.enEC.SetAction(2, 0f);
								this.ret_cvx = -Mathf.Abs(cvx);
								this.ret_vx = this.ret_cvx;
							}
							if (!this.enEC.GetDie() && cvx > 0f) {
								this.ret_hoko = (int)Mathf.Sign(this.ret_cvx);
							}
						} else {
							this.ret_vx = 0f;
						}
					}
					break;
				case Enum.EnemyNums.Ee_ShockWave:
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						this.ret_jump = Enum.MyJumps.Stand;
						if (0 <= hitFields[0] && hitFields[0] < fields.Length) {
							this.ret_layer = fields[hitFields[0]].gameObject;
						} else {
							this.ret_layer = null;
						}
						this.ret_bevel = landBevel;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					// Unless spawning, a ceiling, a wall, or moving toward a cliff edge writes 200
					// to ret_cvx.
					if (!borningflag) {
						if (hitFields[0] == -2 && hitFields[1] != -2) {
							this.ret_cvx = 200f;
						}
						if (hitFields[2] != -2 || hitFields[3] != -2) {
							this.ret_cvx = 200f;
						}
					}
					if (!borningflag && cliffDir != 0 && 0f < vx * cliffDir) {
						this.ret_cvx = 200f;
					}
					break;
				default:
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						if (jump != Enum.MyJumps.Stand && springField == -2 && knockField == -2) {
							switch (this.enEC.GetJumpWeight()) {
							case Enum.EnemyJumpWeights.Light:
								this.soundM.sePlay(Enum.SE.En_Stand_Lg, 0.075f * Title_ButtonCtrl.sevol);
								break;
							case Enum.EnemyJumpWeights.Heavy:
								this.soundM.sePlay(Enum.SE.En_Stand_Hv, 0.075f * Title_ButtonCtrl.sevol);
								break;
							}
						}
						this.ret_jump = Enum.MyJumps.Stand;
						if (0 <= hitFields[0] && hitFields[0] < fields.Length) {
							this.ret_layer = fields[hitFields[0]].gameObject;
						} else {
							this.ret_layer = null;
						}
						this.ret_bevel = landBevel;
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[0] == -2 && hitFields[1] != -2) {
						this.ret_vy = 0f;
					}
					if (hitFields[2] != -2 && hitFields[3] == -2) {
						this.ret_cvx = Mathf.Abs(cvx);
						this.ret_vx = this.ret_cvx;
						if (!this.enEC.GetDie() && cvx < 0f) {
							this.ret_hoko = (int)Mathf.Sign(this.ret_cvx);
						}
					}
					if (hitFields[2] == -2 && hitFields[3] != -2) {
						this.ret_cvx = -Mathf.Abs(cvx);
						this.ret_vx = this.ret_cvx;
						if (!this.enEC.GetDie() && cvx > 0f) {
							this.ret_hoko = (int)Mathf.Sign(this.ret_cvx);
						}
					}
					break;
				}
				// The same water rules as for players apply, and the splash sound plays only for
				// kinds that have a jump weight.
				if ((Game_StageInit.laken != Enum.LakeNums.None && Game_StageInit.laken != Enum.LakeNums.Toxic) || Game_FieldScrl.lakeh < 0f) {
					if (waterFields[0] != -2 || waterFields[1] != -2) {
						int waterField;
						if (waterFields[0] != -2) {
							waterField = waterFields[0];
						} else {
							waterField = waterFields[1];
						}
						if (lake == Enum.MyLakes.On && this.enEC.GetTime() > 0) {
							float waterPosY = fields[waterField].GetPosY();
							if (this.enEC.GetJumpWeight() != Enum.EnemyJumpWeights.None) {
								this.soundM.sePlay(Enum.SE.En_Splash, 0.075f * Title_ButtonCtrl.sevol);
							}
							this.enpEB.SplashBorn(fields[waterField].gameObject, nextX, Mathf.Ceil((nextY + pointY[0] - waterPosY) / 16f) * 16f + waterPosY);
						}
						if (waterFields[1] == -2) {
							this.ret_lake = Enum.MyLakes.Surface;
						} else {
							this.ret_lake = Enum.MyLakes.Under;
						}
					} else {
						if (lake != Enum.MyLakes.On && this.enEC.GetTime() > 0 && waterFields[2] != -2) {
							float waterPosY = fields[waterFields[2]].GetPosY();
							if (this.enEC.GetJumpWeight() != Enum.EnemyJumpWeights.None) {
								this.soundM.sePlay(Enum.SE.En_Splash, 0.075f * Title_ButtonCtrl.sevol);
							}
							this.enpEB.SplashBorn(fields[waterFields[2]].gameObject, nextX, Mathf.Floor((nextY + pointY[0] - waterPosY) / 16f) * 16f + waterPosY);
						}
						this.ret_lake = Enum.MyLakes.On;
					}
				}
				if (conveyorField != -2) {
					this.ret_conv = conveyorSpeed;
				}
				// Enemy springs set an upward cvy but leave the stance as Stand.
				if (sinkField != -2) {
					this.ret_vy += -0.75f * (sinkLevel + 1);
					nextY += -0.75f * (sinkLevel + 1);
				}
				if (springField != -2) {
					this.ret_cvy = this.enEC.GetPerfSpringHeight(springPower) * this.enEC.GetPerfFallDash();
					this.ret_vy = this.ret_cvy;
					this.ret_jump = Enum.MyJumps.Stand;
				}
				// Cliff reactions depend on GetCliff. Drop and Jump kinds leap off toward the
				// target player when it is on the cliff's side and the body moves that way, and
				// turn back otherwise. Turn kinds always turn back.
				if (cliffDir != 0) {
					switch (this.enEC.GetCliff()) {
					case Enum.EnemyCliffs.Drop:
					case Enum.EnemyCliffs.VDrop:
						// Mathf.Sign returns 1 for 0, so a target at exactly the same x counts as
						// being on the +1 side.
						if (Mathf.Sign(this.myMC[this.enEC.GetTarget()].GetPosX() - x) == cliffDir) {
							if (0f < cvx * cliffDir) {
								switch (this.enEC.GetJumpWeight()) {
								case Enum.EnemyJumpWeights.Light:
									this.soundM.sePlay(Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);
									break;
								case Enum.EnemyJumpWeights.Heavy:
									this.soundM.sePlay(Enum.SE.En_Jump_Hv, 0.075f * Title_ButtonCtrl.sevol);
									break;
								}
								// nextX is rewound by this frame's vx and advanced by the new
								// velocity, which replaces the step instead of adding to it. For
								// example, with vx 1 and cliffDir 1, nextX becomes nextX - 1 +
								// 2.5.
								nextX -= vx;
								this.ret_cvx = 2.5f * cliffDir;
								this.ret_vx = this.ret_cvx;
								this.ret_hoko = cliffDir;
								nextX += this.ret_vx;
								this.ret_cvy = 1f * this.enEC.GetPerfFallDash();
								this.ret_vy = this.ret_cvy;
								this.ret_jump = Enum.MyJumps.Jump;
								this.ret_bevel = Enum.MyBevels.Horizon;
							}
						} else {
							nextX -= vx;
							this.ret_cvx = Mathf.Abs(cvx) * -(float)cliffDir;
							this.ret_vx = this.ret_cvx;
							this.ret_hoko = -cliffDir;
							nextX += this.ret_vx;
							// The V variants replace the turned speed with a 0.25 creep away from
							// the edge. If the conveyor runs toward the edge, its speed is
							// subtracted; for example, cliffDir 1 with conveyor 2 gives -0.25 - 2
							// = -2.25.
							if (this.enEC.GetCliff() == Enum.EnemyCliffs.VDrop) {
								this.ret_cvx = 0.25f * -(float)cliffDir;
								if (conveyorSpeed != 0 && Mathf.Sign(cliffDir) == Mathf.Sign(conveyorSpeed)) {
									this.ret_cvx -= conveyorSpeed * 1f;
								}
							}
						}
						break;
					case Enum.EnemyCliffs.Jump:
					case Enum.EnemyCliffs.VJump:
						if (Mathf.Sign(this.myMC[this.enEC.GetTarget()].GetPosX() - x) == cliffDir) {
							if (0f < cvx * cliffDir) {
								switch (this.enEC.GetJumpWeight()) {
								case Enum.EnemyJumpWeights.Light:
									this.soundM.sePlay(Enum.SE.En_Jump_Lg, 0.075f * Title_ButtonCtrl.sevol);
									break;
								case Enum.EnemyJumpWeights.Heavy:
									this.soundM.sePlay(Enum.SE.En_Jump_Hv, 0.075f * Title_ButtonCtrl.sevol);
									break;
								}
								nextX -= vx;
								this.ret_cvx = 2.5f * cliffDir;
								this.ret_vx = this.ret_cvx;
								this.ret_hoko = cliffDir;
								nextX += this.ret_vx;
								this.ret_cvy = 20f * this.enEC.GetPerfFallDash();
								this.ret_vy = this.ret_cvy;
								this.ret_jump = Enum.MyJumps.Jump;
								this.ret_bevel = Enum.MyBevels.Horizon;
							}
						} else {
							nextX -= vx;
							this.ret_cvx = Mathf.Abs(cvx) * -(float)cliffDir;
							this.ret_vx = this.ret_cvx;
							this.ret_hoko = -cliffDir;
							nextX += this.ret_vx;
							if (this.enEC.GetCliff() == Enum.EnemyCliffs.VJump) {
								this.ret_cvx = 0.25f * -(float)cliffDir;
								if (conveyorSpeed != 0 && Mathf.Sign(cliffDir) == Mathf.Sign(conveyorSpeed)) {
									this.ret_cvx -= conveyorSpeed * 1f;
								}
							}
						}
						break;
					case Enum.EnemyCliffs.Turn:
					case Enum.EnemyCliffs.VTurn:
						nextX -= vx;
						this.ret_cvx = Mathf.Abs(cvx) * -(float)cliffDir;
						this.ret_vx = this.ret_cvx;
						this.ret_hoko = -cliffDir;
						nextX += this.ret_vx;
						if (this.enEC.GetCliff() == Enum.EnemyCliffs.VTurn) {
							this.ret_cvx = 0.25f * -(float)cliffDir;
							if (conveyorSpeed != 0 && Mathf.Sign(cliffDir) == Mathf.Sign(conveyorSpeed)) {
								this.ret_cvx -= conveyorSpeed * 1f;
							}
						}
						break;
					}
				}
				// An enemy walks off into Jump only when no cliff reaction applies and it is not
				// on an enemy.
				if (jump == Enum.MyJumps.Stand && hitFields[0] == -2 && (cliffDir == 0 || this.enEC.GetCliff() == Enum.EnemyCliffs.None) && !onEnemy) {
					this.ret_jump = Enum.MyJumps.Jump;
				}
			} else {
				// Free-moving enemies: Boon stops on the hit axis, Tsun sticks to a floor or
				// ceiling, and Collins lands with a quake sound. Shots write 100 or 200 to ret_cvx
				// on any contact, and the rest bounce by flipping the sign of cvx or cvy.
				switch (num) {
				case Enum.EnemyNums.Boon:
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[0] == -2 && hitFields[1] != -2) {
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[2] != -2 && hitFields[3] == -2) {
						this.ret_cvx = 0f;
						this.ret_vx = 0f;
					}
					if (hitFields[2] == -2 && hitFields[3] != -2) {
						this.ret_cvx = 0f;
						this.ret_vx = 0f;
					}
					break;
				case Enum.EnemyNums.Tsun:
					if ((hitFields[0] != -2 && hitFields[1] == -2) || (hitFields[0] == -2 && hitFields[1] != -2)) {
						if (jump != Enum.MyJumps.Stand && springField == -2 && knockField == -2) {
							switch (this.enEC.GetJumpWeight()) {
							case Enum.EnemyJumpWeights.Light:
								this.soundM.sePlay(Enum.SE.En_Stand_Lg, 0.075f * Title_ButtonCtrl.sevol);
								break;
							case Enum.EnemyJumpWeights.Heavy:
								this.soundM.sePlay(Enum.SE.En_Stand_Hv, 0.075f * Title_ButtonCtrl.sevol);
								break;
							}
						}
						this.ret_jump = Enum.MyJumps.Stand;
						if (0 <= hitFields[0] && hitFields[0] < fields.Length) {
							this.ret_layer = fields[hitFields[0]].gameObject;
						} else {
							this.ret_layer = null;
						}
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					break;
				case Enum.EnemyNums.Collins:
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						if (jump != Enum.MyJumps.Stand) {
							this.soundM.sePlay(Enum.SE.En_Quake, 0.075f * Title_ButtonCtrl.sevol);
						}
						this.ret_jump = Enum.MyJumps.Stand;
						if (0 <= hitFields[0] && hitFields[0] < fields.Length) {
							this.ret_layer = fields[hitFields[0]].gameObject;
						} else {
							this.ret_layer = null;
						}
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					if (hitFields[0] == -2 && hitFields[1] != -2) {
						this.ret_jump = Enum.MyJumps.Stand;
						if (0 <= hitFields[0] && hitFields[0] < fields.Length) {
							this.ret_layer = fields[hitFields[0]].gameObject;
						} else {
							this.ret_layer = null;
						}
						this.ret_cvy = 0f;
						this.ret_vy = 0f;
					}
					break;
				case Enum.EnemyNums.Pe_RayShot:
				case Enum.EnemyNums.Pe_SpreadShot:
				case Enum.EnemyNums.Pe_LockonYoyo:
				case Enum.EnemyNums.Pe_BladeWave:
				case Enum.EnemyNums.Ee_RayShot:
				case Enum.EnemyNums.Ee_FlameCannon:
				case Enum.EnemyNums.Ee_MissileS:
				case Enum.EnemyNums.Ee_MissileH:
				case Enum.EnemyNums.Ee_BurnerE:
				case Enum.EnemyNums.Ee_Egg:
				case Enum.EnemyNums.Ee_KnifeS:
				case Enum.EnemyNums.Ee_KnifeFP:
				case Enum.EnemyNums.Ee_KnifeFD:
				case Enum.EnemyNums.Ee_SteelFP:
				case Enum.EnemyNums.Ee_SyobonShotS:
				case Enum.EnemyNums.Ee_WingWave:
				case Enum.EnemyNums.Ee_Spear:
				case Enum.EnemyNums.Ee_TowelS:
				case Enum.EnemyNums.Ee_BeanS:
					if (hitFields[0] != -2 || hitFields[1] != -2 || hitFields[2] != -2 || hitFields[3] != -2) {
						this.ret_cvx = 100f;
					}
					break;
				case Enum.EnemyNums.Ee_IceCracker:
				case Enum.EnemyNums.Ee_FlameDrop:
					if (hitFields[0] != -2 || hitFields[1] != -2 || hitFields[2] != -2 || hitFields[3] != -2) {
						this.ret_cvx = 200f;
					}
					break;
				default:
					if (hitFields[0] != -2 && hitFields[1] == -2) {
						this.ret_cvy = Mathf.Abs(cvy);
						this.ret_vy = this.ret_cvy;
					}
					if (hitFields[0] == -2 && hitFields[1] != -2) {
						this.ret_cvy = -Mathf.Abs(cvy);
						this.ret_vy = this.ret_cvy;
					}
					if (hitFields[2] != -2 && hitFields[3] == -2) {
						this.ret_cvx = Mathf.Abs(cvx);
						this.ret_vx = this.ret_cvx;
						if (!this.enEC.GetDie() && cvx < 0f) {
							this.ret_hoko = (int)Mathf.Sign(this.ret_cvx);
						}
					}
					if (hitFields[2] == -2 && hitFields[3] != -2) {
						this.ret_cvx = -Mathf.Abs(cvx);
						this.ret_vx = this.ret_cvx;
						if (!this.enEC.GetDie() && cvx > 0f) {
							this.ret_hoko = (int)Mathf.Sign(this.ret_cvx);
						}
					}
					break;
				}
				// Same water rules as the ground branch.
				if ((Game_StageInit.laken != Enum.LakeNums.None && Game_StageInit.laken != Enum.LakeNums.Toxic) || Game_FieldScrl.lakeh < 0f) {
					if (waterFields[0] != -2 || waterFields[1] != -2) {
						int waterField;
						if (waterFields[0] != -2) {
							waterField = waterFields[0];
						} else {
							waterField = waterFields[1];
						}
						if (lake == Enum.MyLakes.On && this.enEC.GetTime() > 0) {
							float waterPosY = fields[waterField].GetPosY();
							if (this.enEC.GetJumpWeight() != Enum.EnemyJumpWeights.None) {
								this.soundM.sePlay(Enum.SE.En_Splash, 0.075f * Title_ButtonCtrl.sevol);
							}
							this.enpEB.SplashBorn(fields[waterField].gameObject, nextX, Mathf.Ceil((nextY + pointY[0] - waterPosY) / 16f) * 16f + waterPosY);
						}
						if (waterFields[1] == -2) {
							this.ret_lake = Enum.MyLakes.Surface;
						} else {
							this.ret_lake = Enum.MyLakes.Under;
						}
					} else {
						if (lake != Enum.MyLakes.On && this.enEC.GetTime() > 0 && waterFields[2] != -2) {
							float waterPosY = fields[waterFields[2]].GetPosY();
							if (this.enEC.GetJumpWeight() != Enum.EnemyJumpWeights.None) {
								this.soundM.sePlay(Enum.SE.En_Splash, 0.075f * Title_ButtonCtrl.sevol);
							}
							this.enpEB.SplashBorn(fields[waterFields[2]].gameObject, nextX, Mathf.Floor((nextY + pointY[0] - waterPosY) / 16f) * 16f + waterPosY);
						}
						this.ret_lake = Enum.MyLakes.On;
					}
				}
			}
		}
		// Autoscroll squeeze: when the scroll moves one way, a -1 boundary holds one side and a
		// field sits on the opposite side, a player takes 1200 press damage.
		if ((Game_StageInit.autoscry > 0 && nearFields[0] == -1 && 0 <= nearFields[1] && nearFields[1] < fields.Length) || (Game_StageInit.autoscry < 0 && nearFields[1] == -1 && 0 <= nearFields[0] && nearFields[0] < fields.Length) || (Game_StageInit.autoscrx > 0 && nearFields[2] == -1 && 0 <= nearFields[3] && nearFields[3] < fields.Length) || (Game_StageInit.autoscrx < 0 && nearFields[3] == -1 && 0 <= nearFields[2] && nearFields[2] < fields.Length)) {
			if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
				if (this.myMC[player].GetDie() == Enum.MyDies.None) {
					this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Front, 1200, 0, true);
				}
			}
		}
		// Crush between fields happens when the floor field rises faster than the ceiling field,
		// for example VecY 1 against 0, or when the left-wall field moves right faster than the
		// right-wall field. Players take press damage and enemies with crushKills die.
		if (0 <= nearFields[0] && nearFields[0] < fields.Length && 0 <= nearFields[1] && nearFields[1] < fields.Length && nearFields[0] != nearFields[1] && fields[nearFields[0]].GetVecY() > fields[nearFields[1]].GetVecY()) {
			if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
				if (this.myMC[player].GetDie() == Enum.MyDies.None) {
					this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Front, 1200, 0, true);
				}
			} else if (!this.enEC.GetDie() && crushKills) {
				this.KillZako();
			}
		}
		if (0 <= nearFields[2] && nearFields[2] < fields.Length && 0 <= nearFields[3] && nearFields[3] < fields.Length && nearFields[2] != nearFields[3] && fields[nearFields[2]].GetVecX() > fields[nearFields[3]].GetVecX()) {
			if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
				if (this.myMC[player].GetDie() == Enum.MyDies.None) {
					this.DamagePlayer(this.myMC[player], Enum.MyDamageNums.Normal_Front, 1200, 0, true);
				}
			} else if (!this.enEC.GetDie() && crushKills) {
				this.KillZako();
			}
		}
		// Final position; the vertical record counts boundary clamps as hits.
		this.ret_x = nextX;
		this.ret_y = nextY;
		this.ret_verhitrecord = new bool[]
		{
			hitFields[0] != -2,
			hitFields[1] != -2
		};
		if (num == Enum.EnemyNums.__1P__ || num == Enum.EnemyNums.__2P__) {
			this.ret_canstand = true;
			this.ret_cansit = true;
		}
	}

	/// <summary>
	/// True when the next depth is under the surface and either the current depth was at or above
	/// it or the next depth is within margin of it. With surface 16 and margin 8: current 17, next
	/// 14 is true; current 10, next 9 is true; current 10, next 5 is false.
	/// </summary>
	private static bool CrossesSurface(float depthNext, float depthCur, int surface, int margin) {
		return depthNext < surface && (depthCur >= surface || depthNext >= surface - margin);
	}

	/// <summary>
	/// Breaks cells under a hit box centred at (x + vx + hitx, y + vy + hity), sized hitw by hith.
	/// Probes form an odd grid of at least 3 by 3 spaced 16 apart, and each distinct cell is
	/// handled once. Cells whose bits 16–19 equal 1 are breakable, with a kind equal to their chip
	/// value minus 13.
	/// </summary>
	public void SmashBlock(Enum.EnemyNums num, float x, float y, float vx, float vy, GameObject layer, Enum.MyJumps jump, float hitx, float hity, float hitw, float hith, bool enemyflag, Enum.PlCharas plchara) {
		Game_FieldCtrl[] fields = this.flpFB.GetFieldArray();
		bool breaksGate;
		// breaksGate lists the attack kinds that open the stage gate handled below; other kinds
		// only play a guard sound there.
		switch (num) {
		case Enum.EnemyNums.Pe_PenetBeam:
		case Enum.EnemyNums.Pe_WheelYoyo:
		case Enum.EnemyNums.Pe_BladeWave:
		case Enum.EnemyNums.Pe_MultiMolotov:
		case Enum.EnemyNums.Pe_MultiMolotovC:
			breaksGate = true;
			break;
		case Enum.EnemyNums.Pe_SpreadShot:
		case Enum.EnemyNums.Pe_LockonYoyo:
		case Enum.EnemyNums.Pe_DashSlash:
		case Enum.EnemyNums.Pe_FireHurricane:
			breaksGate = true;
			break;
		case Enum.EnemyNums.Pe_CycloneWave:
		case Enum.EnemyNums.Pe_LightningChain:
		case Enum.EnemyNums.Pe_HelmetBreaker:
		case Enum.EnemyNums.Pe_FlameRise:
		case Enum.EnemyNums.Pe_LightningChainS:
		case Enum.EnemyNums.Pe_LightningChainC:
			breaksGate = true;
			break;
		default:
			breaksGate = false;
			break;
		}
		bool smashed = false;
		bool[] playSe = new bool[]
		{
			false,
			false,
			false
		};
		// For example, hitw 40 gives ceil(2.5) + 1 = 4, made odd to 5 columns: the centre, both
		// edges, and one point 16 in from each edge.
		int columns = Mathf.Max(Mathf.CeilToInt(hitw / 16f) + 1, 3);
		if (columns % 2 == 0) {
			columns++;
		}
		int rows = Mathf.Max(Mathf.CeilToInt(hith / 16f) + 1, 3);
		if (rows % 2 == 0) {
			rows++;
		}
		// pointX repeats the same column offsets in every row and pointY the same row offsets in
		// every column, so index row*columns + col is one grid point.
		float[] pointX = new float[columns * rows];
		float[] pointY = new float[columns * rows];
		for (int row = 0; row < rows; row++) {
			pointX[row * columns] = hitx;
			pointX[row * columns + 1] = hitx - hitw / 2f;
			pointX[row * columns + 2] = hitx + hitw / 2f;
			for (int k = 0; k < (columns - 3) / 2; k++) {
				pointX[row * columns + 3 + k * 2] = hitx - hitw / 2f + (k + 1) * 16;
				pointX[row * columns + 3 + k * 2 + 1] = hitx + hitw / 2f - (k + 1) * 16;
			}
		}
		for (int col = 0; col < columns; col++) {
			pointY[col] = hity;
			pointY[columns + col] = hity - hith / 2f;
			pointY[2 * columns + col] = hity + hith / 2f;
			for (int k = 0; k < (rows - 3) / 2; k++) {
				pointY[(3 + k * 2) * columns + col] = hity - hith / 2f + (k + 1) * 16;
				pointY[(3 + k * 2 + 1) * columns + col] = hity + hith / 2f - (k + 1) * 16;
			}
		}
		int pointTotal = columns * rows;
		int[,] cellX = new int[fields.Length, pointTotal];
		int[,] cellY = new int[fields.Length, pointTotal];
		// Only the next position is used here; field 0 cells are clamped into its grid.
		for (int i = 0; i < fields.Length; i++) {
			float fieldPosX = fields[i].GetPosX();
			float fieldPosY = fields[i].GetPosY();
			float movedX = x + vx;
			float movedY = y + vy;
			if (i == 0) {
				for (int k = 0; k < pointTotal; k++) {
					cellX[i, k] = Mathf.FloorToInt(Mathf.Min(Mathf.Max(0f, Mathf.Floor((movedX + pointX[k] - fieldPosX) / 16f)), fields[i].GetFieldW() - 1));
					cellY[i, k] = Mathf.FloorToInt(Mathf.Min(Mathf.Max(0f, Mathf.Floor((movedY + pointY[k] - fieldPosY) / 16f)), fields[i].GetFieldH() - 1));
				}
			} else {
				for (int k = 0; k < pointTotal; k++) {
					cellX[i, k] = Mathf.FloorToInt((movedX + pointX[k] - fieldPosX) / 16f);
					cellY[i, k] = Mathf.FloorToInt((movedY + pointY[k] - fieldPosY) / 16f);
				}
			}
		}
		int[,] blockKinds = new int[fields.Length, pointTotal];
		for (int i = 0; i < fields.Length; i++) {
			for (int k = 0; k < pointTotal; k++) {
				blockKinds[i, k] = -1;
			}
		}
		// A probe is skipped if any later probe maps to the same cell, so each cell is handled
		// once, by its last probe.
		for (int i = 0; i < fields.Length; i++) {
			for (int k = 0; k < pointTotal; k++) {
				int other;
				for (other = k + 1; other < pointTotal; other++) {
					if (cellX[i, k] == cellX[i, other] && cellY[i, k] == cellY[i, other]) {
						break;
					}
				}
				if (other == pointTotal) {
					int fieldHit = fields[i].GetFieldHit(cellX[i, k], cellY[i, k]);
					// Bits 16–19 equal to 1 mark a breakable cell; its kind is the chip value
					// minus 13, and -1 means not breakable.
					if ((fieldHit & 983040) == 65536) {
						blockKinds[i, k] = fields[i].GetField(cellX[i, k], cellY[i, k]) - 13;
					}
				}
			}
		}
		for (int i = 0; i < fields.Length; i++) {
			float fieldPosX = fields[i].GetPosX();
			float fieldPosY = fields[i].GetPosY();
			for (int k = 0; k < pointTotal; k++) {
				int kind = blockKinds[i, k];
				float screenX = cellX[i, k] * 16 + fieldPosX - Game_FieldScrl.scrollx;
				float screenY = cellY[i, k] * 16 + fieldPosY - Game_FieldScrl.scrolly;
				// A cell is processed when its timer is 0 or less. Kinds 1 to 4 additionally need
				// the cell to lie within -16..400 by -16..240 of the scroll position.
				if (fields[i].GetFieldMuteki(cellX[i, k], cellY[i, k]) <= 0 && (kind < 1 || kind >= 5 || (screenX >= -16f && screenX <= 400f && screenY >= -16f && screenY <= 240f))) {
					float bornX = cellX[i, k] * 16f + 8f + fieldPosX;
					float bornY = cellY[i, k] * 16f + 8f + fieldPosY;
					if (kind != -1) {
						smashed = true;
						this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Hit, fields[i].gameObject, bornX, bornY, new GameObject[2], new float[3]);
					}
					// Kinds 0 to 4 are broken. The chip is queued to 0, and four debris pieces
					// spawn with an x value in -6..6 in steps of 1/8 and a second value from 10 to
					// 33. The cell timer is set to 12.
					if (0 <= kind && kind <= 4) {
						playSe[1] = true;
						fields[i].AddOnceChangeChip(new int[]
						{
							1,
							cellX[i, k],
							cellY[i, k],
							0
						});
						for (int n = 0; n < 4; n++) {
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Debris, fields[i].gameObject, bornX, bornY, new GameObject[2], new float[]
							{
								UnityEngine.Random.Range(-48, 49) / 8f,
								UnityEngine.Random.Range(10, 34),
								0f,
								0f
							});
						}
						fields[i].SetFieldMuteki(cellX[i, k], cellY[i, k], 12);
						// Kind 1 drops one item. Kinds 2 to 4 drop playercnt + 1 items spread in x
						// by (-8 + 16n) * 4 * playercnt / 25; for example, playercnt 1 gives -1.28
						// and 1.28.
						switch (kind) {
						case 1:
							this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Item, fields[i].gameObject, bornX, bornY, new GameObject[2], new float[]
							{
								2f,
								0f,
								12f
							});
							break;
						case 2:
							for (int n = 0; n < (int)Game_WarpJudge.playercnt + 1; n++) {
								this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Item, fields[i].gameObject, bornX, bornY, new GameObject[2], new float[]
								{
									3f,
									(-8f + n * 16f) * 4f * (int)Game_WarpJudge.playercnt / 25f,
									12f
								});
							}
							break;
						case 3:
							for (int n = 0; n < (int)Game_WarpJudge.playercnt + 1; n++) {
								this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Item, fields[i].gameObject, bornX, bornY, new GameObject[2], new float[]
								{
									4f,
									(-8f + n * 16f) * 4f * (int)Game_WarpJudge.playercnt / 25f,
									12f
								});
							}
							break;
						case 4:
							for (int n = 0; n < (int)Game_WarpJudge.playercnt + 1; n++) {
								this.enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Item, fields[i].gameObject, bornX, bornY, new GameObject[2], new float[]
								{
									5f,
									(-8f + n * 16f) * 4f * (int)Game_WarpJudge.playercnt / 25f,
									12f
								});
							}
							break;
						}
					}
					// On stage S8 area 3, any breakable hit on field 1 either queues clearing of
					// column 1 from row 1 to height - 2 (gate-breaking kinds) or plays the guard
					// sound.
					if (kind != -1 && Game_WarpJudge.stage == Enum.StageZS.S8 && Game_WarpJudge.area == 3 && i == 1) {
						if (breaksGate) {
							for (int row = 1; row < fields[i].GetFieldH() - 1; row++) {
								fields[i].AddOnceChangeChip(new int[]
								{
									row * 4 + 1,
									1,
									row,
									0
								});
							}
						} else {
							playSe[0] = true;
						}
						fields[i].SetFieldMuteki(cellX[i, k], cellY[i, k], 12);
					}
				}
			}
		}
		// playSe collects sounds so that each plays at most once per call, however many cells were
		// hit.
		if (playSe[0]) {
			this.soundM.sePlay(Enum.SE.En_Guard, 0.075f * Title_ButtonCtrl.sevol);
		}
		if (playSe[1]) {
			this.soundM.sePlay(Enum.SE.Bg_Sword, 0.075f * Title_ButtonCtrl.sevol);
		}
		this.ret_smashflag = smashed;
	}

	/// <summary>
	/// Caches scene components by fixed object names and stores the enemy controller. It must run
	/// before SpHitBG or SmashBlock, since both dereference these fields.
	/// </summary>
	public void SetEC(Game_EnemyCtrl _enEC) {
		this.flpFB = GameObject.Find("ScrollParent").transform.Find("FieldParent").GetComponent<Game_FieldBorn>();
		this.myMC[0] = GameObject.Find("ScrollParent").transform.Find("My_1P").GetComponent<Game_MyCtrl>();
		this.myMC[1] = GameObject.Find("ScrollParent").transform.Find("My_2P").GetComponent<Game_MyCtrl>();
		this.enpEB = GameObject.Find("ScrollParent").transform.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
		this.enEC = _enEC;
		this.bgWJ = GameObject.Find("ScrollParent").GetComponent<Game_WarpJudge>();
		this.soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	/// <summary>
	/// Damages a player unless its damage invincibility, or its press invincibility when pressf is
	/// set, is still positive. A power of 1200 or more leaves life alone and spends a death guard
	/// instead. Smaller powers subtract power times the defence ratio from life. It writes
	/// ret_jump, ret_cvx and ret_cvy, which SpHitBG reads or overwrites afterwards.
	/// </summary>
	public void DamagePlayer(Game_MyCtrl myMC, Enum.MyDamageNums atnum, int atpower, int verknockhoko, bool pressf) {
		if ((!pressf && myMC.GetMutekiDamage() <= 0) || (pressf && myMC.GetMutekiPress() <= 0)) {
			switch (atnum) {
			case Enum.MyDamageNums.Normal_Front:
			case Enum.MyDamageNums.Normal_Back:
				this.soundM.sePlay(Enum.SE.Pl_Damage, 0.075f * Title_ButtonCtrl.sevol);
				break;
			case Enum.MyDamageNums.Fire_Front:
			case Enum.MyDamageNums.Fire_Back:
				this.soundM.sePlay(Enum.SE.Pl_Damage_Fire, 0.075f * Title_ButtonCtrl.sevol);
				break;
			case Enum.MyDamageNums.Spark_Front:
			case Enum.MyDamageNums.Spark_Back:
				this.soundM.sePlay(Enum.SE.Pl_Damage_Spark, 0.075f * Title_ButtonCtrl.sevol);
				break;
			case Enum.MyDamageNums.Slash_Front:
			case Enum.MyDamageNums.Slash_Back:
				this.soundM.sePlay(Enum.SE.Pl_Damage_Slash, 0.075f * Title_ButtonCtrl.sevol);
				break;
			case Enum.MyDamageNums.Ice:
				this.soundM.sePlay(Enum.SE.Pl_Damage_Ice, 0.075f * Title_ButtonCtrl.sevol);
				break;
			case Enum.MyDamageNums.Press:
				this.soundM.sePlay(Enum.SE.Pl_Damage_Press, 0.075f * Title_ButtonCtrl.sevol);
				break;
			}
			// Each hit of 1200 or more costs one pldeathgd; with none left, life is set to 0 and
			// the player is defeated.
			if (atpower >= 1200) {
				myMC.SetAttackNum(Enum.MyAttackNums.None);
				myMC.SetAttackTime(0);
				myMC.SetAttackWalkLock(false);
				myMC.SetAttackDualFallLock(false);
				if (Game_WarpJudge.pldeathgd[myMC.GetID()] > 0) {
					Game_WarpJudge.pldeathgd[myMC.GetID()]--;
					myMC.SetDamageNum(atnum);
					// With Neo equipment the damage state is 10, there is no ladder drop or knock
					// flag, and false is passed to the invincibility setters.
					if (Game_WarpJudge.smagd == Enum.Equipments.Neo) {
						myMC.SetDamage(10);
					} else {
						if (myMC.GetJump() == Enum.MyJumps.Ladder) {
							this.ret_jump = Enum.MyJumps.Jump;
						}
						if (atnum == Enum.MyDamageNums.Normal_Front || atnum == Enum.MyDamageNums.Normal_Back) {
							myMC.SetDamage(20);
						} else {
							myMC.SetDamage(40);
						}
						// A non-zero verknockhoko marks the knock by setting ret_cvy to 100;
						// SpHitBG checks for that exact value.
						if (verknockhoko != 0) {
							this.ret_cvy = 100f;
						}
					}
					myMC.SetMutekiDamage_Hit(Game_WarpJudge.smagd != Enum.Equipments.Neo);
					if (pressf) {
						myMC.SetMutekiPress_Hit(Game_WarpJudge.smagd != Enum.Equipments.Neo);
						return;
					}
				} else {
					this.soundM.sePlay(Enum.SE.Pl_Lost, 0.075f * Title_ButtonCtrl.sevol);
					Game_WarpJudge.pllife[myMC.GetID()] = 0;
					this.bgWJ.DrawGuage(myMC.GetID());
					this.ret_jump = Enum.MyJumps.Jump;
					myMC.SetDie(Enum.MyDies.Defeat);
					this.ret_cvx = 0f;
					return;
				}
			} else {
				// For example, power 60 with a ratio of 0.5 removes 30 life; the result is clamped
				// at 0.
				Game_WarpJudge.pllife[myMC.GetID()] = Mathf.Max(Game_WarpJudge.pllife[myMC.GetID()] - atpower * Game_MyCtrl.b_DamageR[(int)(Game_WarpJudge.defup + 1)], 0);
				this.bgWJ.DrawGuage(myMC.GetID());
				myMC.SetAttackNum(Enum.MyAttackNums.None);
				myMC.SetAttackTime(0);
				myMC.SetAttackWalkLock(false);
				myMC.SetAttackDualFallLock(false);
				if (Game_WarpJudge.pllife[myMC.GetID()] > 0) {
					myMC.SetDamageNum(atnum);
					if (Game_WarpJudge.smagd == Enum.Equipments.Neo) {
						myMC.SetDamage(10);
					} else {
						if (myMC.GetJump() == Enum.MyJumps.Ladder) {
							this.ret_jump = Enum.MyJumps.Jump;
						}
						if (atnum == Enum.MyDamageNums.Normal_Front || atnum == Enum.MyDamageNums.Normal_Back) {
							myMC.SetDamage(20);
						} else {
							myMC.SetDamage(40);
						}
						if (verknockhoko != 0) {
							this.ret_cvy = 100f;
						}
					}
					myMC.SetMutekiDamage_Hit(Game_WarpJudge.smagd != Enum.Equipments.Neo);
					if (pressf) {
						myMC.SetMutekiPress_Hit(Game_WarpJudge.smagd != Enum.Equipments.Neo);
						return;
					}
				} else {
					this.soundM.sePlay(Enum.SE.Pl_Lost, 0.075f * Title_ButtonCtrl.sevol);
					this.ret_jump = Enum.MyJumps.Jump;
					myMC.SetDie(Enum.MyDies.Defeat);
					this.ret_cvx = 0f;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Kills a non-player body: plays the damage sound, sets action slots 1 and 2 to 8 and 2001,
	/// sets killed to -1, clears the lava flag and sets die. Every caller in this class checks that
	/// GetDie is false first.
	/// </summary>
	private void KillZako() {
		this.soundM.sePlay(Enum.SE.En_Damage, 0.075f * Title_ButtonCtrl.sevol);
		this.enEC.SetAction(1, 8f);
		this.enEC.SetAction(2, 2001f);
		this.enEC.SetKilled(-1);
		this.enEC.SetLavad(false);
		this.enEC.SetDie(true);
	}
}

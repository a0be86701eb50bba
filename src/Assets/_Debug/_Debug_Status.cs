/*
 * Copies values set in the inspector into static members of several other classes, then loads the
 * scene chosen in debugSelect. Start runs once. It sets debugflag, then fills the warp, map, demo,
 * player, save and settings statics group by group. The scene load comes last, so every value is
 * written before the load is requested. Arrays such as clear, medal and endDemo are assigned by
 * reference, so the statics and this component share the same arrays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class _Debug_Status : MonoBehaviour {

	/// <summary>
	/// Static, so it survives the scene load; Start sets it true and nothing in this class sets it
	/// back.
	/// </summary>
	public static bool debugflag = false;

	public Enum.DebugModes debugSelect;


	//Warp_Judge

	[Space(24.0f)] public Enum.Diffs diff = Enum.Diffs.Easy;

	public Enum.StageZS actionStage;

	/// <summary>
	/// The value -1 means no warp point area, and Start then leaves Game_WarpJudge.checkpid as it
	/// was.
	/// </summary>
	[Range(-1 , 25)]public int actionWarpPointArea;

	[Range(0 , 19)]public int actionWarpPointID = 0;

	[Space(24.0f)] public bool[] endDemo = new bool[6];

	public bool[] endMessage = new bool[1];

	public bool[] clear = new bool[23];

	public bool[] secret = new bool[23];

	public bool cpMedal = false;

	public bool[] medal = new bool[23];



	//Map_ButtonCtrl

	[Space(24.0f)] public int mapPointX = 0;

	public int mapPointY = 0;

	public int newWay = 0;



	//Demo_ButtonCtrl

	[Space(24.0f)] public Enum.Demos demoNum;



	//Player_Ctrl

	[Space(24.0f)] public Enum.Players player;

	[Range(1 , 10)]public int zanki;

	[Range(0 , 999)]public int warall;

	/// <summary>
	/// When set, Start writes 65535 to Game_WarpJudge.warall instead of warall, which the inspector
	/// limits to 999.
	/// </summary>
	public bool warallInf = false;

	public Enum.Equipments attackUp;

	public Enum.Equipments defenceUp;

	public Enum.Equipments powerSaver;

	public Enum.Equipments smashGuard;

	public Enum.Equipments weaponPart;

	public Enum.Equipments stockCase;

	public Enum.Equipments charaChanger;

	[Space(24.0f)] public Enum.PlCharas lChara;

	[Range(0 , 960)]public int lLife;

	[Range(0 , 960)]public int lSkill;

	[Range(0 , 9)]public int lDrinkP = 0;

	[Range(0 , 3)]public int lDrinkS = 0;

	[Range(0 , 5)]public int lDeathGuard = 0;

	[Space(24.0f)] public Enum.PlCharas rChara;

	[Range(0 , 960)]public int rLife = 0;

	[Range(0 , 960)]public int rSkill = 0;

	[Range(0 , 9)]public int rDrinkP = 0;

	[Range(0 , 3)]public int rDrinkS = 0;

	[Range(0 , 5)]public int rDeathGuard = 0;



	//SaveDataCtrl

	[Space(24.0f)] public Enum.Files File;



	//Title_ButtonCtrl

	[Space(24.0f)] public KeyCode[] lKey = new KeyCode[11];

	/// <summary>
	/// lKey and rKey must hold at least 11 entries, and lPad and rPad at least 7, because Start
	/// reads that many by index.
	/// </summary>
	public KeyCode[] rKey = new KeyCode[11];

	public KeyCode[] lPad = new KeyCode[7];

	public KeyCode[] rPad = new KeyCode[7];

	[Range(0 , 15)]public int bgmVolume;

	[Range(0 , 15)]public int seVolume;




	void Start () {
		debugflag = true;

		//Warp_Judge
		Game_WarpJudge.diff = diff;
		Game_WarpJudge.stage = actionStage;
		// area is always reset to -1; only the checkpoint area and ID come from the fields.
		Game_WarpJudge.area = -1;
		Game_WarpJudge.checkparea = actionWarpPointArea;
		if(actionWarpPointArea != -1){
			Game_WarpJudge.checkpid = actionWarpPointID;
		}
		Game_WarpJudge.goalflag = clear;
		// The loop runs over b_onsecret's length, so secret needs at least that many entries. A
		// flag is kept only where b_onsecret is also true, so secret true with b_onsecret false
		// gives false.
		for(int i = 0 ; i < Game_WarpJudge.b_onsecret.Length ; i ++){
			Game_WarpJudge.secretflag[i] = secret[i] && Game_WarpJudge.b_onsecret[i];
		}
		Game_WarpJudge.medalflag = medal;
		// Only the first medal-stage flag is seeded; the other entries keep what they held.
		Game_WarpJudge.medalstageflag[0] = cpMedal;

		//Map_ButtonCtrl
		Map_ButtonCtrl.mappointx = mapPointX;
		Map_ButtonCtrl.mappointy = mapPointY;
		Map_ButtonCtrl.newwaynum = newWay;
		Map_ButtonCtrl.saveflag = false;

		//Demo_ButtonCtrl
		Demo_ButtonCtrl.demonum = demoNum;
		Demo_ButtonCtrl.enddemoflag = endDemo;
		Map_ButtonCtrl.endmessflag = endMessage;

		//Player_Ctrl
		Game_WarpJudge.playercnt = player;
		Game_WarpJudge.zanki = zanki;
		if(warallInf){
			Game_WarpJudge.warall = 65535;
		}else{
			Game_WarpJudge.warall = warall;
		}
		Game_WarpJudge.atkup = attackUp;
		Game_WarpJudge.defup = defenceUp;
		Game_WarpJudge.powsv = powerSaver;
		Game_WarpJudge.smagd = smashGuard;
		Game_WarpJudge.wpnpt = weaponPart;
		Game_WarpJudge.stcase = stockCase;
		Game_WarpJudge.chrcng = charaChanger;
		Game_WarpJudge.plchara[0] = lChara;
		Game_WarpJudge.pllife[0] = lLife;
		Game_WarpJudge.plskill[0] = lSkill;
		Game_WarpJudge.pldrinkp[0] = lDrinkP;
		Game_WarpJudge.pldrinks[0] = lDrinkS;
		Game_WarpJudge.pldeathgd[0] = lDeathGuard;
		Game_WarpJudge.plchara[1] = rChara;
		Game_WarpJudge.pllife[1] = rLife;
		Game_WarpJudge.plskill[1] = rSkill;
		Game_WarpJudge.pldrinkp[1] = rDrinkP;
		Game_WarpJudge.pldrinks[1] = rDrinkS;
		Game_WarpJudge.pldeathgd[1] = rDeathGuard;

		//SaveDataCtrl
		SaveDataCtrl.filenum = File;

		//Title_ButtonCtrl
		for(int i = 0 ; i < 11 ; i ++){
			// Row 0 of each two-dimensional table takes the l-prefixed set, and row 1 takes the
			// r-prefixed set.
			Title_ButtonCtrl.keyconf[0 , i] = lKey[i];
		}
		for(int i = 0 ; i < 11 ; i ++){
			Title_ButtonCtrl.keyconf[1 , i] = rKey[i];
		}
		for(int i = 0 ; i < 7 ; i ++){
			Title_ButtonCtrl.padconf[0 , i] = lPad[i];
		}
		for(int i = 0 ; i < 7 ; i ++){
			Title_ButtonCtrl.padconf[1 , i] = rPad[i];
		}
		Title_ButtonCtrl.bgmvol = bgmVolume;
		Title_ButtonCtrl.sevol = seVolume;

		//Scene
		switch(debugSelect){
		// A DebugModes value not listed here loads nothing, and the game stays in this scene.
		case Enum.DebugModes.Action : SceneManager.LoadScene("game"); break;
		case Enum.DebugModes.Map : SceneManager.LoadScene("map"); break;
		case Enum.DebugModes.Shop : SceneManager.LoadScene("shop"); break;
		case Enum.DebugModes.Demo :
			// talknum restarts at 0 for every demo; Purchase_0 uses the demo_nofade scene, and
			// every other demo uses demo.
			Demo_ButtonCtrl.talknum = 0;
			switch(demoNum){
			case Enum.Demos.Purchase_0 : SceneManager.LoadScene("demo_nofade"); break;
			default : SceneManager.LoadScene("demo"); break;
			}
			break;
		case Enum.DebugModes.Staff : SceneManager.LoadScene("staff"); break;
		case Enum.DebugModes.Title : SceneManager.LoadScene("title"); break;
		}
	}
}

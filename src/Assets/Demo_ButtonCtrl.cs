/*
 * Runs one scripted story cutscene, chosen by the static demonum, and then loads the next scene.
 * Start looks up the scene's sprite objects by name, sets the music, loads the distant image, the
 * background chips and each character's sprite table, and places the characters. Update then
 * alternates between two phases for each talknum: an action phase that animates characters one
 * step per frame, and a line phase that shows that step's text and waits for a key before moving
 * to the next talknum. When the lines run out, or an action ends the scene, it starts a fade-out
 * and, once the fade ends, loads the next scene. WalkObject and JumpObject hold their frame
 * counters in objectAct between frames, so an action keeps calling them until they return true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Demo_ButtonCtrl : MonoBehaviour{//デモシーンを管理する機能

	/// <summary>
	/// Picks the cutscene for Start and Update. It is static so it keeps its value across scene
	/// loads; Update sets it only on the Purchase_0 to Purchase_1 transition.
	/// </summary>
	public static Enum.Demos demonum;
	/// <summary>
	/// Index of the current dialogue step. It selects both the action and the line for that step,
	/// goes up by one on each key press, and is reset to 0 here only before the Purchase_1 reload.
	/// </summary>
	public static int talknum;
	/// <summary>
	/// talkf[0] is true while the action for the current talknum is running. talkf[1] is true once
	/// its line has been started and is waiting for a key. Both false means the line should be
	/// started next.
	/// </summary>
	private bool[] talkf=new bool[2];
	/// <summary>
	/// Once set, Update stops running actions and lines and only waits for the fade-out to end so
	/// it can load the next scene.
	/// </summary>
	private bool sceneloadflag;

	private List <int[]>bgAct=new List <int[]>(2);//背景のオブジェクトを格納するリストを作る
	/// <summary>
	/// distAct[0] counts frames for the scrolls of the distant image and background: -1 means idle,
	/// and -2 is used as a phase marker during the Purchase_0 climb.
	/// </summary>
	private int[]distAct;
	/// <summary>
	/// Two counters for each of the 32 objects. Slot [0] drives WalkObject, JumpObject and the
	/// short pose timers. Slot [1] times the pause after a landing. -1 means idle, and several
	/// actions store -2 in slot [0] to say their first phase is done.
	/// </summary>
	private List <int[]>objectAct=new List <int[]>(32);//オブジェクトを格納するリストを作る
	/// <summary>
	/// Sprite table for each object, indexed by the frame number that SetChr takes. Every entry
	/// holds one placeholder slot until Start fills the tables this cutscene uses.
	/// </summary>
	private List <Sprite[]>objectChr=new List <Sprite[]>(32);
	/// <summary>
	/// Holds the sprite for the distant image. It is replaced per demo in Start, and its element 0
	/// is shown on DistG.
	/// </summary>
	private Sprite[]distChr;
	private CSVReader csvCB=new CSVReader();//他の色々な機能を持つ
	private BGParent[]bgBGP=new BGParent[2];//背景の画像が生成されるオブジェクトを取得する
	private Transform[]objectTR=new Transform[32];//キャラ機能面
	private Transform distTR;
	private SpriteRenderer[]objectSR=new SpriteRenderer[32];//キャラ視覚面
	private SpriteRenderer distSR;

	private CharaTalk storydCT;
	private SoundManager soundM;

	/// <summary>
	/// The order matters: the lookups and list fills must come before the per-demo setup, because
	/// SetPos, SetChr and SetOrder index into objectTR, objectSR and objectChr.
	/// </summary>
	void Start(){
		// GameObject.Find returns null for a missing name, so a scene without DistG, BG_0/1,
		// Object_0..31, Talk_Parent or SoundManager throws here.
		distTR=GameObject.Find("DistG").transform;
		distSR=GameObject.Find("DistG").GetComponent <SpriteRenderer>();
		for(int xy=0; xy<2; xy++){
			bgBGP[xy]=GameObject.Find("BG_"+xy).GetComponent <BGParent>();
		}
		// The scene must hold exactly the objects Object_0 to Object_31. Their index is the obid
		// that every helper below takes.
		for(int xy=0; xy<32; xy++){
			objectTR[xy]=GameObject.Find("Object_"+xy).transform;
			objectSR[xy]=objectTR[xy].gameObject.GetComponent <SpriteRenderer>();
		}
		storydCT=GameObject.Find("Talk_Parent").GetComponent <CharaTalk>();
		// The talk box stays hidden through the fade-in and the first action; the line phase in
		// Update turns it on.
		storydCT.SetActive(false);

		soundM=GameObject.Find("SoundManager").GetComponent <SoundManager>();

		// Both counters start idle (-1). Update's scroll and climb code checks for -1 to spot its
		// first frame.
		distAct=new int[]{-1, -1};
		distChr=new Sprite[1];

		for(int xy=0; xy<2; xy++){
			bgAct.Add(new int[]{-1, -1});
		}

		for(int xy=0; xy<32; xy++){
			objectAct.Add(new int[]{-1, -1});
			objectChr.Add(new Sprite[1]);
		}

		// The music is set up only when soundM.bgmCheck(0) is false; otherwise both channels are
		// left as they are. The two purchase cutscenes start M_Zone on channel 0, and every other
		// cutscene silences both channels.
		if(!soundM.bgmCheck(0)){
			switch(demonum){
			case Enum.Demos.Purchase_0:
			case Enum.Demos.Purchase_1:
				soundM.bgmPlay(0, Enum.BGM.M_Zone, 0.05f*Title_ButtonCtrl.bgmvol);
				soundM.bgmStop(1);
				break;
			default:
				soundM.bgmStop(0);
				soundM.bgmStop(1);
				break;
			}
		}
		// Each cutscene loads one distant image by its two-digit number ("D2" turns 0 into "00")
		// and sets the DistF tint through ChangeFilter.
		switch(demonum){
		case Enum.Demos.Purchase_0:
		case Enum.Demos.Purchase_1:
			distChr=new Sprite[1];
			distChr[0]=Resources.Load <Sprite>("Images/gdistg/distg_"+(0).ToString("D2"));
			ChangeFilter(Enum.BackGraphics.Glass);
			break;
		case Enum.Demos.Boss_Cookle:
		case Enum.Demos.Defeat_Cookle:
			distChr=new Sprite[1];
			distChr[0]=Resources.Load <Sprite>("Images/gdistg/distg_"+(29).ToString("D2"));
			ChangeFilter(Enum.BackGraphics.Cookle);
			break;
		case Enum.Demos.Boss_Vines:
		case Enum.Demos.Defeat_Vines:
			distChr=new Sprite[1];
			distChr[0]=Resources.Load <Sprite>("Images/gdistg/distg_"+(30).ToString("D2"));
			ChangeFilter(Enum.BackGraphics.Vines);
			break;
		}
		distSR.sprite=distChr[0];
		// Purchase_0 starts the distant image 0.68 below the usual -1.2. The climb in talknum 0
		// raises it 0.02 per frame over 34 frames, which brings it back to -1.2.
		if(demonum==Enum.Demos.Purchase_0){
			distTR.position=new Vector3(-2f, -1.8800001f, 0f);
		}
		// Both background layers get the same offset. The Cookle scroll actions later move layer 0
		// by the same amount as distTR.
		bgBGP[0].OfsBG(new Vector3(-2f, -1.2f, 0f));
		bgBGP[1].OfsBG(new Vector3(-2f, -1.2f, 0f));
		
		// The boss and defeat cutscenes fill one row of background chips on layer 0. The purchase
		// cutscenes leave the layers empty.
		switch(demonum){
		case Enum.Demos.Boss_Cookle:
		case Enum.Demos.Defeat_Cookle:
			//ハウス
			int bgx, bgy, cnt;
			// Width of 30 chips and a height of 1, all set to chip 59. The third value, cnt, is
			// passed to ChangeScr and is not used again here.
			bgx=30; bgy=1; cnt=15;
			bgBGP[0].folder=0;
			bgBGP[0].ChangeScr(bgx, bgy, cnt);
			for(int a=0; a<bgx; a++){
				bgBGP[0].SetChip(a, 0, 59, 1f, 1f, 1f);
			}
			break;
		case Enum.Demos.Boss_Vines:
		case Enum.Demos.Defeat_Vines:
			//自然
			bgx=25; bgy=1; cnt=21;
			bgBGP[0].folder=0;
			bgBGP[0].ChangeScr(bgx, bgy, cnt);
			for(int a=0; a<bgx; a++){
				bgBGP[0].SetChip(a, 0, 56, 1f, 1f, 1f);
			}
			break;
		}

		// Builds each object's sprite table from sprite sheets under Resources. Table positions
		// matter, because the actions in Update call SetChr with fixed frame numbers.
		switch(demonum){
		case Enum.Demos.Purchase_0:
			Sprite[]demochara=Resources.LoadAll <Sprite>("Images/other/demochara");
			Sprite[]pl000=Resources.LoadAll <Sprite>("Images/gchara/pl000");
			Sprite[]demohouse0=Resources.LoadAll <Sprite>("Images/other/demohouse0");
			// Object 0 gets 60 frames: 0–57 from pl000_0..57, then 58–59 from demochara_0 and
			// demochara_1. Case 23 and case 24 of Defeat_Cookle use frames 58 and 59.
			objectChr[0]=new Sprite[58+2];
			for(int a=0; a<58; a++){
				// System.Array.Find returns null when no sprite has that name, so a missing frame
				// leaves a null in the table and later shows no sprite.
				objectChr[0][a]=System.Array.Find(pl000, sprite => sprite.name.Equals("pl000_"+a));
			}
			for(int a=0; a<2; a++){
				objectChr[0][a+58]=System.Array.Find(demochara, sprite => sprite.name.Equals("demochara_"+a));
			}
			// Object 0 gets no SetChr here, so it keeps whatever sprite the scene gave it until
			// the climb's JumpObject sets one.
			SetPos(0, 1.76f, -2.08f);
			SetFlipX(0, true);
			objectChr[31]=new Sprite[1];
			objectChr[31][0]=System.Array.Find(demohouse0, sprite => sprite.name.Equals("demohouse0_0"));
			objectChr[30]=new Sprite[1];
			objectChr[30][0]=System.Array.Find(demohouse0, sprite => sprite.name.Equals("demohouse0_1"));
			objectChr[29]=new Sprite[1];
			objectChr[29][0]=System.Array.Find(demohouse0, sprite => sprite.name.Equals("demohouse0_2"));
			// Three house layers share one position. SetOrder adds 350, so -330 gives sorting
			// order 20 for the back layer and 1 gives 351 for the two front layers.
			SetPos(31, -2f, -2.56f);
			SetChr(31, 0);
			SetOrder(31, -330);
			SetPos(30, -2f, -2.56f);
			SetChr(30, 0);
			SetOrder(30, 1);
			SetPos(29, -2f, -2.56f);
			SetChr(29, 0);
			SetOrder(29, 1);
			break;
		case Enum.Demos.Purchase_1:
			demochara=Resources.LoadAll <Sprite>("Images/other/demochara");
			pl000=Resources.LoadAll <Sprite>("Images/gchara/pl000");
			Sprite[]pl001=Resources.LoadAll <Sprite>("Images/gchara/pl001");
			Sprite[]pl002=Resources.LoadAll <Sprite>("Images/gchara/pl002");
			Sprite[]pl003=Resources.LoadAll <Sprite>("Images/gchara/pl003");
			Sprite[]en062_a=Resources.LoadAll <Sprite>("Images/gchara/en062_a");
			objectChr[0]=new Sprite[58+2];
			for(int a=0; a<58; a++){
				objectChr[0][a]=System.Array.Find(pl000, sprite => sprite.name.Equals("pl000_"+a));
			}
			for(int a=0; a<2; a++){
				objectChr[0][a+58]=System.Array.Find(demochara, sprite => sprite.name.Equals("demochara_"+a));
			}
			// Object 1 gets 70 frames from pl001. Object 2 gets 67 frames: 0–64 from pl002, then
			// 65–66 from demochara_2 and demochara_3. Object 3 gets 56 frames from pl003.
			objectChr[1]=new Sprite[70];
			for(int a=0; a<70; a++){
				objectChr[1][a]=System.Array.Find(pl001, sprite => sprite.name.Equals("pl001_"+a));
			}
			objectChr[2]=new Sprite[67];
			for(int a=0; a<65; a++){
				objectChr[2][a]=System.Array.Find(pl002, sprite => sprite.name.Equals("pl002_"+a));
			}
			for(int a=0; a<2; a++){
				objectChr[2][a+65]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(a+2)));
			}
			objectChr[3]=new Sprite[56];
			for(int a=0; a<56; a++){
				objectChr[3][a]=System.Array.Find(pl003, sprite => sprite.name.Equals("pl003_"+a));
			}
			// Object 4 gets 40 frames: 0–33 from en062_a, then 34–39 from demochara_8 to
			// demochara_13. The Purchase_1 and Defeat_Vines actions use frames 34–39.
			objectChr[4]=new Sprite[40];
			for(int a=0; a<34; a++){
				objectChr[4][a]=System.Array.Find(en062_a, sprite => sprite.name.Equals("en062_a_"+a));
			}
			for(int a=0; a<6; a++){
				objectChr[4][a+34]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(a+2+6)));
			}
			SetPos(0, 2.4f, -0.88f);
			SetChr(0, 0);
			SetFlipX(0, true);
			SetPos(1, 2.4f, -0.88f);
			SetChr(1, 0);
			SetFlipX(1, true);
			SetPos(2, 2.72f, -0.88f);
			SetChr(2, 0);
			SetFlipX(2, true);
			SetPos(3, 3.04f, -0.88f);
			SetChr(3, 0);
			SetFlipX(3, true);
			// Object 4 starts at the left end with frame 1 and is not flipped, while objects 0–3
			// stand at the right and are flipped.
			SetPos(4, -1.04f, -0.88f);
			SetChr(4, 1);
			objectChr[31]=new Sprite[1];
			objectChr[31][0]=Resources.Load <Sprite>("Images/other/demohouse1");
			SetPos(31, -2f, -1.2f);
			SetChr(31, 0);
			SetOrder(31, -330);
			break;
		case Enum.Demos.Boss_Cookle:
			demochara=Resources.LoadAll <Sprite>("Images/other/demochara");
			pl000=Resources.LoadAll <Sprite>("Images/gchara/pl000");
			pl001=Resources.LoadAll <Sprite>("Images/gchara/pl001");
			pl002=Resources.LoadAll <Sprite>("Images/gchara/pl002");
			pl003=Resources.LoadAll <Sprite>("Images/gchara/pl003");
			Sprite[]en058=Resources.LoadAll <Sprite>("Images/gchara/en058");
			objectChr[0]=new Sprite[58+2];
			for(int a=0; a<58; a++){
				objectChr[0][a]=System.Array.Find(pl000, sprite => sprite.name.Equals("pl000_"+a));
			}
			for(int a=0; a<2; a++){
				objectChr[0][a+58]=System.Array.Find(demochara, sprite => sprite.name.Equals("demochara_"+a));
			}
			objectChr[1]=new Sprite[70];
			for(int a=0; a<70; a++){
				objectChr[1][a]=System.Array.Find(pl001, sprite => sprite.name.Equals("pl001_"+a));
			}
			objectChr[2]=new Sprite[67];
			for(int a=0; a<65; a++){
				objectChr[2][a]=System.Array.Find(pl002, sprite => sprite.name.Equals("pl002_"+a));
			}
			for(int a=0; a<2; a++){
				objectChr[2][a+65]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(a+2)));
			}
			objectChr[3]=new Sprite[56];
			for(int a=0; a<56; a++){
				objectChr[3][a]=System.Array.Find(pl003, sprite => sprite.name.Equals("pl003_"+a));
			}
			objectChr[4]=new Sprite[40];
			// With en058, object 4 fills only frames 0–11 from en058 and frames 12–15 from
			// demochara_4..7. Frames 16–39 stay null, so SetChr with those numbers clears the
			// sprite.
			for(int a=0; a<12; a++){
				objectChr[4][a]=System.Array.Find(en058, sprite => sprite.name.Equals("en058_"+a));
			}
			for(int a=0; a<4; a++){
				objectChr[4][a+12]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(a+4)));
			}
			// Object 5 holds a single frame: demochara_14 here and demochara_15 in Defeat_Cookle.
			// It is drawn behind at order 20.
			objectChr[5]=new Sprite[1];
			objectChr[5][0]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(15-1)));
			SetPos(0, -2.4f, -0.88f);
			SetChr(0, 0);
			SetPos(1, -2.72f, -0.88f);
			SetChr(1, 0);
			SetPos(2, -3.04f, -0.88f);
			SetChr(2, 0);
			SetPos(3, -3.3600001f, -0.88f);
			SetChr(3, 0);
			SetPos(4, 2.4f, -0.88f);
			SetChr(4, 12);
			SetFlipX(4, true);
			SetPos(5, 2.8f, -1.04f);
			SetChr(5, 0);
			SetOrder(5, -330);
			break;
		case Enum.Demos.Defeat_Cookle:
			demochara=Resources.LoadAll <Sprite>("Images/other/demochara");
			pl000=Resources.LoadAll <Sprite>("Images/gchara/pl000");
			pl001=Resources.LoadAll <Sprite>("Images/gchara/pl001");
			pl002=Resources.LoadAll <Sprite>("Images/gchara/pl002");
			pl003=Resources.LoadAll <Sprite>("Images/gchara/pl003");
			en058=Resources.LoadAll <Sprite>("Images/gchara/en058");
			objectChr[0]=new Sprite[58+2];
			for(int a=0; a<58; a++){
				objectChr[0][a]=System.Array.Find(pl000, sprite => sprite.name.Equals("pl000_"+a));
			}
			for(int a=0; a<2; a++){
				objectChr[0][a+58]=System.Array.Find(demochara, sprite => sprite.name.Equals("demochara_"+a));
			}
			objectChr[1]=new Sprite[70];
			for(int a=0; a<70; a++){
				objectChr[1][a]=System.Array.Find(pl001, sprite => sprite.name.Equals("pl001_"+a));
			}
			objectChr[2]=new Sprite[67];
			for(int a=0; a<65; a++){
				objectChr[2][a]=System.Array.Find(pl002, sprite => sprite.name.Equals("pl002_"+a));
			}
			for(int a=0; a<2; a++){
				objectChr[2][a+65]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(a+2)));
			}
			objectChr[3]=new Sprite[56];
			for(int a=0; a<56; a++){
				objectChr[3][a]=System.Array.Find(pl003, sprite => sprite.name.Equals("pl003_"+a));
			}
			objectChr[4]=new Sprite[40];
			for(int a=0; a<12; a++){
				objectChr[4][a]=System.Array.Find(en058, sprite => sprite.name.Equals("en058_"+a));
			}
			for(int a=0; a<4; a++){
				objectChr[4][a+12]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(a+4)));
			}
			objectChr[5]=new Sprite[1];
			objectChr[5][0]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(15-0)));
			// Object 6 holds three frames, demochara_16..18, and is parked at (2.4, 1.6). Case 23
			// of Defeat_Cookle treats y below 1.60 as "in flight".
			objectChr[6]=new Sprite[3];
			for(int a=0; a<3; a++){
				objectChr[6][a]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(a+16)));
			}
			SetPos(0, -0.56f, -0.88f);
			SetChr(0, 0);
			SetPos(1, -0.88f, -0.88f);
			SetChr(1, 0);
			SetPos(2, -1.2f, -0.88f);
			SetChr(2, 0);
			SetPos(3, -1.52f, -0.88f);
			SetChr(3, 0);
			SetPos(4, 1.04f, -0.88f);
			SetChr(4, 4);
			SetFlipX(4, true);
			// Order -1 and -2 map to sorting orders 349 and 348, so object 4 draws over object 5
			// and both draw under the default objects.
			SetOrder(4, -1);
			SetPos(5, 2.56f, -1.04f);
			SetChr(5, 0);
			SetOrder(5, -2);
			SetPos(6, 2.4f, 1.6f);
			SetOrder(6, 1);
			break;
		case Enum.Demos.Boss_Vines:
			demochara=Resources.LoadAll <Sprite>("Images/other/demochara");
			pl000=Resources.LoadAll <Sprite>("Images/gchara/pl000");
			pl001=Resources.LoadAll <Sprite>("Images/gchara/pl001");
			pl002=Resources.LoadAll <Sprite>("Images/gchara/pl002");
			pl003=Resources.LoadAll <Sprite>("Images/gchara/pl003");
			en062_a=Resources.LoadAll <Sprite>("Images/gchara/en062_a");
			objectChr[0]=new Sprite[58+2];
			for(int a=0; a<58; a++){
				objectChr[0][a]=System.Array.Find(pl000, sprite => sprite.name.Equals("pl000_"+a));
			}
			for(int a=0; a<2; a++){
				objectChr[0][a+58]=System.Array.Find(demochara, sprite => sprite.name.Equals("demochara_"+a));
			}
			objectChr[1]=new Sprite[70];
			for(int a=0; a<70; a++){
				objectChr[1][a]=System.Array.Find(pl001, sprite => sprite.name.Equals("pl001_"+a));
			}
			objectChr[2]=new Sprite[67];
			for(int a=0; a<65; a++){
				objectChr[2][a]=System.Array.Find(pl002, sprite => sprite.name.Equals("pl002_"+a));
			}
			for(int a=0; a<2; a++){
				objectChr[2][a+65]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(a+2)));
			}
			objectChr[3]=new Sprite[56];
			for(int a=0; a<56; a++){
				objectChr[3][a]=System.Array.Find(pl003, sprite => sprite.name.Equals("pl003_"+a));
			}
			objectChr[4]=new Sprite[40];
			for(int a=0; a<34; a++){
				objectChr[4][a]=System.Array.Find(en062_a, sprite => sprite.name.Equals("en062_a_"+a));
			}
			for(int a=0; a<6; a++){
				objectChr[4][a+34]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(a+2+6)));
			}
			SetPos(0, -2.4f, -0.88f);
			SetChr(0, 0);
			SetPos(1, -2.72f, -0.88f);
			SetChr(1, 0);
			SetPos(2, -3.04f, -0.88f);
			SetChr(2, 0);
			SetPos(3, -3.3600001f, -0.88f);
			SetChr(3, 0);
			SetPos(4, 1.04f, -0.88f);
			SetChr(4, 1);
			SetFlipX(4, true);
			break;
		case Enum.Demos.Defeat_Vines:
			demochara=Resources.LoadAll <Sprite>("Images/other/demochara");
			pl000=Resources.LoadAll <Sprite>("Images/gchara/pl000");
			pl001=Resources.LoadAll <Sprite>("Images/gchara/pl001");
			pl002=Resources.LoadAll <Sprite>("Images/gchara/pl002");
			pl003=Resources.LoadAll <Sprite>("Images/gchara/pl003");
			en062_a=Resources.LoadAll <Sprite>("Images/gchara/en062_a");
			objectChr[0]=new Sprite[58+2];
			for(int a=0; a<58; a++){
				objectChr[0][a]=System.Array.Find(pl000, sprite => sprite.name.Equals("pl000_"+a));
			}
			for(int a=0; a<2; a++){
				objectChr[0][a+58]=System.Array.Find(demochara, sprite => sprite.name.Equals("demochara_"+a));
			}
			objectChr[1]=new Sprite[70];
			for(int a=0; a<70; a++){
				objectChr[1][a]=System.Array.Find(pl001, sprite => sprite.name.Equals("pl001_"+a));
			}
			objectChr[2]=new Sprite[67];
			for(int a=0; a<65; a++){
				objectChr[2][a]=System.Array.Find(pl002, sprite => sprite.name.Equals("pl002_"+a));
			}
			for(int a=0; a<2; a++){
				objectChr[2][a+65]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(a+2)));
			}
			objectChr[3]=new Sprite[56];
			for(int a=0; a<56; a++){
				objectChr[3][a]=System.Array.Find(pl003, sprite => sprite.name.Equals("pl003_"+a));
			}
			objectChr[4]=new Sprite[40];
			for(int a=0; a<34; a++){
				objectChr[4][a]=System.Array.Find(en062_a, sprite => sprite.name.Equals("en062_a_"+a));
			}
			for(int a=0; a<6; a++){
				objectChr[4][a+34]=System.Array.Find(demochara, sprite =>sprite.name.Equals("demochara_"+(a+2+6)));
			}
			SetPos(0, -0.56f, -0.88f);
			SetChr(0, 0);
			SetOrder(0, -1);
			SetPos(1, -0.88f, -0.88f);
			SetChr(1, 0);
			SetOrder(1, -1);
			SetPos(2, -1.2f, -0.88f);
			SetChr(2, 0);
			SetPos(3, -1.52f, -0.88f);
			SetChr(3, 0);
			SetPos(4, 1.04f, -0.88f);
			SetChr(4, 36);
			SetFlipX(4, true);
			break;
		}

		// Starts in the action phase, so the action for the starting talknum runs before its line
		// appears.
		talkf[0]=true;
		talkf[1]=false;

		sceneloadflag=false;

		//デモシーンが終了したか判定
		enddemoflag[(int)demonum]=true;
		// Marks this cutscene as seen by indexing enddemoflag with the enum's numeric value. The
		// last cutscene then marks all six entries.
		if(demonum==Enum.Demos.Defeat_Vines){
			//共通ストーリー終了なので全部終えた判定にする
			for(int a=0; a<enddemoflag.Length; a++){
				enddemoflag[a]=true;
			}
		}

		//それ以外ではフェードイン
		if(SceneManager.GetActiveScene().name!="demo_nofade"){
			// The "demo_nofade" scene skips the fade-in. FadeChange.isFadeIn then stays as it was,
			// and Update waits only on its value.
			FadeChange.isFadeIn=true;
		}
	}
	
	/// <summary>
	/// Runs one frame of the current action or line step. Nothing happens until FadeChange.isFadeIn
	/// reads false. After sceneloadflag is set, the only work left is to wait for the fade-out to
	/// end.
	/// </summary>
	void Update(){
		if(!sceneloadflag){//次のシーンが確定したらそれ以上処理は行わない

			if(!FadeChange.isFadeIn){//フェードインが終了するまで以下の処理をスキップする
				// Each action below advances one frame per call and clears talkf[0] when it
				// finishes. The default branches clear it at once, so a talknum without an action
				// shows its line in the same frame.
				if(talkf[0]){
					switch(demonum){
					case Enum.Demos.Purchase_0:
						switch(talknum){
						case 0:
							//上る
							if(distAct[0]==-1){
								//最初に背景画像を下げる
								PlusPosY(0, -0.04f);
								// Objects 29–31 are the house layers. They and object 0 move with
								// the distant image so the whole view rises together.
								for(int a=29; a<32; a++){
									PlusPosY(a, -0.04f);
								}
							}
							// Worked example: frame 1 moves the objects down 0.04 and back up
							// 0.04, a net change of zero, with distAct[0] at 0. Frames 2–35 each
							// add 0.04, so the house rises 1.36, from -2.56 to -1.20.
							if(-2<distAct[0]){
								//下から移動させていく
								distAct[0]++;
								distTR.position= new Vector3(-2f, -1.8800001f+distAct[0]*0.02f, 0f);
								PlusPosY(0, +0.04f);
								for(int a=29; a<32; a++){
									PlusPosY(a, +0.04f);
								}
								// After 34 steps the counter is set to -2, which switches to the
								// jump branch below and keeps this scroll from running again.
								if(distAct[0]==34){
									distAct[0]=-2;
								}
							}else{
								if(objectAct[0][1]==-1){
									// A single jump for object 0 with jump height 23 and fall rate
									// 0.0025, landing at y -0.88. Rising uses frame 11 and then
									// 12. Falling uses 11 and then 13. Because fx is true, every
									// frame is mirrored.
									if(JumpObject(0, 0, new int[]{11, 12}, new int[]{11, 13, 13},
												13, true, Enum.SE.Pl_Jump, Enum.SE.Pl_Stand, 23f, 0.0025f, -0.88f)){
										//行き過ぎた地点から修正
										SetPos(0, 0.56f, -0.88f);
										// The jump drifts left and overshoots, so x is snapped to
										// 0.56 on landing. Frame 14 is shown while objectAct[0][1]
										// counts 0 to 3.
										SetChr(0, 14);
										objectAct[0][1]++;
									}else{
										//上っている途中は速度を速くする(実機-0.024)
										PlusPosX(0, -0.024489798f);
									}
								}else{
									objectAct[0][1]++;
									// On the third frame after landing, frame 0 is restored and
									// both counters are reset so later actions find them idle.
									if(objectAct[0][1]==3){
										SetChr(0, 0);
										distAct[0]=-1;
										objectAct[0][1]=-1;
										talkf[0]=false;
									}
								}
							}
							break;
						case 2:
							// The counter is -1 only before WalkObject's first step, so the talk
							// box is hidden once as the walk starts.
							if(objectAct[0][0]==-1){
								storydCT.SetActive(false);
							}
							// Walks left 0.0275 per frame to x -2.40, cycling frames 3–10 every 24
							// steps. While the object is within -1.88 to 1.88, a step sound plays
							// at steps 9 and 21. When the walk arrives, the fade-out starts, and
							// talkf[0] stays set so no line is shown.
							if(WalkObject(0, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, -0.0275f, -2.40f)){
								FadeChange.isFadeOut=true;
								sceneloadflag=true;
							}
							break;
						default:
							talkf[0]=false;
							break;
						}
						break;
					case Enum.Demos.Purchase_1:
						switch(talknum){
						case 0:
							//右から左へ移動
							if(WalkObject(0, 0, 24, 3, 3, Enum.SE.Pl_Walk,
											new int[]{9, 21}, -0.0275f, -0.07999998f)){
								SetPos(0, -0.07999998f, -0.88f);
								SetChr(0, 0);
								talkf[0]=false;
							}
							break;
						case 3:
							objectAct[4][0]++;
							// The leading zeros in 00 and 03 are decimal in C#. The counter goes
							// from -1 to 0 in the first frame, shows frame 34 for three frames,
							// then switches to frame 35 and finishes.
							if(objectAct[4][0]==00){
								SetChr(4, 34);//マオ
							}
							if(objectAct[4][0]==03){
								SetChr(4, 35);
								objectAct[4][0]=-1;
								talkf[0]=false;
							}
							break;
						case 7:
							objectAct[4][0]++;
							if(objectAct[4][0]==00){
								SetChr(4, 34);//マオ
							}
							if(objectAct[4][0]==03){
								SetChr(4, 1);
								objectAct[4][0]=-1;
								talkf[0]=false;
							}
							break;
						case 8:
							// Two phases share objectAct[3][0]. While it is above -2, objects 1–3
							// walk in. After they arrive, it is set to -2 and object 0 turns
							// around.
							if(-2<objectAct[3][0]){
								if(objectAct[1][0]==-1){
									// Starting the counters at 21, 19 and 17 instead of -1 puts
									// each walker at a different point of the 24-step cycle. On
									// the first frame, objects 1–3 show frames 10, 9 and 9 instead
									// of all showing frame 3.
									objectAct[1][0]+=22;
								}
								if(objectAct[2][0]==-1){
									objectAct[2][0]+=20;
								}
								if(objectAct[3][0]==-1){
									objectAct[3][0]+=18;
								}
								// The non-short-circuit & calls every WalkObject each frame, so
								// all three keep moving even after one has arrived. A walker that
								// has arrived returns true at once without moving.
								if(
									WalkObject(1, 0, 24, 3, 3, Enum.SE.Pl_Walk_Gk, new int[]{9, 21}, -0.0275f, +0.56f)&
									WalkObject(2, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, -0.0275f, +0.88f)&
									WalkObject(3, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, -0.0275f, +1.20f)
								){
									SetPos(1, +0.56f, -0.88f);
									SetPos(2, +0.88f, -0.88f);
									SetPos(3, +1.20f, -0.88f);
									SetChr(1, 0);
									SetChr(2, 0);
									SetChr(3, 0);
									// Marks the walk phase as done. The final positions and frame
									// 0 are set only after all three have arrived.
									objectAct[3][0]=-2;
								}
							}else{
								// Six-frame turn: frame 2 at count 0, the flip at count 3, frame 0
								// at count 6. Both counters are then reset for reuse.
								objectAct[0][0]++;
								if(objectAct[0][0]==00){
									SetChr(0, 2);
								}
								if(objectAct[0][0]==03){
									SetFlipX(0, false);
								}
								if(objectAct[0][0]==06){
									SetChr(0, 0);
									objectAct[0][0]=-1;
									objectAct[3][0]=-1;
									talkf[0]=false;
								}
							}
							break;
						// The same six-frame turn is used for many steps. Only the target flip
						// changes, true to face left and false to face right, and the counter is
						// reset so the next turn starts from -1.
						case 12:
							objectAct[0][0]++;
							if(objectAct[0][0]==00){
								SetChr(0, 2);
							}
							if(objectAct[0][0]==03){
								SetFlipX(0, true);
							}
							if(objectAct[0][0]==06){
								SetChr(0, 0);
								objectAct[0][0]=-1;
								talkf[0]=false;
							}
							break;
						case 13:
							objectAct[0][0]++;
							if(objectAct[0][0]==00){
								SetChr(0, 2);
							}
							if(objectAct[0][0]==03){
								SetFlipX(0, false);
							}
							if(objectAct[0][0]==06){
								SetChr(0, 0);
								objectAct[0][0]=-1;
								talkf[0]=false;
							}
							break;
						case 14:
							// Objects 1 and 2 turn together using object 1's counter alone. Object
							// 2's counter is left untouched.
							objectAct[1][0]++;
							if(objectAct[1][0]==00){
								SetChr(1, 2);
								SetChr(2, 2);
							}
							if(objectAct[1][0]==03){
								SetFlipX(1, false);
								SetFlipX(2, false);
							}
							if(objectAct[1][0]==06){
								SetChr(1, 0);
								SetChr(2, 0);
								objectAct[1][0]=-1;
								talkf[0]=false;
							}
							break;
						case 16:
							objectAct[1][0]++;
							if(objectAct[1][0]==00){
								SetChr(1, 2);
								SetChr(2, 2);
							}
							if(objectAct[1][0]==03){
								SetFlipX(1, true);
								SetFlipX(2, true);
							}
							if(objectAct[1][0]==06){
								SetChr(1, 0);
								SetChr(2, 0);
								objectAct[1][0]=-1;
								talkf[0]=false;
							}
							break;
						case 18:
							objectAct[0][0]++;
							if(objectAct[0][0]==00){
								SetChr(0, 2);
							}
							if(objectAct[0][0]==03){
								SetFlipX(0, true);
							}
							if(objectAct[0][0]==06){
								SetChr(0, 0);
								objectAct[0][0]=-1;
								talkf[0]=false;
							}
							break;
						case 21:
							objectAct[0][0]++;
							if(objectAct[0][0]==00){
								SetChr(0, 2);
							}
							if(objectAct[0][0]==03){
								SetFlipX(0, false);
							}
							if(objectAct[0][0]==06){
								SetChr(0, 0);
								objectAct[0][0]=-1;
								talkf[0]=false;
							}
							break;
						case 23:
							// Final exit: each walker is unflipped before its first step, and
							// object 3's first frame hides the talk box. All four walk right past
							// the earlier positions, and the fade-out starts only when the last
							// one arrives.
							if(objectAct[1][0]==-1){
								SetFlipX(1, false);
								objectAct[1][0]+=22;
							}
							if(objectAct[2][0]==-1){
								SetFlipX(2, false);
								objectAct[2][0]+=20;
							}
							if(objectAct[3][0]==-1){
								SetFlipX(3, false);
								objectAct[3][0]+=18;
								storydCT.SetActive(false);
							}
							if(
								WalkObject(0, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, +2.40f)&
								WalkObject(1, 0, 24, 3, 3, Enum.SE.Pl_Walk_Gk, new int[]{9, 21}, 0.0275f, +3.04f)&
								WalkObject(2, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, +3.36f)&
								WalkObject(3, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, +3.6799998f)
							){
								FadeChange.isFadeOut=true;
								sceneloadflag=true;
							}
							break;
						default:
							talkf[0]=false;
							break;
						}
						break;
					case Enum.Demos.Boss_Cookle:
						switch(talknum){
						case 0:
							// The same staggered start as the Purchase_1 walk. Here all four walk
							// right into place and are then snapped to exact x and frame 0.
							if(objectAct[1][0]==-1){
								objectAct[1][0]+=22;
							}
							if(objectAct[2][0]==-1){
								objectAct[2][0]+=20;
							}
							if(objectAct[3][0]==-1){
								objectAct[3][0]+=18;
							}
							if(
								WalkObject(0, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, -0.56f)&
								WalkObject(1, 0, 24, 3, 3, Enum.SE.Pl_Walk_Gk, new int[]{9, 21}, 0.0275f, -0.88f)&
								WalkObject(2, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, -1.20f)&
								WalkObject(3, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, -1.52f)
							){
								SetPos(0, -0.56f, -0.88f);
								SetPos(1, -0.88f, -0.88f);
								SetPos(2, -1.20f, -0.88f);
								SetPos(3, -1.52f, -0.88f);
								SetChr(0, 0);
								SetChr(1, 0);
								SetChr(2, 0);
								SetChr(3, 0);
								talkf[0]=false;
							}
							break;
						case 1:
							// Scrolls the view by moving the distant image and background layer 0
							// left 0.04 per frame and moving objects 0–5 left by the same amount.
							// The first frame adds +0.04 ahead of time, so the first loop leaves
							// the objects where they were.
							if(distAct[0]==-1){
								for(int a=0; a<4+2; a++){
									PlusPosX(a, +0.04f);
								}
							}
							distAct[0]++;
							// Worked example: with counts 0 to 20, x goes from -2.0 to -2.8, a
							// total shift of 0.8. Case 2 and case 17 start from -2.8 and return to
							// -2.0.
							distTR.position= new Vector3(-2f-distAct[0]*0.04f, -1.2f, 0f);
							bgBGP[0].OfsBG(new Vector3(-2f-distAct[0]*0.04f, -1.2f, 0f));
							for(int a=0; a<4+2; a++){
								PlusPosX(a, -0.04f);
							}
							if(distAct[0]==20){
								distAct[0]=-1;
								talkf[0]=false;
							}
							break;
						case 2:
							// Object 4 first makes a short jump left. Six frames after landing,
							// objectAct[4][0] is set to -2, which hands over to the scroll back in
							// the else branch.
							if(-2<objectAct[4][0]){
								if(objectAct[4][1]==-1){
									// Jump height 10 with fall rate 0.0025 raises the object by
									// (10-t)*0.0025 per frame t: 0.1125 in total by t=10. It comes
									// back to its start height around t=19, which is the -0.88
									// landing line.
									if(JumpObject(4, 0, new int[]{3}, new int[]{3, 3},
												3, true, Enum.SE.En_Jump_Hv, Enum.SE.En_Stand_Hv, 10f, 0.0025f, -0.88f)){
										SetPos(4, 0.23999995f, -0.88f);
										SetChr(4, 4);
										objectAct[4][1]++;
									}else{
										// Moves left 0.068 per airborne frame. The landing then
										// snaps x to 0.24.
										PlusPosX(4, -0.068f);
									}
								}else{
									objectAct[4][1]++;
									if(objectAct[4][1]==6){
										SetChr(4, 12);
										objectAct[4][0]=-2;
									}
								}
							}else{
								// The mirror of case 1: the first frame moves the objects by -0.04
								// ahead of time, then each frame moves the view and the objects
								// right 0.04 until the count reaches 20.
								if(distAct[0]==-1){
									for(int a=0; a<4+2; a++){
										PlusPosX(a, -0.04f);
									}	
								}
								distAct[0]++;
								distTR.position= new Vector3(-2.8f+distAct[0]*0.04f, -1.2f, 0f);
								bgBGP[0].OfsBG(new Vector3(-2.8f+distAct[0]*0.04f, -1.2f, 0f));
								for(int a=0; a<4+2; a++){
									PlusPosX(a, +0.04f);
								}
								if(distAct[0]==20){
									distAct[0]=-1;
									objectAct[4][0]=-1;
									objectAct[4][1]=-1;
									talkf[0]=false;
								}
							}
							break;
						case 11:
							// A wing animation with a fixed schedule: frame 5 at count 0, the wing
							// sound and frame 6 at 4, frame 7 at 8, and frame 1 at 20, which ends
							// the step.
							objectAct[4][0]++;
							if(objectAct[4][0]==00){
								SetChr(4, 5);
							}else if(objectAct[4][0]==04){
								soundM.sePlay(Enum.SE.En_Wing, 0.075f*Title_ButtonCtrl.sevol);
								SetChr(4, 6);
							}else if(objectAct[4][0]==08){
								SetChr(4, 7);
							}else if(objectAct[4][0]==20){
								SetChr(4, 1);
								objectAct[4][0]=-1;
								talkf[0]=false;
							}
							break;
						default:
							talkf[0]=false;
							break;
						}
						break;
					case Enum.Demos.Defeat_Cookle:
						switch(talknum){
						case 13:
							// First a six-frame turn of object 4 to face right, then the same
							// 20-frame scroll left as Boss_Cookle case 1. The -2 marker keeps the
							// turn from running again while the scroll runs.
							if(-2<objectAct[4][0]){
								objectAct[4][0]++;
								if(objectAct[4][0]==00){
									SetChr(4, 2);
								}else if(objectAct[4][0]==03){
									SetFlipX(4, false);
								}else if(objectAct[4][0]==06){
									SetChr(4, 1);
									objectAct[4][0]=-2;
								}
							}else{
								if(distAct[0]==-1){
									// The loop covers objects 0–6 here, one more than in
									// Boss_Cookle, so object 6 stays in place relative to the
									// others during the scroll.
									for(int a=0; a<4+2+1; a++){
										PlusPosX(a, +0.04f);
									}
								}
								distAct[0]++;
								distTR.position= new Vector3(-2f-distAct[0]*0.04f, -1.2f, 0f);
								bgBGP[0].OfsBG(new Vector3(-2f-distAct[0]*0.04f, -1.2f, 0f));
								for(int a=0; a<4+2+1; a++){
									PlusPosX(a, -0.04f);
								}
								if(distAct[0]==20){
									distAct[0]=-1;
									objectAct[4][0]=-1;
									talkf[0]=false;
								}
							}
							break;
						case 15:
							// This step only restores object 4's frame 1 before its line.
							SetChr(4, 1);
							talkf[0]=false;
							break;
						case 16:
							// A forward jump with fx false. Each airborne frame drifts right 0.06,
							// and the landing snaps to x 1.44 with frame 4.
							if(JumpObject(4, 0, new int[]{3}, new int[]{3, 3},
										3, false, Enum.SE.En_Jump_Hv, Enum.SE.En_Stand_Hv, 10f, 0.0025f, -0.88f)){
								SetPos(4, 1.44f, -0.88f);
								SetChr(4, 4);
								objectAct[4][0]=-1;
								talkf[0]=false;
							}else{
								//前へ飛ぶ時は速度を速くする(実機+0.060)
								PlusPosX(4, 0.060000002f);
							}
							break;
						case 17:
							// The return jump: leftward with fx true, snapped to 0.24. The object
							// holds frame 4 for six frames, then the scroll moves the view back to
							// -2.0.
							if(-2<objectAct[4][0]){
								if(objectAct[4][1]==-1){
									if(JumpObject(4, 0, new int[]{3}, new int[]{3, 3},
												3, true, Enum.SE.En_Jump_Hv, Enum.SE.En_Stand_Hv, 10f, 0.0025f, -0.88f)){
										SetPos(4, 0.23999995f, -0.88f);
										SetChr(4, 4);
										objectAct[4][1]++;
									}else{
										//前へ飛ぶ時は速度を速くする(実機-0.060)
										PlusPosX(4, -0.060000002f);
									}
								}else{
									objectAct[4][1]++;
									if(objectAct[4][1]==6){
										SetChr(4, 1);
										objectAct[4][0]=-2;
									}
								}
							}else{
								if(distAct[0]==-1){
									for(int a=0; a<4+2+1; a++){
										PlusPosX(a, -0.04f);
									}
								}
								distAct[0]++;
								distTR.position= new Vector3(-2.8f+distAct[0]*0.04f, -1.2f, 0f);
								bgBGP[0].OfsBG(new Vector3(-2.8f+distAct[0]*0.04f, -1.2f, 0f));
								for(int a=0; a<4+2+1; a++){
									PlusPosX(a, +0.04f);
								}
								if(distAct[0]==20){
									distAct[0]=-1;
									objectAct[4][0]=-1;
									objectAct[4][1]=-1;
									talkf[0]=false;
								}
							}
							break;
						case 19:
							objectAct[0][0]++;
							if(objectAct[0][0]==00){
								SetChr(0, 2);
							}
							if(objectAct[0][0]==03){
								SetFlipX(0, true);
							}
							if(objectAct[0][0]==06){
								SetChr(0, 0);
								objectAct[0][0]=-1;
								talkf[0]=false;
							}
							break;
						case 21:
							objectAct[0][0]++;
							if(objectAct[0][0]==00){
								SetChr(0, 2);
							}
							if(objectAct[0][0]==03){
								SetFlipX(0, false);
							}
							if(objectAct[0][0]==06){
								SetChr(0, 0);
								objectAct[0][0]=-1;
								talkf[0]=false;
							}
							break;
						case 23:
							// Object 4 plays three frames three apart, with a sound on the middle
							// one. On count 3 it also moves object 6 from its parked y of 1.60 to
							// (0.86, -0.68), which starts the flight below in the same frame.
							if(-2<objectAct[4][0]){
								objectAct[4][0]++;
								if(objectAct[4][0]==00){
									SetChr(4, 13);
								}else if(objectAct[4][0]==03){
									soundM.sePlay(Enum.SE.Pl_Yoyo, 0.075f*Title_ButtonCtrl.sevol);
									SetChr(4, 14);
									SetPos(6, 0.85999995f, -0.67999995f);
								}else if(objectAct[4][0]==06){
									SetChr(4, 15);
									objectAct[4][0]=-2;
								}
							}
							// Object 6 flies only while it is below its parked height. After
							// landing it is parked at y 1.60 again, so later frames of this step
							// skip the flight.
							if(objectTR[6].position.y<1.60f){
								// With jump height 20 the object returns to y -0.68 around t=39
								// and then keeps falling 0.05 or more per frame. It passes the
								// -0.86 landing line around t=43, when the sound plays and object
								// 0 switches to frame 59.
								if(JumpObject(6, 0, new int[]{0}, new int[]{0, 0},
										0, false, Enum.SE.None, Enum.SE.None, 20f, 0.0025f, -0.85999995f)){
									soundM.sePlay(Enum.SE.En_Bury, 0.075f*Title_ButtonCtrl.sevol);
									SetChr(0, 59);
									SetPos(6, 2.40f, 1.60f);
									objectAct[4][0]=-1;
									objectAct[6][0]=-1;
									talkf[0]=false;
								}else{
									if(objectAct[6][0]<0){
										SetChr(6, 1);
										SetFlipX(6, false);
									}else{
										// A spin cycle of 8 frames: frames 1, 2, mirrored 1 and 0,
										// each held for 2 counts. The switch runs after JumpObject
										// has advanced the counter, so it replaces the frame that
										// JumpObject picked.
										switch(objectAct[6][0]/2%4){
										case 0:
											SetChr(6, 1);
											SetFlipX(6, false);
											break;
										case 1:
											SetChr(6, 2);
											SetFlipX(6, false);
											break;
										case 2:
											SetChr(6, 1);
											SetFlipX(6, true);
											break;
										case 3:
											SetChr(6, 0);
											SetFlipX(6, false);
											break;
										}
									}
									// Count 41 falls just before the landing traced above, so
									// object 0 shows frame 58 for the last frames of the flight.
									if(objectAct[6][0]==41){
										SetChr(0, 58);
									}
									PlusPosX(6, -0.03f);
								}
							}
							break;
						case 24:
							// Holds frame 58 on object 0 and frame 1 on object 4 for three frames,
							// then returns object 0 to frame 0.
							objectAct[0][0]++;
							if(objectAct[0][0]==00){
								SetChr(0, 58);
								SetChr(4, 1);
							}
							if(objectAct[0][0]==03){
								SetChr(0, 0);
								objectAct[0][0]=-1;
								talkf[0]=false;
							}
							break;
						case 25:
							if(objectAct[1][0]==-1){
								objectAct[1][0]+=22;
							}
							if(objectAct[2][0]==-1){
								objectAct[2][0]+=20;
							}
							if(objectAct[3][0]==-1){
								objectAct[3][0]+=18;
								storydCT.SetActive(false);
							}
							if(
								WalkObject(0, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, +3.3600001f)&
								WalkObject(1, 0, 24, 3, 3, Enum.SE.Pl_Walk_Gk, new int[]{9, 21}, 0.0275f, +3.04f)&
								WalkObject(2, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, +2.72f)&
								WalkObject(3, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, +2.40f)
							){
								FadeChange.isFadeOut=true;
								sceneloadflag=true;
							}else{
								// The exit walk, which also starts the fade-out. Once the midpoint
								// of objects 0 and 3 reaches object 4's x, object 4 makes a single
								// turn to face right. The -2 marker stops the turn from repeating
								// while the walk goes on.
								if((objectTR[0].position.x+objectTR[3].position.x)/2f>=objectTR[4].position.x){
									if(-2<objectAct[4][0]){
										objectAct[4][0]++;
										if(objectAct[4][0]==00){
											SetChr(4, 2);
										}else if(objectAct[4][0]==03){
											SetFlipX(4, false);
										}else if(objectAct[4][0]==06){
											SetChr(4, 1);
											objectAct[4][0]=-2;
										}
									}
								}
							}
							break;
						default:
							talkf[0]=false;
							break;
						}
						break;
					case Enum.Demos.Boss_Vines:
						switch(talknum){
						case 0:
							// The same walk-in as Boss_Cookle case 0, with the same targets and
							// final snap.
							if(objectAct[1][0]==-1){
								objectAct[1][0]+=22;
							}
							if(objectAct[2][0]==-1){
								objectAct[2][0]+=20;
							}
							if(objectAct[3][0]==-1){
								objectAct[3][0]+=18;
							}
							if(
								WalkObject(0, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, -0.56f)&
								WalkObject(1, 0, 24, 3, 3, Enum.SE.Pl_Walk_Gk, new int[]{9, 21}, 0.0275f, -0.88f)&
								WalkObject(2, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, -1.20f)&
								WalkObject(3, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, -1.52f)
							){
								SetPos(0, -0.56f, -0.88f);
								SetPos(1, -0.88f, -0.88f);
								SetPos(2, -1.20f, -0.88f);
								SetPos(3, -1.52f, -0.88f);
								SetChr(0, 0);
								SetChr(1, 0);
								SetChr(2, 0);
								SetChr(3, 0);
								talkf[0]=false;
							}
							break;
						default:
							talkf[0]=false;
							break;
						}
						break;
					case Enum.Demos.Defeat_Vines:
						switch(talknum){
						case 04:
							// Only object 2 moves. It walks right to 0.72 and is snapped there
							// with frame 0.
							if(WalkObject(2, 0, 24, 3, 3, Enum.SE.Pl_Walk, new int[]{9, 21}, 0.0275f, 0.71999997f)){
								SetPos(2, 0.71999997f, -0.88f);
								SetChr(2, 0);
								talkf[0]=false;
							}
							break;
						case 05:
							// Two short poses: object 4 shows frame 26 and object 2 shows frame
							// 65, each for three frames, before frame 1 and frame 66 respectively.
							objectAct[4][0]++;
							if(objectAct[4][0]==00){
								SetChr(4, 26);
							}
							if(objectAct[4][0]==03){
								SetChr(4, 1);
								objectAct[4][0]=-1;
								talkf[0]=false;
							}
							break;
						case 07:
							objectAct[2][0]++;
							if(objectAct[2][0]==00){
								SetChr(2, 65);
							}
							if(objectAct[2][0]==03){
								SetChr(2, 66);
								objectAct[2][0]=-1;
								talkf[0]=false;
							}
							break;
						case 09:
							// Two phases. Object 2's counter first runs an 18-count exchange
							// between objects 2 and 4 and is then set to -2. After that, object
							// 4's counter runs a long animation.
							if(-2<objectAct[2][0]){
								objectAct[2][0]++;
								if(objectAct[2][0]==00){
									SetChr(4, 34);//マオ
								}else if(objectAct[2][0]==03){
									SetChr(2, 65);
									SetChr(4, 37);
								}else if(objectAct[2][0]==06){
									SetChr(2, 0);
								}else if(objectAct[2][0]==18){
									objectAct[2][0]=-2;
								}
							}else{
								// Object 4's schedule: sound and frame 38 at count 0, frame 39 at
								// 4, frame 38 at 16. Counts 17–39 hold frame 38.
								objectAct[4][0]++;
								if(objectAct[4][0]==00){
									soundM.sePlay(Enum.SE.Mo_Eat, 0.075f*Title_ButtonCtrl.sevol);
									SetChr(4, 38);
								}else if(objectAct[4][0]==04){
									SetChr(4, 39);
								}else if(objectAct[4][0]==16){
									SetChr(4, 38);
								}else if(16*2+8<=objectAct[4][0]&&objectAct[4][0]<16*16+8){
									// From count 40 to 263 the frame alternates every 16 counts.
									// For example, counts 40–55 show frame 39 and counts 56–71
									// show frame 38. At count 264, new music starts on channel 0
									// and the step ends.
									switch((objectAct[4][0]-16*2-8)/16%2){
									case 0:
										SetChr(4, 39);
										break;
									case 1:
										SetChr(4, 38);
										break;
									}
								}else if(objectAct[4][0]==16*16+8){
									soundM.bgmPlay(0, Enum.BGM.D_Peace, 0.05f*Title_ButtonCtrl.bgmvol);
									objectAct[2][0]=-1;
									objectAct[4][0]=-1;
									talkf[0]=false;
								}
							}
							break;
						case 10:
							SetChr(4, 1);
							talkf[0]=false;
							break;
						case 16:
							objectAct[2][0]++;
							if(objectAct[2][0]==00){
								SetChr(2, 2);
							}
							if(objectAct[2][0]==03){
								SetFlipX(2, true);
							}
							if(objectAct[2][0]==06){
								SetChr(2, 0);
								objectAct[2][0]=-1;
								talkf[0]=false;
							}
							break;
						case 18:
							objectAct[2][0]++;
							if(objectAct[2][0]==00){
								SetChr(2, 2);
							}
							if(objectAct[2][0]==03){
								SetFlipX(2, false);
							}
							if(objectAct[2][0]==06){
								SetChr(2, 0);
								objectAct[2][0]=-1;
								talkf[0]=false;
							}
							break;
						case 19:
							objectAct[0][0]++;
							if(objectAct[0][0]==00){
								SetChr(0, 2);
								SetChr(2, 2);
							}
							if(objectAct[0][0]==03){
								SetFlipX(0, true);
								SetFlipX(2, true);
							}
							if(objectAct[0][0]==06){
								SetChr(0, 0);
								SetChr(2, 0);
								objectAct[0][0]=-1;
								talkf[0]=false;
							}
							break;
						case 21:
							objectAct[0][0]++;
							if(objectAct[0][0]==00){
								SetChr(0, 2);
							}
							if(objectAct[0][0]==03){
								SetFlipX(0, false);
							}
							if(objectAct[0][0]==06){
								SetChr(0, 0);
								objectAct[0][0]=-1;
								talkf[0]=false;
							}
							break;
						// These steps have no action, so their lines show at once, the same as
						// with default.
						case 06:
						case 08:
						case 17:
						case 20:
							talkf[0]=false;//ナレーションは読み飛ばす
							break;
						default:
							talkf[0]=false;//ナレーションは読み飛ばす
							break;
						}
						break;
					}
				}
				// Line phase: the talk box is turned on and given the line for talknum. If talknum
				// is past the last line, the fade-out starts instead. In both cases talkf[1] is
				// set, so this branch runs once per step.
				if(!talkf[0]&&!talkf[1]){
					//初期スタートの準備
					storydCT.SetActive(true);
					switch(demonum){
					case Enum.Demos.Purchase_0:
						//テキストL05文字(全角半角問わずに)改行して下さい
						switch(talknum){
						case 00:
							storydCT.StartCT("さて、バインズさんの家に着いた。", true, Enum.TalkVoices.Mona, 56);
							break;
						case 01:
							storydCT.StartCT("マオウマメをたくさん仕入れるぞ！", true, Enum.TalkVoices.Mona, 56);
							break;
						default:
							// After Purchase_0's last line comes talknum 2. Its action walks out
							// and fades, so this default is reached only if the action phase has
							// been skipped.
							FadeChange.isFadeOut=true;
							sceneloadflag=true;
							break;
						}
						break;
					case Enum.Demos.Purchase_1:
						switch(talknum){
						case 00:
							storydCT.StartCT("バインズさんかい？\u3000マメが欲しいんだけど…。", true, Enum.TalkVoices.Mona, -8);
							break;
						case 01:
							storydCT.StartCT("マメか…。\u3000もう１粒もないよ。", true, Enum.TalkVoices.Vines, -104);
							break;
						case 02:
							storydCT.StartCT("今日収穫するハズだったのを、奪われたんだ。", true, Enum.TalkVoices.Vines, -104);
							break;
						case 03:
							storydCT.StartCT("空っぽの私の畑には、こんな紙があってな…。", true, Enum.TalkVoices.Vines, -104);
							break;
						case 04:
							storydCT.StartCT("紙？\u3000どれどれ…。", true, Enum.TalkVoices.Mona, -8);
							break;
						case 05:
							storydCT.StartCT("マメは私が全て頂いた。\u3000クックル", true, Enum.TalkVoices.Gana, 250);
							break;
						case 06:
							storydCT.StartCT("クックル！？\u3000そりゃぼくが知ってるやつだ！", true, Enum.TalkVoices.Mona, -8);
							break;
						case 07:
							storydCT.StartCT("何だよー、うまいもん食えると期待してたのに。", true, Enum.TalkVoices.Giko, 250);
							break;
						case 08:
							storydCT.StartCT("あ、ギコ達来てたの！", true, Enum.TalkVoices.Mona, -8);
							break;
						case 09:
							storydCT.StartCT("ボクらも新鮮なマオウマメが食いたくてさ。", true, Enum.TalkVoices.Giko, 56);
							break;
						case 10:
							storydCT.StartCT("…それで、畑に泥棒が入ったんだってな。", true, Enum.TalkVoices.Giko, 56);
							break;
						case 11:
							storydCT.StartCT("そう、今日収穫するマメを全部持ってかれたって。", true, Enum.TalkVoices.Mona, -8);
							break;
						case 12:
							storydCT.StartCT("凹むよな、お互い。", true, Enum.TalkVoices.Vines, -104);
							break;
						case 13:
							storydCT.StartCT("改心したクックルが奪うなんて、何か理由があるのかな？", true, Enum.TalkVoices.Ci, 120);
							break;
						case 14:
							storydCT.StartCT("多分、全然こりてないだけだろ。", true, Enum.TalkVoices.Moraler, 88);
							break;
						case 15:
							storydCT.StartCT("またオレがこらしめなければならんな！", true, Enum.TalkVoices.Moraler, 88);
							break;
						case 16:
							storydCT.StartCT("とりあえずヤツの縄張りのエリア５１に行ってみよう！", true, Enum.TalkVoices.Giko, 56);
							break;
						case 17:
							storydCT.StartCT("マメを取り返してくれるのか！\u3000それはありがたい！", true, Enum.TalkVoices.Vines, -104);
							break;
						case 18:
							storydCT.StartCT("良いって！\u3000ぼくらの性分なんだからさ。", true, Enum.TalkVoices.Mona, -8);
							break;
						case 19:
							storydCT.StartCT("…でも取り返せた時には、ボクらにだけ安く売りなよ。", true, Enum.TalkVoices.Giko, 56);
							break;
						case 20:
							storydCT.StartCT("ギコくん、がめついんだから…。", true, Enum.TalkVoices.Ci, 120);
							break;
						case 21:
							storydCT.StartCT("よし、行くぞ！", true, Enum.TalkVoices.Mona, -8);
							break;
						case 22:
							storydCT.StartCT("皆、頼んだよ！", true, Enum.TalkVoices.Vines, -104);
							break;
						default:
							FadeChange.isFadeOut=true;
							sceneloadflag=true;
							break;
						}
						break;
					case Enum.Demos.Boss_Cookle:
						//テキストL05文字(全角半角問わずに)改行して下さい
						switch(talknum){
						case 00:
							storydCT.StartCT("クックル！！", true, Enum.TalkVoices.Mona, -56);
							break;
						case 01:
							storydCT.StartCT("貴様等、久しぶりだな。", true, Enum.TalkVoices.Cookle, 160);
							break;
						case 02:
							storydCT.StartCT("あ、そっちにあったのってマオウマメ？\u3000って事は…。", true, Enum.TalkVoices.Ci, -152);
							break;
						case 03:
							storydCT.StartCT("やっぱりおまえがマメを奪ったのか！", true, Enum.TalkVoices.Mona, -56);
							break;
						case 04:
							storydCT.StartCT("おい！！\u3000奪ったマメを返せっ！", true, Enum.TalkVoices.Giko, -88);
							break;
						case 05:
							storydCT.StartCT("何を言ってるんだ？\u3000１度手にした物は返さんぞ。", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 06:
							storydCT.StartCT("ボクはまだ食ってないし、どうしても返してもらう！", true, Enum.TalkVoices.Giko, -88);
							break;
						case 07:
							storydCT.StartCT("しぃもマメ食べたい！", true, Enum.TalkVoices.Ci, -152);
							break;
						case 08:
							storydCT.StartCT("絶対に食わせてやらない、と言ったら？", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 09:
							storydCT.StartCT("力ずくで奪い取ってやるぜ！", true, Enum.TalkVoices.Moraler, -120);
							break;
						case 10:
							storydCT.StartCT("大人しく帰ったら、オレは息子に笑われるからな！", true, Enum.TalkVoices.Moraler, -120);
							break;
						case 11:
							storydCT.StartCT("そうか…、なら私も無慈悲にやらせてもらうぞ！！", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 12:
							storydCT.StartCT("さあ来いっ！！", true, Enum.TalkVoices.Mona, -56);
							break;
						default:
							FadeChange.isFadeOut=true;
							sceneloadflag=true;
							break;
						}
						break;
					case Enum.Demos.Defeat_Cookle:
						//テキストL05文字(全角半角問わずに)改行して下さい
						switch(talknum){
						case 00:
							storydCT.StartCT("またしても敗れるとは…。", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 01:
							storydCT.StartCT("仕方ない。\u3000本当の事を打ち明けるとしよう。", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 02:
							storydCT.StartCT("本当の事だって？", true, Enum.TalkVoices.Mona, -56);
							break;
						case 03:
							storydCT.StartCT("実は、マオウマメには幻覚作用があってな、", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 04:
							storydCT.StartCT("食い続けると次第にバインズを崇めるようになり…、", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 05:
							storydCT.StartCT("バインズの命令しか聞けなくなってしまう。", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 06:
							storydCT.StartCT("じゃ、道中のＡＡもマオウマメ…、", true, Enum.TalkVoices.Ci, -152);
							break;
						case 07:
							storydCT.StartCT("もといバインズさんに操られて、襲ってきたの？", true, Enum.TalkVoices.Ci, -152);
							break;
						case 08:
							storydCT.StartCT("そう、バインズの手下となってしまった。", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 09:
							storydCT.StartCT("マオウマメは、文字通り魔王の豆だったのだ。", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 10:
							storydCT.StartCT("なーる！\u3000だからマメを奪ったのか！", true, Enum.TalkVoices.Giko, -88);
							break;
						case 11:
							storydCT.StartCT("あれ？\u3000でも、マメの箱が無くなってるぞ。", true, Enum.TalkVoices.Giko, -88);
							break;
						case 12:
							storydCT.StartCT("何！？", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 13:
							storydCT.StartCT("なんて事だ、マメが無い！！", true, Enum.TalkVoices.Cookle, 24);
							break;
						case 14:
							storydCT.StartCT("それに、マメを置いてた所に紙が落ちてる！", true, Enum.TalkVoices.Mona, -136);
							break;
						case 15:
							storydCT.StartCT("紙だと？", true, Enum.TalkVoices.Cookle, 24);
							break;
						case 16:
							storydCT.StartCT("マメは取り返した。\u3000バインズ", true, Enum.TalkVoices.Gana, 250);
							break;
						case 17:
							storydCT.StartCT("アイツ…！\u3000最初からオレらをだましてたんだ！", true, Enum.TalkVoices.Moraler, -120);
							break;
						case 18:
							storydCT.StartCT("このままでは、無知なＡＡ共が次々と奴の手下に！", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 19:
							storydCT.StartCT("そんな事はさせないぞ！\u3000みんな、急ごう！", true, Enum.TalkVoices.Mona, -56);
							break;
						case 20:
							storydCT.StartCT("急ごうったって、どこに逃げたか分かんないし…。", true, Enum.TalkVoices.Giko, -88);
							break;
						case 21:
							storydCT.StartCT("ここからさらに東に行くと、マメの木型の塔がある。", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 22:
							storydCT.StartCT("そこがバインズの本拠地だ。", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 23:
							storydCT.StartCT("塔までの地図を貴様にやる！\u3000急げ！", true, Enum.TalkVoices.Cookle, 104);
							break;
						case 24:
							storydCT.StartCT("分かった、必ずやつを止めて見せるよ！", true, Enum.TalkVoices.Mona, -56);
							break;
						default:
							FadeChange.isFadeOut=true;
							sceneloadflag=true;
							break;
						}
						break;
					case Enum.Demos.Boss_Vines:
						//テキストL05文字(全角半角問わずに)改行して下さい
						switch(talknum){
						case 00:
							storydCT.StartCT("また会ったな。", true, Enum.TalkVoices.Vines, 104);
							break;
						case 01:
							storydCT.StartCT("バインズさん！\u3000…じゃなくて、バインズ！", true, Enum.TalkVoices.Mona, -56);
							break;
						case 02:
							storydCT.StartCT("ＡＡ達、まずは感謝しよう。", true, Enum.TalkVoices.Vines, 104);
							break;
						case 03:
							storydCT.StartCT("クックルからマメを取り返す協力をしてくれた事をな。", true, Enum.TalkVoices.Vines, 104);
							break;
						case 04:
							storydCT.StartCT("おかげで私は、ＡＡの世界を支配できそうだ。", true, Enum.TalkVoices.Vines, 104);
							break;
						case 05:
							storydCT.StartCT("オマエ、よくもボクらをだましてくれたな！", true, Enum.TalkVoices.Giko, -88);
							break;
						case 06:
							storydCT.StartCT("いや、皆が悪者はクックルだと早とちりしただけだよ。", true, Enum.TalkVoices.Vines, 104);
							break;
						case 07:
							storydCT.StartCT("全くＡＡというのはそそっかしくてダメだな！", true, Enum.TalkVoices.Vines, 104);
							break;
						case 08:
							storydCT.StartCT("そんな…、ヒドすぎる！", true, Enum.TalkVoices.Ci, -152);
							break;
						case 09:
							storydCT.StartCT("悔しいだろう？\u3000ならかかって来ると良い！", true, Enum.TalkVoices.Vines, 104);
							break;
						case 10:
							storydCT.StartCT("この塔がお前達の墓場だ！！", true, Enum.TalkVoices.Vines, 104);
							break;
						default:
							FadeChange.isFadeOut=true;
							sceneloadflag=true;
							break;
						}
						break;
					case Enum.Demos.Defeat_Vines:
						//テキストL05文字(全角半角問わずに)改行して下さい
						switch(talknum){
						case 00:
							storydCT.StartCT("やった！\u3000勝ったぞ！！", true, Enum.TalkVoices.Mona, -56);
							break;
						case 01:
							storydCT.StartCT("…まだだ、こんな物では私に勝ったとは言えない。", true, Enum.TalkVoices.Vines, 104);
							break;
						case 02:
							storydCT.StartCT("今回の敵はよく粘るなー。\u3000納豆かよコイツ。", true, Enum.TalkVoices.Giko, -88);
							break;
						case 03:
							storydCT.StartCT("納豆…。\u3000そうだ！！", true, Enum.TalkVoices.Moraler, -120);
							break;
						case 04:
							storydCT.StartCT("おい、マオウマメよりうまいマメを食わせてやるよ。", true, Enum.TalkVoices.Moraler, 72);
							break;
						case 05:
							storydCT.StartCT("マオウマメよりうまいだと！？", true, Enum.TalkVoices.Vines, 104);
							break;
						case 06:
							storydCT.StartCT("おっ、気になるみたいだな！", true, Enum.TalkVoices.Moraler, 72);
							break;
						case 07:
							storydCT.StartCT("ない！\u3000そんな物が存在するハズがない！", true, Enum.TalkVoices.Vines, 104);
							break;
						case 08:
							storydCT.StartCT("…もしあると言うなら、味見くらいはしてやろう。", true, Enum.TalkVoices.Vines, 104);
							break;
						case 09:
							storydCT.StartCT("うん、うまい！\u3000マオウマメの２００倍はうまい！", true, Enum.TalkVoices.Vines, 104);
							break;
						case 10:
							storydCT.StartCT("一体何なんだこれは…！", true, Enum.TalkVoices.Vines, 104);
							break;
						case 11:
							storydCT.StartCT("コイツはマオウマメより強い幻覚を見せる、", true, Enum.TalkVoices.Moraler, 72);
							break;
						case 12:
							storydCT.StartCT("…こともない、オレのカミさんが育てた大豆だ！", true, Enum.TalkVoices.Moraler, 72);
							break;
						case 13:
							storydCT.StartCT("おとうふさんの大豆だったのかぁ。\u3000納得。", true, Enum.TalkVoices.Ci, -152);
							break;
						case 14:
							storydCT.StartCT("あれは確かにうまくて安い。\u3000世話になってます！", true, Enum.TalkVoices.Giko, -88);
							break;
						case 15:
							storydCT.StartCT("じゃ、高い金でマオウマメ仕入れなくて良かったんだ…。", true, Enum.TalkVoices.Mona, -56);
							break;
						case 16:
							storydCT.StartCT("そういう事！", true, Enum.TalkVoices.Moraler, 72);
							break;
						case 17:
							storydCT.StartCT("変な効果に頼らず、真っ当に作るのが一番って事だ！", true, Enum.TalkVoices.Moraler, 72);
							break;
						case 18:
							storydCT.StartCT("負けたよ。\u3000今度こそ私の負けだ。", true, Enum.TalkVoices.Vines, 104);
							break;
						case 19:
							storydCT.StartCT("よし。\u3000バインズも負けを認めたし…。", true, Enum.TalkVoices.Giko, -88);
							break;
						case 20:
							storydCT.StartCT("おとうふさんの大豆で、皆の目を覚まさせよう！", true, Enum.TalkVoices.Mona, -56);
							break;
						case 21:
							storydCT.StartCT("カミさんが有能で、オレも鼻高々だな！\u3000ヘッ！！", true, Enum.TalkVoices.Moraler, 72);
							break;
						default:
							FadeChange.isFadeOut=true;
							sceneloadflag=true;
							break;
						}
						break;
					}
					// Set even when the scene is ending, so the next frame goes to the loading
					// branch instead of starting the line again.
					talkf[1]=true;
				}else if(!talkf[0]&&talkf[1]){
					//会話を読み進める
					if(!storydCT.talkf&&Input.anyKeyDown){
						// Moves to the next step only after storydCT.talkf reads false and any key
						// has been pressed this frame. Keys pressed earlier are ignored.
						talknum++;
						talkf[1]=false;
					}
					if(!talkf[1]){
						//出オチ回避
						talkf[0]=true;
						//会話スキップ
						if(sceneloadflag){
							FadeChange.isFadeOut=true;
						}
					}
				}
			}

		}else{//フェードアウトが始まらない限りブロック化する

			// Waits until FadeChange.isFadeOut reads false, then keeps SoundManager alive across
			// the load so the music channels carry into the next scene.
			if(!FadeChange.isFadeOut){

				//移動先への処理
				GameObject.DontDestroyOnLoad(GameObject.Find("SoundManager"));
				switch(demonum){
				case Enum.Demos.Purchase_0:
					// Purchase_0 goes straight into Purchase_1 by reloading the "demo" scene with
					// the new demonum and talknum 0. The music is not stopped, so M_Zone keeps
					// playing.
					demonum=Enum.Demos.Purchase_1;
					talknum=0;
					SceneManager.LoadScene("demo");
					break;
				case Enum.Demos.Purchase_1:
					// Purchase_1 goes to "map" without stopping the music. Every other case below
					// stops both channels first.
					SceneManager.LoadScene("map");
					break;
				case Enum.Demos.Boss_Cookle:
				case Enum.Demos.Boss_Vines:
					soundM.bgmStop(0);
					soundM.bgmStop(1);
					SceneManager.LoadScene("game");
					break;
				case Enum.Demos.Defeat_Vines:
					soundM.bgmStop(0);
					soundM.bgmStop(1);
					SceneManager.LoadScene("staff");
					break;
				default:
					soundM.bgmStop(0);
					soundM.bgmStop(1);
					SceneManager.LoadScene("map");
					break;
				}
			}
		}
	}

	/// <summary>
	/// Tints the DistF overlay. Every listed background gets a white tint at alpha 102/255, Fog
	/// makes it fully clear, and any other value gets a black tint at alpha 153/255.
	/// </summary>
	private void ChangeFilter(Enum.BackGraphics bbg){
		switch(bbg){
		case Enum.BackGraphics.Ruins:
		case Enum.BackGraphics.Cloud:
		case Enum.BackGraphics.Plateau:
		case Enum.BackGraphics.Wilderness:
		case Enum.BackGraphics.Cliff:
		case Enum.BackGraphics.Desert:
		case Enum.BackGraphics.Snow:
		case Enum.BackGraphics.Glass:
		case Enum.BackGraphics.Temple:
		case Enum.BackGraphics.Cookle:
		case Enum.BackGraphics.Vines:
			GameObject.Find("DistF").GetComponent <SpriteRenderer>().color=new Color(1f, 1f, 1f, 102f/255f);
			break;
		case Enum.BackGraphics.Fog:
			GameObject.Find("DistF").GetComponent <SpriteRenderer>().color=new Color(1f, 1f, 1f, 0f);
			break;
		default:
			GameObject.Find("DistF").GetComponent <SpriteRenderer>().color=new Color(0f, 0f, 0f, 153f/255f);
			break;
		}
	}
	
	/// <summary>
	/// The position helpers always reset z to 0. The Set forms replace a coordinate, and the Plus
	/// forms add to the current one.
	/// </summary>
	private void SetPos(int obid, float x, float y){
		objectTR[obid].position=new Vector3(x, y, 0f);
	}
	private void SetPosX(int obid, float x){
		objectTR[obid].position=new Vector3(x, objectTR[obid].position.y, 0f);
	}
	private void SetPosY(int obid, float y){
		objectTR[obid].position=new Vector3(objectTR[obid].position.x, y, 0f);
	}
	private void PlusPos(int obid, float x, float y){
		objectTR[obid].position=
			new Vector3(objectTR[obid].position.x+x, objectTR[obid].position.y+y, 0f);
	}
	private void PlusPosX(int obid, float x){
		objectTR[obid].position=new Vector3(objectTR[obid].position.x+x, objectTR[obid].position.y, 0f);
	}
	private void PlusPosY(int obid, float y){
		objectTR[obid].position=new Vector3(objectTR[obid].position.x, objectTR[obid].position.y+y, 0f);
	}
	/// <summary>
	/// Shows frame anchr of the object's own table. An index past the table's length throws, and a
	/// null entry clears the sprite.
	/// </summary>
	private void SetChr(int obid, int anchr){
		objectSR[obid].sprite=objectChr[obid][anchr];
	}
	private void SetFlipX(int obid, bool fx){
		objectSR[obid].flipX=fx;
	}
	private void SetFlipY(int obid, bool fy){
		objectSR[obid].flipY=fy;
	}
	private void SetColor(int obid, float r, float g, float b, float a){
		objectSR[obid].color=new Color(r, g, b, a);
	}
	private void SetColor(int obid, float r, float g, float b){
		objectSR[obid].color=new Color(r, g, b, objectSR[obid].color.a);
	}
	private void SetColor(int obid, float a){
		objectSR[obid].color=new Color(objectSR[obid].color.r, objectSR[obid].color.g, objectSR[obid].color.b, a);
	}
	/// <summary>
	/// Stores od plus 350, so callers pass orders relative to 350. For example, -330 becomes 20 and
	/// 1 becomes 351.
	/// </summary>
	private void SetOrder(int obid, int od){
		objectSR[obid].sortingOrder=od+350;
	}

	/// <summary>
	/// One flag per cutscene, set in Start by the numeric value of demonum. It is static so it
	/// keeps its value across scene loads.
	/// </summary>
	public static bool[] enddemoflag=new bool[6];//デモシーンが終了したか判定

	/// <summary>
	/// Moves one object one step toward stopx and returns true once it is there. The caller must
	/// keep calling it each frame until then. The counter in objectAct[obid][actpt] wraps at
	/// looplimit. The frame is counter/loopdivide+chrofs: with 24, 3 and 3, counts 0–23 show frames
	/// 3–10.
	/// </summary>
	private bool WalkObject(int obid, int actpt, int looplimit, int loopdivide, int chrofs, Enum.SE se, int[]setime, float vx, float stopx){
		// Checks arrival before moving, so an object already at or past stopx in the direction of
		// vx returns true without moving or changing frame.
		if((vx>=0f&&objectTR[obid].position.x>=stopx)||(vx<=0f&&objectTR[obid].position.x<=stopx)){
			objectAct[obid][actpt]=-1;
			return true;
		}else{
			// Starting from -1 the first count is 0. A caller can start higher, for example at 21,
			// to shift the walk cycle.
			objectAct[obid][actpt]=(objectAct[obid][actpt]+1)%looplimit;
			SetChr(obid, objectAct[obid][actpt]/loopdivide+chrofs);
			// Step sounds play only while the object is within x -1.88 to 1.88, at each count
			// listed in setime.
			if(-1.88f<=objectTR[obid].position.x&&objectTR[obid].position.x<1.88f){
				for(int a=0; a<setime.Length; a++){
					if(objectAct[obid][actpt]==setime[a]){
						soundM.sePlay(se, 0.075f*Title_ButtonCtrl.sevol);
					}
				}
			}
			// Negative vx means moving left, which mirrors the sprite.
			SetFlipX(obid, (0f>vx));
			PlusPosX(obid, +vx);
			// An overshoot is snapped back to stopx, so the object never ends up past its target.
			if((vx>=0f&&objectTR[obid].position.x>=stopx)||(vx<=0f&&objectTR[obid].position.x<=stopx)){
				SetPosX(obid, +stopx);
				objectAct[obid][actpt]=-1;
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// The vertical counterpart of WalkObject. The first half of each cycle shows the frames
	/// unmirrored and the second half mirrored. For example, with 24, 3 and chrofs c, counts 0–11
	/// show c..c+3 unmirrored and counts 12–23 show c..c+3 mirrored.
	/// </summary>
	private bool WalkVerObject(int obid, int actpt, int looplimit, int loopdivide, int chrofs, Enum.SE se, int[]setime, float vy, float stopy){
		if((vy>=0f&&objectTR[obid].position.y>=stopy)||(vy<=0f&&objectTR[obid].position.y<=stopy)){
			objectAct[obid][actpt]=-1;
			return true;
		}else{
			objectAct[obid][actpt]=(objectAct[obid][actpt]+1)%looplimit;
			// Integer halving: an odd looplimit puts the extra count in the mirrored half.
			if(objectAct[obid][actpt]<looplimit/2){
				SetChr(obid, objectAct[obid][actpt]/loopdivide+chrofs);
				SetFlipX(obid, false);
			}else{
				SetChr(obid, (objectAct[obid][actpt]-looplimit/2)/loopdivide+chrofs);
				SetFlipX(obid, true);
			}
			// Sounds play only while y is within -1.08 to 1.08.
			if(-1.08f<=objectTR[obid].position.y&&objectTR[obid].position.y<1.08f){
				for(int a=0; a<setime.Length; a++){
					if(objectAct[obid][actpt]==setime[a]){
						soundM.sePlay(se, 0.075f*Title_ButtonCtrl.sevol);
					}
				}
			}
			PlusPosY(obid, +vy);
			if((vy>=0f&&objectTR[obid].position.y>=stopy)||(vy<=0f&&objectTR[obid].position.y<=stopy)){
				SetPosY(obid, +stopy);
				objectAct[obid][actpt]=-1;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Advances a jump by one frame and returns true on the frame it lands. Frame values are
	/// encoded: value%100 is the frame, an odd value/100 flips x (combined with fx by XOR), and an
	/// odd value/200 flips y. For example, 312 is frame 12, mirrored (unless fx is true) and upside
	/// down.
	/// </summary>
	private bool JumpObject(int obid, int actpt, int[]chr_u, int[]chr_d, int chr_s, bool fx, Enum.SE se_jump, Enum.SE se_stand, float jumpheight, float falldash, float standy){
		if(objectAct[obid][actpt]==-1){
			if(se_jump!=Enum.SE.None){
				soundM.sePlay(se_jump, 0.075f*Title_ButtonCtrl.sevol);
			}
		}
		objectAct[obid][actpt]++;
		// The vertical speed falls by one falldash each frame: at frame t the object moves
		// (jumpheight-t)*falldash. It rises until t reaches jumpheight and then falls ever faster.
		PlusPosY(obid, +(jumpheight-objectAct[obid][actpt])*falldash);
		if(jumpheight-objectAct[obid][actpt]>=0){
			//上昇中
			if(chr_u.Length>1&&jumpheight-objectAct[obid][actpt]>(jumpheight-4)){
				SetChr(obid, (chr_u[0]%100));
				SetFlipX(obid, ((chr_u[0]/100%2==1)^fx));
				SetFlipY(obid, ((chr_u[0]/200%2==1)));
			}else if(chr_u.Length>2&&jumpheight-objectAct[obid][actpt]>(jumpheight-8)){
				SetChr(obid, (chr_u[1]%100));
				SetFlipX(obid, ((chr_u[1]/100%2==1)^fx));
				SetFlipY(obid, ((chr_u[1]/200%2==1)));
			}else if(chr_u.Length>3&&jumpheight-objectAct[obid][actpt]>(jumpheight-12)){
				SetChr(obid, (chr_u[2]%100));
				SetFlipX(obid, ((chr_u[2]/100%2==1)^fx));
				SetFlipY(obid, ((chr_u[2]/200%2==1)));
			}else if(chr_u.Length>4&&jumpheight-objectAct[obid][actpt]>(jumpheight-16)){
				SetChr(obid, (chr_u[3]%100));
				SetFlipX(obid, ((chr_u[3]/100%2==1)^fx));
				SetFlipY(obid, ((chr_u[3]/200%2==1)));
			}else{
				SetChr(obid, (chr_u[chr_u.Length-1]%100));
				SetFlipX(obid, ((chr_u[chr_u.Length-1]/100%2==1)^fx));
				SetFlipY(obid, ((chr_u[chr_u.Length-1]/200%2==1)));
			}
		}else{
			//下降中
			if(chr_d.Length>2&&jumpheight-objectAct[obid][actpt]>=(- 4)){
				SetChr(obid, (chr_d[0]%100));
				SetFlipX(obid, ((chr_d[0]/100%2==1)^fx));
				SetFlipY(obid, ((chr_d[0]/200%2==1)));
			}else if(chr_d.Length>3&&jumpheight-objectAct[obid][actpt]>=(- 8)){
				SetChr(obid, (chr_d[1]%100));
				SetFlipX(obid, ((chr_d[1]/100%2==1)^fx));
				SetFlipY(obid, ((chr_d[1]/200%2==1)));
			}else if(chr_d.Length>4&&jumpheight-objectAct[obid][actpt]>=(- 12)){
				SetChr(obid, (chr_d[2]%100));
				SetFlipX(obid, ((chr_d[2]/100%2==1)^fx));
				SetFlipY(obid, ((chr_d[2]/200%2==1)));
			}else if(chr_d.Length>5&&jumpheight-objectAct[obid][actpt]>=(- 16)){
				SetChr(obid, (chr_d[3]%100));
				SetFlipX(obid, ((chr_d[3]/100%2==1)^fx));
				SetFlipY(obid, ((chr_d[3]/200%2==1)));
			}else if(-(jumpheight-objectAct[obid][actpt]+1)%8<4){
				SetChr(obid, (chr_d[chr_d.Length-2]%100));
				SetFlipX(obid, ((chr_d[chr_d.Length-2]/100%2==1)^fx));
				SetFlipY(obid, ((chr_d[chr_d.Length-2]/200%2==1)));
			}else{
				SetChr(obid, (chr_d[chr_d.Length-1]%100));
				SetFlipX(obid, ((chr_d[chr_d.Length-1]/100%2==1)^fx));
				SetFlipY(obid, ((chr_d[chr_d.Length-1]/200%2==1)));
			}
		}
		// Landing needs both the falling phase and y at or below standy. The y is then snapped to
		// standy, chr_s is shown, and the counter returns to -1 so the next call starts a new jump
		// with its sound.
		if(jumpheight-objectAct[obid][actpt]<=0&&objectTR[obid].position.y<=standy){
			if(se_stand!=Enum.SE.None){
				soundM.sePlay(se_stand, 0.075f*Title_ButtonCtrl.sevol);
			}
			SetPosY(obid, +standy);
			SetChr(obid, (chr_s%100));
			SetFlipX(obid, ((chr_s/100%2==1)^fx));
			SetFlipY(obid, ((chr_s/200%2==1)));
			objectAct[obid][actpt]=-1;
			return true;
		}
		return false;
	}
}

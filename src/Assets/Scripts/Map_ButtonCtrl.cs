/*
 * Runs the world-map scene. Start resets per-run values, builds the tile and path grids from CSV
 * maps through MapLoad, and places the avatar and the scroll offset. Update is a state machine on
 * mapflag, with maptime as a per-frame counter. NewWay reveals queued path cells, Input reads
 * keys, axes and mouse, and Walking slides the avatar along open path cells. Setting and Message
 * host a MenuCtrl popup that SetMenu_Root builds and tears down. Start, End and ToShop wait for
 * the fade-out and then load the next scene. The way grid and the static Game_WarpJudge values are
 * the state every step reads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Map_ButtonCtrl : MonoBehaviour {
	/// <summary>
	/// Tile coordinates of the avatar. They are static, so they persist across scene loads, and
	/// Start turns them back into map units.
	/// </summary>
	public static int mappointx;
	public static int mappointy;

	/// <summary>
	/// Key of the Maps/r rows to animate on the next MapLoad. Start sets it to -1 once MapLoad has
	/// used it.
	/// </summary>
	public static int newwaynum;

	/// <summary>
	/// When set, the next Start saves and shows the save message, then clears it.
	/// </summary>
	public static bool saveflag = false;


	// =================
	// p r i v a t e
	// =================

	private Enum.MapFlags mapflag;
	/// <summary>
	/// Frame counter for the current mapflag state. Its meaning changes per state: a delay, a walk
	/// phase, or a one-frame trigger.
	/// </summary>
	private int maptime;

	/// <summary>
	/// Text waiting to be shown in a Message popup. An empty string means none is pending.
	/// </summary>
	private string messagestack;

	/// <summary>
	/// Horizontal scroll offset in map units. It is applied to the object parent, both BG layers
	/// and the roll strip.
	/// </summary>
	private float scrollx;
	/// <summary>
	/// Avatar position in map units, 16 per tile. A value of tile*16+8 is the tile centre.
	/// </summary>
	private float aasx;
	private float aasy;
	/// <summary>
	/// Walking direction: 0 right, 1 up, 2 left, 3 down, -1 none. Its index order matches arrowGO
	/// and the WaySearch result.
	/// </summary>
	private int aashoko;

	private int fldw;
	private int fldh;
	/// <summary>
	/// Tile ids stored row-major with row 0 at the bottom, indexed as y*fldw+x.
	/// </summary>
	private int[] field;
	/// <summary>
	/// Path layer, same indexing as field. 1 is a dug path and 2 to 5 are stage markers. WaySearch
	/// treats any value from 1 to 5 as walkable.
	/// </summary>
	private int[] way;
	/// <summary>
	/// Parallel arrays holding one entry per Maps/c row: stage id and tile position, with y already
	/// flipped to bottom-up.
	/// </summary>
	private int[] coursex;
	private int[] coursey;
	private Enum.StageZS[] coursenum;

	private int howtocnt;

	/// <summary>
	/// Queued reveal batches. Each holds up to 8 (x,y) pairs in 16 ints, padded with -1.
	/// </summary>
	private List<int[]> newwaylist = new List<int[]>(200);

	private CSVReader csvCB = new CSVReader();
	private SaveDataCtrl SDC = new SaveDataCtrl();

	public Sprite[] numberChr;
	public Sprite[] myiconChr;
	public Sprite[] aasChr;
	public Sprite[] arrowChr;

	private GameObject mappGO;
	private Transform objpTR;
	private Transform aasTR;
	private SpriteRenderer aasSR;
	private GameObject[] arrowGO = new GameObject[4];
	private SpriteRenderer[] arrowSR = new SpriteRenderer[4];
	private BGParent fieldBGP;
	private BGParent wayBGP;
	private Transform rollTR;
	private GameObject sidebtnGO;
	private Text howtoTX;
	private SoundManager soundM;

	//メニュー
	private GameObject b_Pre_MP;

	private Enum.MapMenus menunum;
	private GameObject[] guageGO;
	private MenuCtrl menuMC;

	private string[] b_chara = new string[]{"\u3000\u3000\u3000モナー", "\u3000\u3000\u3000\u3000ギコ", "\u3000\u3000モララー", "\u3000\u3000\u3000\u3000しぃ"};


	// =================
	// P U B L I C
	// =================

	public static bool[] endmessflag = new bool[1];

	/// <summary>
	/// Last cursor of each popup, indexed by the MapMenus value, so a reopened menu resumes where
	/// it was left.
	/// </summary>
	private int[] coursorstack = new int[6];

	// =================
	// M a i n
	// =================
	void Start () {
		// All scene lookups below assume these object names exist. Find returns null otherwise and
		// the later calls would throw.
		mappGO = GameObject.Find("Map_Parent");
		objpTR = mappGO.transform.Find("Object_Parent");
		aasTR = objpTR.Find("P");
		aasSR = aasTR.GetComponent<SpriteRenderer>();
		// Arrow order right, up, left, down matches the aashoko and WaySearch direction indices.
		arrowGO[0] = aasTR.Find("Arrow_Parent").Find("Right").gameObject;
		arrowGO[1] = aasTR.Find("Arrow_Parent").Find("Up").gameObject;
		arrowGO[2] = aasTR.Find("Arrow_Parent").Find("Left").gameObject;
		arrowGO[3] = aasTR.Find("Arrow_Parent").Find("Down").gameObject;
		for(int i=0;i<4;i++) {
			arrowSR[i] = arrowGO[i].GetComponent<SpriteRenderer>();
		}
		fieldBGP = GameObject.Find("BG_Field").GetComponent<BGParent>();
		wayBGP = GameObject.Find("BG_Way").GetComponent<BGParent>();
		rollTR = GameObject.Find("Map_Roll").transform;
		sidebtnGO = mappGO.transform.Find("Menu_Setting").gameObject;
		howtoTX = GameObject.Find("MenuCtrl").GetComponent<Text>();

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop(1);

		// Starting lives depend on difficulty: 5 on Normal, 3 otherwise.
		if(Game_WarpJudge.diff == Enum.Diffs.Normal) {
			Game_WarpJudge.zanki = 5;
		} else {
			Game_WarpJudge.zanki = 3;
		}
		for(int i=0;i<2;i++) {
			Game_WarpJudge.pllife[i] = 960;
			Game_WarpJudge.plskill[i] = 0;
		}
		

		// MapLoad must run before the newwaylist and messagestack checks below, because it fills
		// newwaylist from newwaynum.
		MapLoad(true);

		messagestack = "";
		// At least Length-1 medal flags set triggers this message once. Because endmessflag is
		// static, it is not repeated on later map loads.
		if(TrueCount(Game_WarpJudge.medalflag) >= (Game_WarpJudge.medalflag.Length-1) && !endmessflag[0]) {
			endmessflag[0] = true;
			messagestack = "\u3000ＴＪメダルをコンプリート！\n"
				         + "\u3000マップの西端に行ってみて！";
		}

		if(saveflag) {
			SDC.FileSave();
			if(messagestack == "") {
				messagestack = "\u3000\u3000\u3000\u3000\u3000セーブ完了！";
			}
			saveflag = false;
		}
		
		
		// Pending reveals come first, then a message (shown after a 50-frame delay), else the map
		// accepts input at once.
		if(newwaylist.Count > 0) {
			mapflag = Enum.MapFlags.NewWay;
			maptime = 1;
		} else if(messagestack != ""){
			mapflag = Enum.MapFlags.Message;
			maptime = 50;
		} else {
			mapflag = Enum.MapFlags.Input;
			maptime = 0;
		}

		// Tile to centre position: mappointx 3 gives 3*16+8 = 56 units. The 0.01 factor converts
		// units to world space.
		aasx = (mappointx*16)+8;
		aasy = (mappointy*16)+8;
		aashoko = -1;
		aasTR.localPosition = new Vector3((aasx)*0.01f, (aasy)*0.01f, 0.0f);

		// The view keeps the avatar 184 units in from the left. It is clamped to 0 and to
		// (fldw-23)*16; with fldw 96 the limit is 1168.
		scrollx = Mathf.Min(Mathf.Max(0, aasx-184.0f), (fldw-23)*16.0f);
		objpTR.localPosition = new Vector3(-scrollx*0.01f-1.84f, -0.96f, 0.0f);
		fieldBGP.OfsBG(new Vector3(-scrollx*0.01f-1.84f, -0.96f, 0.0f));
		wayBGP.OfsBG(new Vector3(-scrollx*0.01f-1.84f, -0.96f, 0.0f));
		// The roll strip moves only by the remainder within one 16-unit tile. For example, scrollx
		// 40 shifts it by 8 units.
		rollTR.localPosition = new Vector3(-(scrollx%16.0f)*0.01f-2.0f, -0.04f, 0.0f);

		if(mapflag == Enum.MapFlags.Input) {
			bool[] waysearch = WaySearch(aasx, aasy);
			// Arrows are shown only for open directions when input is live; during any other state
			// they are hidden.
			if(waysearch != null) {
				for(int i=0;i<waysearch.Length;i++) {
					arrowGO[i].SetActive(waysearch[i]);
				}
			}

		} else {
			for(int i=0;i<4;i++) {
				arrowGO[i].SetActive(false);
			}

		}


		sidebtnGO.SetActive(true);
		aasTR.GetComponent<BoxCollider2D>().enabled = true;

		UIChange(true, true, true);
		howtocnt = -1;
		// newwaynum has already been consumed by MapLoad above, so it is cleared here to stop the
		// same reveal replaying on the next load.
		newwaynum = -1;

		b_Pre_MP = Resources.Load("Prefabs/MMenu_Parent") as GameObject;
		// Only the first three cursor slots are reset.
		for(int i=0;i<3;i++) {
			coursorstack[i] = 0;
		}
		menunum = Enum.MapMenus.None;
		menuMC = null;

		FadeChange.isFadeIn = true;
	}


	private void Update (){
		//動作
		switch(mapflag) {
		// Waits for the fade-in to finish. After that, each pass of the while loop consumes one
		// batch.
		case Enum.MapFlags.NewWay:
			if(!FadeChange.isFadeIn) {
				maptime--;
				if(maptime <= 0) {
					while(maptime <= 0 && mapflag == Enum.MapFlags.NewWay) {

						if(newwaylist.Count > 0) {
							bool pF = false;
							// A -1 x value ends the batch early. A cell is dug only if its way
							// value is below 1 or at least 21, so cells that are already paths or
							// markers are skipped.
							for(int i=0;i<(newwaylist[0].Length/2);i++) {
								if(newwaylist[0][i*2] == -1) {
									break;
								}
								if(way[newwaylist[0][i*2+1]*fldw+newwaylist[0][i*2]] < 1
									|| (21 <= way[newwaylist[0][i*2+1]*fldw+newwaylist[0][i*2]])) {
									WayDig(newwaylist[0][i*2], newwaylist[0][i*2+1]);
									pF = true;
								}
							}
							newwaylist.RemoveAt(0);
							// A batch that dug something pauses 4 frames with a sound. A batch
							// with nothing new is consumed in the same frame, because maptime
							// stays at or below 0.
							if(pF) {
								soundM.sePlay(Enum.SE.Pl_Shot, Title_ButtonCtrl.sevol*0.075f);
								maptime = 4;
							}

						} else {
							// Once the queue is empty the reveal ends. A pending message opens
							// directly; otherwise input resumes with fresh arrows.
							soundM.sePlay(Enum.SE.Pl_Medal, Title_ButtonCtrl.sevol*0.075f);
							if(messagestack != "") {
								mapflag = Enum.MapFlags.Message;
								maptime = 0;
								soundM.sePlay(Enum.SE.Sy_Decision_A, Title_ButtonCtrl.sevol*0.075f);
								mappGO.SetActive(false);
								SetMenu_Root(Enum.MapMenus.Message, messagestack);
								messagestack = "";

							} else {
								mapflag = Enum.MapFlags.Input;
								maptime = 0;
								bool[] waysearch = WaySearch(aasx, aasy);
								for(int i=0;i<waysearch.Length;i++) {
									arrowGO[i].SetActive(waysearch[i]);
								}
							}
						}
					}
				}
			}
			break;
		case Enum.MapFlags.Input:
			// Keyboard and pad are checked before the mouse, and the first matching branch wins. A
			// direction counts only if its opposite arrow key is not also held.
			if((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.Joystick2Button0))) {
				mapflag = Enum.MapFlags.Start;
				maptime = 1;

			} else if((Input.GetKeyDown(KeyCode.Q)) || Input.GetKeyDown(KeyCode.Joystick1Button4) || Input.GetKeyDown(KeyCode.Joystick2Button4)) {
				mapflag = Enum.MapFlags.Setting;
				maptime = 1;

			} else if(((Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow)) || Input.GetAxisRaw("X_1P") > 0.0f || Input.GetAxisRaw("X_2P") > 0.0f)) {
				// Setting maptime to 17 means the next frame decrements it to 16, where the
				// direction is validated before any movement.
				aashoko = 0;
				mapflag = Enum.MapFlags.Walking;
				maptime = 17;

			} else if(((Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow)) || Input.GetAxisRaw("Y_1P") > 0.0f || Input.GetAxisRaw("Y_2P") > 0.0f)) {
				aashoko = 1;
				mapflag = Enum.MapFlags.Walking;
				maptime = 17;

			} else if(((Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow)) || Input.GetAxisRaw("X_1P") < 0.0f || Input.GetAxisRaw("X_2P") < 0.0f)) {
				aashoko = 2;
				mapflag = Enum.MapFlags.Walking;
				maptime = 17;

			} else if(((Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.UpArrow)) || Input.GetAxisRaw("Y_1P") < 0.0f || Input.GetAxisRaw("Y_2P") < 0.0f)) {
				aashoko = 3;
				mapflag = Enum.MapFlags.Walking;
				maptime = 17;

			} else if(Input.GetMouseButtonDown(0)) {
				Collider2D c2dp = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
				if(c2dp != null) {
					if(c2dp.gameObject == aasTR.gameObject) {
						mapflag = Enum.MapFlags.Start;
						maptime = 1;

					} else if(c2dp.gameObject == sidebtnGO) {
						mapflag = Enum.MapFlags.Setting;
						maptime = 1;

					} else if(c2dp.gameObject == arrowGO[0]) {
						aashoko = 0;
						mapflag = Enum.MapFlags.Walking;
						maptime = 17;

					} else if(c2dp.gameObject == arrowGO[1]) {
						aashoko = 1;
						mapflag = Enum.MapFlags.Walking;
						maptime = 17;

					} else if(c2dp.gameObject == arrowGO[2]) {
						aashoko = 2;
						mapflag = Enum.MapFlags.Walking;
						maptime = 17;

					} else if(c2dp.gameObject == arrowGO[3]) {
						aashoko = 3;
						mapflag = Enum.MapFlags.Walking;
						maptime = 17;

					}
				}

			} else if(Input.GetMouseButton(0)) {
				Collider2D c2dp = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
				if(c2dp != null) {
					if(c2dp.gameObject == arrowGO[0]) {
						aashoko = 0;
						mapflag = Enum.MapFlags.Walking;
						maptime = 17;

					} else if(c2dp.gameObject == arrowGO[1]) {
						aashoko = 1;
						mapflag = Enum.MapFlags.Walking;
						maptime = 17;

					} else if(c2dp.gameObject == arrowGO[2]) {
						aashoko = 2;
						mapflag = Enum.MapFlags.Walking;
						maptime = 17;

					} else if(c2dp.gameObject == arrowGO[3]) {
						aashoko = 3;
						mapflag = Enum.MapFlags.Walking;
						maptime = 17;

					}
				}
			}
			break;

		case Enum.MapFlags.Walking:
			maptime--;

			// Frame 16 is the validation frame. If the chosen direction is blocked, the state
			// falls back to Input with the arrows still shown. Otherwise the arrows hide and the
			// select sound plays.
			if(maptime == 16) {
				if(!WaySearch(aasx, aasy)[aashoko]) {
					mapflag = Enum.MapFlags.Input;
					maptime = 0;
				}

				if(mapflag != Enum.MapFlags.Input) {
					for(int i=0;i<4;i++) {
						arrowGO[i].SetActive(false);
					}
				}

				if(mapflag != Enum.MapFlags.Walking) {
					break;
				}
				soundM.sePlay(Enum.SE.Sy_Select, Title_ButtonCtrl.sevol*0.075f);
			}

			//移動
			if(16 > maptime && maptime >= 0) {
				switch(aashoko) {
				case 0:	aasx += 4.0f;	break;
				case 1:	aasy += 4.0f;	break;
				case 2:	aasx -= 4.0f;	break;
				case 3:	aasy -= 4.0f;	break;
				}

				aasTR.localPosition = new Vector3((aasx)*0.01f, (aasy)*0.01f, 0.0f);
				// Lower avatars draw in front. With fldh 12 the order is 768 minus aasy.
				aasSR.sortingOrder = fldh*16*4-(int)aasy;

				scrollx = Mathf.Min(Mathf.Max(0, aasx-184.0f), (fldw-23)*16.0f);
				objpTR.localPosition = new Vector3(-scrollx*0.01f-1.84f, -0.96f, 0.0f);
				fieldBGP.OfsBG(new Vector3(-scrollx*0.01f-1.84f, -0.96f, 0.0f));
				wayBGP.OfsBG(new Vector3(-scrollx*0.01f-1.84f, -0.96f, 0.0f));
				rollTR.localPosition = new Vector3(-(scrollx%16.0f)*0.01f-2.0f, -0.04f, 0.0f);

				mappointx = (int)(aasx/16.0f);
				mappointy = (int)(aasy/16.0f);
			}



			// The check runs at maptime 12, 8, 4 and 0, which is each time the avatar reaches a
			// tile centre.
			if(maptime <= 0 || (maptime < 16 && maptime%4 == 0)) {
				if(StageSearch(aasx, aasy) == null) {
					bool[] waysearch = WaySearch(aasx, aasy);
					// A tile with exactly two open sides is a corridor. The walk turns to the side
					// that is not (aashoko+2)%4, the one it came from. At maptime 0 the counter
					// restarts at 16 so the walk continues. A stage tile, a junction or a dead end
					// stops the walk.
					if(TrueCount(waysearch) == 2) {
						aashoko = TrueOtherSearch(waysearch, (aashoko+2)%4);
						if(maptime <= 0) {
							maptime = 16;
						}

					} else {
						mapflag = Enum.MapFlags.Input;
						maptime = 0;
					}

				} else {
					mapflag = Enum.MapFlags.Input;
					maptime = 0;
				}

				if(mapflag == Enum.MapFlags.Input) {
					bool[] waysearch = WaySearch(aasx, aasy);
					for(int i=0;i<waysearch.Length;i++) {
						arrowGO[i].SetActive(waysearch[i]);
					}
				}
			}
			break;
		case Enum.MapFlags.Setting:
			// The first frame in this state opens the settings popup. Later frames poll it.
			if(maptime > 0) {
				maptime--;
				soundM.sePlay(Enum.SE.Sy_Decision_A, Title_ButtonCtrl.sevol*0.075f);
				mappGO.SetActive(false);
				SetMenu_Root(Enum.MapMenus.Setting, "");

			} else {
				//Setting
				if(menunum == Enum.MapMenus.Setting) {
					if(menuMC.GetAction() == Enum.MenuActions.Decision) {
						soundM.sePlay(Enum.SE.Sy_Decision_A, Title_ButtonCtrl.sevol*0.075f);
						// Mobile builds have one character button, so cursor indices shift by one
						// against desktop. Case 0 there always edits player 1.
						if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
							switch(menuMC.GetCursor()) {
							case 0:	//charanum
								Game_WarpJudge.plchara[menuMC.GetCursor()] = (Enum.PlCharas)(((int)Game_WarpJudge.plchara[menuMC.GetCursor()]+1)%4);
								guageGO[0].GetComponent<SpriteRenderer>().sprite = myiconChr[(int)Game_WarpJudge.plchara[0]];
								break;
							case 1:	//shop
								mapflag = Enum.MapFlags.ToShop;
								maptime = 0;
								FadeChange.isFadeIn = false;
								FadeChange.isFadeOut = true;
								break;
							case 2:	//save
								SDC.FileSave();
								messagestack = "\u3000\u3000\u3000\u3000\u3000セーブ完了！";
								UIChange(true, true, false);
								SetMenu_Root(Enum.MapMenus.None, "");
								break;
							case 3:	//end
								SDC.FileSave();
								mapflag = Enum.MapFlags.End;
								maptime = 0;
								FadeChange.isFadeIn = false;
								FadeChange.isFadeOut = true;
								break;
							}
						} else {
							switch(menuMC.GetCursor()) {
							case 0:	case 1:	//charanum
								// The character cycles through 0 to 3 modulo 4. In single mode the
								// second icon shows myiconChr[8]; in double mode player 2 uses
								// icons 4 to 7.
								Game_WarpJudge.plchara[menuMC.GetCursor()] = (Enum.PlCharas)(((int)Game_WarpJudge.plchara[menuMC.GetCursor()]+1)%4);
								if(Game_WarpJudge.playercnt == Enum.Players.Single) {
									guageGO[0].GetComponent<SpriteRenderer>().sprite = myiconChr[(int)Game_WarpJudge.plchara[0]];
									guageGO[1].GetComponent<SpriteRenderer>().sprite = myiconChr[8];

								} else {
									for(int i=0;i<2;i++) {
										guageGO[i].GetComponent<SpriteRenderer>().sprite = myiconChr[(int)Game_WarpJudge.plchara[i]+i*4];
									}

								}
								break;
							case 2:	//participate
								// Toggles between the two player counts modulo 2 and refreshes
								// both icons and the toggle label.
								Game_WarpJudge.playercnt = (Enum.Players)(((int)Game_WarpJudge.playercnt+1)%2);
								if(Game_WarpJudge.playercnt == Enum.Players.Single) {
									guageGO[0].GetComponent<SpriteRenderer>().sprite = myiconChr[(int)Game_WarpJudge.plchara[0]];
									guageGO[1].GetComponent<SpriteRenderer>().sprite = myiconChr[8];
									guageGO[2].GetComponent<Text>().text = "２Ｐ参加";

								} else {
									for(int i=0;i<2;i++) {
										guageGO[i].GetComponent<SpriteRenderer>().sprite = myiconChr[(int)Game_WarpJudge.plchara[i]+i*4];
									}
									guageGO[2].GetComponent<Text>().text = "２Ｐ離脱";

								}
								break;
							case 3:	//shop
								mapflag = Enum.MapFlags.ToShop;
								maptime = 0;
								FadeChange.isFadeIn = false;
								FadeChange.isFadeOut = true;
								break;
							case 4:	//save
								// Saving closes the popup and sets messagestack. The check after
								// this switch then moves straight into the Message state to show
								// it.
								SDC.FileSave();
								messagestack = "\u3000\u3000\u3000\u3000\u3000セーブ完了！";
								UIChange(true, true, false);
								SetMenu_Root(Enum.MapMenus.None, "");
								break;
							case 5:	//end
								// Saves before fading out. The End state loads the title scene
								// once the fade-out finishes.
								SDC.FileSave();
								mapflag = Enum.MapFlags.End;
								maptime = 0;
								FadeChange.isFadeIn = false;
								FadeChange.isFadeOut = true;
								break;
							}
						}

					} else if(menuMC.GetAction() == Enum.MenuActions.Back || (Input.GetKeyDown(KeyCode.Q)) || Input.GetKeyDown(KeyCode.Joystick1Button4) || Input.GetKeyDown(KeyCode.Joystick2Button4)) {
						soundM.sePlay(Enum.SE.Sy_Cancel, Title_ButtonCtrl.sevol*0.075f);
						UIChange(true, true, false);
						SetMenu_Root(Enum.MapMenus.None, "");
					}
				}


				if(messagestack != "") {
					mapflag = Enum.MapFlags.Message;
					maptime = 0;
					mappGO.SetActive(false);
					SetMenu_Root(Enum.MapMenus.Message, messagestack);
					messagestack = "";
				} else if(menunum == Enum.MapMenus.None) {
					if(mappGO.activeSelf == false){
						mappGO.SetActive(true);
					}

					// Returning to Input waits for the mouse button to be released, so the click
					// that closed the popup is not read as a map press.
					if(!Input.GetMouseButton(0)) {
						mapflag = Enum.MapFlags.Input;
						maptime = 0;
						bool[] waysearch = WaySearch(aasx, aasy);
						for(int i=0;i<waysearch.Length;i++) {
							arrowGO[i].SetActive(waysearch[i]);
						}
					}
				}
			}
			break;
		case Enum.MapFlags.Message:
			// This is the delayed path from Start: the 50-frame countdown ends by opening the
			// message popup.
			if(maptime > 0) {
				maptime--;
				if(maptime <= 0) {
					soundM.sePlay(Enum.SE.Sy_Decision_A, Title_ButtonCtrl.sevol*0.075f);
					mappGO.SetActive(false);
					SetMenu_Root(Enum.MapMenus.Message, messagestack);
					messagestack = "";
				}
			} else {
				if(menunum == Enum.MapMenus.Message) {
					// OK and back both just close the popup. They differ only in which sound
					// plays.
					switch(menuMC.GetAction()) {
					case Enum.MenuActions.Decision:
						soundM.sePlay(Enum.SE.Sy_Decision_A, Title_ButtonCtrl.sevol*0.075f);
						SetMenu_Root(Enum.MapMenus.None, "");
						break;
					case Enum.MenuActions.Back:
						soundM.sePlay(Enum.SE.Sy_Cancel, Title_ButtonCtrl.sevol*0.075f);
						SetMenu_Root(Enum.MapMenus.None, "");
						break;
					}
				}

				if(menunum == Enum.MapMenus.None) {
					if(mappGO.activeSelf == false){
						mappGO.SetActive(true);
					}

					if(!Input.GetMouseButton(0)) {
						mapflag = Enum.MapFlags.Input;
						maptime = 0;
						bool[] waysearch = WaySearch(aasx, aasy);
						for(int i=0;i<waysearch.Length;i++) {
							arrowGO[i].SetActive(waysearch[i]);
						}
					}
				}
			}
			break;
		case Enum.MapFlags.Start:
			if(maptime > 0) {
				maptime--;
				if(maptime <= 0) {
					// Starting is allowed only on a stage tile. Anywhere else the state quietly
					// returns to Input.
					if(StageSearch(aasx, aasy) == null) {
						mapflag = Enum.MapFlags.Input;
						maptime = 0;
					}

					if(mapflag != Enum.MapFlags.Input) {
						for(int i=0;i<4;i++) {
							arrowGO[i].SetActive(false);
						}
					}

					if(mapflag == Enum.MapFlags.Start) {
						soundM.sePlay(Enum.SE.Sy_Decision_B, Title_ButtonCtrl.sevol*0.075f);
						FadeChange.isFadeIn = false;
						FadeChange.isFadeOut = true;
					}
				}
			} else {
				// After the fade-out, the checkpoint and area values and the per-stage medal flags
				// are reset for a fresh entry. The SoundManager is kept alive across the scene
				// load.
				if(!FadeChange.isFadeOut) {
					Enum.StageZS[] stasear = StageSearch(aasx, aasy);
					if(stasear != null) {
						UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("SoundManager"));
						soundM.bgmStop(0);
						soundM.bgmStop(1);

						Game_WarpJudge.area = -1;
						Game_WarpJudge.checkparea = -1;
						Game_WarpJudge.checkpid = 0;
						Game_WarpJudge.medalstageflag[0] = false;
						Game_WarpJudge.medalstageflag[1] = false;

						Game_WarpJudge.stage = stasear[0];
						SceneManager.LoadScene("game");
					}
				}
			}
			break;
		case Enum.MapFlags.End:
			if(!FadeChange.isFadeOut) {
				UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("SoundManager"));
				soundM.bgmStop(0);
				soundM.bgmStop(1);

				SceneManager.LoadScene("title");
			}
			break;
		case Enum.MapFlags.ToShop:
			if(!FadeChange.isFadeOut) {
				UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("SoundManager"));
				soundM.bgmStop(0);
				soundM.bgmStop(1);

				SceneManager.LoadScene("shop");
			}
			break;
		case Enum.MapFlags.ToDemo:
			if(!FadeChange.isFadeOut) {
				UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("SoundManager"));
				soundM.bgmStop(0);
				soundM.bgmStop(1);

				// Resets the demo's talk index before its scene loads.
				Demo_ButtonCtrl.talknum = 0;
				SceneManager.LoadScene("demo");

			}
			break;
		}



		if(Game_WarpJudge.plchara[0] == Enum.PlCharas.None) {
			aasSR.sprite = null;
			for(int i=0;i<4;i++) {
				arrowSR[i].sprite = null;
			}
		} else {
			aasSR.sprite = aasChr[(int)Game_WarpJudge.plchara[0]];
			for(int i=0;i<4;i++) {
				// Horizontal arrows share one sprite and vertical arrows the other: right and left
				// use chara*2, up and down use chara*2+1.
				arrowSR[i].sprite = arrowChr[(int)Game_WarpJudge.plchara[0]*2+i%2];
			}
		}

		if(mapflag != Enum.MapFlags.End && mapflag != Enum.MapFlags.ToShop) {
			// The hint timer is held at -1 while a popup is open or pending. It then restarts at 0
			// and shows its first hint immediately.
			if((mapflag == Enum.MapFlags.Setting || mapflag == Enum.MapFlags.Message) && (maptime != 0 || menunum != Enum.MapMenus.None)) {
				//立ち止まり直し
				howtocnt = -1;
			} else if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				// On mobile a single hint is refreshed every 300 frames. Desktop cycles three
				// hints at frames 0, 300 and 600 of a 900-frame loop.
				howtocnt++;
				howtocnt %= 300;
				if(howtocnt == 0) {
					howtoTX.text = "三角をタップで移動、指をタップで決定、歯車で設定。";
				}
			} else {
				howtocnt++;
				howtocnt %= 900;
				if(howtocnt == 0) {
					howtoTX.text = "マウス:三角をクリックで移動、指をクリックで決定、歯車で設定。";
				} else if(howtocnt == 300) {
					howtoTX.text = "キーボード:矢印で移動、Enterで決定、Ｑで設定。";
				} else if(howtocnt == 600) {
					howtoTX.text = "パッド:左スティックで移動、０で決定、４で設定。";
				}
			}
		}

	}


	/// <summary>
	/// Returns the index into the course arrays of the stage on the tile containing (x,y), or -1 if
	/// the tile is off-field or holds no stage. The first match wins.
	/// </summary>
	private int StageIDSearch(float x, float y) {
		int cnt;
		int intx = Mathf.FloorToInt(x/16.0f);
		int inty = Mathf.FloorToInt(y/16.0f);
		if(intx < 0 || fldw <= intx || inty < 0 || fldh <= inty) { return -1; }

		for(cnt=0;cnt<coursenum.Length;cnt++) {
			if(intx == coursex[cnt] && inty == coursey[cnt]) {
				return cnt;
			}
		}
		return -1;
	}

	/// <summary>
	/// Same search as StageIDSearch, but it returns the stage id in a one-element array. Null means
	/// no stage, which callers use as the test.
	/// </summary>
	private Enum.StageZS[] StageSearch(float x, float y) {
		int cnt;
		int intx = Mathf.FloorToInt(x/16.0f);
		int inty = Mathf.FloorToInt(y/16.0f);
		if(intx < 0 || fldw <= intx || inty < 0 || fldh <= inty) { return null; }
		for(cnt=0;cnt<coursenum.Length;cnt++) {
			if(intx == coursex[cnt] && inty == coursey[cnt]) {
				return new[]{coursenum[cnt]};
			}
		}
		return null;
	}


	/// <summary>
	/// For each of right, up, left and down, reports whether the neighbouring tile's way value is
	/// from 1 to 5. A neighbour outside the field also reports true.
	/// </summary>
	private bool[] WaySearch(float x, float y) {
		int intx = Mathf.FloorToInt(x/16.0f);
		int inty = Mathf.FloorToInt(y/16.0f);
		bool[] bools = new bool[4]{false, false, false, false};
		if((intx+1 < 0 || fldw <= intx+1 || inty < 0 || fldh <= inty) || (1 <= way[inty*fldw+intx+1] && way[inty*fldw+intx+1] < 6)) { bools[0] = true; }
		if((intx < 0 || fldw <= intx || inty+1 < 0 || fldh <= inty+1) || (1 <= way[(inty+1)*fldw+intx] && way[(inty+1)*fldw+intx] < 6)) { bools[1] = true; }
		if((intx-1 < 0 || fldw <= intx-1 || inty < 0 || fldh <= inty) || (1 <= way[inty*fldw+intx-1] && way[inty*fldw+intx-1] < 6)) { bools[2] = true; }
		if((intx < 0 || fldw <= intx || inty-1 < 0 || fldh <= inty-1) || (1 <= way[(inty-1)*fldw+intx] && way[(inty-1)*fldw+intx] < 6)) { bools[3] = true; }
		return bools;
	}

	private int TrueCount(bool[] val) {
		int cnt = 0;
		for(int i=0;i<val.Length;i++) {
			if(val[i]) { cnt++; }
		}
		return cnt;
	}

	/// <summary>
	/// Returns the first true index other than pt, or -1. When exactly two entries are true, this
	/// is the exit opposite the one given.
	/// </summary>
	private int TrueOtherSearch(bool[] val, int pt) {
		for(int i=0;i<val.Length;i++) {
			if(i != pt && val[i]) {
				return i;
			 }
		}
		return -1;
	}


	/// <summary>
	/// Rebuilds both grids from CSV. It then applies unlock progress in order: stage markers,
	/// always-open paths, the queued reveal for newwaynum, and flag-gated paths.
	/// </summary>
	private void MapLoad(bool bgmflag) {
		//BGM
		if(bgmflag) {
			// The zone BGM is started only if channel 0 is not already playing.
			if(!soundM.bgmCheck(0)) {
				soundM.bgmPlay(0, Enum.BGM.M_Zone, 0.05f*Title_ButtonCtrl.bgmvol);
			}
		} else {
			soundM.bgmStop(0);
		}

		csvCB.CSVRead("Maps/m");
		// Row 0 of Maps/m holds the width in column 1 and the height in column 2.
		fldw = int.Parse(csvCB.csvDatas[0][1]);
		fldh = int.Parse(csvCB.csvDatas[0][2]);
		// Until stage S13 is cleared, the width is cut to 96, so later columns are neither loaded
		// nor scrollable.
		if(!Game_WarpJudge.goalflag[(int)Enum.StageZS.S13]) {
			fldw = 96;
		}

		field = new int[fldh*fldw];
		fieldBGP.ChangeScr(fldw, fldh, 0);
		for(int j=0;j<fldh;j++) {
			for(int i=0;i<fldw;i++) {
				// CSV rows run top-down starting at row 1, so grid row j reads CSV row fldh-j.
				// Each cell spans three columns combined as first*196 + third*14 + second; for
				// example 1,2,3 gives 196+42+2 = 240.
				field[j*fldw+i] = int.Parse(csvCB.csvDatas[fldh-1-j+1][i*3])*196 + int.Parse(csvCB.csvDatas[fldh-1-j+1][i*3+2])*14 + int.Parse(csvCB.csvDatas[fldh-1-j+1][i*3+1]);
				fieldBGP.SetChip(i, j, field[j*fldw+i%fldw], 1.0f, 1.0f, 1.0f);
			}
		}

		way = new int[fldh*fldw];
		wayBGP.ChangeScr(fldw, fldh, 1);
		wayBGP.PrioBG(30);


		//s座標ファイル
		csvCB.CSVRead("Maps/c");
		coursenum = new Enum.StageZS[csvCB.csvDatas.Count];
		coursex = new int[csvCB.csvDatas.Count];
		coursey = new int[csvCB.csvDatas.Count];
		for(int i=0;i<csvCB.csvDatas.Count;i++) {
			coursenum[i] = (Enum.StageZS)int.Parse(csvCB.csvDatas[i][0]);
			coursex[i] = int.Parse(csvCB.csvDatas[i][1]);
			// Maps/c rows hold stage id, x and y. y is flipped to bottom-up like the field.
			coursey[i] = fldh-1-int.Parse(csvCB.csvDatas[i][2]);
			// Markers past the cut width are skipped. A cleared or secret stage gets 5 if its
			// medal is taken, else 4. Tuto_0 gets 3 and every other stage gets 2.
			if(Game_WarpJudge.goalflag[(int)Enum.StageZS.S13] || fldw > coursex[i]) {
				if(Game_WarpJudge.goalflag[(int)coursenum[i]] || Game_WarpJudge.secretflag[(int)coursenum[i]]) {
					if(Game_WarpJudge.medalflag[(int)coursenum[i]]) {
						way[coursey[i]*fldw+coursex[i]] = 5;
					} else {
						way[coursey[i]*fldw+coursex[i]] = 4;
					}
				} else if(coursenum[i] == Enum.StageZS.Tuto_0) {
					way[coursey[i]*fldw+coursex[i]] = 3;
				} else {
					way[coursey[i]*fldw+coursex[i]] = 2;
				}
			}
		}
		for(int j=0;j<fldh;j++) {
			for(int i=0;i<fldw;i++) {
				wayBGP.SetChip(i, j, way[j*fldw+i%fldw], 1.0f, 1.0f, 1.0f);
			}
		}

		csvCB.CSVRead("Maps/r");
		for(int i=0;i<csvCB.csvDatas.Count;i++) {
			// A key of -1 marks paths that are always open.
			if(int.Parse(csvCB.csvDatas[i][0]) == -1) {
				WayDig(csvCB.csvDatas[i]);
			} else if(int.Parse(csvCB.csvDatas[i][0]) == newwaynum) {
				if(int.Parse(csvCB.csvDatas[i][1]) >= 0) {
					for(int j=0;j<(csvCB.csvDatas[i].Length-1)/2;j++) {
						if(newwaylist.Count <= j) {
							newwaylist.Add(new int[]{-1,-1, -1,-1, -1,-1, -1,-1, -1,-1, -1,-1, -1,-1, -1,-1});
						}
						for(int k=0;k<8;k++) {
							if(newwaylist[j][k*2] == -1) {
								newwaylist[j][k*2] = int.Parse(csvCB.csvDatas[i][j*2+1]);
								newwaylist[j][k*2+1] = fldh-1-int.Parse(csvCB.csvDatas[i][j*2+2]);
								break;
							}
						}
					}
				} else {
					// A negative second column is a delay. Points start at column 2 and go into
					// batch j minus that value, so -2 pushes the row's first point to batch 2.
					for(int j=0;j<(csvCB.csvDatas[i].Length-2)/2;j++) {
						if(newwaylist.Count <= j-int.Parse(csvCB.csvDatas[i][1])) {
							newwaylist.Add(new int[]{-1,-1, -1,-1, -1,-1, -1,-1, -1,-1, -1,-1, -1,-1, -1,-1});
						}
						for(int k=0;k<8;k++) {
							if(newwaylist[j-int.Parse(csvCB.csvDatas[i][1])][k*2] == -1) {
								newwaylist[j-int.Parse(csvCB.csvDatas[i][1])][k*2] = int.Parse(csvCB.csvDatas[i][j*2+2]);
								newwaylist[j-int.Parse(csvCB.csvDatas[i][1])][k*2+1] = fldh-1-int.Parse(csvCB.csvDatas[i][j*2+3]);
								break;
							}
						}
					}
				}
			} else {

				// Other keys are gated by their hundreds digit: 0 to 99 on goalflag[key], 100 to
				// 199 on secretflag[key-100], and 200s on at least Length-1 medals.
				switch(int.Parse(csvCB.csvDatas[i][0])/100) {
				case 0:
					if(!Game_WarpJudge.goalflag[int.Parse(csvCB.csvDatas[i][0])]) { break; }
					WayDig(csvCB.csvDatas[i]);
					break;
				case 1:
					if(!Game_WarpJudge.secretflag[int.Parse(csvCB.csvDatas[i][0])-100]) { break; }
					WayDig(csvCB.csvDatas[i]);
					break;
				case 2:
					if(TrueCount(Game_WarpJudge.medalflag) >= Game_WarpJudge.medalflag.Length-1) {
						WayDig(csvCB.csvDatas[i]);
					}
					break;
				}
			}
		}

		// Below that medal count, field cells (10,1) and (11,1) are set to 0, and the marker of
		// course row 22 is removed.
		if(TrueCount(Game_WarpJudge.medalflag) < Game_WarpJudge.medalflag.Length-1) {
			int j = 1;
			for(int i=10;i<12;i++) {
				field[j*fldw+i] = 0;
				fieldBGP.SetChip(i, j, field[j*fldw+i], 1.0f, 1.0f, 1.0f);
			}
			way[coursey[22]*fldw+coursex[22]] = 0;
			wayBGP.SetChip(coursex[22], coursey[22], way[coursey[22]*fldw+coursex[22]], 1.0f, 1.0f, 1.0f);
		}

	}
	


	/// <summary>
	/// Reads the same row layout as Maps/r. A non-negative column 1 means pairs start at column 1;
	/// a negative one means they start at column 2. y is flipped to bottom-up.
	/// </summary>
	private void WayDig(string[] ar) {
		if(int.Parse(ar[1]) >= 0) {
			for(int i=0;i<(ar.Length-1)/2;i++) {
				WayDig(int.Parse(ar[i*2+1]), fldh-1-int.Parse(ar[i*2+2]));
			}
		} else {
			for(int i=0;i<(ar.Length-2)/2;i++) {
				WayDig(int.Parse(ar[i*2+2]), fldh-1-int.Parse(ar[i*2+3]));
			}
		}
	}

	/// <summary>
	/// Marks one path cell, then re-evaluates the 3x3 block around it, clipped to the field, so
	/// nearby markers can update and every touched cell is redrawn.
	/// </summary>
	private void WayDig(int x, int y) {
		way[y*fldw+x] = 1;
		for(int j=-1;j<2;j++) {
			if(y+j >= 0 && fldh > y+j) {
				for(int i=-1;i<2;i++) {
					if(x+i >= 0 && fldw > x+i) {
						WayConnect(x+i, y+j);
					}
				}
			}
		}
	}
	/// <summary>
	/// A marker with value 2 becomes 3 once any side neighbour is walkable (1 to 5) or lies past
	/// the field edge. Every call redraws the cell.
	/// </summary>
	private void WayConnect(int x, int y) {
		if(way[y*fldw+x] == 1) {
			way[y*fldw+x] = 1;
		} else if(way[y*fldw+x] == 2) {
			//隣接条件
			if((fldw <= x+1 || (1 <= way[y*fldw+(x+1)] && way[y*fldw+(x+1)] < 6))
			|| (fldh <= y+1 || (1 <= way[(y+1)*fldw+x] && way[(y+1)*fldw+x] < 6))
			|| (x-1 < 0 || (1 <= way[y*fldw+(x-1)] && way[y*fldw+(x-1)] < 6))
			|| (y-1 < 0 || (1 <= way[(y-1)*fldw+x] && way[(y-1)*fldw+x] < 6))) {
				way[y*fldw+x] = 3;
			}
		}
		wayBGP.SetChip(x, y, way[y*fldw+x], 1.0f, 1.0f, 1.0f);
	}



	/// <summary>
	/// Refreshes the HUD under UI_0 to UI_2. The left and right flags choose which player panel to
	/// update, and center updates the shared bars.
	/// </summary>
	private void UIChange(bool leftcolor, bool rightcolor, bool center) {
		Transform[] UIFG = new Transform[6];
		for(int j=0;j<3;j++) {
			UIFG[j] = mappGO.transform.Find("UI_"+j);
		}

		for(int j=0;j<2;j++) {
			// Player 2's panel is filled only in double mode; in single mode it is blanked.
			if((j == 0 & leftcolor) || ((j == 1 & rightcolor) && Game_WarpJudge.playercnt == Enum.Players.Double)) {
				UIFG[j].transform.Find("Icon").GetComponent<SpriteRenderer>().sprite = myiconChr[(int)Game_WarpJudge.plchara[j] + j*4];
				// A count of 0 maps to digit sprite 0, and n of 1 or more maps to sprite n+1; for
				// example 3 gives (3+1)*1 = 4. Each item icon is enabled only when its count is
				// positive.
				UIFG[j].transform.Find("DrinkP").GetComponent<SpriteRenderer>().sprite = numberChr[(Game_WarpJudge.pldrinkp[j]+1)*Mathf.Min(Game_WarpJudge.pldrinkp[j], 1)];
				UIFG[j].transform.Find("DrinkS").GetComponent<SpriteRenderer>().sprite = numberChr[(Game_WarpJudge.pldrinks[j]+1)*Mathf.Min(Game_WarpJudge.pldrinks[j], 1)];
				UIFG[j].transform.Find("DeathGd").GetComponent<SpriteRenderer>().sprite = numberChr[(Game_WarpJudge.pldeathgd[j]+1)*Mathf.Min(Game_WarpJudge.pldeathgd[j], 1)];
				UIFG[j].transform.Find("DrinkP").Find("Icon").GetComponent<SpriteRenderer>().enabled = (Game_WarpJudge.pldrinkp[j] > 0);
				UIFG[j].transform.Find("DrinkS").Find("Icon").GetComponent<SpriteRenderer>().enabled = (Game_WarpJudge.pldrinks[j] > 0);
				UIFG[j].transform.Find("DeathGd").Find("Icon").GetComponent<SpriteRenderer>().enabled = (Game_WarpJudge.pldeathgd[j] > 0);
			} else if((j == 1 & rightcolor) && Game_WarpJudge.playercnt == Enum.Players.Single) {
				UIFG[j].transform.Find("Icon").GetComponent<SpriteRenderer>().sprite = null;
				UIFG[j].transform.Find("DrinkP").GetComponent<SpriteRenderer>().sprite = null;
				UIFG[j].transform.Find("DrinkS").GetComponent<SpriteRenderer>().sprite = null;
				UIFG[j].transform.Find("DeathGd").GetComponent<SpriteRenderer>().sprite = null;
				UIFG[j].transform.Find("DrinkP").Find("Icon").GetComponent<SpriteRenderer>().enabled = false;
				UIFG[j].transform.Find("DrinkS").Find("Icon").GetComponent<SpriteRenderer>().enabled = false;
				UIFG[j].transform.Find("DeathGd").Find("Icon").GetComponent<SpriteRenderer>().enabled = false;
			}
		}
		if(center) {
			// Bars are 8 units per level, clamped to 0..2, so a value of 5 draws 16 tall. ChrCng
			// instead uses 0..1 at 16 units.
			UIFG[2].transform.Find("AtkUp").GetComponent<SpriteRenderer>().size = new Vector2(18.0f, Mathf.Min(Mathf.Max(0, (int)(Game_WarpJudge.atkup)), 2) * 8.0f);
			UIFG[2].transform.Find("DefUp").GetComponent<SpriteRenderer>().size = new Vector2(18.0f, Mathf.Min(Mathf.Max(0, (int)(Game_WarpJudge.defup)), 2) * 8.0f);
			UIFG[2].transform.Find("PowSv").GetComponent<SpriteRenderer>().size = new Vector2(18.0f, Mathf.Min(Mathf.Max(0, (int)(Game_WarpJudge.powsv)), 2) * 8.0f);
			UIFG[2].transform.Find("SmaGd").GetComponent<SpriteRenderer>().size = new Vector2(18.0f, Mathf.Min(Mathf.Max(0, (int)(Game_WarpJudge.smagd)), 2) * 8.0f);
			UIFG[2].transform.Find("WpnPt").GetComponent<SpriteRenderer>().size = new Vector2(18.0f, Mathf.Min(Mathf.Max(0, (int)(Game_WarpJudge.wpnpt)), 2) * 8.0f);
			UIFG[2].transform.Find("StCase").GetComponent<SpriteRenderer>().size = new Vector2(18.0f, Mathf.Min(Mathf.Max(0, (int)(Game_WarpJudge.stcase)), 2) * 8.0f);
			UIFG[2].transform.Find("ChrCng").GetComponent<SpriteRenderer>().size = new Vector2(18.0f, Mathf.Min(Mathf.Max(0, (int)(Game_WarpJudge.chrcng)), 1) * 16.0f);
		}
	}

	//メニュー
	private void SetMenu_Root(Enum.MapMenus num, string mes) {
		// The outgoing popup's cursor is stored under its own menu kind before it is destroyed.
		// This is why the later SetCursor restores the right position.
		if(menuMC != null) {
			coursorstack[(int)menunum] = menuMC.GetCursor();
			menuMC.Destroy();
		}

		// The map parent stays visible only when no popup is open.
		mappGO.SetActive(num == Enum.MapMenus.None);
		menunum = num;

		switch(menunum) {
		case Enum.MapMenus.None:
			break;
		case Enum.MapMenus.Setting:
			guageGO = new GameObject[3];
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				int by, by2, sx, sy, mtx, mty;
				by = 192;
				by2 = 32;
				sx = 0;
				sy = 10;
				mtx = by;
				// The height holds the header plus 4 rows: mty is 160, so the header sits at y 64
				// and the buttons at 32, 0, -32 and -64.
				mty = by2 * 5;
				GameObject menGO = (GameObject)Instantiate(b_Pre_MP);
				menuMC = menGO.GetComponent<MenuCtrl>();
				menuMC.MCBorn();
				menuMC.SetPosSca(sx, sy, mtx+4, mty+4);
				menuMC.SetBack(true);
				menuMC.AddAHeaderDarkBrown(0, mty/2-by2/2, "設定");
				// In each link array the first two entries are the previous and next button,
				// wrapping around, and -1 means no link. Button order must match the cursor cases
				// used in Update.
				menuMC.AddButtonText(0, mty/2-by2/2-by2, by-8, by2-8, new int[]{3,1,-1,-1}, "キャラクター　　");
				guageGO[0] = menuMC.AddImage(56, mty/2-by2/2-by2, null, 1.0f, 1.0f);
				menuMC.AddButtonText(0, mty/2-by2/2-by2*2, by-8, by2-8, new int[]{0,2,-1,-1}, "ショップに入る");
				menuMC.AddButtonText(0, mty/2-by2/2-by2*3, by-8, by2-8, new int[]{1,3,-1,-1}, "セーブする");
				menuMC.AddButtonText(0, mty/2-by2/2-by2*4, by-8, by2-8, new int[]{2,0,-1,-1}, "旅を終わる");
				guageGO[0].GetComponent<SpriteRenderer>().sprite = myiconChr[(int)Game_WarpJudge.plchara[0]];
			} else {
				int by, by2, sx, sy, mtx, mty;
				by = 192;
				by2 = 32;
				sx = 0;
				sy = 10;
				mtx = by;
				// Six rows: the header at y 80 and the button rows at 48, 16, -16, -48 and -80.
				mty = by2 * 6;
				GameObject menGO = (GameObject)Instantiate(b_Pre_MP);
				menuMC = menGO.GetComponent<MenuCtrl>();
				menuMC.MCBorn();
				menuMC.SetPosSca(sx, sy, mtx+4, mty+4);
				menuMC.SetBack(true);
				menuMC.AddAHeaderDarkBrown(0, mty / 2 - by2 / 2, "設定");
				// The 1P and 2P buttons share a row, and their last two links point at each other.
				menuMC.AddButtonText(-by/4, mty/2-by2/2-by2, by/2-8, by2-8, new int[]{5,2,1,1}, "１Ｐ　　");
				guageGO[0] = menuMC.AddImage(-by/4+24, mty/2-by2/2-by2, null, 1.0f, 1.0f);
				menuMC.AddButtonText(+by/4, mty/2-by2/2-by2, by/2-8, by2-8, new int[]{5,2,0,0}, "２Ｐ　　");
				guageGO[1] = menuMC.AddImage(+by/4+24, mty/2-by2/2-by2, null, 1.0f, 1.0f);
				string str;
				if(Game_WarpJudge.playercnt == Enum.Players.Single) {
					str = "２Ｐ参加";
				} else {
					str = "２Ｐ離脱";
				}
				// The participate button has no text of its own. The label header placed over it
				// is kept in guageGO[2] so Update can rewrite it.
				menuMC.AddButtonText(0, mty/2-by2/2-by2*2, by-8, by2-8, new int[]{0,3,-1,-1}, "");
				guageGO[2] = menuMC.AddBHeaderLightBrown(0, mty/2-by2/2-by2*2, str);
				menuMC.AddButtonText(0, mty/2-by2/2-by2*3, by-8, by2-8, new int[]{2,4,-1,-1}, "ショップに入る");
				menuMC.AddButtonText(0, mty/2-by2/2-by2*4, by-8, by2-8, new int[]{3,5,-1,-1}, "セーブする");
				menuMC.AddButtonText(0, mty/2-by2/2-by2*5, by-8, by2-8, new int[]{4,0,-1,-1}, "旅を終わる");
				if(Game_WarpJudge.playercnt == Enum.Players.Single) {
					guageGO[0].GetComponent<SpriteRenderer>().sprite = myiconChr[(int)Game_WarpJudge.plchara[0]];
					guageGO[1].GetComponent<SpriteRenderer>().sprite = myiconChr[8];
				} else {
					for(int i=0;i<2;i++) {
						guageGO[i].GetComponent<SpriteRenderer>().sprite = myiconChr[(int)Game_WarpJudge.plchara[i]+i*4];
					}
				}
			}
			break;
		case Enum.MapMenus.Message:
			int by3, by4, sx2, sy2, mtx2, mty2;
			by3 = 192;
			by4 = 32;
			sx2 = 0;
			sy2 = 0;
			mtx2 = by3;
			// Three rows: a two-row talk box centred at y 16, then the OK button at y -32. OK has
			// no links because it is the only button.
			mty2 = by4 * 3;
			GameObject menGO2 = (GameObject)Instantiate(b_Pre_MP);
			menuMC = menGO2.GetComponent<MenuCtrl>();
			menuMC.MCBorn();
			menuMC.SetPosSca(sx2, sy2, mtx2+4, mty2+4);
			menuMC.AddTalkDarkBrown(2, mty2/2-by4, mtx2-4, by4*2-4, mes);
			menuMC.AddButtonText(0, mty2/2-by4/2-by4*2, by3-8, by4-8, new int[]{-1,-1,-1,-1}, "ＯＫ");
			break;
		}

		if(menuMC != null) {
			menuMC.SetCursor(coursorstack[(int)menunum]);
		}
	}

	/// <summary>
	/// Builds a generic vertical list with wrap-around links. For 3 buttons, button 0 links
	/// previous to (0+2)%3 = 2 and next to 1. A non-empty header adds one extra row on top and
	/// shifts the buttons down by one row.
	/// </summary>
	private void SetVerMenu(int btnw, int btnh, int menux, int menuy, string headname, string[] btnname) {
		if(headname == "") {
			int sx, sy, mtx, mty;
			sx = menux;
			sy = menuy;
			mtx = btnw;
			mty = btnh * btnname.Length;
			GameObject menGO = (GameObject)Instantiate(b_Pre_MP);
			menuMC = menGO.GetComponent<MenuCtrl>();
			menuMC.MCBorn();
			menuMC.SetPosSca(sx, sy, mtx+4, mty+4);
			for(int i=0;i<btnname.Length;i++) {
				menuMC.AddButtonText(0, mty/2-btnh/2-btnh*i, btnw-8, btnh-8, new int[]{(i+btnname.Length-1)%btnname.Length,(i+1)%btnname.Length,-1,-1}, btnname[i]);
			}
		} else {
			int sx, sy, mtx, mty;
			sx = menux;
			sy = menuy;
			mtx = btnw;
			mty = btnh * (btnname.Length+1);
			GameObject menGO = (GameObject)Instantiate(b_Pre_MP);
			menuMC = menGO.GetComponent<MenuCtrl>();
			menuMC.MCBorn();
			menuMC.SetPosSca(sx, sy, mtx+4, mty+4);
			menuMC.AddAHeaderDarkBrown(0, mty/2-btnh/2, headname);
			for(int i=0;i<btnname.Length;i++) {
				menuMC.AddButtonText(0, mty/2-btnh/2-btnh*(i+1), btnw-8, btnh-8, new int[]{(i+btnname.Length-1)%btnname.Length,(i+1)%btnname.Length,-1,-1}, btnname[i]);
			}
		}
		menuMC.SetBack(true);
	}
}

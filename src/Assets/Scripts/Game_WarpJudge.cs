/*
 * Runs one stage of play in the game scene as a state machine over gameflag. Start finds the HUD
 * objects, player controllers and sound manager, picks the entry point from the stage CSV or the
 * saved checkpoint, and starts a fade-in. Update then moves through Load, Play, Next, Miss and
 * Escape. Play handles pause, the second player joining, and a dead side rejoining beside its
 * living partner. Next either starts the next area in place or, at a goal, records clear and medal
 * flags and loads the demo, staff or map scene. Run state sits in public statics, which outlive
 * the scene reload that Miss performs, so Start can read them again.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Enum;

public class Game_WarpJudge : MonoBehaviour {
    /// <summary>
    /// Current phase of Update. Start sets Load, and Load turns into Play once the fade-in ends.
    /// Next, Miss and Escape each wait for a fade-out before loading a scene or starting an area.
    /// </summary>
    public static GameFlags gameflag;
    /// <summary>
    /// Toggled by player 1's Start button in Play. While it is set, join handling is skipped and
    /// DrawEquip shows the equipment panels and the shared panel.
    /// </summary>
    public static bool pauseflag;
    /// <summary>
    /// Not set in this class. While it is true, Play skips the join and swap handling, as it does
    /// during pause.
    /// </summary>
    public static bool talkflag;
    public static Diffs diff;
    public static StageZS stage;
    /// <summary>
    /// Area of the last checkpoint reached, or -1 when there is none. When it is set, Start
    /// restarts from row checkpid of that area's o-file instead of the stage's start row.
    /// </summary>
    public static int checkparea;
    public static int checkpid;
    /// <summary>
    /// -1 makes the next Start begin fresh and call StateReset. Any other value makes Start reuse
    /// the warppoint values already held.
    /// </summary>
    public static int area;
    /// <summary>
    /// Once set, Play counts misscnt down each frame and moves to Miss when it reaches zero.
    /// StateReset clears both.
    /// </summary>
    public static bool missflag;
    public static int misscnt;
    public static bool bossflag;
    public static GameObject bossobject;
    public static int bosslifemax;
    /// <summary>
    /// One countdown shared by both sides, run down before a dead side may rejoin. DrawWait maps 0
    /// to 900 onto the wait bar.
    /// </summary>
    public static int plwaitcnt;
    /// <summary>
    /// (int)playercnt + 1 is used as the number of active sides. Single keeps side 1 hidden until
    /// player 2 presses a shot or bomb button.
    /// </summary>
    public static Players playercnt;
    /// <summary>
    /// Each Miss outside Easy costs one. At zero or below, the Miss step goes to the map instead of
    /// reloading the stage.
    /// </summary>
    public static int zanki;
    public static int warall;
    public static Equipments atkup;
    public static Equipments defup;
    public static Equipments powsv;
    public static Equipments smagd;
    public static Equipments wpnpt;
    public static Equipments stcase;
    public static Equipments chrcng;

    /// <summary>
    /// Fixed table with one entry per stage index, 23 in all like goalflag, where entries 0, 6 and
    /// 15 are set.
    /// </summary>
    public static bool[] b_onsecret = new bool[]{
        true, false, false, false, false, false, true, false, false, false,
        false, false, false, false, false, true, false, false, false, false,
        false, false, false
    };
    /// <summary>
    /// Medal taken in this run. A checkpoint folds [1] into [0] and clears [1], and a restart from
    /// that checkpoint clears only [1], so a medal taken before the checkpoint is kept. A fresh
    /// stage start clears both.
    /// </summary>
    public static bool[] medalstageflag = new bool[2];
    /// <summary>
    /// [0] is the row in the area's o-file (-1 for none), [1] is the target area (-1 for the goal,
    /// -2 for the secret goal), and [2] to [5] are the values MapInit receives.
    /// </summary>
    public static int[] warppoint = new int[6];
    public static bool[] pllive = new bool[2];
    public static PlCharas[] plchara = new PlCharas[2];
    /// <summary>
    /// Life per side. DrawGuage treats 960 as full, and the Miss step refills live sides to 960.
    /// </summary>
    public static int[] pllife = new int[2];
    public static int[] plskill = new int[2];
    public static int[] pldrinkp = new int[2];
    public static int[] pldrinks = new int[2];
    public static int[] pldeathgd = new int[2];
    /// <summary>
    /// Per-stage records indexed by (int)stage: normal goal reached, secret goal reached, and medal
    /// won.
    /// </summary>
    public static bool[] goalflag = new bool[23];
    public static bool[] secretflag = new bool[23];
    public static bool[] medalflag = new bool[23];

    private CSVReader csvCB = new CSVReader();
    /// <summary>
    /// Slots 0 to 3 and 4 to 7 are the four panels of side 0 and side 1, slot 8 is the shared pause
    /// panel, and slot 9 is the boss gauge.
    /// </summary>
    private GameObject[] uipGO = new GameObject[10];
    private SpriteRenderer[] myiconSR = new SpriteRenderer[2];
    private SpriteRenderer[] mylifeSR = new SpriteRenderer[4];
    private SpriteRenderer[] myskillSR = new SpriteRenderer[4];
    /// <summary>
    /// Six entries per side: count and icon for DrinkP, DrinkS and DeathGd in turn.
    /// </summary>
    private SpriteRenderer[] myequipSR = new SpriteRenderer[12];
    private SpriteRenderer[] mywaitSR = new SpriteRenderer[4];
    private SpriteRenderer[] myjoiniconSR = new SpriteRenderer[2];
    private Transform[] myjoincursorTR = new Transform[2];
    private SpriteRenderer[] warallSR = new SpriteRenderer[3];
    private SpriteRenderer[] equipSR = new SpriteRenderer[7];
    private SpriteRenderer zankipaSR;
    private SpriteRenderer zankiSR;
    private SpriteRenderer medalSR;
    public Sprite[] numberChr;
    public Sprite[] myiconChr;
    public Sprite[] myskillChr;
    private SpriteRenderer boiconSR;
    public Sprite[] boiconChr;
    private SpriteRenderer[] bolifeSR = new SpriteRenderer[2];
    /// <summary>
    /// Frame counter for FlashGuage, cycling 0 to 15. Start sets it to -1 so the first call yields
    /// 0.
    /// </summary>
    private int flashguagecnt;
    private Game_MyCtrl[] myMC = new Game_MyCtrl[2];
    private Game_FieldBorn flpFB;
    private Game_EnemyBorn enpEB;
    private SoundManager soundM;
    /// <summary>
    /// Counts escape-button frames during one pause. It is cleared whenever escape is not allowed.
    /// </summary>
    private int escapebtncnt;

    void Start() {
        // UI取得
        for (int a = 0; a < 10; a++) {
            // GameObject.Find only returns active objects, so all ten panels are looked up here,
            // before the loop further down turns them off.
            uipGO[a] = GameObject.Find("UI_"+ a);
        }
        if (Application.platform != RuntimePlatform.Android &&
            Application.platform != RuntimePlatform.IPhonePlayer
        ) {
            // On any platform other than Android and iPhone, the boss panel and its life bar are
            // moved to fixed local positions.
            uipGO[9].transform.localPosition = new Vector3(-1.56f, -1.08f, 0f);
            uipGO[9].transform.Find("Life").localPosition = new Vector3(0.08f, -0.04f, 0f);
        }
        // Each side owns four panels starting at a * 4: status with icon, life and skill bars;
        // equipment counts; the rejoin wait bar; and the join panel with character icon and
        // cursor. Every bar is an L and N pair, the filled part and the remaining part.
        for (int a = 0; a < 2; a++) {
            myiconSR[a] = uipGO[a * 4].transform.Find("Icon").GetComponent<SpriteRenderer>();
            mylifeSR[a * 2] = uipGO[a * 4].transform.Find("Life").Find("L").GetComponent<SpriteRenderer>();
            mylifeSR[a * 2 + 1] = uipGO[a * 4].transform.Find("Life").Find("N").GetComponent<SpriteRenderer>();
            myskillSR[a * 2] = uipGO[a * 4].transform.Find("Skill").Find("L").GetComponent<SpriteRenderer>();
            myskillSR[a * 2 + 1] = uipGO[a * 4].transform.Find("Skill").Find("N").GetComponent<SpriteRenderer>();
            myequipSR[a * 6] = uipGO[a * 4 + 1].transform.Find("DrinkP").GetComponent<SpriteRenderer>();
            // The icon is a child of its count sprite, so it is found through the count's
            // transform.
            myequipSR[a * 6 + 1] = myequipSR[a * 6].transform.Find("Icon").GetComponent<SpriteRenderer>();
            myequipSR[a * 6 + 2] = uipGO[a * 4 + 1].transform.Find("DrinkS").GetComponent<SpriteRenderer>();
            myequipSR[a * 6 + 3] = myequipSR[a * 6 + 2].transform.Find("Icon").GetComponent<SpriteRenderer>();
            myequipSR[a * 6 + 4] = uipGO[a * 4 + 1].transform.Find("DeathGd").GetComponent<SpriteRenderer>();
            myequipSR[a * 6 + 5] = myequipSR[a * 6 + 4].transform.Find("Icon").GetComponent<SpriteRenderer>();
            mywaitSR[a * 2] = uipGO[a * 4 + 2].transform.Find("Wait").Find("L").GetComponent<SpriteRenderer>();
            mywaitSR[a * 2 + 1] = uipGO[a * 4 + 2].transform.Find("Wait").Find("N").GetComponent<SpriteRenderer>();
            myjoiniconSR[a] = uipGO[a * 4 + 3].transform.Find("Icon").GetComponent<SpriteRenderer>();
            myjoincursorTR[a] = uipGO[a * 4 + 3].transform.Find("Button").Find("Join");
        }
        // Panel 8 holds lives, a three-digit warall counter, the medal mark and seven equipment
        // bars.
        zankipaSR = uipGO[8].transform.Find("Zanki").GetComponent<SpriteRenderer>();
        zankiSR = zankipaSR.transform.Find("0").GetComponent<SpriteRenderer>();
        for (int a = 0; a < 3; a++) {
            warallSR[a] = uipGO[8].transform.Find("Warall").Find(a + "").GetComponent<SpriteRenderer>();
        }
        medalSR = uipGO[8].transform.Find("Medal").GetComponent<SpriteRenderer>();
        equipSR[0] = uipGO[8].transform.Find("AtkUp").GetComponent<SpriteRenderer>();
        equipSR[1] = uipGO[8].transform.Find("DefUp").GetComponent<SpriteRenderer>();
        equipSR[2] = uipGO[8].transform.Find("PowSv").GetComponent<SpriteRenderer>();
        equipSR[3] = uipGO[8].transform.Find("SmaGd").GetComponent<SpriteRenderer>();
        equipSR[4] = uipGO[8].transform.Find("WpnPt").GetComponent<SpriteRenderer>();
        equipSR[5] = uipGO[8].transform.Find("StCase").GetComponent<SpriteRenderer>();
        equipSR[6] = uipGO[8].transform.Find("ChrCng").GetComponent<SpriteRenderer>();
        boiconSR = uipGO[9].transform.Find("Icon").GetComponent<SpriteRenderer>();
        bolifeSR[0] = uipGO[9].transform.Find("Life").Find("L").GetComponent<SpriteRenderer>();
        bolifeSR[1] = uipGO[9].transform.Find("Life").Find("N").GetComponent<SpriteRenderer>();
        // Everything starts hidden. ChangeMyChr, OnBoss and DrawEquip turn the needed panels back
        // on.
        for (int a = 0; a < 10; a++) {
            uipGO[a].SetActive(false);
        }

        // マイキャラ取得、起動
        flpFB = GameObject.Find("ScrollParent").transform.Find("FieldParent").GetComponent<Game_FieldBorn>();
        myMC[0] = GameObject.Find("ScrollParent").transform.Find("My_1P").GetComponent<Game_MyCtrl>();
        // Each controller gets its side index, 0 or 1, matching the index used by every per-side
        // array here.
        myMC[0].SetID(0);
        myMC[1] = GameObject.Find("ScrollParent").transform.Find("My_2P").GetComponent<Game_MyCtrl>();
        myMC[1].SetID(1);
        enpEB = GameObject.Find("ScrollParent").transform.Find("EnemyParent").GetComponent<Game_EnemyBorn>();

        // 音楽取得
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        // フラグを戻す
        gameflag = GameFlags.Load;
        pauseflag = false;
        talkflag = false;
        flashguagecnt = -1;
        escapebtncnt = 0;

        // 飛ぶエリアが-1の時
        if (area == -1) {
            // 中間地点を使っていない時
            if (checkparea == -1) {
                // ステージ情報を取得し、スタート地点を指定する
                csvCB.CSVRead("Stages/s" + (int)stage);
                // Fresh stage start: row 0 of the stage file gives, in columns 0 to 4, the area
                // and the four MapInit values. warppoint[0] is -1, so no o-file row is chosen. A
                // medal from an earlier try is dropped.
                warppoint[0] = -1;
                for (int a = 0; a < 5; a++) {
                    warppoint[a + 1] = int.Parse(csvCB.csvDatas[0][a]);
                }
                medalstageflag[0] = false;
                medalstageflag[1] = false;
            } else {
                // Checkpoint restart: row checkpid of the checkpoint area's o-file supplies the
                // MapInit values from columns 1, 2, 3 and 8, the same columns Next reads. Only
                // medalstageflag[1] is cleared, so a medal folded into [0] at the checkpoint
                // stays.
                warppoint[0] = checkpid;
                warppoint[1] = checkparea;
                csvCB.CSVRead("Stages/o" + (int)stage + "_" + warppoint[1]);
                warppoint[2] = int.Parse(csvCB.csvDatas[warppoint[0]][1]);
                warppoint[3] = int.Parse(csvCB.csvDatas[warppoint[0]][2]);
                warppoint[4] = int.Parse(csvCB.csvDatas[warppoint[0]][3]);
                warppoint[5] = int.Parse(csvCB.csvDatas[warppoint[0]][8]);
                medalstageflag[1] = false;
            }
            // StateReset runs only on this entry path, so moving between areas through Next keeps
            // lives, the wait count and the miss state.
            StateReset();
        }
        // When area was not -1, the reading above is skipped and warppoint keeps the values it
        // held before the scene load.
        area = warppoint[1];
        AreaStart();
        // Update's Load case waits for isFadeIn to turn false before switching to Play.
        FadeChange.isFadeIn = true;
    }

    void Update() {
        // FlashGuage runs every frame in every phase, so its 16-frame cycle never stops.
        FlashGuage();
        switch (gameflag) {
            // 読みこみ
            case GameFlags.Load :
            if (FadeChange.isFadeIn == false) {
                gameflag = GameFlags.Play;
            }
            break;

            // プレイ
            case GameFlags.Play :
            // Only player 1's [0, 1, Start] entry toggles pause. DrawEquip then shows or hides the
            // pause panels to match.
            if (Game_GetButton.btn[0, 1, (int)Buttons.Start]) {
                soundM.sePlay(SE.Sy_Pause, 0.075f * Title_ButtonCtrl.sevol);
                pauseflag = !pauseflag;
                DrawEquip();
            }
            if (pauseflag == false && talkflag == false && missflag == false) {
                for (int a = 0; a < (int)playercnt + 1; a++) {
                    // 生きてる相手のマイキャラが死んでる時、1Pは交代できるように
                    if (pllive[(a + 1) % 2] == true && pllive[a] == false && myMC[(a + 1) % 2].GetDie() == MyDies.None) {
                        // 参戦まで時間があるとき、カウントを減らす
                        if (plwaitcnt > 0) {
                            // The frame the shared counter reaches 0, ChangeMyChr swaps the wait
                            // panel for the join panel. Until then DrawWait shrinks the bar.
                            plwaitcnt = Mathf.Max(plwaitcnt - 1, 0);
                            if (plwaitcnt <= 0) {
                                ChangeMyChr(a);
                            } else {
                                DrawWait(a);
                            }
                        }
                        // 時間があるなら参戦できるように
                        if (plwaitcnt <= 0) {
                            // Any shot or bomb button rejoins. Twelve pairs of Ef_Clash effects
                            // spawn at the partner's hit point with first parameters b * 4 and b *
                            // 4 + 2, covering 0 to 46 in steps of 2. The side then restarts on the
                            // partner's layer and position with its GetHoko value.
                            if (Game_GetButton.btn[a, 1, (int)Buttons.Shot_1] ||
                                Game_GetButton.btn[a, 1, (int)Buttons.Shot_2] ||
                                Game_GetButton.btn[a, 1, (int)Buttons.Shot_3] ||
                                Game_GetButton.btn[a, 1, (int)Buttons.Bomb_1] ||
                                Game_GetButton.btn[a, 1, (int)Buttons.Bomb_2] ||
                                Game_GetButton.btn[a, 1, (int)Buttons.Bomb_3]
                            ) {
                                soundM.sePlay(SE.Pl_Bomb, 0.075f * Title_ButtonCtrl.sevol);
                                for (int b = 0; b < 12; b++) {
                                    enpEB.EnemyBorn(
                                        -1, null, -1, EnemyNums.Ef_Clash, myMC[(a + 1) % 2].GetLayer(),
                                        myMC[(a + 1) % 2].GetPosX() + myMC[(a + 1) % 2].GetObjectHitX(),
                                        myMC[(a + 1) % 2].GetPosY() + myMC[(a + 1) % 2].GetObjectHitY(),
                                        new GameObject[2], new float[]{b * 4, 6, -1, 0f}
                                    );
                                    enpEB.EnemyBorn(
                                        -1, null, -1, EnemyNums.Ef_Clash, myMC[(a + 1) % 2].GetLayer(),
                                        myMC[(a + 1) % 2].GetPosX() + myMC[(a + 1) % 2].GetObjectHitX(),
                                        myMC[(a + 1) % 2].GetPosY() + myMC[(a + 1) % 2].GetObjectHitY(),
                                        new GameObject[2], new float[]{b * 4 + 2, 4, -1, 0f}
                                    );
                                }
                                pllive[a] = true;
                                myMC[a].ResetStatus(
                                    false, true, myMC[(a + 1) % 2].GetLayer(),
                                    myMC[(a + 1) % 2].GetPosX(), myMC[(a + 1) % 2].GetPosY(),
                                    myMC[(a + 1) % 2].GetHoko()
                                );
                            } else if (Game_GetButton.btn[a, 1, (int)Buttons.Left] == true) {
                                soundM.sePlay(SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol);
                                // Left steps back through the four characters using + 3 mod 4 so
                                // the value never goes negative; for example, 0 goes to 3. Right
                                // steps forward, with 3 going to 0.
                                plchara[a] = (PlCharas)(((int)plchara[a] + 3) % 4);
                                DrawJoin(a);
                            } else if (Game_GetButton.btn[a, 1, (int)Buttons.Right] == true) {
                                soundM.sePlay(SE.Sy_Select, 0.075f * Title_ButtonCtrl.sevol);
                                plchara[a] = (PlCharas)(((int)plchara[a] + 1) % 4);
                                DrawJoin(a);
                            }
                        }
                    }
                }
                // まだ2Pが参戦できる時
                if (playercnt == Players.Single) {
                    // 参戦キーを押した時、参戦
                    if (Game_GetButton.btn[1, 1, (int)Buttons.Shot_1] ||
                        Game_GetButton.btn[1, 1, (int)Buttons.Shot_2] ||
                        Game_GetButton.btn[1, 1, (int)Buttons.Shot_3] ||
                        Game_GetButton.btn[1, 1, (int)Buttons.Bomb_1] ||
                        Game_GetButton.btn[1, 1, (int)Buttons.Bomb_2] ||
                        Game_GetButton.btn[1, 1, (int)Buttons.Bomb_3]
                    ) {
                        // Joining only switches to Double. Side 1 stays dead, so ChangeMyChr shows
                        // its join or wait panel, and from the next frame the loop above handles
                        // its character choice and entry.
                        soundM.sePlay(SE.Sy_Decision_A, 0.075f * Title_ButtonCtrl.sevol);
                        playercnt = Players.Double;
                        ChangeMyChr(1);
                    }
                }
            }

            // クリアしている、もしくは難易度が初心者だった時
            if (goalflag[(int)stage] == true || secretflag[(int)stage] == true || diff == Diffs.Easy) {
                if (pauseflag == true && missflag == false) {
                    // The counter rises on each frame the [0, 1, Shot_1] entry is set while paused
                    // with no miss running. It is kept while that pause lasts and cleared once
                    // play resumes, so any five such frames in one pause fade out into Escape.
                    if (Game_GetButton.btn[0, 1, (int)Buttons.Shot_1]) {
                        escapebtncnt += 1;
                        if (escapebtncnt >= 5) {
                            soundM.bgmStop(1);
                            soundM.sePlay(SE.Sy_Cancel, 0.075f * Title_ButtonCtrl.sevol);
                            gameflag = GameFlags.Escape;
                            FadeChange.isFadeOut = true;
                        }
                    }
                } else {
                    escapebtncnt = 0;
                }
            } else {
                escapebtncnt = 0;
            }

            // ミスした時、カウントを減らし、戻る
            if (missflag == true) {
                // misscnt is a frame countdown. The frame it reaches 0, the fade-out starts, and
                // Miss waits for it to finish.
                misscnt -= 1;
                if (misscnt <= 0) {
                    FadeChange.isFadeOut = true;
                    gameflag = GameFlags.Miss;
                }
            }
            break;

            // 次のエリアへ
            case GameFlags.Next :
            if (FadeChange.isFadeOut == false) {
                // ゴール時
                if (warppoint[1] == -1 || warppoint[1] == -2) {
                    area = -1;
                    if (warppoint[1] == -2) {
                        // Only on the first clear of a path is newwaynum set: stage for the goal,
                        // stage + 100 for the secret goal (stage 5 gives 105). saveflag then asks
                        // for a save. Later clears only set the flag.
                        if (secretflag[(int)stage] == false) {
                            Map_ButtonCtrl.newwaynum = (int)stage + 100;
                            Map_ButtonCtrl.saveflag = true;
                        }
                        secretflag[(int)stage] = true;
                    } else {
                        if (goalflag[(int)stage] == false) {
                            Map_ButtonCtrl.newwaynum = (int)stage;
                            Map_ButtonCtrl.saveflag = true;
                        }
                        goalflag[(int)stage] = true;
                    }
                    // A medal is recorded only if the stage has none yet, taken from either half
                    // of medalstageflag. saveflag is set only when the medal becomes true.
                    if (medalflag[(int)stage] == false) {
                        medalflag[(int)stage] = medalstageflag[0] || medalstageflag[1];
                        if (medalflag[(int)stage] == true) {
                            Map_ButtonCtrl.saveflag = true;
                        }
                    }

                    // SoundManager is kept across the coming scene load, and both BGM channels, 0
                    // and 1, are stopped first.
                    DontDestroyOnLoad(GameObject.Find("SoundManager"));
                    soundM.bgmStop(0);
                    soundM.bgmStop(1);
                    // Purchase_0 serves as the no-demo value. Only the normal goal of S8 or S13
                    // picks a defeat demo.
                    Demo_ButtonCtrl.demonum = Demos.Purchase_0;
                    if (warppoint[1] != -2) {
                        if (stage == StageZS.S8) {
                            Demo_ButtonCtrl.demonum = Demos.Defeat_Cookle;
                        } else if (stage == StageZS.S13) {
                            Demo_ButtonCtrl.demonum = Demos.Defeat_Vines;
                        }
                    }
                    // An unseen demo plays first, with talknum 0. Once it has been seen, the S13
                    // defeat goes to the staff scene and every other goal goes to the map.
                    if (Demo_ButtonCtrl.demonum != Demos.Purchase_0 &&
                        Demo_ButtonCtrl.enddemoflag[(int)Demo_ButtonCtrl.demonum] == false
                    ) {
                        Demo_ButtonCtrl.talknum = 0;
                        SceneManager.LoadScene("demo");
                    } else if (Demo_ButtonCtrl.demonum == Demos.Defeat_Vines) {
                        SceneManager.LoadScene("staff");
                    } else {
                        SceneManager.LoadScene("map");
                    }
                } else {
                    // Area change inside the stage. With a row id in warppoint[0], the target
                    // area's o-file gives the MapInit values from columns 1, 2, 3 and 8.
                    area = warppoint[1];
                    // 中間地点ではない時
                    if (warppoint[0] != -1) {
                        csvCB.CSVRead("Stages/o" + (int)stage + "_" + area);
                        warppoint[2] = int.Parse(csvCB.csvDatas[warppoint[0]][1]);
                        warppoint[3] = int.Parse(csvCB.csvDatas[warppoint[0]][2]);
                        warppoint[4] = int.Parse(csvCB.csvDatas[warppoint[0]][3]);
                        warppoint[5] = int.Parse(csvCB.csvDatas[warppoint[0]][8]);
                        // Column 4 equal to 2 makes this row the checkpoint. The medal state of
                        // the run so far is folded into [0], so a later restart from here keeps
                        // it.
                        if (int.Parse(csvCB.csvDatas[warppoint[0]][4]) == 2) {
                            checkparea = area;
                            checkpid = warppoint[0];
                            medalstageflag[0] = medalstageflag[0] || medalstageflag[1];
                            medalstageflag[1] = false;
                        }
                    }
                    Demo_ButtonCtrl.demonum = Demos.Purchase_0;
                    // Entering area 6 of S8 or area 9 of S13 picks a boss demo, and warppoint[0]
                    // is then set to -1.
                    if (stage == StageZS.S8 && area == 6) {
                        Demo_ButtonCtrl.demonum = Demos.Boss_Cookle;
                    } else if (stage == StageZS.S13 && area == 9) {
                        Demo_ButtonCtrl.demonum = Demos.Boss_Vines;
                    }
                    if (Demo_ButtonCtrl.demonum != Demos.Purchase_0) {
                        warppoint[0] = -1;
                    }
                    // An unseen boss demo loads the demo scene with area already set to the new
                    // area, so if this scene loads again, Start skips the fresh-start branch and
                    // uses the stored warppoint. Otherwise the area starts in place and Load waits
                    // for the fade-in.
                    if (Demo_ButtonCtrl.demonum != Demos.Purchase_0 &&
                        Demo_ButtonCtrl.enddemoflag[(int)Demo_ButtonCtrl.demonum] == false
                    ) {
                        DontDestroyOnLoad(GameObject.Find("SoundManager"));
                        soundM.bgmStop(0);
                        soundM.bgmStop(1);
                        Demo_ButtonCtrl.talknum = 0;
                        SceneManager.LoadScene("demo");
                    } else {
                        AreaStart();
                        gameflag = GameFlags.Load;
                        FadeChange.isFadeIn = true;
                    }
                }
            }
            break;

            // ミス
            case GameFlags.Miss :
            if (FadeChange.isFadeOut == false) {
                // A miss never costs a life on Easy. Every live side gets full life back. Skill is
                // kept on Easy, halved on Normal (700 and 701 both become 350 through integer
                // division), and cleared on any other difficulty.
                if (diff != Diffs.Easy) {
                    zanki -= 1;
                }
                for (int a = 0; a < 2; a++) {
                    if (pllive[a] == true) {
                        pllife[a] = 960;
                        switch (diff) {
                            case Diffs.Easy :
                            break;

                            case Diffs.Normal :
                            plskill[a] = plskill[a] / 2;
                            break;

                            default :
                            plskill[a] = 0;
                            break;
                        }
                    }
                }
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                soundM.bgmStop(0);
                soundM.bgmStop(1);
                // With lives left, the scene reloads with area -1, so Start restarts at the
                // checkpoint if there is one. StateReset runs here and again in that Start.
                if (zanki <= 0) {
                    SceneManager.LoadScene("map");
                } else {
                    StateReset();
                    area = -1;
                    SceneManager.LoadScene("game");
                }
            }
            break;

            // にげる
            case GameFlags.Escape :
            if (FadeChange.isFadeOut == false) {
                // Escape records no goal and sends the next Start down the fresh path. A medal
                // taken this run is still kept, but only if the stage had been cleared before.
                area = -1;
                if (medalflag[(int)stage] == false) {
                    if (goalflag[(int)stage] == true || secretflag[(int)stage] == true) {
                        medalflag[(int)stage] = medalstageflag[0] || medalstageflag[1];
                        if (medalflag[(int)stage] == true) {
                            Map_ButtonCtrl.saveflag = true;
                        }
                    }
                }
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                soundM.bgmStop(0);
                soundM.bgmStop(1);
                SceneManager.LoadScene("map");
            }
            break;
        }
    }

    /// <summary>
    /// Resets per-try state: the first (int)playercnt + 1 sides are alive, the rest dead, with no
    /// miss and no wait. leader is drawn from 0 to playercnt inclusive, since the int Range
    /// excludes its upper bound, so Single always gives 0.
    /// </summary>
    void StateReset() {
        missflag = false;
        misscnt = 0;
        for (int a = 0; a < (int)playercnt + 1; a++) {
            pllive[a] = true;
        }
        for (int a = (int)playercnt + 1; a < 2; a++) {
            pllive[a] = false;
        }
        plwaitcnt = 0;
        Game_FieldScrl.leader = UnityEngine.Random.Range(0, (int)playercnt + 1);
        Game_StageInit.obgm = BGM.None;
    }

    /// <summary>
    /// Refreshes both sides' panels, hides the boss gauge left from the previous area, and builds
    /// the map through MapInit from stage, area and warppoint[2] to [5]. warppoint must be filled
    /// before this call.
    /// </summary>
    void AreaStart() {
        // マイキャラを起動
        for (int a = 0; a < 2; a++) {
            ChangeMyChr(a);
        }
        uipGO[9].SetActive(false);
        GameObject.Find("ScrollParent").GetComponent<Game_StageInit>().
                MapInit(stage, area, warppoint[2], warppoint[3], warppoint[4], warppoint[5]);
    }

    // ボスがいる時、呼び出される
    public void OnBoss(GameObject ob, int iconchr, int lifemax, bool guagef) {
        // The boss data goes into statics that DrawGuage(4) reads. The gauge panel is shown only
        // when guagef is true, but the icon and bar are updated either way.
        bossflag = true;
        bossobject = ob;
        bosslifemax = lifemax;
        if (guagef == true) {
            uipGO[9].SetActive(true);
        }
        boiconSR.sprite = boiconChr[iconchr];
        DrawGuage(4);
    }

    // ここから画面描写
    // マイキャラ変更
    public void ChangeMyChr(int side) {
        // Rebuilds one side's panels from pllive, pauseflag and plwaitcnt. In Single play, side 1
        // gets none.
        if (side == 1 && playercnt == Players.Single) {
            uipGO[side * 4].SetActive(false);
            uipGO[side * 4 + 1].SetActive(false);
            uipGO[side * 4 + 2].SetActive(false);
            uipGO[side * 4 + 3].SetActive(false);
        } else {
            // With the partner alive, exactly one of status, wait and join is shown: status if
            // this side is alive, wait while it is dead and plwaitcnt > 0, join once the count is
            // 0.
            uipGO[side * 4].SetActive(pllive[side]);
            uipGO[side * 4 + 1].SetActive(pllive[side] && pauseflag);
            uipGO[side * 4 + 2].SetActive(pllive[(side + 1) % 2] && !pllive[side] && plwaitcnt > 0);
            uipGO[side * 4 + 3].SetActive(pllive[(side + 1) % 2] && !pllive[side] && plwaitcnt <= 0);
        }
        if (pllive[side] == true) {
            DrawGuage(side);
            DrawGuage(side + 2);
            // myiconChr holds four sprites per side, so side 1 with character 2 uses index 6.
            myiconSR[side].sprite = myiconChr[(int)plchara[side] + side * 4];
            myjoiniconSR[side].sprite = myiconChr[(int)plchara[side] + side * 4];
        }
        DrawWait(side);
        DrawJoin(side);
    }

    // UIのゲージを描く
    // 0:1P寿命 1:2P寿命 2:1P必殺 3:2P必殺
    // 4:ボス
    public void DrawGuage(int num) {
        // Each bar is 64 units, split into a filled L part rounded down and a remaining N part
        // rounded up, both to quarter units, so the two add to 64. Life 500 scales to 33.333 and
        // is drawn as 33.25 and 30.75.
        switch (num) {
            case 0 :
            case 1 :
            mylifeSR[num * 2].transform.localScale =
                    new Vector3(Mathf.Floor(Mathf.Min(Mathf.Max(0, pllife[num]), 960) / 960f * 64f * 4f) / 4f, 1, 1);
            mylifeSR[num * 2 + 1].transform.localScale =
                    new Vector3(Mathf.Ceil((64f - Mathf.Min(Mathf.Max(0, pllife[num]), 960) / 960f * 64f) * 4f) / 4f, 1, 1);
            break;

            case 2 :
            case 3 :
            myskillSR[(num - 2) * 2].transform.localScale =
                    new Vector3(Mathf.Floor(Mathf.Min(Mathf.Max(0, plskill[num - 2]), 960) / 960f * 64f * 4f) / 4f, 1, 1);
            myskillSR[(num - 2) * 2 + 1].transform.localScale =
                    new Vector3(Mathf.Ceil((64f - Mathf.Min(Mathf.Max(0, plskill[num - 2]), 960) / 960f * 64f) * 4f) / 4f, 1, 1);
            break;

            case 4 :
            // Boss life is clamped to 0..bosslifemax and scaled the same way. With no boss object,
            // the bar is drawn empty.
            if (bossobject != null) {
                bolifeSR[0].transform.localScale =
                        new Vector3(Mathf.Floor(Mathf.Min(Mathf.Max(0f, bossobject.GetComponent<Game_EnemyCtrl>().GetLife()),
                            bosslifemax) / bosslifemax * 64f * 4f) / 4f, 1, 1);
                bolifeSR[1].transform.localScale =
                        new Vector3(Mathf.Ceil((64f - Mathf.Min(Mathf.Max(0f, bossobject.GetComponent<Game_EnemyCtrl>().GetLife()),
                            bosslifemax) / bosslifemax * 64f) * 4f) / 4f, 1, 1);
            } else {
                bolifeSR[0].transform.localScale = new Vector3(0, 1, 1);
                bolifeSR[1].transform.localScale = new Vector3(64, 1, 1);
            }
            break;
        }
    }

    // 必殺ゲージの色を描く
    public void FlashGuage() {
        // The counter cycles 0 to 15 once per call. Skill is compared with three per-character
        // b_ShotPC thresholds scaled by b_ShotPCR at powsv + 1. Below the first, sprite 0 stays.
        // After that, sprite 1 shows for 2 of every 16 frames, then 2 of every 8, and at or past
        // the third threshold 2 of every 4.
        flashguagecnt = (flashguagecnt + 1) % 16;
        for (int a = 0; a < 2; a++) {
            if (plskill[a] < Game_MyCtrl.b_ShotPC[((int)plchara[a]) * 3] * Game_MyCtrl.b_ShotPCR[((int)powsv) + 1]) {
                myskillSR[a * 2].sprite = myskillChr[0];
            } else if (plskill[a] < Game_MyCtrl.b_ShotPC[((int)plchara[a]) * 3 + 1] * Game_MyCtrl.b_ShotPCR[((int)powsv) + 1]) {
                if (flashguagecnt < 2) {
                    myskillSR[a * 2].sprite = myskillChr[1];
                } else {
                    myskillSR[a * 2].sprite = myskillChr[0];
                }
            } else if (plskill[a] < Game_MyCtrl.b_ShotPC[((int)plchara[a]) * 3 + 2] * Game_MyCtrl.b_ShotPCR[((int)powsv) + 1]) {
                if ((flashguagecnt % 8) < 2) {
                    myskillSR[a * 2].sprite = myskillChr[1];
                } else {
                    myskillSR[a * 2].sprite = myskillChr[0];
                }
            } else {
                if ((flashguagecnt % 4) < 2) {
                    myskillSR[a * 2].sprite = myskillChr[1];
                } else {
                    myskillSR[a * 2].sprite = myskillChr[0];
                }
            }
        }
    }

    // 参戦ゲージを描く
    public void DrawWait(int num) {
        // This bar is not rounded to quarters: plwaitcnt is clamped to 0..900 and scaled to 64, so
        // 450 gives 32 and 32.
        mywaitSR[num * 2].transform.localScale = new Vector3(Mathf.Min(Mathf.Max(0, plwaitcnt), 900) / 900f * 64f, 1, 1);
        mywaitSR[num * 2 + 1].transform.localScale =
                new Vector3(64 - Mathf.Min(Mathf.Max(0, plwaitcnt), 900) / 900f * 64f, 1, 1);
    }

    // 参戦アイコンと位置を描く
    public void DrawJoin(int num) {
        myjoiniconSR[num].sprite = myiconChr[(int)plchara[num] + num * 4];
        // The cursor steps 16 units per character, so character 3 sits at x 48.
        myjoincursorTR[num].localPosition = new Vector3((int)plchara[num] * 16, -4.0f, 0.0f);
    }

    // 各装備品を描く
    public void DrawEquip() {
        // The equipment panels follow pauseflag, and each per-side panel also needs that side
        // alive. The numbers are rebuilt only while paused.
        uipGO[1].SetActive(pllive[0] && pauseflag);
        uipGO[5].SetActive(pllive[1] && pauseflag);
        uipGO[8].SetActive(pauseflag);
        if (pauseflag == true) {
            for (int a = 0; a < 2; a++) {
                // 各キャラのドリンク・心身の秤・幸運のバラの個数
                myequipSR[a * 6].sprite = numberChr[(pldrinkp[a] + 1) * Mathf.Min(pldrinkp[a], 1)];
                myequipSR[a * 6 + 2].sprite = numberChr[(pldrinks[a] + 1) * Mathf.Min(pldrinks[a], 1)];
                myequipSR[a * 6 + 4].sprite = numberChr[(pldeathgd[a] + 1) * Mathf.Min(pldeathgd[a], 1)];
                // 各キャラのドリンク・心身の秤・幸運のバラがあるかどうか
                myequipSR[a * 6 + 1].enabled = pldrinkp[a] > 0;
                myequipSR[a * 6 + 3].enabled = pldrinks[a] > 0;
                myequipSR[a * 6 + 5].enabled = pldeathgd[a] > 0;
            }
            // 残機
            if (diff == Diffs.Easy) {
                // On Easy, lives are not counted, so the lives parent is hidden and sprite 0 is
                // set.
                zankipaSR.enabled = false;
                zankiSR.sprite = numberChr[0];
            } else {
                zankipaSR.enabled = true;
                zankiSR.sprite = numberChr[zanki - 1 + 1];
            }
            // 所持ワープの数
            for (int a = 0; a < 3; a++) {
                // Digits go units, tens, hundreds: warall 127 gives 7, 2 and 1, drawn with sprites
                // 8, 3 and 2. Values above 999 show only the lowest three digits.
                warallSR[a].sprite = numberChr[Mathf.FloorToInt(warall / Mathf.Pow(10, a)) % 10 + 1];
            }
            // メダルの有無
            medalSR.enabled = medalstageflag[0] || medalstageflag[1] || medalflag[(int)stage];
            // 各装備品の対応したゲージの長さ・装備品の所持フラグ・装備品の種類
            equipSR[0].size = new Vector2(18, Mathf.Min(Mathf.Max(0, (int)atkup), 2) * 8);
            // Levels are clamped to 0..2 and drawn 8 units per level, giving heights 0, 8 or 16.
            equipSR[1].size = new Vector2(18, Mathf.Min(Mathf.Max(0, (int)defup), 2) * 8);
            equipSR[2].size = new Vector2(18, Mathf.Min(Mathf.Max(0, (int)powsv), 2) * 8);
            equipSR[3].size = new Vector2(18, Mathf.Min(Mathf.Max(0, (int)smagd), 2) * 8);
            equipSR[4].size = new Vector2(18, Mathf.Min(Mathf.Max(0, (int)wpnpt), 2) * 8);
            equipSR[5].size = new Vector2(18, Mathf.Min(Mathf.Max(0, (int)stcase), 2) * 8);
            // chrcng is clamped to 0..1 at 16 units, so its bar is either empty or full height.
            equipSR[6].size = new Vector2(18, Mathf.Min(Mathf.Max(0, (int)chrcng), 1) * 16);
        }
    }
}

/*
 * Builds one playable area from CSV data and resets the scene for it. MapInit removes the fields
 * and enemies on screen, then calls MapLoad, then reapplies the lake height, the background sprite
 * and tint, the player start positions, the scroll state and the music. MapLoad reads a header
 * file into the static stage settings, then an enemy list, then a field list. For each field row
 * it builds a grid of two-int cells, turns it into hit codes (EditToHit) and tile numbers
 * (EditToChip), reads a rail/move file, and passes everything to Game_FieldBorn.FieldBorn. The
 * Edit* helpers add a palette-specific base to an offset chosen by comparing a cell with its
 * neighbours.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static fields hold the settings of the area loaded most recently and persist between MapInit
/// calls. Instance fields hold the scene lookups made in Awake and the two CSV readers.
/// </summary>
public class Game_StageInit : MonoBehaviour //ステージ初期化全般
{
    /// <summary>
    /// Set from header column 0 by MapLoad. A name that does not parse leaves the enum's zero
    /// value. MapInit compares it with obgm to decide whether the track changes.
    /// </summary>
    public static Enum.BGM          bgm;
    /// <summary>
    /// Palette from header column 1. EditToHit and EditToChip both branch on it, so MapLoad assigns
    /// it before the per-field loop that calls them.
    /// </summary>
    public static Enum.FieldPalletes bpal;
    /// <summary>
    /// Background from header column 2. MapInit uses its ordinal both to index bgChr and to choose
    /// the DistF tint.
    /// </summary>
    public static Enum.BackGraphics  bbg;
    /// <summary>
    /// Header column 3, parsed by name like the other enum settings.
    /// </summary>
    public static Enum.LakeNums      laken;
    /// <summary>
    /// Header columns 4 to 6, parsed as integers. A lakeh of -1 selects the default lake height in
    /// MapInit; any other value is shifted by 16 there.
    /// </summary>
    public static int lakeh,autoscrx,autoscry;
    /// <summary>
    /// Header columns 7 and 8, stored as plain integers.
    /// </summary>
    public static int lakewav,lakescr;
    /// <summary>
    /// Track last started on sound channel 0. Because it is static it outlives a single MapInit, so
    /// moving between areas that name the same track does not restart it.
    /// </summary>
    public static Enum.BGM obgm = 0;

    /// <summary>
    /// Background sprites indexed by the BackGraphics ordinal, so there must be an entry for every
    /// ordinal a stage header can name.
    /// </summary>
    public Sprite[]                  bgChr;
    /// <summary>
    /// Two readers reused throughout MapLoad. The first loads the header, enemy and field-list
    /// files in turn and keeps the field list for the whole field loop. The second loads
    /// child-section files and then the rail/move file inside that loop, so each of its reads
    /// replaces the previous data.
    /// </summary>
    CSVReader[] csvCB = { new CSVReader(), new CSVReader() };
    /// <summary>
    /// Scene references filled once in Awake by name lookup. MapInit and MapLoad use them without
    /// null checks, so the scene must contain the named objects.
    /// </summary>
    private Transform       backTR;
    private SpriteRenderer  backSR;
    private Game_FieldBorn flpFB;
    private Game_EnemyBorn enpEB;
    /// <summary>
    /// Index 0 is My_1P and index 1 is My_2P. These match the player index that MapInit uses with
    /// Game_WarpJudge.pllive.
    /// </summary>
    private Game_MyCtrl[]  myMC = new Game_MyCtrl[2];
    private Game_FieldScrl  bgFS;
    private Game_WarpJudge  bgWJ;

    private SoundManager    soundM;

    /// <summary>
    /// Resolves every reference once by object name: DistG, ScrollParent with its children
    /// FieldParent, My_1P, My_2P and EnemyParent, and SoundManager. GameObject.Find only finds
    /// active objects, so DistG, ScrollParent and SoundManager must be active when Awake runs.
    /// </summary>
    void Awake()
    {
        backTR = GameObject.Find("DistG").transform;
        backSR = GameObject.Find("DistG").GetComponent<SpriteRenderer>();
        flpFB = GameObject.Find("ScrollParent").transform.Find("FieldParent").GetComponent<Game_FieldBorn>();
        myMC[0] = GameObject.Find("ScrollParent").transform.Find("My_1P").GetComponent< Game_MyCtrl>();
        myMC[1] = GameObject.Find("ScrollParent").transform.Find("My_2P").GetComponent< Game_MyCtrl>();
        enpEB = GameObject.Find("ScrollParent").transform.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
        bgFS = GameObject.Find("ScrollParent").GetComponent<Game_FieldScrl>();
        bgWJ = GameObject.Find("ScrollParent").GetComponent<Game_WarpJudge>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }

    /// <summary>
    /// Rebuilds the scene for one area. stage and area choose the CSV files, and layer chooses the
    /// field the players are attached to. startx, starty and starth go to each living player's
    /// ResetStatus. Old fields and enemies are removed before MapLoad creates new ones. The scroll,
    /// weather and music state is reset afterwards, so one call fully replaces the previous area.
    /// </summary>
    public void MapInit(Enum.StageZS stage,int area,int layer,int startx,int starty,int starth)
    {
        flpFB.DestroyFields();//表示中のフィールドを削除
        // Both static enemy lists are emptied before DestroyEnemys and before MapLoad. This way no
        // entries from the previous area remain when the new enemy data reaches FieldBorn.
        Game_EnemyBorn.ebornoblist.Clear();
        Game_EnemyBorn.ebornidlist.Clear();
        enpEB.DestroyEnemys();//表示中のエネミーを削除
        // MapLoad sets the static settings (bbg, lakeh, bgm) that the rest of this method reads,
        // so it must run before them.
        MapLoad(stage, area);//CSVからフィールド情報と敵情報を読み込み

        // Every slot of the shared animation table returns to -1. This happens after loading, so
        // it also overrides anything FieldBorn set during MapLoad.
        for (int i = 0; i < Game_FieldBorn.antime.Length; i++)
            Game_FieldBorn.antime[i] = -1;//差分アニメ用パターンをリセット

        // Example: a header value of -1 gives -160, while a value of 32 gives 48.
        if (lakeh == -1)
            Game_FieldScrl.lakeh = -160;            //通常マップ湖水の高さ
        else
            Game_FieldScrl.lakeh = lakeh + 16;      //特殊マップ湖水の高さ

        // The enum's ordinal is the array index; for example, ordinal 5 shows bgChr[5].
        backSR.sprite = bgChr[(int)bbg];//背景タイルパターンを指定
        // The foreground DistF sprite is tinted per background. The options are translucent white
        // at alpha 0.4, black at alpha 0.6, or fully transparent for Fog. Each branch looks DistF
        // up again by name.
        switch (bbg)
        {
            case Enum.BackGraphics.Glass:    //クリスタル
            case Enum.BackGraphics.Ruins:    //遺跡
            case Enum.BackGraphics.Cloud:    //雲上
            case Enum.BackGraphics.Plateau:  //台地
            case Enum.BackGraphics.Wilderness:      //荒野
            case Enum.BackGraphics.Cliff:    //崖地
            case Enum.BackGraphics.Desert:   //荒れ地
            case Enum.BackGraphics.Snow:     //銀世界
                GameObject.Find("DistF").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
                break;
            case Enum.BackGraphics.Forest:   //森
            case Enum.BackGraphics.DesertD:  //古砂漠
            case Enum.BackGraphics.ConcD:    //コンクリ
                GameObject.Find("DistF").GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0.6f);
                break;
            case Enum.BackGraphics.Fog:      //霧
                GameObject.Find("DistF").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                break;
            default:
                // Backgrounds not listed above fall back by ordinal: 23 through 26 get the white
                // tint, and every other value gets the black one.
                if ((int)bbg >= 23 && (int)bbg <= 26)
                    GameObject.Find("DistF").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
                else
                    GameObject.Find("DistF").GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0.6f);
                break;
        }

        // Players default to the root field, and the loop overrides that with any child whose
        // Game_FieldCtrl ID equals layer. If several children match, the last in child order wins;
        // if none match, the root is kept. Every child of FieldParent is expected to carry a
        // Game_FieldCtrl.
        GameObject movroot = flpFB.GetRoot().gameObject;        //動く床root
        for (int i = 0; i < flpFB.transform.childCount; i++)
            if (flpFB.transform.GetChild(i).GetComponent<Game_FieldCtrl>().GetID() == layer)
                movroot = flpFB.transform.GetChild(i).gameObject;//所属動く床rootを選択

        // Both players get SetResetCount(-1), alive or not, before any position is set.
        for (int i = 0; i < 2; i++)
            myMC[i].SetResetCount(-1);
        // With both players alive they are spread around startx: player 0 at startx + 0.375 ×
        // starth and player 1 at startx − 0.375 × starth. For example, startx 100 and starth 16
        // give 106 and 94. In either branch, ResetStatus gets true as its first argument when
        // warppoint[0] is not -1, and false as its second.
        if (Game_WarpJudge.pllive[0] && Game_WarpJudge.pllive[1])
        {
            for (int i = 0; i < 2; i++)      //自機の開始位置をリセット
                if (Game_WarpJudge.pllive[i])
                    myMC[i].ResetStatus(Game_WarpJudge.warppoint[0] != -1, false, movroot,
                        startx - (i * 0.75f - 0.375f) * starth, starty, starth);
        }
        else
        {
            // With at most one player alive, the survivor starts exactly at startx. With none
            // alive, ResetStatus is not called at all.
            for (int i = 0; i < 2; i++)      //自機の開始位置をリセット
                if (Game_WarpJudge.pllive[i])
                    myMC[i].ResetStatus(Game_WarpJudge.warppoint[0] != -1, false, movroot,
                        startx, starty, starth);
        }

        // Flags and counters on the scroll and warp classes return to fixed starting values here,
        // before the scroll and draw calls below.
        Game_WarpJudge.bossflag = false;            //ボス撃破
        Game_FieldScrl.leaderox = -1200;            //クリア先導開始X
        Game_FieldScrl.leaderoy = -1200;            //クリア先導開始Y
        Game_FieldScrl.scrollx = 0;                 //スクロールX座標
        Game_FieldScrl.scrollx_fog = 0;             //スクロールX座標用霧
        Game_FieldScrl.scrolly = 0;                 //スクロールY座標
        Game_FieldScrl.scrolly_fog = 0;             //スクロールY座標用霧
        Game_FieldScrl.centerx = 200;               //スクロールX座標用自機
        Game_FieldScrl.centery = 120;               //スクロールY座標用自機
        Game_FieldScrl.lakewavcnt = -1;             //水位遷移状況
        Game_FieldScrl.windcnt = 27;                //風吹きカウント
        Game_FieldScrl.windpower = 0;               //風の強さ
        Game_FieldScrl.lakecnt = -1;                //増減水状況
        Game_FieldScrl.quakecnt = 0;                //地震状況
        Game_FieldScrl.clearspinflag = false;       //クリア特殊演出
        // These calls come after the resets, so they work from the values just assigned. BGScroll
        // gets true, then the background position, the lake animation and the equipment slots are
        // updated once.
        bgFS.BGScroll(true);                        //背景スクロール
        bgFS.BGPosition();                          //終端背景位置補正
        bgFS.LakeAnime();                           //雷雲水面アニメ
        bgWJ.DrawEquip();                           //装備スロット表示

        // The track changes only when the new area names a different BGM from the one last
        // handled. BGM.None stops channel 0. Any other value plays on channel 0 at 0.05 × the
        // title screen's bgmvol; for example, a bgmvol of 10 gives 0.5. obgm is updated in both
        // cases.
        if (bgm != obgm) {
            if (bgm == Enum.BGM.None) {
                soundM.bgmStop(0);
            } else {
                soundM.bgmPlay(0, bgm, 0.05f * Title_ButtonCtrl.bgmvol);
            }
            obgm = bgm;
        }
        // Channel 1 is stopped on every call, whether or not the main track changed.
        soundM.bgmStop(1);
    }

     //マップファイルに記録されたフィールド情報を取得
    public void MapLoad(Enum.StageZS stage, int area)
    {
        // Reads three files named from the stage ordinal and the area: h (one header row), o (one
        // enemy per row) and f (one field per row, row 0 being the root). For example, stage
        // ordinal 3 and area 2 read Stages/h3_2, Stages/o3_2 and Stages/f3_2. The lists below are
        // reused for every field row and are cleared or replaced at the start of each iteration.
        List<int[]> mapFile = new List<int[]>(16384);           //マップファイル
        List<int> mapChip = new List<int>(16384);               //フィールドチップ情報
        List<int> mapHit = new List<int>(16384);                //フィールド当たり情報
        List<int[]> ens = new List<int[]>(200);                  //敵情報
        List<int[]> enemyData = new List<int[]>(200);            //敵配置ファイル情報

        // w and h hold the current grid size and grow as child sections and the border are added.
        // Cells are stored row-major at index i*w+j. a is the field row and b the child group.
        int a, b, i, j, k, w, h;
        Enum.FieldGoWaits gow;
        Enum.FieldStraightRails strt;
        float strx, stry;
        // railNode holds, per move index, a growing array of x,y pairs already divided by 4.
        // moveNode holds, per index, a growing array of int triples. Both get one entry per index
        // up to the count given in the rail/move file header.
        List<float[]> railNode = new List<float[]>(1024);       //岩・岩改
        List<int[]> moveNode = new List<int[]>(1024);           //ブロック・ファン

        //レベルデザインを確定して、共通設定読み取り
        csvCB[0].CSVRead("Stages/h" + ((int)stage).ToString() + "_" + area);

        // System.Enum is written out because Enum here names the project's own container of enum
        // types. TryParse matches by name; on failure it returns the enum's zero value without
        // raising an error.
        System.Enum.TryParse<Enum.BGM>(csvCB[0].csvDatas[0][0], out bgm);              //フィールドBGM指定
        System.Enum.TryParse<Enum.FieldPalletes>(csvCB[0].csvDatas[0][1], out bpal);   //フィールド静的パターン指定
        System.Enum.TryParse<Enum.BackGraphics>(csvCB[0].csvDatas[0][2], out bbg);     //背景パターン指定
        System.Enum.TryParse<Enum.LakeNums>(csvCB[0].csvDatas[0][3], out laken);       //湖パターン指定

        // int.Parse throws on a blank or non-numeric cell, so header columns 4 to 8 must hold
        // integers.
        lakeh = int.Parse(csvCB[0].csvDatas[0][4]);     //湖の高さ補正値
        autoscrx = int.Parse(csvCB[0].csvDatas[0][5]);  //水平オートスクロール指定
        autoscry = int.Parse(csvCB[0].csvDatas[0][6]);  //垂直オートスクロール指定
        lakewav = int.Parse(csvCB[0].csvDatas[0][7]);   //水面波紋サイズ指定
        lakescr = int.Parse(csvCB[0].csvDatas[0][8]);   //水底の地形指定

        //敵情報と出現位置を指定
        csvCB[0].CSVRead("Stages/o" + ((int)stage).ToString() + "_" + area);
        // Each enemy row becomes ten ints: the parsed enemy value, then columns 1 to 9 as
        // integers. Column 1 is the index of the field the enemy belongs to. Columns 2 and 3 are
        // its x and y, converted per field further down. A row with fewer than ten columns makes
        // the indexing throw.
        enemyData.Clear();
        for (i = 0; i < csvCB[0].csvDatas.Count; i++)
        {
            Enum.EnemyNums ene;
            // An unknown enemy name leaves ene at zero, and the row is still added with that
            // value.
            System.Enum.TryParse<Enum.EnemyNums>(csvCB[0].csvDatas[i][0], out ene);//敵指定
            enemyData.Add(new int[] { (int)ene,
                int.Parse(csvCB[0].csvDatas[i][1]),
                int.Parse(csvCB[0].csvDatas[i][2]),
                int.Parse(csvCB[0].csvDatas[i][3]),
                int.Parse(csvCB[0].csvDatas[i][4]),
                int.Parse(csvCB[0].csvDatas[i][5]),
                int.Parse(csvCB[0].csvDatas[i][6]),
                int.Parse(csvCB[0].csvDatas[i][7]),
                int.Parse(csvCB[0].csvDatas[i][8]),
                int.Parse(csvCB[0].csvDatas[i][9]) });    //敵情報リストに追加
        }

        //フィールド配置を確定して、フィールド情報を読み取り
        csvCB[0].CSVRead("Stages/f" + ((int)stage).ToString() + "_" + area);
        // One iteration per field row. Row 0 is the root, built with rootflag true and no
        // placement offset. Later rows are child scrolls placed relative to the root.
        for (a = 0; a < csvCB[0].csvDatas.Count; a++)
        {
            mapChip.Clear();
            mapHit.Clear();
            mapFile.Clear();

            // df1flag is true when the rail/move file name in column 8 ends with _df0 and the
            // difficulty is Hard or Super. Substring(Length-4, 4) requires at least four
            // characters in that column.
            bool df1flag = csvCB[0].csvDatas[a][8].Substring(csvCB[0].csvDatas[a][8].Length - 4, 4) == "_df0"
               && (Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super);
            if (df1flag)
            {
                // Column 9 is scaled to three quarters with integer division, so 100 becomes 75
                // and 10 becomes 7. The result is written back into the reader's data, and
                // FieldBorn later receives this scaled value.
                csvCB[0].csvDatas[a][ 9] = (int.Parse(csvCB[0].csvDatas[a][9]) * 3 /4).ToString();
            }
            //ファイル指定のフィールドを読み取り
            if (csvCB[0].csvDatas[a][0] == "f")
            {
                // Column 0 "f" means the base grid comes from the file named in column 1. That
                // file's first line holds the width in column 1 and the height in column 2. Each
                // later line is one map row with three columns per cell, of which columns j*3+1
                // and j*3+2 are read.
                csvCB[1].CSVRead("Stages/" + csvCB[0].csvDatas[a][1]);
                w = int.Parse(csvCB[1].csvDatas[0][1]);
                h = int.Parse(csvCB[1].csvDatas[0][2]);
                // All cells are allocated first so the fill loop can assign by index.
                for (i = 0; i < h; i++)
                    for (j = 0; j < w; j++)
                        mapFile.Add(new int[2]);
                for (i = 0; i < h; i++)
                    for (j = 0; j < w; j++)
                    {
                        mapFile[(i * w) + j][0] = int.Parse(csvCB[1].csvDatas[h - 1 - i + 1][j * 3 + 1]);
                        mapFile[(i * w) + j][1] = int.Parse(csvCB[1].csvDatas[h - 1 - i + 1][j * 3 + 2]);
                    }

            }

            //単一チップで埋めたフィールドを生成
            else
            {
                // Without "f", columns 1 and 2 give the size and columns 3 and 4 the one pair
                // copied into every cell. For example, 2 and 0 give a grid in which every cell is
                // [2,0].
                w = int.Parse(csvCB[0].csvDatas[a][1]);
                h = int.Parse(csvCB[0].csvDatas[a][2]);
                for (i = 0; i < h; i++)
                    for (j = 0; j < w; j++)
                        mapFile.Add(new int[2]);
                for (i = 0; i < h; i++)
                    for (j = 0; j < w; j++)
                    {
                        mapFile[(i * w) + j][0] = int.Parse(csvCB[0].csvDatas[a][3]);
                        mapFile[(i * w) + j][1] = int.Parse(csvCB[0].csvDatas[a][4]);
                    }
            }

            // Child sections follow column 9 in groups of seven: kind ("f" or not), file name or
            // width, height, two fill values, x offset and y offset. Integer division ignores a
            // partial trailing group; for example, 26 columns give (26-10)/7 = 2 children.
            for (b = 0; b < (csvCB[0].csvDatas[a].Length - 10) / 7; b++)
            {
                //ファイル指定の子区画を挿入
                if (csvCB[0].csvDatas[a][b * 7 + 10] == "f")
                {
                    // The child file's first line gives its width and height. Group columns 15 and
                    // 16 place the child's origin in the current grid, and negative values extend
                    // the grid left or below row 0.
                    csvCB[1].CSVRead("Stages/" + csvCB[0].csvDatas[a][b * 7 + 11]);

                    // minw and minh are the negative part of the offset, or 0. maxw and maxh are
                    // the far edge of the union of parent and child, so the new grid spans
                    // (maxw-minw) × (maxh-minh). Example: a 4×3 parent and a 2×2 child at (-1, 2)
                    // give minw -1, minh 0, maxw max(1,4) = 4 and maxh max(4,3) = 4, so the new
                    // grid is 5×4.
                    int minw = Mathf.Min(int.Parse(csvCB[0].csvDatas[a][b * 7 + 15]), 0);
                    int minh = Mathf.Min(int.Parse(csvCB[0].csvDatas[a][b * 7 + 16]), 0);
                    int maxw = Mathf.Max(int.Parse(csvCB[1].csvDatas[0][1]) + int.Parse(csvCB[0].csvDatas[a][b * 7 + 15]), w);
                    int maxh = Mathf.Max(int.Parse(csvCB[1].csvDatas[0][2]) + int.Parse(csvCB[0].csvDatas[a][b * 7 + 16]), h);

                    // The grid grows in place. Rows beyond the old top are appended. Then each old
                    // row, from the highest down so that lower insert positions stay valid, gets
                    // blanks on the right at (i+1)*w and on the left at i*w. Finally, blank rows
                    // go in at index 0. All new cells are zero pairs, so the extra cell added here
                    // and the one removed after the loops only keep the count right. In the 5×4
                    // example: 5 cells are appended, each row gets one left cell, and nothing is
                    // added on the right or below.
                    mapFile.Add(new int[2]);
                    for (i = 0; i < (maxw - minw) * (maxh - h); i++)
                        mapFile.Add(new int[2]);
                    for (i = h - 1; i >= 0; i--)                    //上下左右に余白生成
                    {
                        for (j = 0; j < maxw - w; j++)
                            mapFile.Insert((i + 1) * w, new int[2]);    //右余白挿入
                        for (j = 0; j < -minw; j++)
                            mapFile.Insert((i + 0) * w, new int[2]);    //左余白挿入
                    }
                    for (i = 0; i < (maxw - minw) * (-minh); i++)
                        mapFile.Insert(0, new int[2]);                  //下余白挿入
                    mapFile.RemoveAt(mapFile.Count - 1);

                    // k is the child's y offset. A child cell (i, j) in parent coordinates lands
                    // at (i-minh)·(maxw-minw) + j - minw and reads file line childHeight-(i-k), so
                    // the child's last line ends up in its lowest-index row. In the 5×4 example,
                    // child cell (2, -1) goes to index 2·5 + (-1) + 1 = 10.
                    k = int.Parse(csvCB[0].csvDatas[a][b * 7 + 16]);
                    for (i = k; i < int.Parse(csvCB[1].csvDatas[0][2]) + int.Parse(csvCB[0].csvDatas[a][b * 7 + 16]); i++)//子区画を指定座標に挿入
                        for (j = int.Parse(csvCB[0].csvDatas[a][b * 7 + 15]); j < int.Parse(csvCB[1].csvDatas[0][1]) + int.Parse(csvCB[0].csvDatas[a][b * 7 + 15]); j++)
                        {
                            mapFile[((i - minh) * (maxw - minw)) + j - minw][0] = int.Parse(csvCB[1].csvDatas[int.Parse(csvCB[1].csvDatas[0][2]) - (i - k)][(j - int.Parse(csvCB[0].csvDatas[a][b * 7 + 15])) * 3 + 1]);
                            mapFile[((i - minh) * (maxw - minw)) + j - minw][1] = int.Parse(csvCB[1].csvDatas[int.Parse(csvCB[1].csvDatas[0][2]) - (i - k)][(j - int.Parse(csvCB[0].csvDatas[a][b * 7 + 15])) * 3 + 2]);
                        }
                    // Later groups measure their offsets from the enlarged grid's own origin,
                    // which has moved if this child extended the grid left or below.
                    w = maxw - minw;
                    h = maxh - minh;
                }

                //単一チップの子区画を挿入
                else
                {
                    // Same widening as the file case, except that the child's width and height
                    // come from group columns 11 and 12.
                    int minw = Mathf.Min(int.Parse(csvCB[0].csvDatas[a][b * 7 + 15]), 0);
                    int minh = Mathf.Min(int.Parse(csvCB[0].csvDatas[a][b * 7 + 16]), 0);
                    int maxw = Mathf.Max(int.Parse(csvCB[0].csvDatas[a][b * 7 + 11]) + int.Parse(csvCB[0].csvDatas[a][b * 7 + 15]), w);
                    int maxh = Mathf.Max(int.Parse(csvCB[0].csvDatas[a][b * 7 + 12]) + int.Parse(csvCB[0].csvDatas[a][b * 7 + 16]), h);

                    mapFile.Add(new int[2]);
                    for (i = 0; i < (maxw - minw) * (maxh - h); i++)
                        mapFile.Add(new int[2]);
                    for (i = h - 1; i >= 0; i--)                    //上下左右に余白生成
                    {
                        for (j = 0; j < maxw - w; j++)
                            mapFile.Insert((i + 1) * w, new int[2]);    //右余白挿入
                        for (j = 0; j < -minw; j++)
                            mapFile.Insert((i + 0) * w, new int[2]);    //左余白挿入
                    }
                    for (i = 0; i < (maxw - minw) * (-minh); i++)
                        mapFile.Insert(0, new int[2]);                  //下余白挿入
                    mapFile.RemoveAt(mapFile.Count - 1);

                    k = int.Parse(csvCB[0].csvDatas[a][b * 7 + 16]);
                    // Every covered cell gets the fill pair from group columns 13 and 14. In both
                    // child cases, the child replaces the parent cells it covers, and a later
                    // group overwrites an earlier one where they overlap.
                    for (i = k; i < int.Parse(csvCB[0].csvDatas[a][b * 7 + 12]) + int.Parse(csvCB[0].csvDatas[a][b * 7 + 16]); i++)//子区画を指定座標に挿入
                        for (j = int.Parse(csvCB[0].csvDatas[a][b * 7 + 15]); j < int.Parse(csvCB[0].csvDatas[a][b * 7 + 11]) + int.Parse(csvCB[0].csvDatas[a][b * 7 + 15]); j++)
                        {
                            mapFile[((i - minh) * (maxw - minw)) + j - minw][0] = int.Parse(csvCB[0].csvDatas[a][b * 7 + 13]);
                            mapFile[((i - minh) * (maxw - minw)) + j - minw][1] = int.Parse(csvCB[0].csvDatas[a][b * 7 + 14]);
                        }
                    w = maxw - minw;
                    h = maxh - minh;
                }
            }

            //ボーダー生成
            int bordstw = -1;
            // A one-cell border of zero pairs is added on all four sides, so w × h becomes (w+2) ×
            // (h+2); for example, 4×3 becomes 6×5. The border keeps the ±1 neighbour lookups in
            // the Edit helpers inside the grid for content cells. The rootflag tests against 1,
            // w-2 and h-2 refer to content cells that touch the border.
            int bordedw = w + 1;
            int bordsth = -1;
            int bordedh = h + 1;
            // The top row of w+2 blanks is inserted at h*w, in front of the extra cell added here.
            // That extra cell is therefore the last element when RemoveAt runs, and the count ends
            // at exactly (w+2)·(h+2).
            mapFile.Add(new int[2]);
            for (i = 0; i < bordedh - h; i++)                    //上余白生成
            {
                for (j = 0; j < bordedw - bordstw; j++)
                    mapFile.Insert(h * w, new int[2]);    //上余白挿入
            }
            // Rows are widened from the highest index down, so each insert position (i+1)*w or i*w
            // still addresses the unwidened row i.
            for (i = h - 1; i >= 0; i--)                    //左右に余白生成
            {
                for (j = 0; j < bordedw - w; j++)
                    mapFile.Insert((i + 1) * w, new int[2]);    //右余白挿入
                for (j = 0; j < -bordstw; j++)
                    mapFile.Insert((i + 0) * w, new int[2]);    //左余白挿入
            }
            // One blank row goes in at index 0, after which rows 0 and h+1 of the new grid are
            // both border rows.
            for (i = 0; i < -bordsth; i++)                  //下余白挿入
            {
                for (j = 0; j < bordedw - bordstw; j++)
                    mapFile.Insert(0, new int[2]);                  //下余白挿入
            }
            mapFile.RemoveAt(mapFile.Count - 1);
            w = bordedw - bordstw;
            h = bordedh - bordsth;

            //当たり判定と描画情報を生成
            mapHit = new List<int>(EditToHit(a == 0, w, h, mapFile));
            // Hit codes are built first because EditToChip reads them. EditToHit and EditToChip
            // clear and return the same ret list, so each result is copied into a new list.
            // Without the copy, EditToChip's Clear would also empty mapHit. Only field 0 passes
            // rootflag true.
            mapChip = new List<int>(EditToChip(a == 0, w, h, mapFile, mapHit));

            //move/railファイルを取得
            if (df1flag)
            {
                // With df1flag, the file named in column 8 is read with its last three characters
                // replaced by df1, so abc_df0 becomes abc_df1.
                csvCB[1].CSVRead("Stages/" + csvCB[0].csvDatas[a][8].Substring(0, csvCB[0].csvDatas[a][8].Length - 3) + "df1");
            }
            else
            {
                csvCB[1].CSVRead("Stages/" + csvCB[0].csvDatas[a][8]);
            }
            // The rail/move file's first line works as follows. Column 0 "g" gives Go and anything
            // else gives Wait. Column 1 "s" gives Straight and anything else gives False. Column 2
            // is the number of entries. Columns 3 and 4 are divided by 4 into strx and stry; for
            // example, 10 and 6 give 2.5 and 1.5.
            railNode.Clear();
            moveNode.Clear();
            //レール情報設定
            if (csvCB[1].csvDatas[0][0] == "g")
            {
                gow = Enum.FieldGoWaits.Go;
            }
            else
            {
                gow = Enum.FieldGoWaits.Wait;
            }
            if (csvCB[1].csvDatas[0][1] == "s")
            {
                strt = Enum.FieldStraightRails.Straight;
            }
            else
            {
                strt = Enum.FieldStraightRails.False;
            }
            int movel = int.Parse(csvCB[1].csvDatas[0][2]);
            strx = int.Parse(csvCB[1].csvDatas[0][3]) / 4f;
            stry = int.Parse(csvCB[1].csvDatas[0][4]) / 4f;
            // One empty array per index, so every index below movel exists even if no line uses
            // it. A line naming movel or a higher index makes the list indexing throw.
            for (i = 0; i < movel; i++)
            {
                railNode.Add(new float[0]);
                moveNode.Add(new int[0]);
            }
            // Each later line is appended to the entry named in its column 0. A three-column line
            // adds an x,y pair, each divided by 4, to railNode; for example, 8 and 12 become 2 and
            // 3. A line of any other length adds a triple to moveNode. Arrays grow by copying into
            // a new array that is two or three longer, so entries keep file order.
            for (i = 1; i < csvCB[1].csvDatas.Count; i++)
            {
                if (csvCB[1].csvDatas[i].Length == 3)
                {        //rail
                    float[] arrv = new float[railNode[int.Parse(csvCB[1].csvDatas[i][0])].Length + 2];
                    System.Array.Copy(railNode[int.Parse(csvCB[1].csvDatas[i][0])], arrv,
                    railNode[int.Parse(csvCB[1].csvDatas[i][0])].Length);
                    arrv[railNode[int.Parse(csvCB[1].csvDatas[i][0])].Length + 0] = float.Parse(csvCB[1].csvDatas[i][1]) / 4f;
                    arrv[railNode[int.Parse(csvCB[1].csvDatas[i][0])].Length + 1] = float.Parse(csvCB[1].csvDatas[i][2]) / 4f;
                    railNode[int.Parse(csvCB[1].csvDatas[i][0])] = arrv;
                }
                else
                {                                        //moveline
                    int[] arri = new int[moveNode[int.Parse(csvCB[1].csvDatas[i][0])].Length + 3];
                    System.Array.Copy(moveNode[int.Parse(csvCB[1].csvDatas[i][0])], arri,
                    moveNode[int.Parse(csvCB[1].csvDatas[i][0])].Length);
                    // x and y become bordered grid coordinates. x+1 skips the left border, and
                    // h-2-1-y+1 = h-2-y reverses the file's row order. Example: with h 12 (10
                    // content rows plus border), y 0 gives row 10, the highest content row, and y
                    // 9 gives row 1. Column 3 is copied unchanged.
                    arri[moveNode[int.Parse(csvCB[1].csvDatas[i][0])].Length + 0] = int.Parse(csvCB[1].csvDatas[i][1]) + 1;

                    arri[moveNode[int.Parse(csvCB[1].csvDatas[i][0])].Length + 1] = h - 2 - 1-
                        int.Parse(csvCB[1].csvDatas[i][2]) + 1;
                    arri[moveNode[int.Parse(csvCB[1].csvDatas[i][0])].Length + 2] = int.Parse(csvCB[1].csvDatas[i][3]);
                    moveNode[int.Parse(csvCB[1].csvDatas[i][0])] = arri;
                }
            }

            //このフィールドに属する敵情報を抽出
            ens.Clear();
            // Enemies whose column 1 equals this field's index are passed on as ten ints. These
            // are the enemy's row in the o file, its type value, x+1 and h-2-y (the same
            // conversion as move lines), then columns 4 to 9 unchanged. An enemy naming an index
            // with no field row never reaches FieldBorn.
            for (i = 0; i < enemyData.Count; i++)
            {
                if (a == enemyData[i][1])
                    ens.Add(new int[] { i,
                        enemyData[i][0],
                        enemyData[i][2] + 1,
                        h - 2 - 1 - enemyData[i][3] + 1,
                        enemyData[i][4],
                        enemyData[i][5],
                        enemyData[i][6],
                        enemyData[i][7],
                        enemyData[i][8],
                        enemyData[i][9]
                    });
            }

            // The root gets offset 0,0. Column 7, column 9 (possibly scaled by df1flag) and the
            // rail data go to FieldBorn unchanged.
            if (a == 0)     //レベルデザインのオフセットを適用しないルートスクロール
            {
                flpFB.FieldBorn(a, w, h, mapChip, mapHit, 0, 0,
                int.Parse(csvCB[0].csvDatas[a][7]), int.Parse(csvCB[0].csvDatas[a][9]),
                ens, gow, strt, movel, strx,stry,railNode, moveNode);
            }
            else            //元のフィールドの大きさでオフセットを指定した子区画スクロール
            {
                // A child scroll's x offset is column 5 × 16. Its y offset is (GetRootH() -
                // (column 6 + h)) × 16, using the bordered height h. Example: GetRootH() 40,
                // column 6 equal to 5 and h 10 give (40-15) × 16 = 400.
                flpFB.FieldBorn(a, w, h, mapChip, mapHit,
                    (int.Parse(csvCB[0].csvDatas[a][5])) * 16,
                    (flpFB.GetRootH() - ((int.Parse(csvCB[0].csvDatas[a][6])) + h)) * 16,
                int.Parse(csvCB[0].csvDatas[a][7]), int.Parse(csvCB[0].csvDatas[a][9]),
                    ens, gow, strt, movel, strx, stry, railNode, moveNode);
            }
        }
    }

    /// <summary>
    /// Shared result buffer for EditToHit and EditToChip. Both clear it on entry and return it, so
    /// a caller must copy one result before the next call. EditToChip also passes it by ref to the
    /// Edit helpers.
    /// </summary>
    private List<int> ret = new List<int>(16384);
    /// <summary>
    /// Builds one int of flag bits per cell of the bordered grid. The first pass ORs in a code
    /// chosen by the cell's second value (0, 2–3, 4–5 or 6) and then its first value. Cells
    /// matching no case, including every border cell, stay 0. Later passes mark neighbours of bit
    /// 4096 and of bits 4–7, clear low bits beside bits 4–7, and, for the root only, copy edge
    /// flags onto the border.
    /// </summary>
    private List<int> EditToHit(bool rootflag, int w, int h, List<int[]> fld_file)              //当たり判定情報を生成
    {
        ret.Clear();
        for (int i = 0; i < h; i++)
            for (int j = 0; j < w; j++)
                ret.Add(0);

        //Hit情報を生成
        for (int i = 0; i < h; i++)
            for (int j = 0; j < w; j++)
                switch (fld_file[i * w + j][1])
                {
                    // Second value 0: first value 1 sets 4097 (bits 4096 and 1), values 2 to 6
                    // share 65551, and values 14 and 15 share 15. First value 0, and any value
                    // above 20, sets nothing.
                    case 0:
                        switch (fld_file[i * w + j][0])
                        {
                            case 1:
                                ret[i * w + j] |= 4097;
                                break;
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                                ret[i * w + j] |= 65551;
                                break;
                            case 7:
                                ret[i * w + j] |= 1048591;
                                break;
                            case 8:
                                ret[i * w + j] |= 3145743;
                                break;
                            case 9:
                                ret[i * w + j] |= 4194319;
                                break;
                            case 10:
                                ret[i * w + j] |= 5242895;
                                break;
                            case 11:
                                ret[i * w + j] |= 6291471;
                                break;
                            case 12:
                                ret[i * w + j] |= 9437199;
                                break;
                            case 13:
                                ret[i * w + j] |= 11538433;
                                break;
                            case 14:
                            case 15:
                                ret[i * w + j] |= 15;
                                break;
                            case 16:
                                ret[i * w + j] |= 36865;
                                break;
                            case 17:
                                ret[i * w + j] |= 32768;
                                break;
                            // First values 18 and 19 mark this cell and the two to its left with
                            // 4097. The leftmost of the three is skipped when j is below 2.
                            case 18:
                            case 19:
                                if (j >= 2)
                                    ret[i * w + j - 2] |= 4097;
                                ret[i * w + j - 1] |= 4097;
                                ret[i * w + j + 0] |= 4097;
                                break;
                            case 20:
                                ret[i * w + j] |= 12587009;
                                break;
                        }
                        break;
                    // Second values 2 and 3 put a first value of 1–6 into bits 4–7 as 16 × value,
                    // so 3 gives 48; first value 0 gives 15. Second values 4 and 5 below add bit
                    // 4096 to the same values (3 gives 4144), and first value 0 there gives 4097.
                    case 2:
                    case 3:
                        switch (fld_file[i * w + j][0])
                        {
                            case 0:
                                ret[i * w + j] |= 15;
                                break;
                            case 1:
                                ret[i * w + j] |= 16;
                                break;
                            case 2:
                                ret[i * w + j] |= 32;
                                break;
                            case 3:
                                ret[i * w + j] |= 48;
                                break;
                            case 4:
                                ret[i * w + j] |= 64;
                                break;
                            case 5:
                                ret[i * w + j] |= 80;
                                break;
                            case 6:
                                ret[i * w + j] |= 96;
                                break;
                        }
                        // For the IceD, Ice and Extra palettes, second value 3 also sets 12582912,
                        // which is bits 2^22 and 2^23.
                        if (bpal == Enum.FieldPalletes.IceD || bpal == Enum.FieldPalletes.Ice || bpal == Enum.FieldPalletes.Extra)
                            if (fld_file[i * w + j][1] == 3 ||
                                fld_file[i * w + j][1] == 5)
                                ret[i * w + j] |= 12582912;
                        break;
                    case 4:
                    case 5:
                        switch (fld_file[i * w + j][0])
                        {
                            case 0:
                                ret[i * w + j] |= 4097;
                                break;
                            case 1:
                                ret[i * w + j] |= 4112;
                                break;
                            case 2:
                                ret[i * w + j] |= 4128;
                                break;
                            case 3:
                                ret[i * w + j] |= 4144;
                                break;
                            case 4:
                                ret[i * w + j] |= 4160;
                                break;
                            case 5:
                                ret[i * w + j] |= 4176;
                                break;
                            case 6:
                                ret[i * w + j] |= 4192;
                                break;
                        }
                        if (bpal == Enum.FieldPalletes.IceD || bpal == Enum.FieldPalletes.Ice || bpal == Enum.FieldPalletes.Extra)
                            if (fld_file[i * w + j][1] == 3 ||
                                fld_file[i * w + j][1] == 5)
                                ret[i * w + j] |= 12582912;
                        break;
                    case 6:
                        ret[i * w + j] |= 15;
                        break;
                }

        // Every cell with bit 4096 sets bit 8192 on the cell in row i-1 of the same column. A
        // content cell in row 1 writes into border row 0, and border cells never carry the bit.
        for (int i = 0; i < h; i++)
            for (int j = 0; j < w; j++)
                if ((ret[i * w + j] & 4096) != 0)
                    ret[(i - 1) * w + j] |= 8192;

        //坂の周囲に接続情報を付加
        for (int i = 0; i < h; i++)
            for (int j = 0; j < w; j++)
                if ((ret[i * w + j] & 240) != 0)
                {
                    // Every cell with a value in bits 4–7 (mask 240, only from second values 2–5)
                    // gives one bit to each side neighbour: 256 to row i-1, 512 to row i+1, 1024
                    // to the left and 2048 to the right. These are content cells, so all four
                    // neighbours exist.
                    ret[(i - 1) * w + j] |= 256;
                    ret[(i + 1) * w + j] |= 512;
                    ret[i * w + j - 1] |= 1024;
                    ret[i * w + j + 1] |= 2048;
                }

        // (code >> 4) & 15 recovers the value 1–6. The cell in row i-1 then loses bits 1 and 8
        // (mask 16777206) for values 1, 3 and 4, or bits 1 and 4 (mask 16777210) for values 2, 5
        // and 6. Values 4 and 5 always do this. Values 1, 2, 3 and 6 do it only when the diagonal
        // neighbour in row i-1 has all four low bits set. These 24-bit masks also clear anything
        // at 2^24 or above.
        for (int i = 0; i < h; i++)
            for (int j = 0; j < w; j++)
                switch ((ret[i * w + j] >> 4) & 15)
                {
                    case 1:
                        if ((ret[(i - 1) * w + j - 1] & 15) == 15)
                            ret[(i - 1) * w + j] &= 16777206;
                        break;
                    case 2:
                        if ((ret[(i - 1) * w + j + 1] & 15) == 15)
                            ret[(i - 1) * w + j] &= 16777210;
                        break;
                    case 3:
                        if ((ret[(i - 1) * w + j - 1] & 15) == 15)
                            ret[(i - 1) * w + j] &= 16777206;
                        break;
                    case 4:
                        ret[(i - 1) * w + j] &= 16777206;
                        break;
                    case 5:
                        ret[(i - 1) * w + j] &= 16777210;
                        break;
                    case 6:
                        if ((ret[(i - 1) * w + j + 1] & 15) == 15)
                            ret[(i - 1) * w + j] &= 16777210;
                        break;
                }

        // Every cell with a value in bits 4–7 clears bit 1 of the cell in row i-1. Values 1, 3 and
        // 4 also clear bit 8 of the right neighbour; values 2, 5 and 6 clear bit 4 of the left
        // neighbour. Example: value 4 at (5,7) clears bit 1 at (4,7) and bit 8 at (5,8).
        for (int i = 0; i < h; i++)
            for (int j = 0; j < w; j++)
                switch ((ret[i * w + j] >> 4) & 15)
                {
                    case 1:
                    case 3:
                    case 4:
                        ret[(i - 1) * w + j] &= 16777214;
                        ret[i * w + j + 1] &= 16777207;
                        break;
                    case 2:
                    case 5:
                    case 6:
                        ret[(i - 1) * w + j] &= 16777214;
                        ret[i * w + j - 1] &= 16777211;
                        break;
                }

        // For the root, each border cell copies some bits from the cell just inside it, unless
        // that cell's upper code (value >> 16) is 1–7, 112 or 128. Left and right edges copy mask
        // 20495 (low four bits plus 4096 and 16384). Top and bottom copy 16399 (low four bits plus
        // 16384) and skip inside cells that have bit 4096. Example: an inside 65551 has upper code
        // 1 and is skipped; an inside 4097 has code 0 and gives its left or right edge 4097.
        if (rootflag)   //右端、左端から渡れるか
        {
            for (int i = 0; i < h; i++)
            {
                int code = ret[i * w + 1] >> 16;
                if ((code < 1 || code > 7) && code != 112 && code != 128)
                    ret[i * w + 0] |= ret[i * w + 1] & 20495;
                code = ret[i * w + (w - 2)] >> 16;
                if ((code < 1 || code > 7) && code != 112 && code != 128)
                    ret[i * w + (w - 1)] |= ret[i * w + (w - 2)] & 20495;
            }
            for (int j = 0; j < w; j++)
            {
                int code = ret[1 * w + j] >> 16;
                if ((code < 1 || code > 7) && code != 112 && code != 128
                    && (ret[1 * w + j] & 4096) == 0)
                    ret[0 * w + j] |= ret[1 * w + j] & 16399;
                code = ret[(h - 2) * w + j] >> 16;
                if ((code < 1 || code > 7) && code != 112 && code != 128
                    && (ret[(h - 2) * w + j] & 4096) == 0)
                    ret[(h - 1) * w + j] |= ret[(h - 2) * w + j] & 16399;
            }
        }
        return ret;        //当たり判定情報を返す
    }

    //マップファイル情報と判定情報から、描画情報を生成
    private List<int> EditToChip(bool rootflag, int w, int h, List<int[]> fld_file, List<int> fldhit)
    {
        // Turns the cell pairs into tile numbers for the same bordered grid, reusing ret. fldhit
        // is read only for first value 7. Cells no case covers stay 0. A helper may write into a
        // neighbour, and a cell visited later can overwrite that tile.
        ret.Clear();
        for (int i = 0; i < h; i++)
            for (int j = 0; j < w; j++)
                ret.Add(0);

        for (int i = 0; i < h; i++)
            for (int j = 0; j < w; j++)
                switch (fld_file[i * w + j][1])
                {
                    // Second value 0 gives the same result for every palette, except first value
                    // 20, which needs IceD, Ice or Extra and otherwise stays 0.
                    case 0:
                        switch (fld_file[i * w + j][0])
                        {
                            case 1:
                                // First value 1 becomes base 1 plus 0, 3, 6 or 9, depending on
                                // which side neighbours hold the same pair.
                                EditHor_Lift(1, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                                // First values 2–6 map to 13–17; for example, 4 gives 13 + 4 - 2 =
                                // 15.
                                ret[i * w + j] = 13 + fld_file[i * w + j][0] - 2;
                                break;
                            case 7:
                                // First value 7 checks its neighbours' hit codes in this order and
                                // takes the first one missing the tested bit: bit 2 in row i+1
                                // gives 18, bit 1 in row i-1 gives 19, bit 8 on the right gives
                                // 20, and bit 4 on the left gives 21. If all are set, the root
                                // checks its grid position (row h-2, row 1, column w-2) instead,
                                // and everything else gets 21.
                                if ((fldhit[(i + 1) * w + j] & 2) == 0)
                                    ret[i * w + j] = 18;//下
                                else if ((fldhit[(i - 1) * w + j] & 1) == 0)
                                    ret[i * w + j] = 19;//上
                                else if ((fldhit[(i + 0) * w + (j + 1)] & 8) == 0)
                                    ret[i * w + j] = 20;//右
                                else if ((fldhit[(i + 0) * w + (j - 1)] & 4) == 0)
                                    ret[i * w + j] = 21;//左
                                else if (rootflag && i == h - 2)
                                    ret[i * w + j] = 18;//下
                                else if (rootflag && i == 1)
                                    ret[i * w + j] = 19;//上
                                else if (rootflag && j == w - 2)
                                    ret[i * w + j] = 20;//右
                                else
                                    ret[i * w + j] = 21;//左
                                break;
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                                // Values 8–12 map to the even numbers 22–30; for example, 8 gives
                                // 22 and 10 gives 26.
                                ret[i * w + j] = 13 + (fld_file[i * w + j][0] - 8) * 2 + 9;
                                break;
                            case 13:
                            case 14:
                            case 15:
                            case 16:
                            case 17:
                                // Values 13–17 map to 34–38, which is value + 21.
                                ret[i * w + j] = 13 + fld_file[i * w + j][0] - 13 + 21;
                                break;
                            case 18:
                            case 19:
                                // Values 18 and 19 fill a block three wide and two high that ends
                                // at this cell, with base 39 for 18 and 45 for 19. Row i gets
                                // base+0..2 from column j-2 to j, and row i-1 gets base+3..5. For
                                // 18, row i gets 39, 40, 41 and row i-1 gets 42, 43, 44. The
                                // leftmost column is skipped when j is below 2.
                                if (j >= 2)
                                    ret[i * w + j - 2] = 13 + (fld_file[i * w + j][0] - 18) * 6 + 26;
                                ret[i * w + j - 1] = 13 + (fld_file[i * w + j][0] - 18) * 6 + 26 + 1;
                                ret[i * w + j] = 13 + (fld_file[i * w + j][0] - 18) * 6 + 26 + 2;
                                if (j >= 2)
                                    ret[(i - 1) * w + j - 2] = 13 + (fld_file[i * w + j][0] - 18) * 6 + 26 + 3;
                                ret[(i - 1) * w + j - 1] = 13 + (fld_file[i * w + j][0] - 18) * 6 + 26 + 4;
                                ret[(i - 1) * w + j] = 13 + (fld_file[i * w + j][0] - 18) * 6 + 26 + 5;
                                break;
                            case 20:
                                // The Ice palettes use base 123 and Extra uses base 84.
                                if (bpal == Enum.FieldPalletes.IceD || bpal == Enum.FieldPalletes.Ice)
                                    EditHor_Lift(123, rootflag, j, i, w, h, fld_file, ref ret);
                                else if (bpal == Enum.FieldPalletes.Extra)
                                    EditHor_Lift(84, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                        }
                        break;
                    // Second value 1 gets no code of its own in EditToHit, and its tiles depend on
                    // the palette. First values a palette does not list stay 0.
                    case 1:
                        switch (bpal)
                        {
                            case Enum.FieldPalletes.Glass:
                            case Enum.FieldPalletes.Forest:
                                switch (fld_file[i * w + j][0])
                                {
                                    case 0://草木
                                        // Glass and Forest: value 0 is shaped by all four
                                        // neighbours, values 1 and 5 are horizontal runs from 62
                                        // and 68, and values 2, 3 and 6 are the fixed tiles 66, 67
                                        // and 72.
                                        EditTreeLeaf(51, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 1:
                                        EditHor(62, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 2:
                                        ret[i * w + j] = 66;
                                        break;
                                    case 3:
                                        ret[i * w + j] = 67;
                                        break;
                                    case 5:
                                        EditHor(68, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 6:
                                        ret[i * w + j] = 72;
                                        break;
                                }
                                break;
                            case Enum.FieldPalletes.Ruins://遺跡
                                switch (fld_file[i * w + j][0])
                                {
                                    case 1:
                                        // Ruins: values 1 and 4 go through EditPillarM and
                                        // EditPillarM2, which may also write into empty cells in
                                        // higher rows. Value 5 is a horizontal run from 62 and
                                        // value 6 is tile 66.
                                        EditPillarM(51, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 4:
                                        EditPillarM2(54, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 5:
                                        EditHor(62, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 6:
                                        ret[i * w + j] = 66;
                                        break;
                                }
                                break;
                            case Enum.FieldPalletes.Cloud://雲上
                            case Enum.FieldPalletes.Toxic://毒沼
                                switch (fld_file[i * w + j][0])
                                {
                                    case 1:
                                        EditPillarM(51, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 4:
                                        EditPillarM2(54, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                }
                                break;
                            case Enum.FieldPalletes.Plateau://台地
                            case Enum.FieldPalletes.Wilderness://荒野
                            case Enum.FieldPalletes.Cliff://崖地
                            case Enum.FieldPalletes.DesertD://古砂漠
                            case Enum.FieldPalletes.Desert://荒れ地
                            case Enum.FieldPalletes.Lava://溶岩
                            case Enum.FieldPalletes.LavaD://深い溶岩
                                switch (fld_file[i * w + j][0])
                                {
                                    case 5:
                                        // This group of palettes shares base 51 for horizontal
                                        // runs of value 5 and tile 55 for value 6.
                                        EditHor(51, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 6:
                                        ret[i * w + j] = 55;
                                        break;
                                }
                                break;
                            case Enum.FieldPalletes.Snow: //銀世界
                                switch (fld_file[i * w + j][0])
                                {
                                    case 1:
                                        // Snow: value 1 is a horizontal run whose base moves up by
                                        // 4 when the same pair continues in row i+1. Value 6 also
                                        // writes into an empty cell in row i+1.
                                        EditPillarHor(51, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 2:
                                        ret[i * w + j] = 59;
                                        break;
                                    case 3:
                                        ret[i * w + j] = 60;
                                        break;
                                    case 5:
                                        EditHor(61, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 6:
                                        EditSnowman(65, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                }
                                break;
                            case Enum.FieldPalletes.IceD://ｺﾝｸﾘｰﾄ
                            case Enum.FieldPalletes.Ice: //銀世界
                                if (fld_file[i * w + j][0] == 5)
                                    EditHor(51, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.Lake: //湖
                                switch (fld_file[i * w + j][0])
                                {
                                    case 5:
                                        EditHor(51, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 6:
                                        // Lake: value 5 is a horizontal run from 51 and value 6 a
                                        // vertical run from 55.
                                        EditVer(55, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                }
                                break;
                            case Enum.FieldPalletes.Area51: //Area51
                                switch (fld_file[i * w + j][0])
                                {
                                    case 5:
                                        EditHor(51, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 7:
                                        ret[i * w + j] = 55;
                                        break;
                                }
                                break;
                            // Area51C reverses the directions: value 1 uses vertical runs from 51
                            // and value 8 uses horizontal runs from 55.
                            case Enum.FieldPalletes.Area51C: //Area51グレー
                                switch (fld_file[i * w + j][0])
                                {
                                    case 1:
                                        EditVer(51, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 8:
                                        EditHor(55, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                }
                                break;
                            case Enum.FieldPalletes.Beans:
                                switch (fld_file[i * w + j][0])
                                {
                                    case 5:
                                        EditHor(51, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 6:
                                        ret[i * w + j] = 55;
                                        break;
                                    case 7:
                                        ret[i * w + j] = 56;
                                        break;
                                }
                                break;
                            case Enum.FieldPalletes.BeansC:
                            case Enum.FieldPalletes.Extra:
                                switch (fld_file[i * w + j][0])
                                {
                                    case 1:
                                        // BeansC and Extra: value 1 is a vertical run from 51 and
                                        // value 7 is the fixed tile 55.
                                        EditVer(51, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 7:
                                        ret[i * w + j] = 55;
                                        break;
                                }
                                break;
                        }
                        break;
                    // Second values 2 and 4 go to EditLand for most palettes, each with its own
                    // base. EditLand then treats 2 and 4 differently.
                    case 2:
                    case 4:
                        switch (bpal)
                        {
                            case Enum.FieldPalletes.Glass://クリスタル
                            case Enum.FieldPalletes.Forest://森
                                EditLand(73, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.Ruins://遺跡
                                EditLand(67, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.Cloud://雲上
                            case Enum.FieldPalletes.Toxic://毒沼
                                EditLand(62, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.Plateau://台地
                            case Enum.FieldPalletes.Wilderness://荒野
                            case Enum.FieldPalletes.Cliff://崖地
                            case Enum.FieldPalletes.DesertD://古砂漠
                            case Enum.FieldPalletes.Desert://荒れ地
                            case Enum.FieldPalletes.Lava://溶岩
                            case Enum.FieldPalletes.LavaD://深い溶岩
                                EditLand(56, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.ConcD://Conc
                            case Enum.FieldPalletes.ToxicD://Conc
                                EditLand(51, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.Snow://銀世界
                                EditLand(67, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.IceD://ｺﾝｸﾘｰﾄ
                            case Enum.FieldPalletes.Ice:
                                // The Ice palettes draw only first value 0: 55 for second value 2
                                // and 56 for second value 4. Other first values get no tile here.
                                if (fld_file[i * w + j][1] == 2)
                                    if (fld_file[i * w + j][0] == 0)
                                        ret[i * w + j] = 55;
                                if (fld_file[i * w + j][1] == 4)
                                    if (fld_file[i * w + j][0] == 0)
                                        ret[i * w + j] = 56;
                                break;
                            case Enum.FieldPalletes.Lake:
                                EditLand(59, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.Area51:
                                EditLand(56, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.Area51C:
                                // Area51C: a value-0 cell with second value 2 is laid out as 2×2
                                // blocks from 59, and values 1–6 get v + 63 (64–69).
                                if (fld_file[i * w + j][1] == 2)
                                {
                                    if (fld_file[i * w + j][0] == 0)
                                        EditDualBlock(59, rootflag, j, i, w, h, fld_file, ref ret);
                                    else
                                        ret[i * w + j] = 13 + fld_file[i * w + j][0] - 1 + 51;
                                }
                                // Second value 4: value 0 gives 70 and values 1–6 give v + 70
                                // (71–76). Values 1, 2, 3 and 6 also set the cell in row i-1 to
                                // 77, 78, 79 or 80.
                                if (fld_file[i * w + j][1] == 4)
                                {
                                    if (fld_file[i * w + j][0] == 0)
                                        ret[i * w + j] = 70;
                                    else
                                    {
                                        ret[i * w + j] = 13 + fld_file[i * w + j][0] - 1 + 58;
                                        switch (fld_file[i * w + j][0])
                                        {
                                            case 1:
                                                ret[(i - 1) * w + j] = 77;//底
                                                break;
                                            case 2:
                                                ret[(i - 1) * w + j] = 78;
                                                break;
                                            case 3:
                                                ret[(i - 1) * w + j] = 79;
                                                break;
                                            case 6:
                                                ret[(i - 1) * w + j] = 80;
                                                break;
                                        }
                                    }
                                        
                                }
                                break;
                            case Enum.FieldPalletes.Beans:
                                EditLand(57, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.BeansC:
                            case Enum.FieldPalletes.Extra:
                                // BeansC and Extra follow the Area51C layout with every number 3
                                // lower. That means 2×2 blocks from 56, v + 60 on second value 2,
                                // 67 or v + 67 on second value 4, and 74–77 in row i-1.
                                if (fld_file[i * w + j][1] == 2)
                                {
                                    if (fld_file[i * w + j][0] == 0)
                                        EditDualBlock(56, rootflag, j, i, w, h, fld_file, ref ret);
                                    else
                                        ret[i * w + j] = 13 + fld_file[i * w + j][0] - 1 + 48;
                                }
                                if (fld_file[i * w + j][1] == 4)
                                {
                                    if (fld_file[i * w + j][0] == 0)
                                        ret[i * w + j] = 67;
                                    else
                                    {
                                        ret[i * w + j] = 13 + fld_file[i * w + j][0] - 1 + 55;
                                        switch (fld_file[i * w + j][0])
                                        {
                                            case 1:
                                                ret[(i - 1) * w + j] = 74;//底
                                                break;
                                            case 2:
                                                ret[(i - 1) * w + j] = 75;
                                                break;
                                            case 3:
                                                ret[(i - 1) * w + j] = 76;
                                                break;
                                            case 6:
                                                ret[(i - 1) * w + j] = 77;
                                                break;
                                        }
                                    }
                                }
                                break;
                        }
                        break;
                    case 3:
                    case 5:
                        // Second values 3 and 5 are drawn only by the palettes listed here; all
                        // others leave them 0.
                        switch (bpal)
                        {
                            case Enum.FieldPalletes.Ruins://遺跡
                                // Ruins draws only value 0 with second value 3, as a horizontal
                                // run from 133, or from 137 when the same pair continues in row
                                // i+1.
                                if (fld_file[i * w + j][1] == 3 &&
                                    fld_file[i * w + j][0] == 0)
                                {
                                    EditPillarHor(133, rootflag, j, i, w, h, fld_file, ref ret);
                                }
                                break;
                            case Enum.FieldPalletes.IceD://ｺﾝｸﾘｰﾄ
                            case Enum.FieldPalletes.Ice: //銀世界
                                EditLand(57, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.Area51:
                                // Area51 and Beans draw every 3/5 cell as 2×2 blocks, from 122 and
                                // 123 respectively, whatever the first value.
                                EditDualBlock(122, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.Beans:
                                EditDualBlock(123, rootflag, j, i, w, h, fld_file, ref ret);
                                break;
                            case Enum.FieldPalletes.Extra:
                                // Extra draws value-0 cells only: second value 3 as 2×2 blocks
                                // from 78 and second value 5 as the fixed tile 83.
                                if (fld_file[i * w + j][1] == 3 &&
                                    fld_file[i * w + j][0] == 0)
                                {
                                    EditDualBlock(78, rootflag, j, i, w, h, fld_file, ref ret);
                                }
                                if (fld_file[i * w + j][1] == 5 &&
                                    fld_file[i * w + j][0] == 0)
                                {
                                    ret[i * w + j] = 83;
                                }
                                break;
                        }
                        break;
                    // Second value 6 gets tiles only for Area51C, Beans and BeansC.
                    case 6:
                        switch (bpal)
                        {
                            case Enum.FieldPalletes.Area51C://Area51Gray
                                switch (fld_file[i * w + j][0])
                                {
                                    case 0:
                                        EditVer(81, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                    case 1:
                                        EditHor(85, rootflag, j, i, w, h, fld_file, ref ret);
                                        break;
                                }
                                break;
                            case Enum.FieldPalletes.Beans://Area51 beans
                                // A banded tile made of three parts. The base is 128. The row part
                                // is 5 × (3 - (i+3) % 4), which cycles 15, 10, 5, 0 for rows 1–4
                                // and then repeats. The column part is 0 for j ≤ 1, 1 for j = 2, 4
                                // for j ≥ w-2, 3 for j = w-3 and 2 otherwise. Example: w 10, i 2,
                                // j 5 gives 128 + 10 + 2 = 140. The column tests run in that
                                // order, so on a narrow grid the left-side tests win.
                                if (fld_file[i * w + j][0] == 2)
                                {
                                    ret[i * w + j] = 128;
                                    ret[i * w + j] += (3 - (i - 1 + 4) % 4) * 5;
                                    if (j <= 1) ret[i * w + j] += 0;
                                    else
                                    if (j <= 2) ret[i * w + j] += 1;
                                    else
                                    if (j >= w - 2) ret[i * w + j] += 4;
                                    else
                                    if (j >= w - 3) ret[i * w + j] += 3;
                                    else
                                        ret[i * w + j] += 2;

                                }
                                break;
                            case Enum.FieldPalletes.BeansC://Area51 beans
                                // Same banding as Beans, on base 78.
                                if (fld_file[i * w + j][0] == 2)
                                {
                                    ret[i * w + j] = 78;
                                    ret[i * w + j] += (3 - (i - 1 + 4) % 4) * 5;
                                    if (j <= 1) ret[i * w + j] += 0;
                                    else
                                    if (j <= 2) ret[i * w + j] += 1;
                                    else
                                    if (j >= w - 2) ret[i * w + j] += 4;
                                    else
                                    if (j >= w - 3) ret[i * w + j] += 3;
                                    else
                                        ret[i * w + j] += 2;

                                }
                                break;
                        }
                        break;
                }

        // This is the shared ret list, which MapLoad copies at once.
        return ret;
    }



    //上下二種
    private void EditSnowman(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        // The cell in row i+1 gets offfx only if it is an empty [0,0] pair, and this cell always
        // gets offfx+1. With base 65, for example, an empty cell in row i+1 gets 65 and this cell
        // gets 66.
        if (fld_file[(i + 1) * w + j][0] == 0
            && fld_file[(i + 1) * w + j][1] == 0)
            ret[(i + 1) * w + j] = offfx;

        ret[i * w + j] = offfx + 1;
    }
    /// <summary>
    /// If the same pair continues in row i+1, or the root cell is in row h-2, this cell gets
    /// offfx+2. Otherwise it gets offfx+1, and the cell in row i+1 gets offfx+0 if it is an empty
    /// [0,0] pair. Example with base 51: a run in rows 1–3 gives 53, 53, 52, and 51 goes into the
    /// empty cell in row 4.
    /// </summary>
    private void EditPillarM(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        if ((fld_file[(i + 1) * w + j][0] == fld_file[i * w + j][0]
            && fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1])
            || rootflag && i == h - 2)
        {
            ret[i * w + j] = offfx + 2;
        }
        else
        {
            if (fld_file[(i + 1) * w + j][0] == 0
            && fld_file[(i + 1) * w + j][1] == 0)
                ret[(i + 1) * w + j] = offfx + 0;
            ret[i * w + j] = offfx + 1;
        }
    }
    /// <summary>
    /// Two-wide version that always writes column j-1 together with column j. If the run continues
    /// in row i+1 (or the root cell is in row h-2), the cells get offfx+6 and +7. Otherwise this
    /// row gets +4 and +5 and row i+1 gets +2 and +3. Row i+2 gets +0 and +1 when i is below h-2.
    /// Each extra cell is written only if it is an empty [0,0] pair.
    /// </summary>
    private void EditPillarM2(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        if ((fld_file[(i + 1) * w + j][0] == fld_file[i * w + j][0]
            && fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1])
            || rootflag && i == h - 2)
        {
            ret[i * w + j - 1] = offfx + 6;
            ret[i * w + j] = offfx + 7;
        }
        else
        {
            if (i < h - 2)
            {
                if (fld_file[(i + 2) * w + j - 1][0] == 0
                   && fld_file[(i + 2) * w + j - 1][1] == 0)
                    ret[(i + 2) * w + j - 1] = offfx + 0;

                if (fld_file[(i + 2) * w + j][0] == 0
                && fld_file[(i + 2) * w + j][1] == 0)
                    ret[(i + 2) * w + j] = offfx + 1;
            }
            if (fld_file[(i + 1) * w + j - 1][0] == 0
               && fld_file[(i + 1) * w + j - 1][1] == 0)
                ret[(i + 1) * w + j - 1] = offfx + 2;

            if (fld_file[(i + 1) * w + j][0] == 0
            && fld_file[(i + 1) * w + j][1] == 0)
                ret[(i + 1) * w + j] = offfx + 3;

            ret[i * w + j - 1] = offfx + 4;
            ret[i * w + j] = offfx + 5;
        }
    }
    /// <summary>
    /// Moves the EditHor base up by 4 when the same pair continues in row i+1 or the root cell is
    /// in row h-2. With base 51, for example, the last row of a run uses 51–54 and other rows use
    /// 55–58.
    /// </summary>
    private void EditPillarHor(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        if ((fld_file[(i + 1) * w + j][0] == fld_file[i * w + j][0]
            && fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1])
            || rootflag && i == h - 2)
        {
            EditHor(offfx + 4, rootflag, j, i, w, h, fld_file, ref ret);
        }
        else
        {
            EditHor(offfx, rootflag, j, i, w, h, fld_file, ref ret);
        }
    }
    /// <summary>
    /// Lays matching cells out as 2×2 blocks on rows and columns 1–2, 3–4 and so on, which starts
    /// just past the border. Each cell checks its partner column, partner row and diagonal; when
    /// all three match, or lie on the root border, it gets offfx plus 1–4 by position, and
    /// otherwise offfx. Example: a full block at rows 1–2, columns 1–2 gives (1,1) +3, (1,2) +4,
    /// (2,1) +1 and (2,2) +2.
    /// </summary>
    private void EditDualBlock(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        // (i+1) % 2 == 0 holds for odd i, whose partner row is i+1. Odd j pairs with j+1 and even
        // j with j-1.
        if ((i + 1) % 2 == 0)     //5 6
        {
            if ((j + 1) % 2 == 0)      //6
            {
                if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                    && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])
                    || rootflag && j == w - 2)
                {
                    if ((fld_file[(i + 1) * w + j][0] == fld_file[i * w + j][0]
                     && fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1])
                        || rootflag && i == h - 2)
                    {
                        if ((fld_file[(i + 1) * w + (j + 1)][0] == fld_file[i * w + j][0]
                         && fld_file[(i + 1) * w + (j + 1)][1] == fld_file[i * w + j][1])
                            || rootflag && (i == h - 2 || j == w - 2))
                        {
                            ret[i * w + j] = offfx + 3;
                        }
                        else
                        {
                            ret[i * w + j] = offfx;
                        }
                    }
                    else
                    {
                        ret[i * w + j] = offfx;
                    }
                }
                else
                {
                    ret[i * w + j] = offfx;
                }
            }
            else
            {
                if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
                    && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])
                    || rootflag && j == 1)
                {
                    if ((fld_file[(i + 1) * w + j][0] == fld_file[i * w + j][0]
                     && fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1])
                        || rootflag && i == h - 2)
                    {
                        if ((fld_file[(i + 1) * w + (j - 1)][0] == fld_file[i * w + j][0]
                         && fld_file[(i + 1) * w + (j - 1)][1] == fld_file[i * w + j][1])
                            || rootflag && (i == h - 2 || j == 1))
                        {
                            ret[i * w + j] = offfx + 4;
                        }
                        else
                        {
                            ret[i * w + j] = offfx;
                        }
                    }
                    else
                    {
                        ret[i * w + j] = offfx;
                    }
                }
                else
                {
                    ret[i * w + j] = offfx;
                }
            }
        }
        else
        {
            // Even rows pair with row i-1, so the row and diagonal checks look one row lower in
            // index.
            if ((j + 1) % 2 == 0)      //
            {
                if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                    && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])
                    || rootflag && j == w - 2)
                {
                    if ((fld_file[(i - 1) * w + j][0] == fld_file[i * w + j][0]
                     && fld_file[(i - 1) * w + j][1] == fld_file[i * w + j][1])
                        || rootflag && i == 1)
                    {
                        if ((fld_file[(i - 1) * w + (j + 1)][0] == fld_file[i * w + j][0]
                         && fld_file[(i - 1) * w + (j + 1)][1] == fld_file[i * w + j][1])
                            || rootflag && (i == 1 || j == w - 2))
                        {
                            ret[i * w + j] = offfx + 1;
                        }
                        else
                        {
                            ret[i * w + j] = offfx;
                        }
                    }
                    else
                    {
                        ret[i * w + j] = offfx;
                    }
                }
                else
                {
                    ret[i * w + j] = offfx;
                }
            }
            else
            {
                if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
                    && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])
                    || rootflag && j == 1)
                {
                    if ((fld_file[(i - 1) * w + j][0] == fld_file[i * w + j][0]
                     && fld_file[(i - 1) * w + j][1] == fld_file[i * w + j][1])
                        || rootflag && i == 1)
                    {
                        if ((fld_file[(i - 1) * w + (j - 1)][0] == fld_file[i * w + j][0]
                         && fld_file[(i - 1) * w + (j - 1)][1] == fld_file[i * w + j][1])
                            || rootflag && (i == 1 || j == 1))
                        {
                            ret[i * w + j] = offfx + 2;
                        }
                        else
                        {
                            ret[i * w + j] = offfx;
                        }
                    }
                    else
                    {
                        ret[i * w + j] = offfx;
                    }
                }
                else
                {
                    ret[i * w + j] = offfx;
                }
            }
        }
    }

    //左右に二つ
    private void EditDualThin(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        // Pairs columns 1–2, 3–4 and so on within a row. An odd column whose right neighbour
        // matches, or is the root border, gets offfx+1. An even column whose left neighbour
        // matches gets offfx+2. Any other cell gets offfx. For example, a matching pair at columns
        // 3 and 4 gives +1 and +2, and a lone cell at column 5 gives offfx.
        if ((j + 1) % 2 == 0)      //
        {
            if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])
                || rootflag && j == w - 2)
            {
                ret[i * w + j] = offfx + 1;
            }
            else
            {
                ret[i * w + j] = offfx;
            }
        }
        else
        {
            if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
                && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])
                || rootflag && j == 1)
            {
                ret[i * w + j] = offfx + 2;
            }
            else
            {
                ret[i * w + j] = offfx;
            }
        }
    }

    //上下二種
    private void EditHor(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        // Horizontal run shading from the left and right neighbours, comparing both values of each
        // pair. Both matching gives offfx+2, left only +3, right only +1, and neither +0. For the
        // root, a cell at column 1 or w-2 counts the border side as matching. Example: a run of
        // three at base 62 gives 63, 64, 65, and a lone cell gives 62.
        if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
               && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])
            || rootflag && j == 1)
        {
            if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                    && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])
                        || rootflag && j == w - 2)
            {
                ret[i * w + j] = offfx + 2;
            }
            else
            {
                ret[i * w + j] = offfx + 3;
            }
        }
        else
        {
            if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                  && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])
                        || rootflag && j == w - 2)
            {
                ret[i * w + j] = offfx + 1;
            }
            else
            {
                ret[i * w + j] = offfx + 0;
            }
        }
    }
    /// <summary>
    /// Same neighbour test as EditHor, with offsets three apart: lone 0, left end 3, middle 6 and
    /// right end 9. With base 1, a run of three gives 4, 7, 10.
    /// </summary>
    private void EditHor_Lift(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
               && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])
            || rootflag && j == 1)
        {
            if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                    && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])
                        || rootflag && j == w - 2)
            {
                ret[i * w + j] = offfx + 6;
            }
            else
            {
                ret[i * w + j] = offfx + 9;
            }
        }
        else
        {
            if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                  && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])
                        || rootflag && j == w - 2)
            {
                ret[i * w + j] = offfx + 3;
            }
            else
            {
                ret[i * w + j] = offfx + 0;
            }
        }
    }

    //左右二種
    private void EditVer(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        // Vertical run shading. A match in both rows i-1 and i+1 gives offfx+2, only row i-1 gives
        // +1, only row i+1 gives +3, and neither gives +0. The root treats rows 1 and h-2 as
        // continuing into the border. Example with base 55 and a run in rows 3–5: row 3 gets 58,
        // row 4 gets 57 and row 5 gets 56.
        if ((fld_file[(i - 1) * w + j][0] == fld_file[i * w + j][0]
               && fld_file[(i - 1) * w + j][1] == fld_file[i * w + j][1])
            || rootflag && i == 1)
        {
            if ((fld_file[(i + 1) * w + j][0] == fld_file[i * w + j][0]
               && fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1])
            || rootflag && i == h - 2)
            {
                ret[i * w + j] = offfx + 2;
            }
            else
            {
                ret[i * w + j] = offfx + 1;
            }
        }
        else
        {
            if ((fld_file[(i + 1) * w + j][0] == fld_file[i * w + j][0]
                 && fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1])
                  || rootflag && i == h - 2)
            {
                ret[i * w + j] = offfx + 3;
            }
            else
            {
                ret[i * w + j] = offfx + 0;
            }
        }
    }

    /// <summary>
    /// Chooses ground tiles from offfx. Cells with second value 2 or 3 take the first branch; all
    /// others (4 or 5 from EditToChip) take the second. Neighbours are compared mainly by second
    /// value. First values 1, 2, 3 and 6 also pick a tile for the cell in row i-1, overwriting what
    /// was there.
    /// </summary>
    private void EditLand(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        if (fld_file[i * w + j][1] == 2
            || fld_file[i * w + j][1] == 3)
        {
            switch (fld_file[i * w + j][0])
            {
                case 0:
                    // Value 0 of a 2/3 cell chooses among offfx+0..25 using the four side
                    // neighbours and the two diagonals in row i+1. When both rows and both sides
                    // match, a differing diagonal gives 24 for both, 16 for the j-1 side, 21 for
                    // the j+1 side and 10 for neither. A cell with every neighbour matching gets
                    // offfx+10, and an isolated cell gets offfx+0.
                    if (fld_file[(i - 1) * w + j][1] == fld_file[i * w + j][1]
                        || rootflag && i == 1)
                    {
                        if (fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1]
                            || rootflag && i == h - 2)
                        {
                            if (fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1]
                                || rootflag && j == 1)
                            {
                                if (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                                    || rootflag && j == w - 2)
                                {
                                    if (fld_file[(i + 1) * w + (j - 1)][1] != fld_file[i * w + j][1]
                                        && !(rootflag && (i == h - 2 || j == 1)))
                                    {
                                        if (fld_file[(i + 1) * w + (j + 1)][1] != fld_file[i * w + j][1]
                                            && !(rootflag && (i == h - 2 || j == w - 2)))
                                            ret[i * w + j] = offfx + 24;
                                        else
                                            ret[i * w + j] = offfx + 16;
                                    }
                                    else if (fld_file[(i + 1) * w + (j + 1)][1] != fld_file[i * w + j][1]
                                        && !(rootflag && (i == h - 2 || j == w - 2)))
                                        ret[i * w + j] = offfx + 21;
                                    else
                                        ret[i * w + j] = offfx + 10;
                                }
                                else if (fld_file[(i + 1) * w + (j - 1)][1] != fld_file[i * w + j][1]
                                    && !(rootflag && (i == h - 2 || j == 1)))
                                    ret[i * w + j] = offfx + 17;
                                else
                                    ret[i * w + j] = offfx + 11;
                            }
                            else if (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                                || rootflag && j == w - 2)
                            {
                                if (fld_file[(i + 1) * w + (j + 1)][1] != fld_file[i * w + j][1]
                                    && !(rootflag && (i == h - 2 || j == w - 2)))
                                    ret[i * w + j] = offfx + 20;
                                else
                                    ret[i * w + j] = offfx + 9;
                            }
                            else
                                ret[i * w + j] = offfx + 8;
                        }
                        else if (fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1]
                            || rootflag && j == 1)
                        {
                            // Row i-1 matches but row i+1 differs, so the sides alone decide: 6
                            // for both, 7 for j-1 only, 5 for j+1 only and 4 for neither.
                            if (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                                || rootflag && j == w - 2)
                                ret[i * w + j] = offfx + 6;
                            else
                                ret[i * w + j] = offfx + 7;
                        }
                        else if (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                            || rootflag && j == w - 2)
                            ret[i * w + j] = offfx + 5;
                        else
                            ret[i * w + j] = offfx + 4;
                    }
                    else if (fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1]
                        || rootflag && i == h - 2)
                    {
                        // Row i-1 differs but row i+1 matches. With both sides matching, the
                        // diagonals pick 25, 18, 23 or 14. With only j-1 matching, the result is
                        // 19 or 15; with only j+1, 22 or 13; with neither, 12.
                        if (fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1]
                            || rootflag && j == 1)
                        {
                            if (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                                || rootflag && j == w - 2)
                            {
                                if (fld_file[(i + 1) * w + (j - 1)][1] != fld_file[i * w + j][1]
                                    && !(rootflag && (i == h - 2 || j == 1)))
                                {
                                    if (fld_file[(i + 1) * w + (j + 1)][1] != fld_file[i * w + j][1]
                                        && !(rootflag && (i == h - 2 || j == w - 2)))
                                        ret[i * w + j] = offfx + 25;
                                    else
                                        ret[i * w + j] = offfx + 18;
                                }
                                else if (fld_file[(i + 1) * w + (j + 1)][1] != fld_file[i * w + j][1]
                                    && !(rootflag && (i == h - 2 || j == w - 2)))
                                    ret[i * w + j] = offfx + 23;
                                else
                                    ret[i * w + j] = offfx + 14;
                            }
                            else if (fld_file[(i + 1) * w + (j - 1)][1] != fld_file[i * w + j][1]
                                && !(rootflag && (i == h - 2 || j == 1)))
                                ret[i * w + j] = offfx + 19;
                            else
                                ret[i * w + j] = offfx + 15;
                        }
                        else if (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                            || rootflag && j == w - 2)
                        {
                            if (fld_file[(i + 1) * w + (j + 1)][1] != fld_file[i * w + j][1]
                                && !(rootflag && (i == h - 2 || j == w - 2)))
                                ret[i * w + j] = offfx + 22;
                            else
                                ret[i * w + j] = offfx + 13;
                        }
                        else
                            ret[i * w + j] = offfx + 12;
                    }
                    else if (fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1]
                        || rootflag && j == 1)
                    {
                        // Neither row matches, so the sides pick 2 for both, 3 for j-1 only, 1 for
                        // j+1 only and 0 for neither.
                        if (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                            || rootflag && j == w - 2)
                            ret[i * w + j] = offfx + 2;
                        else
                            ret[i * w + j] = offfx + 3;
                    }
                    else if (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                        || rootflag && j == w - 2)
                        ret[i * w + j] = offfx + 1;
                    else
                        ret[i * w + j] = offfx + 0;
                    break;
                case 1:
                    // First value 1 gets offfx+26 here, and two tests pick the tile for row i-1.
                    // The first test asks whether row i-2 repeats row i-1's second value with
                    // first value 0 (or the root cell is in row 2). The second asks whether the
                    // j-1 cell of row i-1 has the same second value and first value 0, 1 or 4.
                    // Both true gives 32, first only 36, second only 34 and neither 38.
                    ret[i * w + j] = offfx + 26;
                    if (fld_file[(i - 2) * w + j][1] == fld_file[(i - 1) * w + j][1]
                        && fld_file[(i - 2) * w + j][0] == 0
                        || rootflag && i == 2)
                    {
                        if (fld_file[(i - 1) * w + (j - 1)][1] == fld_file[(i - 1) * w + j][1]
                            && (fld_file[(i - 1) * w + (j - 1)][0] == 0
                             || fld_file[(i - 1) * w + (j - 1)][0] == 1
                             || fld_file[(i - 1) * w + (j - 1)][0] == 4))
                            ret[(i - 1) * w + j] = offfx + 32;
                        else
                            ret[(i - 1) * w + j] = offfx + 36;
                    }
                    else if (fld_file[(i - 1) * w + (j - 1)][1] == fld_file[(i - 1) * w + j][1]
                        && (fld_file[(i - 1) * w + (j - 1)][0] == 0
                         || fld_file[(i - 1) * w + (j - 1)][0] == 1
                         || fld_file[(i - 1) * w + (j - 1)][0] == 4))
                        ret[(i - 1) * w + j] = offfx + 34;
                    else
                        ret[(i - 1) * w + j] = offfx + 38;
                    break;
                case 2:
                    // First value 2 mirrors value 1 toward j+1, accepting first values 0, 2 or 5
                    // there. It gets 27 here, and row i-1 gets 33, 37, 35 or 39.
                    ret[i * w + j] = offfx + 27;
                    if (fld_file[(i - 2) * w + j][1] == fld_file[(i - 1) * w + j][1]
                        && fld_file[(i - 2) * w + j][0] == 0
                        || rootflag && i == 2)
                    {
                        if (fld_file[(i - 1) * w + (j + 1)][1] == fld_file[(i - 1) * w + j][1]
                            && (fld_file[(i - 1) * w + (j + 1)][0] == 0
                             || fld_file[(i - 1) * w + (j + 1)][0] == 2
                             || fld_file[(i - 1) * w + (j + 1)][0] == 5))
                            ret[(i - 1) * w + j] = offfx + 33;
                        else
                            ret[(i - 1) * w + j] = offfx + 37;
                    }
                    else if (fld_file[(i - 1) * w + (j + 1)][1] == fld_file[(i - 1) * w + j][1]
                        && (fld_file[(i - 1) * w + (j + 1)][0] == 0
                         || fld_file[(i - 1) * w + (j + 1)][0] == 2
                         || fld_file[(i - 1) * w + (j + 1)][0] == 5))
                        ret[(i - 1) * w + j] = offfx + 35;
                    else
                        ret[(i - 1) * w + j] = offfx + 39;
                    break;
                case 3:
                    // First value 3 uses the j-1 test of value 1, with 28 here and 40, 44, 42 or
                    // 46 in row i-1.
                    ret[i * w + j] = offfx + 28;
                    if (fld_file[(i - 2) * w + j][1] == fld_file[(i - 1) * w + j][1]
                        && fld_file[(i - 2) * w + j][0] == 0
                        || rootflag && i == 2)
                    {
                        if (fld_file[(i - 1) * w + (j - 1)][1] == fld_file[(i - 1) * w + j][1]
                            && (fld_file[(i - 1) * w + (j - 1)][0] == 0
                             || fld_file[(i - 1) * w + (j - 1)][0] == 1
                             || fld_file[(i - 1) * w + (j - 1)][0] == 4))
                            ret[(i - 1) * w + j] = offfx + 40;
                        else
                            ret[(i - 1) * w + j] = offfx + 44;
                    }
                    else if (fld_file[(i - 1) * w + (j - 1)][1] == fld_file[(i - 1) * w + j][1]
                        && (fld_file[(i - 1) * w + (j - 1)][0] == 0
                         || fld_file[(i - 1) * w + (j - 1)][0] == 1
                         || fld_file[(i - 1) * w + (j - 1)][0] == 4))
                        ret[(i - 1) * w + j] = offfx + 42;
                    else
                        ret[(i - 1) * w + j] = offfx + 46;
                    break;
                case 4:
                    // First values 4 and 5 set only this cell, to 29 and 30.
                    ret[i * w + j] = offfx + 29;
                    break;
                case 5:
                    ret[i * w + j] = offfx + 30;
                    break;
                case 6:
                    // First value 6 uses the j+1 test of value 2, with 31 here and 41, 45, 43 or
                    // 47 in row i-1.
                    ret[i * w + j] = offfx + 31;
                    if (fld_file[(i - 2) * w + j][1] == fld_file[(i - 1) * w + j][1]
                        && fld_file[(i - 2) * w + j][0] == 0
                        || rootflag && i == 2)
                    {
                        if (fld_file[(i - 1) * w + (j + 1)][1] == fld_file[(i - 1) * w + j][1]
                            && (fld_file[(i - 1) * w + (j + 1)][0] == 0
                             || fld_file[(i - 1) * w + (j + 1)][0] == 2
                             || fld_file[(i - 1) * w + (j + 1)][0] == 5))
                            ret[(i - 1) * w + j] = offfx + 41;
                        else
                            ret[(i - 1) * w + j] = offfx + 45;
                    }
                    else if (fld_file[(i - 1) * w + (j + 1)][1] == fld_file[(i - 1) * w + j][1]
                        && (fld_file[(i - 1) * w + (j + 1)][0] == 0
                         || fld_file[(i - 1) * w + (j + 1)][0] == 2
                         || fld_file[(i - 1) * w + (j + 1)][0] == 5))
                        ret[(i - 1) * w + j] = offfx + 43;
                    else
                        ret[(i - 1) * w + j] = offfx + 47;
                    break;
            }
        }
        else
        {
            // Second values other than 2 and 3. Here a neighbour joins if its second value is the
            // same or two lower, so a 4 cell joins a 2 and a 5 joins a 3, and its first value fits
            // the side.
            switch (fld_file[i * w + j][0])
            {
                case 0:
                    // Value 0: the j-1 side joins if the cell beside it has first value 0, 1 or 4,
                    // or the diagonal cell in row i+1 has 2 or 6. For the root it also joins when
                    // the cell is in column 1. The j+1 side mirrors this with 0, 2 or 5 beside, 1
                    // or 3 diagonally, or root column w-2. Both sides give 50, j-1 only 51, j+1
                    // only 49 and neither 48.
                    if ((fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1]
                      && (fld_file[i * w + (j - 1)][0] == 0 || fld_file[i * w + (j - 1)][0] == 1 || fld_file[i * w + (j - 1)][0] == 4)
                        || (fld_file[(i + 1) * w + (j - 1)][1] == fld_file[i * w + j][1]
                         && (fld_file[(i + 1) * w + (j - 1)][0] == 2 || fld_file[(i + 1) * w + (j - 1)][0] == 6)
                           || (fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1] - 2
                               && (fld_file[i * w + (j - 1)][0] == 0 || fld_file[i * w + (j - 1)][0] == 1 || fld_file[i * w + (j - 1)][0] == 4)
                                   || (fld_file[(i + 1) * w + (j - 1)][1] == fld_file[i * w + j][1] - 2
                                       && (fld_file[(i + 1) * w + (j - 1)][0] == 2 || fld_file[(i + 1) * w + (j - 1)][0] == 6)
                                   || rootflag && j == 1)))))
                    {
                        if ((fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                          && (fld_file[i * w + (j + 1)][0] == 0 || fld_file[i * w + (j + 1)][0] == 2 || fld_file[i * w + (j + 1)][0] == 5)
                            || (fld_file[(i + 1) * w + (j + 1)][1] == fld_file[i * w + j][1]
                             && (fld_file[(i + 1) * w + (j + 1)][0] == 1 || fld_file[(i + 1) * w + (j + 1)][0] == 3)
                               || (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1] - 2
                                   && (fld_file[i * w + (j + 1)][0] == 0 || fld_file[i * w + (j + 1)][0] == 2 || fld_file[i * w + (j + 1)][0] == 5)
                                       || (fld_file[(i + 1) * w + (j + 1)][1] == fld_file[i * w + j][1] - 2
                                           && (fld_file[(i + 1) * w + (j + 1)][0] == 1 || fld_file[(i + 1) * w + (j + 1)][0] == 3)
                                       || rootflag && j == w - 2)))))
                            ret[i * w + j] = offfx + 50;
                        else
                            ret[i * w + j] = offfx + 51;
                    }
                    else
                        if ((fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                          && (fld_file[i * w + (j + 1)][0] == 0 || fld_file[i * w + (j + 1)][0] == 2 || fld_file[i * w + (j + 1)][0] == 5)
                            || (fld_file[(i + 1) * w + (j + 1)][1] == fld_file[i * w + j][1]
                             && (fld_file[(i + 1) * w + (j + 1)][0] == 1 || fld_file[(i + 1) * w + (j + 1)][0] == 3)
                               || (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1] - 2
                                   && (fld_file[i * w + (j + 1)][0] == 0 || fld_file[i * w + (j + 1)][0] == 2 || fld_file[i * w + (j + 1)][0] == 5)
                                       || (fld_file[(i + 1) * w + (j + 1)][1] == fld_file[i * w + j][1] - 2
                                           && (fld_file[(i + 1) * w + (j + 1)][0] == 1 || fld_file[(i + 1) * w + (j + 1)][0] == 3)
                                   || rootflag && j == w - 2)))))
                        ret[i * w + j] = offfx + 49;
                    else
                    ret[i * w + j] = offfx + 48;

                    break;
                case 1:
                    // Value 1 gets 52 here. The cell in row i-1 gets 58 if the j-1 column joins,
                    // either through row i-1 with first value 0, 1 or 4 or through row i with 2 or
                    // 6; otherwise it gets 60.
                    ret[i * w + j] = offfx + 52;
                    if ((fld_file[(i - 1) * w + (j - 1)][1] == fld_file[i * w + j][1]
                      && (fld_file[(i - 1) * w + (j - 1)][0] == 0 || fld_file[(i - 1) * w + (j - 1)][0] == 1 || fld_file[(i - 1) * w + (j - 1)][0] == 4)
                        || (fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1]
                         && (fld_file[i * w + (j - 1)][0] == 2 || fld_file[i * w + (j - 1)][0] == 6)
                           || (fld_file[(i - 1) * w + (j - 1)][1] == fld_file[i * w + j][1] - 2
                               && (fld_file[(i - 1) * w + (j - 1)][0] == 0 || fld_file[(i - 1) * w + (j - 1)][0] == 1 || fld_file[(i - 1) * w + (j - 1)][0] == 4)
                                   || (fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1] - 2
                                       && (fld_file[i * w + (j - 1)][0] == 2 || fld_file[i * w + (j - 1)][0] == 6))))))
                        ret[(i - 1) * w + j] = offfx + 58;
                    else
                        ret[(i - 1) * w + j] = offfx + 60;
                    break;
                case 2:
                    // Value 2 mirrors value 1 toward j+1: 53 here, and 59 or 61 in row i-1.
                    ret[i * w + j] = offfx + 53;
                    if ((fld_file[(i - 1) * w + (j + 1)][1] == fld_file[i * w + j][1]
                      && (fld_file[(i - 1) * w + (j + 1)][0] == 0 || fld_file[(i - 1) * w + (j + 1)][0] == 2 || fld_file[(i - 1) * w + (j + 1)][0] == 5)
                        || (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                         && (fld_file[i * w + (j + 1)][0] == 1 || fld_file[i * w + (j + 1)][0] == 3)
                           || (fld_file[(i - 1) * w + (j + 1)][1] == fld_file[i * w + j][1] - 2
                               && (fld_file[(i - 1) * w + (j + 1)][0] == 0 || fld_file[(i - 1) * w + (j + 1)][0] == 2 || fld_file[(i - 1) * w + (j + 1)][0] == 5)
                                   || (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1] - 2
                                       && (fld_file[i * w + (j + 1)][0] == 1 || fld_file[i * w + (j + 1)][0] == 3))))))
                        ret[(i - 1) * w + j] = offfx + 59;
                    else
                        ret[(i - 1) * w + j] = offfx + 61;
                    break;
                case 3:
                    // Value 3 reuses the value-1 test (54 here, 62 or 64 in row i-1), and value 6
                    // reuses the value-2 test (57 here, 63 or 65).
                    ret[i * w + j] = offfx + 54;
                    if ((fld_file[(i - 1) * w + (j - 1)][1] == fld_file[i * w + j][1]
                      && (fld_file[(i - 1) * w + (j - 1)][0] == 0 || fld_file[(i - 1) * w + (j - 1)][0] == 1 || fld_file[(i - 1) * w + (j - 1)][0] == 4)
                        || (fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1]
                         && (fld_file[i * w + (j - 1)][0] == 2 || fld_file[i * w + (j - 1)][0] == 6)
                           || (fld_file[(i - 1) * w + (j - 1)][1] == fld_file[i * w + j][1] - 2
                               && (fld_file[(i - 1) * w + (j - 1)][0] == 0 || fld_file[(i - 1) * w + (j - 1)][0] == 1 || fld_file[(i - 1) * w + (j - 1)][0] == 4)
                                   || (fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1] - 2
                                       && (fld_file[i * w + (j - 1)][0] == 2 || fld_file[i * w + (j - 1)][0] == 6))))))
                        ret[(i - 1) * w + j] = offfx + 62;
                    else
                        ret[(i - 1) * w + j] = offfx + 64;
                    break;
                case 4:
                    // Values 4 and 5 set only this cell, to 55 and 56.
                    ret[i * w + j] = offfx + 55;
                    break;
                case 5:
                    ret[i * w + j] = offfx + 56;
                    break;
                case 6:
                    ret[i * w + j] = offfx + 57;
                    if ((fld_file[(i - 1) * w + (j + 1)][1] == fld_file[i * w + j][1]
                      && (fld_file[(i - 1) * w + (j + 1)][0] == 0 || fld_file[(i - 1) * w + (j + 1)][0] == 2 || fld_file[(i - 1) * w + (j + 1)][0] == 5)
                        || (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1]
                         && (fld_file[i * w + (j + 1)][0] == 1 || fld_file[i * w + (j + 1)][0] == 3)
                           || (fld_file[(i - 1) * w + (j + 1)][1] == fld_file[i * w + j][1] - 2
                               && (fld_file[(i - 1) * w + (j + 1)][0] == 0 || fld_file[(i - 1) * w + (j + 1)][0] == 2 || fld_file[(i - 1) * w + (j + 1)][0] == 5)
                                   || (fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1] - 2
                                       && (fld_file[i * w + (j + 1)][0] == 1 || fld_file[i * w + (j + 1)][0] == 3))))))
                        ret[(i - 1) * w + j] = offfx + 63;
                    else
                        ret[(i - 1) * w + j] = offfx + 65;
                    break;
            }
        }
    }

    //木葉
    private void EditTreeLeaf(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        // Shapes a cell from all four neighbours, comparing both values. With row i-1 matching and
        // row i+1 also matching, the sides give +5 for both, +6 for j-1 only, +4 for j+1 only and
        // +3 for neither. With row i+1 differing, they give +1, +2 and +0, and a cell with no
        // matching side gets tile 0 rather than an offset. With base 51, a cell surrounded by
        // matches gets 56.
        if ((fld_file[(i - 1) * w + j][0] == fld_file[i * w + j][0]
               && fld_file[(i - 1) * w + j][1] == fld_file[i * w + j][1])   //上
            || rootflag && i == 1)
        {
            if ((fld_file[(i + 1) * w + j][0] == fld_file[i * w + j][0]
                   && fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1])    //下
               || rootflag && i == h - 2)
            {
                if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
                       && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])    //左
                   || rootflag && j == 1)
                {
                    if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                    {
                        ret[i * w + j] = offfx + 5;
                    }
                    else
                    {
                        ret[i * w + j] = offfx + 6;
                    }
                }
                else
                {
                    if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                    {
                        ret[i * w + j] = offfx + 4;
                    }
                    else
                    {
                        ret[i * w + j] = offfx + 3;
                    }
                }
            }
            else if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
                       && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])    //左
                   || rootflag && j == 1)
            {
                if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                {
                    ret[i * w + j] = offfx + 1;
                }
                else
                {
                    ret[i * w + j] = offfx + 2;
                }
            }
            else if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
            {
                ret[i * w + j] = offfx;
            }
            else
                ret[i * w + j] = 0;
        }
        else
        {
            // Row i-1 differs, so only cells whose row i+1 matches get a tile. Both sides give +8,
            // or +10 when the row i-1 cell is the pair [1,1]. j-1 only gives +9 and j+1 only gives
            // +7. Every other case writes 0.
            if ((fld_file[(i + 1) * w + j][0] == fld_file[i * w + j][0]
                   && fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1])    //下
               || rootflag && i == h - 2)
            {
                if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
                       && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])    //左
                   || rootflag && j == 1)
                {
                    if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                    {
                        if(fld_file[(i - 1) * w + j][0] == 1
                            && fld_file[(i - 1) * w + j][1] == 1)
                        {
                            ret[i * w + j] = offfx + 10;
                        }
                        else
                        {
                            ret[i * w + j] = offfx + 8;
                        }
                    }
                    else
                    {
                        ret[i * w + j] = offfx + 9;
                    }
                }
                else
                {
                    if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                    {
                        ret[i * w + j] = offfx + 7;
                    }
                    else
                    {
                        ret[i * w + j] = 0;
                    }
                }
            }
            else
            {
                ret[i * w + j] = 0;
            }
        }
    }

    //ブロック
    private void EditMoveBlock(int offfx, bool rootflag, int j, int i, int w, int h, List<int[]> fld_file, ref List<int> ret)
    {
        // Sixteen-way choice from the four neighbours, comparing both values, where the root
        // border counts as matching at rows 1 and h-2 and columns 1 and w-2. The offset is a row
        // group plus a side part. The group is 0 with no matching row, 4 with only row i-1, 8 with
        // both rows and 12 with only row i+1. The side part is 0 for none, 1 for j+1 only, 2 for
        // both and 3 for j-1 only. Example: both rows plus j-1 give 8 + 3 = 11.
        if ((fld_file[(i - 1) * w + j][0] == fld_file[i * w + j][0]
               && fld_file[(i - 1) * w + j][1] == fld_file[i * w + j][1])   //上
            || rootflag && i == 1)
        {
            if ((fld_file[(i + 1) * w + j][0] == fld_file[i * w + j][0]
                   && fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1])    //下
               || rootflag && i == h - 2)
            {
                if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
                       && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])    //左
                   || rootflag && j == 1)
                {
                    if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                    {
                        ret[i * w + j] = offfx + 10;
                    }
                    else
                    {
                        ret[i * w + j] = offfx + 11;
                    }
                }
                else
                {
                    if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                    {
                        ret[i * w + j] = offfx + 9;
                    }
                    else
                    {
                        ret[i * w + j] = offfx + 8;
                    }
                }
            }
            else if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
                       && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])    //左
                   || rootflag && j == 1)
            {
                if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                {
                    ret[i * w + j] = offfx + 6;
                }
                else
                {
                    ret[i * w + j] = offfx + 7;
                }
            }
            else if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
            {
                ret[i * w + j] = offfx + 5;
            }
            else
            {
                ret[i * w + j] = offfx + 4;
            }
        }
        else
        {
            if ((fld_file[(i + 1) * w + j][0] == fld_file[i * w + j][0]
                   && fld_file[(i + 1) * w + j][1] == fld_file[i * w + j][1])    //下
               || rootflag && i == h - 2)
            {
                if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
                       && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])    //左
                   || rootflag && j == 1)
                {
                    if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                    {
                        ret[i * w + j] = offfx + 14;
                    }
                    else
                    {
                        ret[i * w + j] = offfx + 15;
                    }
                }
                else
                {
                    if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                    {
                        ret[i * w + j] = offfx + 13;
                    }
                    else
                    {
                        ret[i * w + j] = offfx + 12;
                    }
                }
            }
            else
            {
                if ((fld_file[i * w + (j - 1)][0] == fld_file[i * w + j][0]
                       && fld_file[i * w + (j - 1)][1] == fld_file[i * w + j][1])    //左
                   || rootflag && j == 1)
                {
                    if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                    {
                        ret[i * w + j] = offfx + 2;
                    }
                    else
                    {
                        ret[i * w + j] = offfx + 3;
                    }
                }
                else
                {
                    if ((fld_file[i * w + (j + 1)][0] == fld_file[i * w + j][0]
                        && fld_file[i * w + (j + 1)][1] == fld_file[i * w + j][1])   //右
                       || rootflag && j == w - 2)
                    {
                        ret[i * w + j] = offfx + 1;
                    }
                    else
                    {
                        ret[i * w + j] = offfx + 0;
                    }
                }
            }
        }
    }
}

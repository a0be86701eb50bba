/*
 * Spawns enemies, effects and player shots from prefabs and gives each its sprite frames. The
 * prefab and sprite tables are static lists, loaded once and indexed by the enemy-number enum.
 * Awake fills both tables up to 200 entries. Field controllers queue spawn requests in two
 * parallel static lists; Update spawns them all, then asks the field to respawn enemies unless the
 * pause or talk flag is set. Every spawned object becomes a child of this object, so counting,
 * clearing and nearest-target search all walk this object's children.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game_EnemyBorn : MonoBehaviour
{
    /// <summary>
    /// Index 0 holds the My_1P controller and index 1 the My_2P controller, both found in Awake.
    /// </summary>
    Game_MyCtrl[] myMC = new Game_MyCtrl[2];

    Game_FieldBorn flpFB;

    SoundManager soundM;

    //擬似的なパブリック変数
    //キャラチップ参照
    public static List<Sprite[]> b_Chr = new List<Sprite[]>(200);
    //プレハブ参照
    public static List<GameObject> b_Pre = new List<GameObject>(200);

    /// <summary>
    /// Parallel queues: entry i of ebornoblist and entry i of ebornidlist together describe one
    /// pending spawn. Update reads both at the same index and clears both, so they must always be
    /// appended together.
    /// </summary>
    public static List<Game_FieldCtrl> ebornoblist = new List<Game_FieldCtrl>(32);
    public static List<int> ebornidlist = new List<int>(32);

    //プレイヤーの弾スクリプト参照用
    public static int[] plshotcnt = new int[2];

    void Awake()
    {
        // Awake needs ScrollParent with FieldParent, My_1P and My_2P children in the scene; a
        // missing one makes the chained GetComponent call throw.
        flpFB = GameObject.Find("ScrollParent").transform.Find("FieldParent").
            GetComponent<Game_FieldBorn>();

        myMC[0] = GameObject.Find("ScrollParent").transform.Find("My_1P").
            GetComponent<Game_MyCtrl>();
        myMC[1] = GameObject.Find("ScrollParent").transform.Find("My_2P").
            GetComponent<Game_MyCtrl>();

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        //擬似的なスタートメソッド
        if(b_Chr.Count < 200)
        {
            // Every sprite in the folder is loaded once here; each enemy's frames are then picked
            // out of this array by exact name.
            Sprite[] chrs = Resources.LoadAll<Sprite>("Images/gchara/");
            int e;
            // Loading resumes from the current count and stops at 200. Because the lists are
            // static, later instances find them full and skip loading.
            for(e = b_Chr.Count; e < 200; e++)
            {
                Enum.EnemyNums EN = (Enum.EnemyNums)e;
                Sprite[] _b_Chr;
                int e2;
                switch (EN)
                {
                    // Vine sprites are named "en", the three-digit padded number, "_a_" and a
                    // frame index. Those frames come first, then the "_b_" frames are appended
                    // after them in the same array.
                    case Enum.EnemyNums.Vine:
                    case Enum.EnemyNums.Bo_Vines:
                        _b_Chr = new Sprite[0];
                        e2 = 0;
                        while(true)
                        {
                            // The array grows one slot per pass, and the found sprite goes into
                            // the new last slot. The grown array is kept only when a sprite was
                            // found, so the result holds frames 0 up to the first missing index.
                            // It is empty if frame 0 is missing.
                            Sprite[] _sp = new Sprite[_b_Chr.Length + 1];
                            Array.Copy(_b_Chr, _sp, _b_Chr.Length);
                            _sp[_b_Chr.Length] = Array.Find(chrs,
                                _sprite => _sprite.name.Equals("en" + e.ToString("D3") + "_a_" + e2));

                            if (_sp[_b_Chr.Length] == null)
                                break;

                            _b_Chr = _sp;
                            e2++;
                        }

                        e2 = 0;
                        while (true)
                        {
                            Sprite[] _sp = new Sprite[_b_Chr.Length + 1];
                            Array.Copy(_b_Chr, _sp, _b_Chr.Length);
                            _sp[_b_Chr.Length] = Array.Find(chrs,
                                _sprite => _sprite.name.Equals("en" + e.ToString("D3") + "_b_" + e2));

                            if (_sp[_b_Chr.Length] == null)
                                break;

                            _b_Chr = _sp;
                            e2++;
                        }
                        break;

                    case Enum.EnemyNums.Pe_SpreadShot:
                    case Enum.EnemyNums.Ee_RayShot:
                        // These cases reuse another entry's array by reference instead of loading
                        // frames. That entry must already be in b_Chr, so the referenced enum
                        // value has to be smaller than the current one.
                        _b_Chr = b_Chr[(int)Enum.EnemyNums.Pe_RayShot];
                        break;

                    case Enum.EnemyNums.Pe_WheelYoyo:
                    case Enum.EnemyNums.Pe_LockonYoyo:
                        _b_Chr = b_Chr[(int)Enum.EnemyNums.Pe_Yoyo];
                        break;

                    case Enum.EnemyNums.Pe_DashSlash:
                    case Enum.EnemyNums.Ee_Sword:
                        _b_Chr = b_Chr[(int)Enum.EnemyNums.Pe_Sword];
                        break;

                    case Enum.EnemyNums.Ee_FlameDrop:
                    case Enum.EnemyNums.Ee_FlameDropC:
                        _b_Chr = b_Chr[(int)Enum.EnemyNums.Pe_MultiMolotovC];
                        break;

                    case Enum.EnemyNums.Ee_GrenadeC:
                        _b_Chr = b_Chr[(int)Enum.EnemyNums.Pe_GrenadeC];
                        break;

                    case Enum.EnemyNums.Ee_BurnerE:
                        // Builds nine frames from the first three frames of three other entries,
                        // so each of those entries must hold at least three sprites.
                        _b_Chr = new Sprite[]
                        {
                            b_Chr[(int)Enum.EnemyNums.Pe_MultiMolotovC][0],
                            b_Chr[(int)Enum.EnemyNums.Pe_MultiMolotovC][1],
                            b_Chr[(int)Enum.EnemyNums.Pe_MultiMolotovC][2],
                            b_Chr[(int)Enum.EnemyNums.Ee_SparkClash][0],
                            b_Chr[(int)Enum.EnemyNums.Ee_SparkClash][1],
                            b_Chr[(int)Enum.EnemyNums.Ee_SparkClash][2],
                            b_Chr[(int)Enum.EnemyNums.Ee_IceCracker][0],
                            b_Chr[(int)Enum.EnemyNums.Ee_IceCracker][1],
                            b_Chr[(int)Enum.EnemyNums.Ee_IceCracker][2]
                        };
                        break;

                    case Enum.EnemyNums.Ee_KnifeFP:
                    case Enum.EnemyNums.Ee_KnifeFD:
                        _b_Chr = b_Chr[(int)Enum.EnemyNums.Ee_KnifeS];
                        break;

                    case Enum.EnemyNums.Ee_Grenade:
                    case Enum.EnemyNums.Ee_LargeGrenade:
                        _b_Chr = b_Chr[(int)Enum.EnemyNums.Pe_Grenade];
                        break;

                    case Enum.EnemyNums.Ee_CycloneWave:
                        _b_Chr = b_Chr[(int)Enum.EnemyNums.Pe_CycloneWave];
                        break;

                    case Enum.EnemyNums.Ee_VineWipe:
                        _b_Chr = b_Chr[(int)Enum.EnemyNums.Vine];
                        break;

                    case Enum.EnemyNums.Ef_ShineF:
                    case Enum.EnemyNums.Ef_ShineIC:
                    case Enum.EnemyNums.Ef_ShineOC:
                        _b_Chr = b_Chr[(int)Enum.EnemyNums.Ef_ShineS];
                        break;

                    // Every other number loads frames named "en###_" plus a frame index, stopping
                    // at the first gap. For 12 this looks for en012_0, en012_1 and so on.
                    default:
                        _b_Chr = new Sprite[0];
                        e2 = 0;
                        while (true)
                        {
                            Sprite[] _sp = new Sprite[_b_Chr.Length + 1];
                            Array.Copy(_b_Chr, _sp, _b_Chr.Length);
                            _sp[_b_Chr.Length] = Array.Find(chrs,
                                _sprite => _sprite.name.Equals("en" + e.ToString("D3") + "_" + e2));

                            if (_sp[_b_Chr.Length] == null)
                                break;

                            _b_Chr = _sp;
                            e2++;
                        }
                        break;
                }
                // Exactly one entry is added for each e, which keeps the index of b_Chr equal to
                // the enum value.
                b_Chr.Add(_b_Chr);
            }
        }
        if(b_Pre.Count < 200)
        {
            int e;
            for (e = b_Pre.Count; e < 200; e++)
            {
                try
                {
                    // A missing prefab still adds an entry (null), as does the catch. This keeps
                    // b_Pre aligned with the enum, and EnemyBorn treats null as "cannot place".
                    b_Pre.Add(Resources.Load("Prefabs/enemy/En_" + e.ToString("D3")) as GameObject);
                }
                catch(Exception)
                {
                    b_Pre.Add(null);
                }
            }
        }
    }

    void Update()
    {
        for(int i = 0; i < ebornoblist.Count; i++)
        {
            // The tile coordinates become a position at the centre of a 16-unit tile, plus the
            // field's offset. For example, tile X 3 with field X 100 gives 3*16+8+100 = 156. The
            // six action values are passed on as settei.
            EnemyBorn(ebornoblist[i].GetEnemyID(ebornidlist[i]), ebornoblist[i], ebornidlist[i],
                (Enum.EnemyNums)ebornoblist[i].GetEnemyNum(ebornidlist[i]), ebornoblist[i].gameObject,
                ebornoblist[i].GetEnemyX(ebornidlist[i]) * 16f + 8f + ebornoblist[i].GetPosX(),
                ebornoblist[i].GetEnemyY(ebornidlist[i]) * 16f + 8f + ebornoblist[i].GetPosY(),
                new GameObject[] {null, null}, new float[] 
                {
                    ebornoblist[i].GetEnemyAction0(ebornidlist[i]),
                    ebornoblist[i].GetEnemyAction1(ebornidlist[i]),
                    ebornoblist[i].GetEnemyAction2(ebornidlist[i]),
                    ebornoblist[i].GetEnemyAction3(ebornidlist[i]),
                    ebornoblist[i].GetEnemyAction4(ebornidlist[i]),
                    ebornoblist[i].GetEnemyAction5(ebornidlist[i])
                }
            );
        }
        // The queues are emptied after the loop, so each request spawns only once.
        ebornoblist.Clear();
        ebornidlist.Clear();

        if (!Game_WarpJudge.pauseflag && !Game_WarpJudge.talkflag)
        {
            // Respawning is held off while the game is paused or in a conversation.
            flpFB.EnemyReborn();
        }
    }

    //敵を作る(仮置き)
    public GameObject EnemyBorn(int id, Game_FieldCtrl _eb_field, int eb_id, Enum.EnemyNums num, GameObject layer, float x, float y, GameObject[] parent, float[] settei)
    {
        //配置出来ない場合は戻す
        if (b_Pre[(int)num] == null)
            return null;
        // The prefab must carry Game_EnemyCtrl; the new object receives the sprite array stored
        // for the same enum index.
        GameObject chr = Instantiate(b_Pre[(int)num]) as GameObject;
        chr.transform.parent = this.transform;
        chr.GetComponent<Game_EnemyCtrl>().
            EnemyBorn(id, _eb_field, eb_id, num, layer, x, y, parent, settei, b_Chr[(int)num]);
        return chr;
    }

    //現在フィールド上にいるゲスト登場前から居る敵を数える
    public int CountZako()
    {
        // Counts only children that have Game_EnemyCtrl, are not flagged as from the old area, and
        // whose number is at or below MutelScope_Blue in enum order.
        int count = 0;
        for (int index = 0; index < transform.childCount; index++)
        {
            Game_EnemyCtrl EnempCt = transform.GetChild(index).GetComponent<Game_EnemyCtrl>
                ();
            if (EnempCt != null &&
                EnempCt.GetOldAreaFlag() != true
                )
            {
                Enum.EnemyNums EN = EnempCt.GetNum();
                if (EN <= Enum.EnemyNums.MutelScope_Blue) //独立型の害敵なら
                {
                    count++;
                }                  
            }
        }
        return count;
    }


    //敵のしぶきを作る
    public void SplashBorn(GameObject layer, float x, float y)
    {
        // Spawns eight splashes, four on each side at offsets 4, 12, 20 and 28. In settei, slot 3
        // is i/2 in integer division (0, 0, 1, 1) and slot 4 is 0, 4, 8, 12.
        for (int i = 0; i < 4; i++)
        {
            EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Splash, layer, x + (i * 8 + 4),
                y, new GameObject[] { null, null }, new float[] { 0, 0, 0,
                    Mathf.FloorToInt(i / 2), i * 4 });

            EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Splash, layer, x - (i * 8 + 4),
                y, new GameObject[] { null, null }, new float[] { 0, 0, 0,
                    Mathf.FloorToInt(i / 2), i * 4 });
        }
    }

    /// <summary>
    /// Same pattern, but placed at the lake surface height on the field root, with the first three
    /// settei values set to 1, the lake value and 1.
    /// </summary>
    public void SplashBorn(float x)
    {
        for (int i = 0; i < 4; i++)
        {
            EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Splash, flpFB.GetRoot().gameObject,
                x + (i * 8 + 4),
                Game_FieldScrl.lakeh, new GameObject[] { null, null },
                new float[] { 1, (int)Game_StageInit.laken, 1,
                    Mathf.FloorToInt(i / 2), i * 4 });

            EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Splash, flpFB.GetRoot().gameObject,
                x - (i * 8 + 4),
                Game_FieldScrl.lakeh, new GameObject[] { null, null },
                new float[] { 1, (int)Game_StageInit.laken, 1,
                    Mathf.FloorToInt(i / 2), i * 4 });
        }
    }

    //フィールド上にいる敵を削除
    public void DestroyEnemys()
    {
        // Destroy takes effect at the end of the frame, so childCount and the indexes stay valid
        // during this loop. The old-area flag makes CountZako and SearchTarget skip these objects
        // for the rest of the frame. Every child is expected to have Game_EnemyCtrl.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<Game_EnemyCtrl>().SetOldAreaFlag(true);
            Destroy(transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < 2; i++)
        {
            // The shot counters for both players return to zero along with the enemies.
            plshotcnt[i] = 0;
        }
    }

    public void HomingShotLockOn(GameObject layer,
        float shotx, float shoty, int atid, int hoko)
    {
        // Always spawns three lock-on yoyos, passing each one its slot number i. A slot with no
        // target found gets a null first parent.
        Game_EnemyCtrl[] EnemyCts = SearchTarget(shotx, shoty);

        for (int i = 0; i < 3; i++)
        {
            if (EnemyCts[i] != null)
            {
                EnemyBorn(-1, null, -1, Enum.EnemyNums.Pe_LockonYoyo,
                    layer, shotx, shoty,
                    new GameObject[] { EnemyCts[i].gameObject, null },
                    new float[] { atid, hoko, i });
            }
            else
            {
                EnemyBorn(-1, null, -1, Enum.EnemyNums.Pe_LockonYoyo,
                    layer, shotx, shoty, new GameObject[] { null, null },
                    new float[] { atid, hoko, i });
            }
        }
    }

    //敵を検索する
    public Game_EnemyCtrl[] SearchTarget(float startx, float starty)
    {
        // Keeps the three nearest valid enemies, sorted from nearest to farthest. Each slot starts
        // at distance 1023, so enemies 1023 or more away are never picked, and unfilled slots stay
        // null.
        Game_EnemyCtrl[] Targets = new Game_EnemyCtrl[3];
        //自分に一番近い敵を優先する
        float gyo = 1023;
        float[] gyogyo = { 1023, 1023, 1023 };

        for (int i = 0; i < transform.childCount; i++)
        {
            Game_EnemyCtrl EnempCt = transform.GetChild(i).GetComponent<Game_EnemyCtrl>();
            if (EnempCt != null &&
                EnempCt.GetOldAreaFlag() != true
                && EnempCt.GetAttackHitType() == Enum.AttackHits.Damage &&
                !EnempCt.GetDie())
            {
                // Straight-line distance from the start point to the enemy.
                gyo = Mathf.Sqrt(Mathf.Pow(EnempCt.GetPosX() - startx, 2) +
                        Mathf.Pow(EnempCt.GetPosY() - starty, 2));

                // A closer enemy is inserted and the farther ones shift down a slot. For distances
                // 50, then 20, then 35, the slots become [50], then [20, 50], then [20, 35, 50].
                if (gyogyo[0] > gyo)
                {
                    gyogyo[2] = gyogyo[1];
                    Targets[2] = Targets[1];
                    gyogyo[1] = gyogyo[0];
                    Targets[1] = Targets[0];
                    gyogyo[0] = gyo;
                    Targets[0] = EnempCt;
                }
                else
                    if (gyogyo[1] > gyo)
                {
                    gyogyo[2] = gyogyo[1];
                    Targets[2] = Targets[1];
                    gyogyo[1] = gyo;
                    Targets[1] = EnempCt;
                }
                else
                    if (gyogyo[2] > gyo)
                {
                    gyogyo[2] = gyo;
                    Targets[2] = EnempCt;
                }
            }
        }
        return Targets;
    }

}

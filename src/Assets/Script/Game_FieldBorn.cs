/*
 * Creates field objects from a shared prefab as children of this object, remembers the one built
 * with id 0 as the root, and scans the live children to queue enemies that lie inside a given
 * window. Awake loads the prefab once, so it must run before FieldBorn. Each frame Update advances
 * shared animation counters. The other methods walk the same child list: they count down enemy
 * reborn values, mark and destroy every field, or pack the live fields into an array indexed by
 * field ID.
 */
using System.Collections.Generic;
using UnityEngine;
using Enum;
using UnityEngine.UI;

public class Game_FieldBorn : MonoBehaviour
{
    /// <summary>
    /// Static and shared by all instances; Update cycles index 0 through 0–59, index 1 through 0–7
    /// and index 2 through 0–3, and does not advance index 3.
    /// </summary>
    public static int[] antime = new int[4];
	//----Myオブジェクト----
	private Game_MyCtrl[] myMC = new Game_MyCtrl[2];
	//----FieldPrefab読込用----
	public static GameObject b_Pre;
	/// <summary>
	/// Set only when FieldBorn builds a field with id 0, so GetRoot, GetRootW and GetRootH need
	/// such a call first; a later id-0 field replaces it.
	/// </summary>
	private Game_FieldCtrl rootFC;
	private Game_EnemyBorn enpEB;
	//----音声ファイル----
	private SoundManager soundM;


	void Awake()
	{
		// Objects are resolved by hierarchy name, so if ScrollParent or the named child is
		// missing, Awake throws here.
		myMC[0] = GameObject.Find("ScrollParent").transform.Find("My_1P").GetComponent<Game_MyCtrl>();
		myMC[1] = GameObject.Find("ScrollParent").transform.Find("My_2P").GetComponent<Game_MyCtrl>();
		enpEB = GameObject.Find("ScrollParent").transform.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		//----Prefabを読み込み----
		if(b_Pre == null)
			b_Pre = Resources.Load("Prefabs/Field") as GameObject;
	}

	void Update()
	{
		//----着火判定用アニメーション変数----
		antime[0] = (antime[0]+1) % 60;
		// Wraps with modulo, so 7 becomes 0 on the next frame.
		antime[1] = (antime[1]+1) % 8;
		antime[2] = (antime[2]+1) % 4;
	}

    // FBB.
    public GameObject FieldBorn(int id, int w, int h, List<int> fld, List<int> fldhit, float x, float y, int orderlayer, int mltimestart, List<int[]> en,
                        FieldGoWaits loopgw, FieldStraightRails loopsr, int mlcnt, float cvx, float cvy, List<float[]> loopvec, List<int[]> loopcchip)
	{
		//----新たにFieldを生成----
		GameObject b = Instantiate(b_Pre) as GameObject;
        // Parenting puts the new field in the child list that EnemyBorn, EnemyReborn,
        // DestroyFields and GetFieldArray scan.
        b.transform.parent = gameObject.transform;
        b.GetComponent<Game_FieldCtrl>().FieldBorn(id,w,h,fld,fldhit,x,y,orderlayer,mltimestart,en,loopgw,loopsr,mlcnt,cvx,cvy,loopvec,loopcchip);
        
		if(id == 0)
			rootFC = b.GetComponent<Game_FieldCtrl>();
        return b;
	}

    // EB.
    public void EnemyBorn(float _startx,float _endx,float _starty,float _endy)
    {
        for(int i=0;i<gameObject.transform.childCount;i++)
        {
            Game_FieldCtrl fgfc = gameObject.transform.GetChild(i).GetComponent<Game_FieldCtrl>();
            //----フィールドが生きていたら----
            if(!fgfc.GetOldAreaFlag())
            {
                // Snaps each bound to a 1/16 grid, e.g. 3.03 → 48.48 → 48 → 3.0, then widens the
                // window toward the field's vector, so a negative X vector lowers startx and a
                // positive one raises endx.
                float startx = Mathf.Round(_startx*16)/16, endx = Mathf.Round(_endx*16)/16, starty = Mathf.Round(_starty*16)/16, endy = Mathf.Round(_endy*16)/16;
                if(fgfc.GetVecX() < 0)
                    startx += fgfc.GetVecX();
                else
                    endx += fgfc.GetVecX();
                if(fgfc.GetVecY() < 0)
                    starty += fgfc.GetVecY();
                else
                    endy += fgfc.GetVecY();
                // The empty-statement branches skip enemy 31 with action 6 while either
                // medal-stage flag is set, and enemies 50–62 while the boss flag is set.
                for(int j=0;j<fgfc.GetEnemyCount();j++)
                {
                    //----テイタニアが必要ならば、テイタニア呼び出し不許可----
                    if(fgfc.GetEnemyNum(j) == 31 && fgfc.GetEnemyAction0(j) == 6 && (Game_WarpJudge.medalstageflag[0] || Game_WarpJudge.medalstageflag[1]));
                    else if(50 <= fgfc.GetEnemyNum(j) && fgfc.GetEnemyNum(j) <= 62 && Game_WarpJudge.bossflag);//----BOSS処理中はBOSSを呼び出し不許可----
                    else
                    {
                        //----全硬直中以外で----
                        if(!fgfc.GetEnemyFlag(j) && fgfc.GetEnemyReborn(j) <= 0)
                        {
                        	//----画面内ならば----
                        	if(starty <= (fgfc.GetEnemyY(j)+1)*16+fgfc.GetPosY() && (fgfc.GetEnemyY(j)+1)*16+fgfc.GetPosY() <= endy)
                        	{
                        		//----雑魚を呼び出すための条件に合致しているとき----
                        		if(startx <= (fgfc.GetEnemyX(j)+1)*16+fgfc.GetPosX() && (fgfc.GetEnemyX(j)+1)*16+fgfc.GetPosX() <= endx)
                        		{
                        			// An enemy's position is (tile+1)*16 plus the field position;
                        			// tile 2 on a field at X 100 gives 148, which must lie within
                        			// both bounds. Setting the flag before queuing stops the next
                        			// call from queuing the same enemy again.
                        			fgfc.SetEnemyFlag(j,true);
                        			Game_EnemyBorn.ebornoblist.Add(fgfc);
                        			Game_EnemyBorn.ebornidlist.Add(j);
                        		}
                        	}
                        }
                    }
                }
            }
        }
    }

    // フィールドを全て破棄する
    public void DestroyFields()
    {
        for(int i=0;i<gameObject.transform.childCount;i++)
        {
            // Destroy takes effect only at the end of the frame, so the child stays in the list
            // until then; the old-area flag makes the other scans skip it in the meantime.
            gameObject.transform.GetChild(i).GetComponent<Game_FieldCtrl>().SetOldAreaFlag(true);
			Destroy(gameObject.transform.GetChild(i).gameObject);
        }
    }

    // ASブロック用。
    public void EnemyReborn()
    {
        for(int i=0;i<gameObject.transform.childCount;i++)
        {
            Game_FieldCtrl fgfc = gameObject.transform.GetChild(i).GetComponent<Game_FieldCtrl>();
            //----フィールドが生きていたら----
            if(!fgfc.GetOldAreaFlag())
            {
                // Each call lowers the reborn value of each dead enemy by one; once it reaches 0,
                // EnemyBorn can queue that enemy again.
                for(int j=0;j<fgfc.GetEnemyCount();j++)
                {
                    //----死んでいて硬直値があるならば----
                    if(!fgfc.GetEnemyFlag(j) && fgfc.GetEnemyReborn(j) > 0)
                    {
                        //----値を減らす----
                        fgfc.SetEnemyReborn(j,fgfc.GetEnemyReborn(j)-1);
                    }
                }
            }
        }
    }

    // 地震処理を起こす。
    public void QuakeBorn()
    {
        Game_FieldScrl.quakecnt = 5;
    }
    
    // Array化したFC[]を返す。
    public Game_FieldCtrl[] GetFieldArray()
    {
        // The first pass counts live fields and the second places each one at its GetID index. IDs
        // must therefore be distinct and run from 0 to count−1; an ID equal to count or higher
        // throws, and a duplicate overwrites an entry and leaves a slot null.
        int fccnt = 0;
	    for(int i=0;i<gameObject.transform.childCount;i++)
	    {
            //----生きているフィールドならば----
            if(!gameObject.transform.GetChild(i).GetComponent<Game_FieldCtrl>().GetOldAreaFlag())
            {
                fccnt++;
            }
		}
        Game_FieldCtrl[] fc = new Game_FieldCtrl[fccnt];
	    for(int i=0;i<gameObject.transform.childCount;i++)
	    {
            //----生きているフィールドならば----
            if(!gameObject.transform.GetChild(i).GetComponent<Game_FieldCtrl>().GetOldAreaFlag())
                //----Array化する----
                fc[gameObject.transform.GetChild(i).GetComponent<Game_FieldCtrl>().GetID()] = gameObject.transform.GetChild(i).GetComponent<Game_FieldCtrl>();
		}
        return fc;
    }

    // このスクリプトにおけるRootを返す。
    public Game_FieldCtrl GetRoot()
    {
        return rootFC;
    }

    // RootのW値を返す。
    public int GetRootW()
    {
        return rootFC.GetFieldW();
    }

    // RootのH値を返す。
    public int GetRootH()
    {
        return rootFC.GetFieldH();
    }
}

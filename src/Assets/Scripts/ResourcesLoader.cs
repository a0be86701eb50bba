/*
 * Loads character sprites, enemy sprite sets, enemy prefabs and the field prefab from Resources
 * into static lists on Game_MyCtrl, Game_EnemyBorn and Game_FieldBorn, then destroys its own
 * object. Start keeps the object alive across scene loads and launches EnemyLoad, which fills each
 * list in order, resuming from the list's current Count so data already loaded is not added again.
 * The loader pauses briefly after every six lookups so the work is spread over time. Some enemy
 * entries reuse arrays stored at lower indices, so the enemy list must be filled in ascending
 * index order.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// リソースファイルをあらかじめ読み込んでおく
/// </summary>
public class ResourcesLoader : MonoBehaviour {
    private void Start() {
        // Kept across scene changes because EnemyLoad keeps running after this method returns and
        // finishes by destroying this object itself.
        DontDestroyOnLoad(this.gameObject);
        EnemyLoad();
    }

    /// <summary>
    /// deleyc counts lookups since the last pause; once it reaches 6 the method awaits a 3 ms delay
    /// and resets it to 0.
    /// </summary>
    private async Task EnemyLoad() {
        int deleyc = 0;
        // Every later Array.Find searches this one array by sprite name, so a name that is not
        // present yields null.
        Sprite[] sprites = Resources.LoadAll<Sprite>("Images/gchara/");
        await Task.Delay(12);
        if (Game_MyCtrl.b_Chr.Count < 8) {
            // Each pass adds four arrays, so i starts at the number of full groups already stored.
            // With Count 0 it runs i = 0 and 1 (pl000 to pl007); with Count 4 only i = 1 (pl004 to
            // pl007).
            for (int i = Game_MyCtrl.b_Chr.Count / 4; i < 2; i++) { //4体ずつ登録
                // Arrays are sized 70 for every character, so slots past the loop's frame count
                // stay null.
                Sprite[] chrs = new Sprite[70];
                for (int j = 0; j < 58; j++) { //1体58ファイル
                    // Name format example: i = 1, j = 5 gives "pl004_5".
                    chrs[j] = Array.Find(sprites, (Sprite sprite) => sprite.name.Equals("pl" + ((i * 4 + 0).ToString("D3")) + "_" + j.ToString()));
                    if (++deleyc >= 6) {
                        await Task.Delay(3);
                        deleyc = 0;
                    }
                }
                Game_MyCtrl.b_Chr.Add(chrs);
                chrs = new Sprite[70];
                for (int j = 0; j < 70; j++) { //1体70ファイル
                    chrs[j] = Array.Find(sprites, (Sprite sprite) => sprite.name.Equals("pl" + ((i * 4 + 1).ToString("D3")) + "_" + j.ToString()));
                    if (++deleyc >= 6) {
                        await Task.Delay(3);
                        deleyc = 0;
                    }
                }
                Game_MyCtrl.b_Chr.Add(chrs);
                chrs = new Sprite[70];
                for (int j = 0; j < 65; j++) { //1体65ファイル
                    chrs[j] = Array.Find(sprites, (Sprite sprite) => sprite.name.Equals("pl" + ((i * 4 + 2).ToString("D3")) + "_" + j.ToString()));
                    if (++deleyc >= 6) {
                        await Task.Delay(3);
                        deleyc = 0;
                    }
                }
                Game_MyCtrl.b_Chr.Add(chrs);
                chrs = new Sprite[70];
                for (int j = 0; j < 56; j++) { //1体56ファイル
                    chrs[j] = Array.Find(sprites, (Sprite sprite) => sprite.name.Equals("pl" + ((i * 4 + 3).ToString("D3")) + "_" + j.ToString()));
                    if (++deleyc >= 6) {
                        await Task.Delay(3);
                        deleyc = 0;
                    }
                }
                Game_MyCtrl.b_Chr.Add(chrs);
            }
        }
        if (Game_EnemyBorn.b_Chr.Count < 200) {
            for (int i = Game_EnemyBorn.b_Chr.Count; i < 200; i++) {
                Sprite[] chrs;
                // Each enemy number i becomes index i in b_Chr, so the enemy number and the list
                // position stay aligned.
                switch ((Enum.EnemyNums)i) {
                    case Enum.EnemyNums.Vine:
                    case Enum.EnemyNums.Bo_Vines:
                        chrs = new Sprite[0];
                        // The array grows one slot per found frame and stops at the first missing
                        // number, so frames must be numbered without gaps from 0.
                        for (int j = 0;; j++) { //不定数量
                            Sprite[] nchrs = new Sprite[chrs.Length + 1];
                            Array.Copy(chrs, nchrs, chrs.Length);
                            nchrs[chrs.Length] = Array.Find(sprites, (Sprite sprite) => sprite.name.Equals(("en" + i.ToString("D3")) + "_a_" + j.ToString())); //顔あり
                            if (nchrs[chrs.Length] == null) //存在しなくなったら終了
                                break;
                            chrs = nchrs;
                            if (++deleyc >= 6) {
                                await Task.Delay(3);
                                deleyc = 0;
                            }
                        }
                        // Faceless frames ("_b_") are appended after the face frames in the same
                        // array, so their indices start at the count of face frames.
                        for (int j = 0;; j++) { //不定数量
                            Sprite[] nchrs = new Sprite[chrs.Length + 1];
                            Array.Copy(chrs, nchrs, chrs.Length);
                            nchrs[chrs.Length] = Array.Find(sprites, (Sprite sprite) => sprite.name.Equals(("en" + i.ToString("D3")) + "_b_" + j.ToString())); //顔なし
                            if (nchrs[chrs.Length] == null) //存在しなくなったら終了
                                break;
                            chrs = nchrs;
                            if (++deleyc >= 6) {
                                await Task.Delay(3);
                                deleyc = 0;
                            }
                        }
                        break;
                    case Enum.EnemyNums.Pe_SpreadShot: //72
                    case Enum.EnemyNums.Ee_RayShot:
                        // Stores a reference to the array already at index 72 instead of loading
                        // new frames; both entries share one array.
                        chrs = Game_EnemyBorn.b_Chr[72];
                        break;
                    case Enum.EnemyNums.Pe_WheelYoyo: //76
                    case Enum.EnemyNums.Pe_LockonYoyo:
                        chrs = Game_EnemyBorn.b_Chr[76];
                        break;
                    case Enum.EnemyNums.Pe_DashSlash: //80
                    case Enum.EnemyNums.Ee_Sword:
                        chrs = Game_EnemyBorn.b_Chr[80];
                        break;
                    case Enum.EnemyNums.Ee_FlameDrop: //92
                    case Enum.EnemyNums.Ee_FlameDropC:
                        chrs = Game_EnemyBorn.b_Chr[92];
                        break;
                    case Enum.EnemyNums.Ee_GrenadeC: //91
                        chrs = Game_EnemyBorn.b_Chr[91];
                        break;
                    case Enum.EnemyNums.Ee_BurnerE: //92,102,107
                        // Builds a nine-frame array from the first three frames of entries 92, 102
                        // and 107, so each of those entries needs at least three frames.
                        chrs = new Sprite[]{ Game_EnemyBorn.b_Chr[92][0], Game_EnemyBorn.b_Chr[92][1], Game_EnemyBorn.b_Chr[92][2], Game_EnemyBorn.b_Chr[102][0], Game_EnemyBorn.b_Chr[102][1], Game_EnemyBorn.b_Chr[102][2], Game_EnemyBorn.b_Chr[107][0], Game_EnemyBorn.b_Chr[107][1], Game_EnemyBorn.b_Chr[107][2] };
                        break;
                    case Enum.EnemyNums.Ee_KnifeFP: //117
                    case Enum.EnemyNums.Ee_KnifeFD:
                        chrs = Game_EnemyBorn.b_Chr[117];
                        break;
                    case Enum.EnemyNums.Ee_Grenade: //84
                    case Enum.EnemyNums.Ee_LargeGrenade:
                        chrs = Game_EnemyBorn.b_Chr[84];
                        break;
                    case Enum.EnemyNums.Ee_CycloneWave: //75
                        chrs = Game_EnemyBorn.b_Chr[75];
                        break;
                    case Enum.EnemyNums.Ee_VineWipe: //30
                        chrs = Game_EnemyBorn.b_Chr[30];
                        break;
                    case Enum.EnemyNums.Ef_ShineF: //150
                    case Enum.EnemyNums.Ef_ShineIC:
                    case Enum.EnemyNums.Ef_ShineOC:
                        chrs = Game_EnemyBorn.b_Chr[150];
                        break;
                    default:
                        chrs = new Sprite[0];
                        for (int j = 0;; j++) { //不定数量
                            Sprite[] nchrs = new Sprite[chrs.Length + 1];
                            Array.Copy(chrs, nchrs, chrs.Length);
                            // Example: i = 12, j = 0 looks for "en012_0"; if "en012_0" is missing
                            // the entry becomes an empty array.
                            nchrs[chrs.Length] = Array.Find(sprites, (Sprite sprite) => sprite.name.Equals(("en" + i.ToString("D3")) + "_" + j.ToString()));
                            if (nchrs[chrs.Length] == null) //存在しなくなったら終了
                                break;
                            chrs = nchrs;
                            if (++deleyc >= 6) {
                                await Task.Delay(3);
                                deleyc = 0;
                            }
                        }
                        break;
                }
                Game_EnemyBorn.b_Chr.Add(chrs);
            }
        }
        if (Game_EnemyBorn.b_Pre.Count < 200) {
            for (int i = Game_EnemyBorn.b_Pre.Count; i < 200; i++) {
                try {
                    // Resources.Load returns null when no prefab has that name, so missing numbers
                    // are stored as null entries.
                    Game_EnemyBorn.b_Pre.Add(Resources.Load("Prefabs/enemy/En_" + i.ToString("D3")) as GameObject);
                    if (++deleyc >= 6) {
                        await Task.Delay(3);
                        deleyc = 0;
                    }
                } catch (Exception) {
                    // A null is still added on failure so later prefabs keep their index equal to
                    // their enemy number.
                    Game_EnemyBorn.b_Pre.Add(null);
                }
            }
        }
        if (Game_FieldBorn.b_Pre == null) {
            Game_FieldBorn.b_Pre = Resources.Load("Prefabs/Field") as GameObject;
            if (++deleyc >= 6) {
                await Task.Delay(3);
                deleyc = 0;
            }
        }
        // Runs only after every list has been filled.
        Destroy(this.gameObject);
    }
}

/*
 * Owns one tile-grid field layer. It stores the layer's tile ids, per-tile hit values, counters
 * and ride flags, plus the enemy records handed in, and it moves the layer each frame. FieldBorn
 * must run first: it looks up the scene objects, copies the layout, derives the starting velocity
 * and, for moving fields, replays the loop script up to its start time. On each unpaused Play
 * frame, Update starts a waiting field once the players are on it, applies timed one-shot pushes
 * and tile swaps, and steps the loop script through Loop. It then animates decorative tiles and
 * breakable blocks, adds cvx/cvy to x/y, and snaps the transform.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This is a Unity component whose Update runs every frame, but it only has data to work on after
/// FieldBorn has filled its lists and references.
/// </summary>
public class Game_FieldCtrl : MonoBehaviour
{
    /// <summary>
    /// Tile ids are stored in row-major order at index y * w + x. Ids of 10000 and above are stored
    /// but never drawn by SetField.
    /// </summary>
    private List<int> fld = new List<int>(128 * 128); //フィールド
    /// <summary>
    /// This is a per-tile countdown that Update lowers by one each active frame, never below 0; a
    /// tile holding 10034 breaks when its count reaches 0.
    /// </summary>
    private List<int> fldmuteki = new List<int>(128 * 128); //フィールド無敵
    /// <summary>
    /// These values are copied from the layout in FieldBorn, and SetField rewrites them only for
    /// ids 0, 34, 36 and 10034.
    /// </summary>
    private List<int> fldhit = new List<int>(128 * 128); //フィールド当たり判定
    /// <summary>
    /// These flags are cleared every active frame for every tile except those holding 10034.
    /// </summary>
    private List<bool> fldride = new List<bool>(128 * 128); //フィールド乗り
    /// <summary>
    /// Each record holds ten ints, read by the GetEnemy* accessors as id, num, x, y and six action
    /// values.
    /// </summary>
    private List<int[]> en = new List<int[]>(200); //コピーした敵情報(X, Y)は使用中に読み込んだら敵情報変化する分は考慮されないので注意
    /// <summary>
    /// Each entry lines up with en by index; FieldBorn creates them as false and 0.
    /// </summary>
    private List<bool> enflag = new List<bool>(200); //敵出現消失状態
    private List<int> enreborn = new List<int>(200); //敵再出現間隔

    /// <summary>
    /// There is one array per loop step, read as (x, y) pairs summed into cvx/cvy, or on a straight
    /// rail as even entries summed into cvr. It is indexed by mltime, so it needs at least mlcnt
    /// entries.
    /// </summary>
    private List<float[]> loopvec = new List<float[]>(1024); //ループ世界移動量
    /// <summary>
    /// There is one array per loop step, read as (x, y, tile) triples that are written with
    /// SetField when that step runs.
    /// </summary>
    private List<int[]> loopcchip = new List<int[]>(1024); //ループ世界タイル切り替え

    /// <summary>
    /// Entries are {timer, dx, dy}; Update turns each one into a push that lasts one frame.
    /// </summary>
    private List<float[]> oncevec = new List<float[]>(1024); //効果時間つき毎フレーム移動量
    /// <summary>
    /// Entries are {timer, x, y, tile}, and the tile is written on the frame the timer reaches 0.
    /// </summary>
    private List<int[]> oncecchip = new List<int[]>(1024); //効果時間つき切り替えタイマー

    private bool oldareaflag; //1たてのエリア変更フラグ

    /// <summary>
    /// Update compares this with 1 and 2 to pick which field of a stage runs the stage-specific
    /// gate, cannon and falling-tile events.
    /// </summary>
    private int id; //親フィールドランダマイズ解消用ID

    private Game_MyCtrl[] myMC = new Game_MyCtrl[2]; //自分参照（1P, 2P）

    /// <summary>
    /// This indexes loopvec and loopcchip, and Loop keeps it within 0..mlcnt-1.
    /// </summary>
    private int mltime; //ループ現在タイム
    /// <summary>
    /// It is used as a modulus in Loop, so it must be positive.
    /// </summary>
    private int mlcnt; //ループ周期数
    private int w; //横ブロック数
    private int h; //縦ブロック数
    private Enum.FieldGoWaits loopgw; //進行待ち状態
    private Enum.FieldStraightRails loopsr; //直線レール状態
    /// <summary>
    /// Rail direction codes are 0 for +x, 1 for +x+y, 2 for +y, 3 for -x+y, 4 for -x, 5 for -x-y, 6
    /// for -y and 7 for +x-y, matching how cvr is projected onto cvx/cvy.
    /// </summary>
    private int railhoko; //進行方向
    private float x; //横座標
    private float y; //縦座標
    /// <summary>
    /// vx/vy hold the current frame's displacement: each active Update resets them to 0 and then
    /// sets them to cvx/cvy.
    /// </summary>
    private float vx; //横速度
    private float vy; //縦速度
    /// <summary>
    /// This is the persistent velocity; loop steps and one-shot pushes change it, and it is added
    /// to the position every active frame.
    /// </summary>
    private float cvx; //横累計速度
    private float cvy; //縦累計速度
    /// <summary>
    /// This is the signed speed along the rail, and cvx/cvy carry its projection on the rail
    /// direction.
    /// </summary>
    private float cvr; //直線レール累計速度
    /// <summary>
    /// The starting velocity is added once, when a waiting field starts, or in FieldBorn for a
    /// field that starts moving.
    /// </summary>
    private float firstcvx; //最初の累計速度横
    private float firstcvy; //最初の累計速度縦
    private float firstcvr; //最初の累計速度直線レール
    /// <summary>
    /// wheelx and wheely are set to half the field size in pixels, at 16 pixels per tile.
    /// </summary>
    private int wheelx;
    private int wheely;

    private BGParent flBGP; //BG関連
    private Game_FieldBorn flpFB; //フィールド親
    private Game_EnemyBorn enpEB; //敵親

    private SoundManager soundM; //サウンドマネージャー参照

    private void Update()
    {
        // Outside Play, or while paused or talking, only the tile animation in the else branch
        // runs, so the field does not move and no timers advance.
        if (!Game_WarpJudge.pauseflag && !Game_WarpJudge.talkflag && Game_WarpJudge.gameflag == Enum.GameFlags.Play)
        {
            // vx/vy are rebuilt from cvx/cvy at the end of the frame, so any value written into
            // them between frames is dropped here.
            vx = 0;
            vy = 0;
            if (loopgw == Enum.FieldGoWaits.Wait) //進行待ちなら
            {
                // A waiting field starts only when at least one player is enabled and every
                // enabled player's layer is this field; a disabled player does not hold it back.
                if (myMC[0].GetEnabled(true) || myMC[1].GetEnabled(true))
                {
                    if (!myMC[0].GetEnabled(true) || myMC[0].GetLayer() == gameObject)
                    {
                        if (!myMC[1].GetEnabled(true) || myMC[1].GetLayer() == gameObject)
                        {
                            loopgw = Enum.FieldGoWaits.Go;
                            // The initial velocity is added at the moment of starting. On a rail
                            // it is projected by direction, so railhoko 5 with firstcvr 1 gives
                            // cvx -1 and cvy -1.
                            if (loopsr == Enum.FieldStraightRails.False) //最初の累計速度
                            {
                                cvx += firstcvx;
                                cvy += firstcvy;
                            }
                            else
                            {
                                cvr += firstcvr;
                                switch (railhoko)
                                {
                                    case 0: cvx += cvr; break; case 1: cvx += cvr; cvy += cvr; break; case 2: cvy += cvr; break; case 3: cvx -= cvr; cvy += cvr; break;
                                    case 4: cvx -= cvr; break; case 5: cvx -= cvr; cvy -= cvr; break; case 6: cvy -= cvr; break; case 7: cvx += cvr; cvy -= cvr; break;
                                }
                            }
                            // For each player on this field, the player's x relative to the field
                            // is compared with w * 8, half the field width in pixels. The left
                            // half clears row 1 at columns w-5 to w-2; otherwise columns 1 to 4
                            // are cleared. With w = 20, the left-half case clears columns 15 to
                            // 18.
                            if (Game_WarpJudge.stage == Enum.StageZS.S5_BB && Game_WarpJudge.area == 0 && id == 1) //BBステージならゲート処理
                            {
                                // This runs playercnt + 1 times over myMC, which holds two
                                // players, so the count must convert to at most 1.
                                for (int i = 0; i < (int)Game_WarpJudge.playercnt + 1; i++)
                                {
                                    if (myMC[i].GetEnabled(true) && myMC[i].GetLayer() == gameObject)
                                    {
                                        if (myMC[i].GetPosX() - x < w * 8)
                                        {
                                            soundM.sePlay(Enum.SE.Bg_Sword, 0.075f * Title_ButtonCtrl.sevol);
                                            for (int j = w - 5; j < w - 1; j++)
                                            {
                                                // Writing tile 0 with hit flags enabled clears both
                                                // the drawn chip and the tile's hit value.
                                                SetField(j, 1, 0, true);
                                                for (int k = 0; k < 4; k++)
                                                {
                                                    // Each cleared tile throws four debris from its
                                                    // centre: j * 16 + 8 plus the field's x, and row 1's
                                                    // centre 24 plus y.
                                                    enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Debris, gameObject, j * 16 + 8 + x, 24 + y, new GameObject[] { null, null }, new float[] { Random.Range(-48, 49) / 8.0f, 10 + Random.Range(0, 24), 0, 0 });
                                                }
                                            }
                                        }
                                        if (myMC[i].GetPosX() - x >= w * 8)
                                        {
                                            soundM.sePlay(Enum.SE.Bg_Sword, 0.075f * Title_ButtonCtrl.sevol);
                                            for (int j = 1; j < 5; j++)
                                            {
                                                SetField(j, 1, 0, true);
                                                for (int k = 0; k < 4; k++)
                                                {
                                                    enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Debris, gameObject, j * 16 + 8 + x, 24 + y, new GameObject[] { null, null }, new float[] { Random.Range(-48, 49) / 8.0f, 10 + Random.Range(0, 24), 0, 0 });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // This sits inside the waiting-to-moving transition, so it fires only
                            // on the frame this field starts. Both spawns use fixed coordinates
                            // under the field parent's root object.
                            if (Game_WarpJudge.stage == Enum.StageZS.S12 && Game_WarpJudge.area == 0 && id == 2 && Game_FieldScrl.scrollx <= 5536.0f && Game_WarpJudge.diff != Enum.Diffs.Easy && !Game_WarpJudge.medalstageflag[0] && !Game_WarpJudge.medalstageflag[1]) //グッドエンド用砲台
                            {
                                soundM.sePlay(Enum.SE.En_Cannon, 0.075f * Title_ButtonCtrl.sevol);
                                enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Clash, flpFB.GetRoot().gameObject, 5528, 96, new GameObject[] { null, null }, new float[] { 0, 0, -1, 0 });
                                enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Item, flpFB.GetRoot().gameObject, 5528, 104, new GameObject[] { null, null }, new float[] { 6, 0, 12 });
                            }
                        }
                    }
                }
            }

            //効果時間つき毎フレーム移動量チェック
            for (int i = 0; i < oncevec.Count; i++)
            {
                // The timer is decremented before testing. An entry {3, 2, 0} adds 2 to cvx on the
                // third frame, removes it on the fourth and is dropped on the seventh, at -4, so
                // the field moves 2 extra units for exactly one frame. A timer below 1 never
                // passes 0, so only the subtraction runs.
                oncevec[i][0]--;
                if (oncevec[i][0] == 0)
                {
                    cvx += oncevec[i][1];
                    cvy += oncevec[i][2];
                }
                else if (oncevec[i][0] == -1)
                {
                    cvx -= oncevec[i][1];
                    cvy -= oncevec[i][2];
                }
            }
            // Removal runs as a second pass, and i-- after RemoveAt keeps the entry that shifts
            // into slot i from being skipped.
            for (int i = 0; i < oncevec.Count; i++)
            {
                if (oncevec[i][0] == -4)
                {
                    oncevec.RemoveAt(i);
                    i--;
                }
            }

            //効果時間つき切り替えチェック
            for (int i = 0; i < oncecchip.Count; i++)
            {
                // This uses the same countdown as oncevec: the tile is written when the timer hits
                // 0, and the entry is dropped three frames later at -4.
                oncecchip[i][0]--;
                if (oncecchip[i][0] == 0)
                {
                    SetField(oncecchip[i][1], oncecchip[i][2], oncecchip[i][3], true);
                    // Restoring tile 34, as a broken block does 300 frames later, also spawns
                    // three small shine effects around it.
                    if (oncecchip[i][3] == 34)
                    {
                        enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_ShineS, gameObject, oncecchip[i][1] * 16 + 8 + x + 1, oncecchip[i][2] * 16 + 12 + y + 9, new GameObject[] { null, null }, new float[] { 0, 0, 0, 1, 0 });
                        enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_ShineS, gameObject, oncecchip[i][1] * 16 + 8 + x - 6, oncecchip[i][2] * 16 + 12 + y - 6, new GameObject[] { null, null }, new float[] { 0, 0, 0, 1, 2 });
                        enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_ShineS, gameObject, oncecchip[i][1] * 16 + 8 + x + 8, oncecchip[i][2] * 16 + 12 + y - 8, new GameObject[] { null, null }, new float[] { 0, 0, 0, 1, 4 });
                    }
                    // Only on field id 1 of that stage area, a timed rewrite to tile 0 plays the
                    // sword sound and throws four debris.
                    if (Game_WarpJudge.stage == Enum.StageZS.S8 && Game_WarpJudge.area == 3 && id == 1 && oncecchip[i][3] == 0) //飾りタイル落下SE
                    {
                        soundM.sePlay(Enum.SE.Bg_Sword, 0.075f * Title_ButtonCtrl.sevol);
                        for (int j = 0; j < 4; j++)
                        {
                            enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Debris, gameObject, oncecchip[i][1] * 16 + 8 + x, oncecchip[i][2] * 16 + 8 + y, new GameObject[] { null, null }, new float[] { Random.Range(-48, 49) / 8.0f, 10 + Random.Range(0, 24), 1, 0 });
                        }
                    }
                }
            }
            // Finished entries are removed in a second pass, with i-- so the shifted entry is not
            // skipped.
            for (int i = 0; i < oncecchip.Count; i++)
            {
                if (oncecchip[i][0] == -4)
                {
                    oncecchip.RemoveAt(i);
                    i--;
                }
            }

            // The loop step runs after the one-shot pushes, so both feed into this frame's cvx/cvy
            // before the position moves.
            Loop(false); //ループ世界移動チェック

            //飾りタイルアニメーション
            if (Game_FieldBorn.antime[0] % 3 == 0) { for (int i = 0; i < h; i++) { for (int j = 0; j < w; j++) { if (GetField(j, i) == 1 || GetField(j, i) == 4 || GetField(j, i) == 7 || GetField(j, i) == 10) { switch ((Game_FieldBorn.antime[0] / 3 - j + 200) % 20) { case 0: flBGP.SetChip(j, i, GetField(j, i) + 1, 1, 1, 1); break; case 1: flBGP.SetChip(j, i, GetField(j, i) + 2, 1, 1, 1); break; default: flBGP.SetChip(j, i, GetField(j, i), 1, 1, 1); break; } } } } }
            // Tiles 22 and 26 are drawn as their id plus antime[1] / 4 on every second tick. Only
            // the drawn chip changes and fld keeps the base id, so GetField still returns 22 or
            // 26.
            if (Game_FieldBorn.antime[1] % 2 == 0) { for (int i = 0; i < h; i++) { for (int j = 0; j < w; j++) { if (GetField(j, i) == 22 || GetField(j, i) == 26) { flBGP.SetChip(j, i, GetField(j, i) + Game_FieldBorn.antime[1] / 4, 1, 1, 1); } } } }
            // Tiles 24 and 28 follow the same scheme, but with the offset antime[2] / 2.
            if (Game_FieldBorn.antime[2] % 2 == 0) { for (int i = 0; i < h; i++) { for (int j = 0; j < w; j++) { if (GetField(j, i) == 24 || GetField(j, i) == 28) { flBGP.SetChip(j, i, GetField(j, i) + Game_FieldBorn.antime[2] / 2, 1, 1, 1); } } } }
            // These palette-specific tiles use the same column wave as tiles 1, 4, 7 and 10.
            switch (Game_StageInit.bpal)
            {
                case Enum.FieldPalletes.FinalZ:
                case Enum.FieldPalletes.FinalA:
                    // The wave runs every third tick: where (antime[0] / 3 - j + 200) % 20 is 0
                    // the tile shows id + 1, where it is 1 it shows id + 2, and elsewhere it shows
                    // the base id. With antime[0] = 30, columns 10 and 30 show id + 1 and columns
                    // 9 and 29 show id + 2. The + 200 keeps the dividend non-negative for columns
                    // under 200 while the counter is non-negative, because C#'s % keeps the
                    // dividend's sign.
                    if (Game_FieldBorn.antime[0] % 3 == 0) { for (int i = 0; i < h; i++) { for (int j = 0; j < w; j++) { if (GetField(j, i) == 123 || GetField(j, i) == 126 || GetField(j, i) == 129 || GetField(j, i) == 132) { switch ((Game_FieldBorn.antime[0] / 3 - j + 200) % 20) { case 0: flBGP.SetChip(j, i, GetField(j, i) + 1, 1, 1, 1); break; case 1: flBGP.SetChip(j, i, GetField(j, i) + 2, 1, 1, 1); break; default: flBGP.SetChip(j, i, GetField(j, i), 1, 1, 1); break; } } } } }
                    break;
                case Enum.FieldPalletes.Extra:
                    // In the active branch, the Extra palette animates ids 84, 87, 90 and 93.
                    if (Game_FieldBorn.antime[0] % 3 == 0) { for (int i = 0; i < h; i++) { for (int j = 0; j < w; j++) { if (GetField(j, i) == 84 || GetField(j, i) == 87 || GetField(j, i) == 90 || GetField(j, i) == 93) { switch ((Game_FieldBorn.antime[0] / 3 - j + 200) % 20) { case 0: flBGP.SetChip(j, i, GetField(j, i) + 1, 1, 1, 1); break; case 1: flBGP.SetChip(j, i, GetField(j, i) + 2, 1, 1, 1); break; default: flBGP.SetChip(j, i, GetField(j, i), 1, 1, 1); break; } } } } }
                    break;
                default: break;
            }

            //1たてブロックアニメーション
            for (int i = 0; i < h; i++)
            {
                for (int j = 0; j < w; j++)
                {
                    // Tile 10034 is a breakable block whose fldmuteki count runs down. At 0 it
                    // becomes tile 0, schedules tile 34 to return after 300 frames through
                    // oncecchip, and throws four debris. Since SetField never draws 10034, the
                    // chip shown before it stays on screen until the break.
                    if (GetField(j, i) == 10034)
                    {
                        // Mathf.Max floors the count at 0, so a block whose count is 0 or 1 when
                        // checked breaks on that frame.
                        SetFieldMuteki(j, i, Mathf.Max(GetFieldMuteki(j, i) - 1, 0));
                        if (GetFieldMuteki(j, i) <= 0)
                        {
                            soundM.sePlay(Enum.SE.Bg_Sword, 0.075f * Title_ButtonCtrl.sevol);
                            SetField(j, i, 0, true);
                            AddOnceChangeChip(new int[] { 300, j, i, 34 });
                            for (int k = 0; k < 2; k++)
                            {
                                enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Debris, gameObject, j * 16 + 8 + x, i * 16 + 8 + y, new GameObject[] { null, null }, new float[] { Random.Range(-48, 49) / 8.0f, 10 + Random.Range(0, 24), 0, 0 });
                                enpEB.EnemyBorn(-1, null, -1, Enum.EnemyNums.Ef_Debris, gameObject, j * 16 + 8 + x, i * 16 + 8 + y, new GameObject[] { null, null }, new float[] { Random.Range(-48, 49) / 8.0f, 10 + Random.Range(0, 24), 1, 0 });
                            }
                        }
                    }
                    else
                    {
                        // Ride flags of every other tile are reset here each active frame, so a
                        // flag only lasts until this point in the next active frame.
                        SetFieldRide(j, i, false);
                        SetFieldMuteki(j, i, Mathf.Max(GetFieldMuteki(j, i) - 1, 0));
                    }
                }
            }

            // The position moves only after every velocity change of the frame, so GetVecX/GetVecY
            // afterwards report exactly this frame's step.
            vx += cvx;
            vy += cvy;
            x += vx;
            y += vy;
            UpdatePos();
        }
        else
        {
            //飾りタイルアニメーション
            if (Game_FieldBorn.antime[0] % 3 == 0) { for (int i = 0; i < h; i++) { for (int j = 0; j < w; j++) { if (GetField(j, i) == 1 || GetField(j, i) == 4 || GetField(j, i) == 7 || GetField(j, i) == 10) { switch ((Game_FieldBorn.antime[0] / 3 - j + 200) % 20) { case 0: flBGP.SetChip(j, i, GetField(j, i) + 1, 1, 1, 1); break; case 1: flBGP.SetChip(j, i, GetField(j, i) + 2, 1, 1, 1); break; default: flBGP.SetChip(j, i, GetField(j, i), 1, 1, 1); break; } } } } }
            // In this branch the decorative tiles keep animating, while position, loop step,
            // timers and breakable blocks stay frozen.
            if (Game_FieldBorn.antime[1] % 2 == 0) { for (int i = 0; i < h; i++) { for (int j = 0; j < w; j++) { if (GetField(j, i) == 22 || GetField(j, i) == 26) { flBGP.SetChip(j, i, GetField(j, i) + Game_FieldBorn.antime[1] / 4, 1, 1, 1); } } } }
            if (Game_FieldBorn.antime[2] % 2 == 0) { for (int i = 0; i < h; i++) { for (int j = 0; j < w; j++) { if (GetField(j, i) == 24 || GetField(j, i) == 28) { flBGP.SetChip(j, i, GetField(j, i) + Game_FieldBorn.antime[2] / 2, 1, 1, 1); } } } }
            switch (Game_StageInit.bpal)
            {
                case Enum.FieldPalletes.FinalZ:
                case Enum.FieldPalletes.FinalA:
                    if (Game_FieldBorn.antime[0] % 3 == 0) { for (int i = 0; i < h; i++) { for (int j = 0; j < w; j++) { if (GetField(j, i) == 123 || GetField(j, i) == 126 || GetField(j, i) == 129 || GetField(j, i) == 132) { switch ((Game_FieldBorn.antime[0] / 3 - j + 200) % 20) { case 0: flBGP.SetChip(j, i, GetField(j, i) + 1, 1, 1, 1); break; case 1: flBGP.SetChip(j, i, GetField(j, i) + 2, 1, 1, 1); break; default: flBGP.SetChip(j, i, GetField(j, i), 1, 1, 1); break; } } } } }
                    break;
                case Enum.FieldPalletes.Extra:
                    // In this branch, the Extra palette animates ids 88, 91, 94 and 97.
                    if (Game_FieldBorn.antime[0] % 3 == 0) { for (int i = 0; i < h; i++) { for (int j = 0; j < w; j++) { if (GetField(j, i) == 88 || GetField(j, i) == 91 || GetField(j, i) == 94 || GetField(j, i) == 97) { switch ((Game_FieldBorn.antime[0] / 3 - j + 200) % 20) { case 0: flBGP.SetChip(j, i, GetField(j, i) + 1, 1, 1, 1); break; case 1: flBGP.SetChip(j, i, GetField(j, i) + 2, 1, 1, 1); break; default: flBGP.SetChip(j, i, GetField(j, i), 1, 1, 1); break; } } } } }
                    break;
                default: break;
            }
        }
        // BG culling runs every frame in both branches.
        flBGP.CullingBG(); //BGカリング処理
    }

    /// <summary>
    /// Loop applies one step of the looping movement script and then advances mltime, doing nothing
    /// while the field waits. Update calls it each active frame, and FieldBorn calls it to
    /// fast-forward to the start time.
    /// </summary>
    private void Loop(bool bornf)
    {
        if (loopgw == Enum.FieldGoWaits.Go)
        {
            if (loopsr == Enum.FieldStraightRails.False) //直線レール以外
            {
                // All pairs of the current step are summed, so the step {1, 0, -0.5, 0.25} adds
                // 0.5 to cvx and 0.25 to cvy.
                for (int i = 0; i < loopvec[mltime].Length / 2; i++)
                {
                    cvx += loopvec[mltime][i * 2];
                    cvy += loopvec[mltime][i * 2 + 1];
                }
            }
            else //直線レール
            {
                // On a rail, the current cvr projection is removed first, then the step's even
                // entries change cvr, and then the new cvr is projected back. With railhoko 1, cvr
                // 2 and the step {0.5, 0}, cvx and cvy each go from 2 to 2.5. Odd entries are
                // ignored here.
                switch (railhoko)
                {
                    case 0: cvx -= cvr; break; case 1: cvx -= cvr; cvy -= cvr; break; case 2: cvy -= cvr; break; case 3: cvx += cvr; cvy -= cvr; break;
                    case 4: cvx += cvr; break; case 5: cvx += cvr; cvy += cvr; break; case 6: cvy += cvr; break; case 7: cvx -= cvr; cvy += cvr; break;
                }
                for (int i = 0; i < loopvec[mltime].Length / 2; i++)
                {
                    cvr += loopvec[mltime][i * 2];
                }
                switch (railhoko)
                {
                    case 0: cvx += cvr; break; case 1: cvx += cvr; cvy += cvr; break; case 2: cvy += cvr; break; case 3: cvx -= cvr; cvy += cvr; break;
                    case 4: cvx -= cvr; break; case 5: cvx -= cvr; cvy -= cvr; break; case 6: cvy -= cvr; break; case 7: cvx += cvr; cvy -= cvr; break;
                }
            }
            // Triples are written with hit flags enabled, so ids that SetField maps also change
            // their hit values.
            for (int i = 0; i < loopcchip[mltime].Length / 3; i++)
            {
                SetField(loopcchip[mltime][i * 3], loopcchip[mltime][i * 3 + 1], loopcchip[mltime][i * 3 + 2], true); //タイル書き換え
            }
            // mlcnt must be positive; with mlcnt 4, mltime runs 0, 1, 2, 3, 0.
            mltime = ++mltime % mlcnt; //ループ世界
        }
    }

    /// <summary>
    /// FieldBorn sets up the field and must be called once before Update can do useful work. It
    /// finds the players, enemy spawner, field parent and sound manager by scene path, builds the
    /// grids and derives the starting velocity. It then draws the tiles and, for moving fields,
    /// replays _mltimestart loop steps so the field begins mid-cycle.
    /// </summary>
    public void FieldBorn(int _id, int _w, int _h, List<int> _fld, List<int> _fldhit, float _x, float _y, int _orderlayer, int _mltimestart, List<int[]> _en, Enum.FieldGoWaits _loopgw, Enum.FieldStraightRails _loopsr, int _mlcnt, float _cvx, float _cvy, List<float[]> _loopvec, List<int[]> _loopcchip)
    {
        flBGP = GetComponent<BGParent>();
        // These lookups use fixed names under ScrollParent, and GameObject.Find returns null when
        // nothing matches, so a missing object fails at the chained call.
        flpFB = GameObject.Find("ScrollParent").transform.Find("FieldParent").GetComponent<Game_FieldBorn>();
        myMC[0] = GameObject.Find("ScrollParent").transform.Find("My_1P").GetComponent<Game_MyCtrl>();
        myMC[1] = GameObject.Find("ScrollParent").transform.Find("My_2P").GetComponent<Game_MyCtrl>();
        enpEB = GameObject.Find("ScrollParent").transform.Find("EnemyParent").GetComponent<Game_EnemyBorn>();

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        oldareaflag = false;

        id = _id;

        mltime = 0; //ループ世界現在時刻
        mlcnt = _mlcnt;
        w = _w;
        h = _h;
        // The grids are filled with zero placeholders sized by _fld.Count, and the real ids are
        // written by SetField after ChangeScr has sized the renderer.
        for (int i = 0; i < _fld.Count; i++)
        {
            fld.Add(0);
            fldmuteki.Add(0);
            fldride.Add(false);
        }
        // The hit values come straight from the layout, as a copy of the caller's list.
        fldhit = new List<int>(_fldhit);

        if (Game_WarpJudge.stage == Enum.StageZS.S8 && Game_WarpJudge.area == 3 && id == 1 && Game_WarpJudge.diff != Enum.Diffs.Easy) //1たてブロック既通行
        {
            // Index w + 1 is tile (1, 1), and the bit is OR-ed in so the layout's other hit bits
            // on that tile are kept.
            fldhit[w + 1] |= 0x010000;
        }

        // This is a shallow copy: the list is new, but each int[] record is the same array as in
        // _en.
        en = new List<int[]>(_en);
        for (int i = 0; i < en.Count; i++)
        {
            enflag.Add(false);
            enreborn.Add(0);
        }

        loopgw = _loopgw;
        loopsr = _loopsr;
        loopvec = new List<float[]>(_loopvec);
        loopcchip = new List<int[]>(_loopcchip);

        if (loopsr == Enum.FieldStraightRails.False) //直線レール以外
        {
            firstcvx = _cvx; //最初の累計速度横
            firstcvy = _cvy; //最初の累計速度縦
        }
        else //直線レール
        {
            // On a rail, the direction comes from the signs of _cvx and _cvy. The speed is |_cvy|
            // whenever _cvy is non-zero, diagonals included, and |_cvx| otherwise. For _cvx = 3
            // and _cvy = -1 this gives railhoko 7 and firstcvr 1, so the motion becomes (+1, -1).
            if (_cvy < 0)
            {
                if (_cvx < 0) //左奥
                {
                    railhoko = 5;
                }
                else if (_cvx == 0) //奥
                {
                    railhoko = 6;
                }
                else //右奥
                {
                    railhoko = 7;
                }
                firstcvr = -_cvy;
            }
            else if (_cvy == 0)
            {
                if (_cvx < 0) //左
                {
                    railhoko = 4;
                    firstcvr = -_cvx;
                }
                else //右
                {
                    // _cvx = 0 with _cvy = 0 also lands here, giving direction 0 and speed 0.
                    railhoko = 0;
                    firstcvr = _cvx;
                }
            }
            else
            {
                if (_cvx < 0) //左手前
                {
                    railhoko = 3;
                }
                else if (_cvx == 0) //手前
                {
                    railhoko = 2;
                }
                else //右手前
                {
                    railhoko = 1;
                }
                firstcvr = _cvy;
            }
        }

        x = _x;
        y = _y;
        vx = 0;
        vy = 0;
        // cvx, cvy and cvr start from zero, so the initial velocity is added only once: here for a
        // moving field, or in Update when a waiting field starts.
        cvx = 0;
        cvy = 0;
        cvr = 0;
        if (loopgw == Enum.FieldGoWaits.Go)
        {
            if (loopsr == Enum.FieldStraightRails.False) //最初の累計速度
            {
                cvx += firstcvx;
                cvy += firstcvy;
            }
            else
            {
                cvr += firstcvr;
                switch (railhoko)
                {
                    case 0: cvx += cvr; break; case 1: cvx += cvr; cvy += cvr; break; case 2: cvy += cvr; break; case 3: cvx -= cvr; cvy += cvr; break;
                    case 4: cvx -= cvr; break; case 5: cvx -= cvr; cvy -= cvr; break; case 6: cvy -= cvr; break; case 7: cvx += cvr; cvy -= cvr; break;
                }
            }
        }

        // These are half the width and height in pixels, with 16 pixels per tile.
        wheelx = w * 8;
        wheely = h * 8;

        // The renderer is sized for w by h before any chip is set.
        flBGP.ChangeScr(w, h, (int)Game_StageInit.bpal);
        for (int i = 0; i < h; i++)
        {
            for (int j = 0; j < w; j++)
            {
                // Passing false keeps the hit values copied from _fldhit instead of the ones
                // SetField would derive.
                SetField(j, i, _fld[i * w + j], false);
            }
        }

        flBGP.PrioBG(_orderlayer + 250); //ブロック・プライオリティ設定

        // A moving field replays Loop and the position step _mltimestart times, including the
        // loop's tile rewrites, so it starts where it would be after that many frames. One-shot
        // entries, animation and breakable blocks are not part of this replay.
        if (loopgw == Enum.FieldGoWaits.Go) //待ちの場合は生成時点では座標が動かない
        {
            for (int i = 0; i < _mltimestart; i++)
            {
                vx = 0;
                vy = 0;
                Loop(true); //ループ世界移動チェック
                vx += cvx;
                vy += cvy;
                x += vx;
                y += vy;
            }
            // vx/vy are cleared after the replay, so they only describe real frames.
            vx = 0;
            vy = 0;
        }
        else
        {
            // A waiting field only aligns its loop step; for example, _mltimestart 10 with mlcnt 4
            // gives mltime 2.
            mltime = _mltimestart % mlcnt; //ループ世界現在時刻
        }

        // The transform is set once, after the replay.
        UpdatePos();
    }

    /// <summary>
    /// UpdatePos converts field units to Unity local units at 100 per unit, snapped to steps of
    /// 0.005. For example, x = 37.3 gives Round(74.6) = 75, and 75 times 0.005 is 0.375.
    /// </summary>
    public void UpdatePos()
    {
        transform.localPosition = new Vector3(Mathf.Round(x * 2) * 0.005f, Mathf.Round(y * 2) * 0.005f, 0);
    }

    //セッター（始まり）
    public void SetOldAreaFlag(bool val)
    {
        oldareaflag = val;
    }

    public void SetID(int val)
    {
        id = val;
    }

    public void SetMoveLoopTime(int val)
    {
        mltime = val;
    }

    public void SetMoveLoopCount(int val)
    {
        mlcnt = val;
    }

    public void SetFieldW(int val)
    {
        w = val;
    }

    public void SetFieldH(int val)
    {
        h = val;
    }

    /// <summary>
    /// Out-of-range coordinates are ignored. Ids below 10000 are drawn, while larger ids only
    /// change fld and leave the previous chip on screen. With changehitflag set, ids 0, 34, 36 and
    /// 10034 also overwrite the hit value, and other ids keep the existing one.
    /// </summary>
    public void SetField(int x, int y, int val, bool changehitflag)
    {
        if (x >= 0 && x < w && y >= 0 && y < h)
        {
            fld[y * w + x] = val;
            if (val < 10000)
            {
                flBGP.SetChip(x, y, val, 1, 1, 1); //ブロック移動
            }
            if (changehitflag)
            {
                switch (val)
                {
                    case 0: SetFieldHit(x, y, 0); break; //無し
                    case 34: SetFieldHit(x, y, 0xB00001); break; //Ｂ
                    case 36: SetFieldHit(x, y, 0x00000F); break; //棚
                    default:
                        if (val >= 10000)
                        {
                            switch (val)
                            {
                                case 10034: SetFieldHit(x, y, 0xB00001); break; //Ｂ
                            }
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Out-of-range writes are ignored, as in the other grid setters.
    /// </summary>
    public void SetFieldMuteki(int x, int y, int val)
    {
        if (x >= 0 && x < w && y >= 0 && y < h)
        {
            fldmuteki[y * w + x] = val;
        }
    }

    /// <summary>
    /// This replaces the whole hit value of the tile, unlike the bit OR done in FieldBorn.
    /// </summary>
    public void SetFieldHit(int x, int y, int val)
    {
        if (x >= 0 && x < w && y >= 0 && y < h)
        {
            fldhit[y * w + x] = val;
        }
    }

    public void SetFieldRide(int x, int y, bool val)
    {
        if (x >= 0 && x < w && y >= 0 && y < h)
        {
            fldride[y * w + x] = val;
        }
    }

    /// <summary>
    /// pt is not range-checked, so it must be below the record count from FieldBorn.
    /// </summary>
    public void SetEnemyFlag(int pt, bool val)
    {
        enflag[pt] = val;
    }

    public void SetEnemyReborn(int pt, int val)
    {
        enreborn[pt] = val;
    }

    /// <summary>
    /// The {timer, dx, dy} array is kept by reference, and Update decrements its first element in
    /// place.
    /// </summary>
    public void AddOnceVec(float[] val)
    {
        oncevec.Add(val);
    }

    /// <summary>
    /// The {timer, x, y, tile} array is kept by reference and decremented in place, the same way.
    /// </summary>
    public void AddOnceChangeChip(int[] val)
    {
        oncecchip.Add(val);
    }

    /// <summary>
    /// Loop removes the cvr projection using the current railhoko, so changing the direction
    /// without adjusting cvx/cvy makes that removal follow the new direction.
    /// </summary>
    public void SetRailHoko(int val)
    {
        railhoko = val;
    }

    /// <summary>
    /// This changes the stored position without moving the transform; UpdatePos or the next active
    /// Update applies it.
    /// </summary>
    public void SetPosX(float val)
    {
        x = val;
    }

    public void SetPosY(float val)
    {
        y = val;
    }

    /// <summary>
    /// The next active Update overwrites this when it resets vx to 0 and adds cvx.
    /// </summary>
    public void SetVecX(float val)
    {
        vx = val;
    }

    public void SetVecY(float val)
    {
        vy = val;
    }

    /// <summary>
    /// The value persists until a loop step, a one-shot push or another setter changes it.
    /// </summary>
    public void SetCVecX(float val)
    {
        cvx = val;
    }

    public void SetCVecY(float val)
    {
        cvy = val;
    }

    /// <summary>
    /// Loop subtracts the projection of this value before adding the new one, so setting cvr
    /// without matching cvx/cvy shifts what gets removed.
    /// </summary>
    public void SetCVecR(float val)
    {
        cvr = val;
    }
    //セッター（終わり）

    //ゲッター（始まり）
    public bool GetOldAreaFlag()
    {
        return oldareaflag;
    }

    public int GetID()
    {
        return id;
    }

    public int GetMoveLoopTime()
    {
        return mltime;
    }

    public int GetMoveLoopCount()
    {
        return mlcnt;
    }

    public int GetFieldW()
    {
        return w;
    }

    public int GetFieldH()
    {
        return h;
    }

    /// <summary>
    /// Reads outside the grid return 0, the empty tile id.
    /// </summary>
    public int GetField(int x, int y)
    {
        if (x >= 0 && x < w && y >= 0 && y < h)
        {
            return fld[y * w + x];
        }
        return 0;
    }

    public int GetFieldMuteki(int x, int y)
    {
        if (x >= 0 && x < w && y >= 0 && y < h)
        {
            return fldmuteki[y * w + x];
        }
        return 0;
    }

    /// <summary>
    /// Reads outside the grid return a hit value of 0, as SetField gives to empty tiles.
    /// </summary>
    public int GetFieldHit(int x, int y)
    {
        if (x >= 0 && x < w && y >= 0 && y < h)
        {
            return fldhit[y * w + x];
        }
        return 0;
    }

    /// <summary>
    /// Reads outside the grid return false.
    /// </summary>
    public bool GetFieldRide(int x, int y)
    {
        if (x >= 0 && x < w && y >= 0 && y < h)
        {
            return fldride[y * w + x];
        }
        return false;
    }

    public int GetEnemyCount()
    {
        return en.Count;
    }

    /// <summary>
    /// Record layout is [0] id, [1] num, [2] x, [3] y and [4] to [9] the action values; pt is not
    /// range-checked.
    /// </summary>
    public int GetEnemyID(int pt)
    {
        return en[pt][0];
    }

    public int GetEnemyNum(int pt)
    {
        return en[pt][1];
    }

    /// <summary>
    /// The value is read from an array shared with the list passed to FieldBorn, so later changes
    /// to that array appear here.
    /// </summary>
    public int GetEnemyX(int pt)
    {
        return en[pt][2];
    }

    public int GetEnemyY(int pt)
    {
        return en[pt][3];
    }

    public int GetEnemyAction0(int pt)
    {
        return en[pt][4];
    }

    public int GetEnemyAction1(int pt)
    {
        return en[pt][5];
    }

    public int GetEnemyAction2(int pt)
    {
        return en[pt][6];
    }

    public int GetEnemyAction3(int pt)
    {
        return en[pt][7];
    }

    public int GetEnemyAction4(int pt)
    {
        return en[pt][8];
    }

    public int GetEnemyAction5(int pt)
    {
        return en[pt][9];
    }

    public bool GetEnemyFlag(int pt)
    {
        return enflag[pt];
    }

    public int GetEnemyReborn(int pt)
    {
        return enreborn[pt];
    }

    public int GetRailHoko()
    {
        return railhoko;
    }

    public float GetPosX()
    {
        return x;
    }

    public float GetPosY()
    {
        return y;
    }

    /// <summary>
    /// This returns the last active frame's displacement, equal to cvx at that frame.
    /// </summary>
    public float GetVecX()
    {
        return vx;
    }

    public float GetVecY()
    {
        return vy;
    }

    public float GetCVecX()
    {
        return cvx;
    }

    public float GetCVecY()
    {
        return cvy;
    }

    public float GetCVecR()
    {
        return cvr;
    }
    //ゲッター（終わり）
}

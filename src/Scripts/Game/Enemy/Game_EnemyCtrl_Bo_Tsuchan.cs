/*
 * Runs one boss enemy as a timer-driven state machine. act[1] holds the current action and act[2]
 * counts down inside it. The boss waits, then walks or hops, then picks one of four attacks at
 * random, then returns to waiting for a delay that depends on difficulty. On each call to Unique,
 * the action code sets the carried velocity cvx/cvy and spawns knives or a sword through
 * enpEB.EnemyBorn. Gravity and the stage checks run next, and SHB.SpHitBG resolves the movement;
 * every ret_ value it returns is copied back. The animation code then turns act, hoko and antime
 * into anchr, and anchr picks the sprite and its flips. EBUnique runs the spawn setup that this
 * loop depends on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// All per-boss state lives in fields of Game_EnemyCtrl: act, antime, anchr, hoko, cvx/cvy, jump
/// and pffl. This class only adds behaviour through the two overrides.
/// </summary>
public class Game_EnemyCtrl_Bo_Tsuchan : Game_EnemyCtrl
{
    /// <summary>
    /// Runs one step in a fixed order: action logic, then gravity and stage effects, then collision
    /// through SpHitBG, then sprite selection. The order matters because the Walk facing fix and
    /// the animation both read the values that come back from SpHitBG. When die is set, only
    /// DeadBoss runs, so the boss neither moves nor animates here.
    /// </summary>
    protected override void Unique()
    {
        //最初の処理
        if(time == 0)
        {
            // On the call where time is 0, any carried velocity is cleared and the boss starts in
            // Wait with a 20-call countdown. This is the only place the first action is chosen.
            cvx = 0;
            cvy = 0;
            // The action enum is stored in the float array and read back with an (int) cast before
            // the switch, so only whole enum values should ever be written here.
            act[1] = (float)Enum.EnemyBoTsuchanActs.Wait;
            act[2] = 20;
        }
        //移動量の更新
        vx = 0;
        // vx/vy are rebuilt from scratch on every call as this call's displacement. cvx/cvy are
        // the velocity that persists from one call to the next and is added in after the stage
        // checks.
        vy = 0;

        //生存している場合
        if(!die)
        {
            //int型の変数
            int r;
            //行動状態ごとの処理
            switch((Enum.EnemyBoTsuchanActs)(int)act[1])
            {
                //待機
                case Enum.EnemyBoTsuchanActs.Wait:
                    //行動値を減らす
                    act[2]--;
                    //向きを変える
                    hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
                    //行動値が0以下になった場合
                    if(act[2] <= 0)
                    {
                        //乱数を求める
                        r = UnityEngine.Random.Range(0, 2);
                        //ターゲットを更新
                        UpdateTarget(Enum.EnemyTargetUpdates.XNear);
                        //向きを変える
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
                        //歩く、または飛ぶのどちらか
                        if(r < 1)
                        {
                            //行動値と行動状態を設定
                            act[1] = (float)Enum.EnemyBoTsuchanActs.Walk;
                            //難易度ごとに移動速度を求める
                            switch(Game_WarpJudge.diff)
                            {
                                // Easy/Normal walk: the countdown is 20 and the speed is 3.25 per
                                // call in the facing direction. hoko is never 0 here, because
                                // Unity's Mathf.Sign returns 1 for 0, so cvx is always ±3.25.
                                case Enum.Diffs.Easy:
                                case Enum.Diffs.Normal:
                                    act[2] = 20;
                                    cvx = hoko*3.25f;
                                    break;
                                case Enum.Diffs.Hard:
                                case Enum.Diffs.Super:
                                    // Hard/Super walk lasts 16 calls once the boss is past the
                                    // target and moves at ±3.75.
                                    act[2] = 16;
                                    cvx = hoko*3.75f;
                                    break;
                            }
                        }
                        else
                        {
                            //行動値と行動状態を設定
                            act[1] = (float)Enum.EnemyBoTsuchanActs.Jump;
                            // For a hop, act[2] counts 6→5 on the first grounded call, and the hop
                            // is launched at 4, when 4 % 6 == 4. The countdown pauses while
                            // airborne and resumes after landing at 3, 2, 1, 0; at 0 an attack is
                            // picked. So exactly one hop happens before the attack.
                            act[2] = 6;
                            //移動を停止
                            cvx = 0;
                        }
                    }
                    break;
                //歩く
                case Enum.EnemyBoTsuchanActs.Walk:
                    //待機と同じ向きの場合
                    if(hoko == (int)Mathf.Sign(myMC[target].GetPosX()-x))
                    {
                        //難易度ごとに行動値を設定
                        switch(Game_WarpJudge.diff)
                        {
                            // While the boss still faces the target, the countdown is refilled
                            // every call. It only runs down once the boss has walked past the
                            // target and faces away from it, so the walk ends 20 calls (16 on
                            // Hard/Super) after passing the target.
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal:
                                act[2] = 20;
                                break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super:
                                act[2] = 16;
                                break;
                        }
                    }
                    else//待機と違う向きの場合
                    {
                        //行動値を減らす
                        act[2] -= 1;
                    }
                    //行動値が0以下になった場合
                    if(act[2] <= 0)
                    {
                        //難易度ごとに乱数を求める
                        switch(Game_WarpJudge.diff)
                        {
                            // Easy/Normal draws r from 0 to 8. That gives StraightShot 5/9,
                            // ParabolaShot 2/9 and DropShot 2/9, and DashSlash needs r == 9, which
                            // this range cannot produce.
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal:
                                r = UnityEngine.Random.Range(0, 9);
                                break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super:
                            // The default label gives r a value for every difficulty. C# definite
                            // assignment requires that before r is compared below. On Hard/Super,
                            // r from 0 to 9 gives the odds 5/10, 2/10, 2/10 and 1/10 for
                            // DashSlash.
                            default:
                                r = UnityEngine.Random.Range(0, 10);
                                break;
                        }
                        //ターゲットを更新
                        UpdateTarget(Enum.EnemyTargetUpdates.XNear);
                        //向きを変える
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
                        //直線前投げ
                        if(r < 5)
                        {
                            //行動値と行動状態を設定
                            act[1] = (float)Enum.EnemyBoTsuchanActs.StraightShot;
                            //次の行動を選択する前と、クールダウン
                            act[2] = 44;
                            //難易度上位なら-8
                            if(Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super)
                            {
                                // Hard/Super start this shot at 36 instead of 44. Both values stay
                                // above 24, so both knife throws at 24 and 8 still happen; only
                                // the standing lead-in shrinks, from 11 calls to 3.
                                act[2] -= 8;
                            }
                            //移動を停止
                            cvx = 0;
                        }
                        //放物線
                        else if(r < 7)
                        {
                            //行動値と行動状態を設定
                            act[1] = (float)Enum.EnemyBoTsuchanActs.ParabolaShot;
                            //次の行動を選択する前と、クールダウン
                            act[2] = 92;
                            //難易度上位なら-8
                            if(Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super)
                            {
                                // 92 becomes 84 on Hard/Super. Both stay above 72, so all five
                                // throws at 72, 56, 40, 24 and 8 still fire.
                                act[2] -= 8;
                            }
                            //移動を停止
                            cvx = 0;
                        }
                        //直線下投げ
                        else if(r < 9)
                        {
                            //行動値と行動状態を設定
                            act[1] = (float)Enum.EnemyBoTsuchanActs.DropShot;
                            //次の行動を選択する前と、クールダウン
                            act[2] = 28;
                            //難易度上位なら-8
                            if(Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super)
                            {
                                // 28 becomes 20 on Hard/Super, which is still above 8, the value
                                // at which the drop volley is thrown.
                                act[2] -= 8;
                            }
                            //移動を停止
                            cvx = 0;
                        }
                        //ダッシュ斬り
                        else
                        {
                            //効果音
                            soundM.sePlay(Enum.SE.En_Dash,0.075f*Title_ButtonCtrl.sevol);
                            //行動値と行動状態を設定
                            act[1] = (float)Enum.EnemyBoTsuchanActs.DashSlash;
                            // 25 is a holding value: DashSlash does not decrement while act[2] is
                            // 25. It stays there until a player comes within range.
                            act[2] = 25;
                            //難易度ごとに移動速度を設定
                            switch(Game_WarpJudge.diff)
                            {
                                case Enum.Diffs.Easy:
                                case Enum.Diffs.Normal:
                                    // This slower approach speed carries the boss toward the
                                    // players during the 25 hold. The faster dash speed is set
                                    // only once the range test passes.
                                    cvx = hoko*4;
                                    break;
                                case Enum.Diffs.Hard:
                                case Enum.Diffs.Super:
                                    cvx = hoko*4.5f;
                                    break;
                            }
                        }
                    }
                    break;
                //飛ぶ
                case Enum.EnemyBoTsuchanActs.Jump:
                    //着地していれば
                    if(jump == Enum.MyJumps.Stand)
                    {
                        //行動値を減らす
                        act[2]--;
                        //足場状態を初期化
                        pffl = 20;
                        //着地を防ぐ移動を初期化
                        cvx = 0;
                        //向きを変える
                        hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
                        //6で割って4になったら
                        if(act[2]%6 == 4)
                        {
                            //効果音
                            soundM.sePlay(Enum.SE.En_Jump_Lg,0.075f*Title_ButtonCtrl.sevol);
                            //足場状態を設定
                            pffl = 29;
                            //難易度ごとに着地を防ぐ移動と飛び上がる移動を決める
                            switch(Game_WarpJudge.diff)
                            {
                                // pffl is set to 29 only on the launch call and stays there
                                // through the airborne span. The first grounded call of the Jump
                                // action sets it back to 20, and AddGravity receives it.
                                case Enum.Diffs.Easy:
                                case Enum.Diffs.Normal:
                                    // Horizontal launch speed aims at a point 80 units short of
                                    // the target on the boss's side, divided by 57 and clamped to
                                    // ±16. For example, a target 400 units to the right gives
                                    // (400-80)/57 ≈ 5.61. The clamp only takes effect once that
                                    // gap exceeds 912.
                                    cvx = Mathf.Min(Mathf.Max((myMC[target].GetPosX()-x-hoko*80)/57,-16),16);
                                    // With pffd at 0.25 from EBUnique, the launch velocity is 28.5
                                    // × 0.25 = 7.125.
                                    cvy = 28.5f*pffd;
                                    break;
                                case Enum.Diffs.Hard:
                                case Enum.Diffs.Super:
                                    // Hard/Super pick one of two arcs at random. r = 0 divides by
                                    // 45 with vertical speed 22.5 × 0.25 = 5.625, a flatter and
                                    // faster hop. r = 1 matches the Easy/Normal hop (57 and
                                    // 7.125).
                                    r = UnityEngine.Random.Range(0, 2);
                                    cvx = Mathf.Min(Mathf.Max((myMC[target].GetPosX()-x-hoko*80)/(r*12+45),-16),16);
                                    cvy = (r*6+22.5f)*pffd;
                                    break;
                            }
                            //行動状態を設定
                            jump = Enum.MyJumps.Jump;
                        }
                        //行動値が0以下になったら
                        if(act[2] <= 0)
                        {
                            //難易度ごとに乱数を求める
                            switch(Game_WarpJudge.diff)
                            {
                                // This is the same attack selection as at the end of Walk, with
                                // the same odds and timers, applied once the hop has landed and
                                // the countdown reaches 0.
                                case Enum.Diffs.Easy:
                                case Enum.Diffs.Normal:
                                    r = UnityEngine.Random.Range(0, 9);
                                    break;
                                case Enum.Diffs.Hard:
                                case Enum.Diffs.Super:
                                default:
                                    r = UnityEngine.Random.Range(0, 10);
                                    break;
                            }
                            //ターゲットを更新
                            UpdateTarget(Enum.EnemyTargetUpdates.XNear);
                            //向きを変える
                            hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
                            //直線前投げ
                            if(r < 5)
                            {
                                //行動値と行動状態を設定
                                act[1] = (float)Enum.EnemyBoTsuchanActs.StraightShot;
                                //次の行動を選択する前と、クールダウン
                                act[2] = 44;
                                //難易度上位なら-8
                                if(Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super)
                                {
                                    act[2] -= 8;
                                }
                                //移動を停止
                                cvx = 0;
                            }
                            //放物線
                            else if(r < 7)
                            {
                                //行動値と行動状態を設定
                                act[1] = (float)Enum.EnemyBoTsuchanActs.ParabolaShot;
                                //次の行動を選択する前と、クールダウン
                                act[2] = 92;
                                //難易度上位なら-8
                                if(Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super)
                                {
                                    act[2] -= 8;
                                }
                                //移動を停止
                                cvx = 0;
                            }
                            //直線下投げ
                            else if(r < 9)
                            {
                                //行動値と行動状態を設定
                                act[1] = (float)Enum.EnemyBoTsuchanActs.DropShot;
                                //次の行動を選択する前と、クールダウン
                                act[2] = 28;
                                //難易度上位なら-8
                                if(Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super)
                                {
                                    act[2] -= 8;
                                }
                                //移動を停止
                                cvx = 0;
                            }
                            //ダッシュ斬り
                            else
                            {
                                //効果音
                                soundM.sePlay(Enum.SE.En_Dash,0.075f*Title_ButtonCtrl.sevol);
                                //行動値と行動状態を設定
                                act[1] = (float)Enum.EnemyBoTsuchanActs.DashSlash;
                                // Enters the DashSlash hold value 25, exactly as after Walk.
                                act[2] = 25;
                                //難易度ごとに移動速度を設定
                                switch(Game_WarpJudge.diff)
                                {
                                    case Enum.Diffs.Easy:
                                    case Enum.Diffs.Normal:
                                        cvx = hoko*4;
                                        break;
                                    case Enum.Diffs.Hard:
                                    case Enum.Diffs.Super:
                                        cvx = hoko*4.5f;
                                        break;
                                }
                            }
                        }
                    }
                    break;
                //直線前投げ
                case Enum.EnemyBoTsuchanActs.StraightShot:
                    //行動値を減らす
                    act[2]--;
                    //ある行動値になったら
                    if(act[2] == 8 || act[2] == 24)
                    {
                        //効果音
                        soundM.sePlay(Enum.SE.Pl_Yoyo,0.075f*Title_ButtonCtrl.sevol);
                        //難易度ごとにナイフを出現させる
                        switch(Game_WarpJudge.diff)
                        {
                            // Knives are thrown only when the countdown passes 24 and 8, so each
                            // StraightShot throws two. The first settei value is (-hoko+1)×12: 0
                            // when facing right and 24 when facing left. Hard/Super differ only in
                            // the second value, 5.75 instead of 4.75.
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal:
                                enpEB.EnemyBorn(-1, null, -1,
                                       Enum.EnemyNums.Ee_KnifeS, layer, x+obhitx+hoko*10, y+obhity+6,
                                       new GameObject[2], new float[]{(-hoko+1)*12,4.75f,20});
                                break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super:
                                enpEB.EnemyBorn(-1, null, -1,
                                       Enum.EnemyNums.Ee_KnifeS, layer, x+obhitx+hoko*10, y+obhity+6,
                                       new GameObject[2], new float[]{(-hoko+1)*12,5.75f,20});
                                break;
                        }
                    }
                    //行動値が0以下になったら
                    if(act[2] <= 0)
                    {
                        //行動値と行動状態を設定
                        act[1] = (float)Enum.EnemyBoTsuchanActs.Wait;
                        //難易度ごとに行動値を設定
                        switch(Game_WarpJudge.diff)
                        {
                            // After the shot, Wait lasts 35 calls on Easy/Normal and 20 on
                            // Hard/Super before the next walk or hop.
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal:
                                act[2] = 35;
                                break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super:
                                act[2] = 20;
                                break;
                        }
                    }
                    break;
                //放物線
                case Enum.EnemyBoTsuchanActs.ParabolaShot:
                    //行動値を減らす
                    act[2]--;
                    //ある行動値になったら
                    if(act[2] == 8 || act[2] == 24 || act[2] == 40 || act[2] == 56 || act[2] == 72)
                    {
                        //効果音
                        soundM.sePlay(Enum.SE.Pl_Yoyo,0.075f*Title_ButtonCtrl.sevol);
                        //難易度ごとにナイフを出現させる
                        switch(Game_WarpJudge.diff)
                        {
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal:
                                // The first settei value grows with each throw. (72-act[2])/16+1
                                // gives 1, 2, 3, 4, 5 at 72, 56, 40, 24, 8, and multiplying by
                                // 24/40 gives ±0.6, 1.2, 1.8, 2.4, 3.0, signed by hoko.
                                enpEB.EnemyBorn(-1, null, -1,
                                       Enum.EnemyNums.Ee_KnifeFP, layer, x+obhitx+hoko*4, y+obhity+12,
                                       new GameObject[2], new float[]{(hoko*((72-act[2])/16+1))*24/40,20,0.25f,20});
                                break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super:
                                enpEB.EnemyBorn(-1, null, -1,
                                       Enum.EnemyNums.Ee_KnifeFP, layer, x+obhitx+hoko*4, y+obhity+12,
                                       new GameObject[2], new float[]{(hoko*((72-act[2])/16+1))*24/40,20,0.25f,20});
                                // Hard/Super add a second knife per throw one step further along
                                // the same scale, so the pairs are 0.6/1.2 up to 3.0/3.6.
                                enpEB.EnemyBorn(-1, null, -1,
                                       Enum.EnemyNums.Ee_KnifeFP, layer, x+obhitx+hoko*4, y+obhity+12,
                                       new GameObject[2], new float[]{(hoko*((72-act[2])/16+2))*24/40,20,0.25f,20});
                                break;
                        }
                    }
                    //行動値が0以下になったら
                    if(act[2] <= 0)
                    {
                        //行動値と行動状態を設定
                        act[1] = (float)Enum.EnemyBoTsuchanActs.Wait;
                        //難易度ごとに行動値を設定
                        switch(Game_WarpJudge.diff)
                        {
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal:
                                // ParabolaShot is followed by the longer Wait of 50 calls, or 35
                                // on Hard/Super.
                                act[2] = 50;
                                break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super:
                                act[2] = 35;
                                break;
                        }
                    }
                    break;
                //直線下投げ
                case Enum.EnemyBoTsuchanActs.DropShot:
                    //行動値を減らす
                    act[2]--;
                    //ある行動値になったら
                    if(act[2] == 8)
                    {
                        //効果音
                        soundM.sePlay(Enum.SE.Pl_Yoyo,0.075f*Title_ButtonCtrl.sevol);
                        //難易度ごとにナイフを出現させる
                        switch(Game_WarpJudge.diff)
                        {
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal:
                                // The loop variable reuses r. Three knives are aimed at the
                                // target's x shifted by -72, 0 and +72.
                                for(r = -1;r < 2;r++)
                                {
                                    // The first settei value is the gap from the throw point to
                                    // each aim point divided by 48, clamped to ±16. For example, a
                                    // target 100 units to the right of the throw point with r = 1
                                    // gives (100+72)/48 ≈ 3.58. The clamp is reached once the gap
                                    // exceeds 768.
                                    enpEB.EnemyBorn(-1, null, -1,
                                           Enum.EnemyNums.Ee_KnifeFD, layer, x+obhitx+hoko*4, y+obhity+12,
                                           new GameObject[2], new float[]{Mathf.Min(Mathf.Max(-16f,(myMC[target].GetPosX()+r*72-(x+obhitx+hoko*4))/48),16f),24f,0.4375f,20});
                                }
                                break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super:
                                // Hard/Super throw five knives spaced 48 apart: offsets -96, -48,
                                // 0, 48, 96.
                                for(r = -2;r < 3;r++)
                                {
                                    enpEB.EnemyBorn(-1, null, -1,
                                           Enum.EnemyNums.Ee_KnifeFD, layer, x+obhitx+hoko*4, y+obhity+12,
                                           new GameObject[2], new float[]{Mathf.Min(Mathf.Max(-16f,(myMC[target].GetPosX()+r*48-(x+obhitx+hoko*4))/48),16f),24f,0.4375f,20});
                                }
                                break;
                        }
                    }
                    //行動値が0以下になったら
                    if(act[2] <= 0)
                    {
                        //行動値と行動状態を設定
                        act[1] = (float)Enum.EnemyBoTsuchanActs.Wait;
                        //難易度ごとに行動値を設定
                        switch(Game_WarpJudge.diff)
                        {
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal:
                                // DropShot has the longest recovery: Wait lasts 65 calls, or 50 on
                                // Hard/Super.
                                act[2] = 65;
                                break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super:
                                act[2] = 50;
                                break;
                        }
                    }
                    break;
                //ダッシュ斬り
                case Enum.EnemyBoTsuchanActs.DashSlash:
                    //ターゲットが射程内に入るのを待っている時以外
                    if(act[2] != 25)
                    {
                        //行動値を減らす
                        act[2] -= 1;
                    }
                    //行動値が25(待機中)の場合
                    if(act[2] == 25)
                    {
                        //難易度ごとに射程内にいて、更新する場合
                        if((Game_WarpJudge.diff == Enum.Diffs.Easy || Game_WarpJudge.diff == Enum.Diffs.Normal) && (Mathf.Abs(myMC[target].GetPosX()+(myMC[target].GetBGHitX(0)+myMC[target].GetBGHitX(1))/2-(x+(bghitx[0]+bghitx[1])/2)) < 56 || Mathf.Abs(myMC[(target+1)%2].GetPosX()+(myMC[(target+1)%2].GetBGHitX(0)+myMC[(target+1)%2].GetBGHitX(1))/2-(x+(bghitx[0]+bghitx[1])/2)) < 56) ||
                           (Game_WarpJudge.diff == Enum.Diffs.Hard || Game_WarpJudge.diff == Enum.Diffs.Super) && (Mathf.Abs(myMC[target].GetPosX()+(myMC[target].GetBGHitX(0)+myMC[target].GetBGHitX(1))/2-(x+(bghitx[0]+bghitx[1])/2)) < 80 || Mathf.Abs(myMC[(target+1)%2].GetPosX()+(myMC[(target+1)%2].GetBGHitX(0)+myMC[(target+1)%2].GetBGHitX(1))/2-(x+(bghitx[0]+bghitx[1])/2)) < 80))
                        {
                            //ターゲットを更新
                            UpdateTarget(Enum.EnemyTargetUpdates.XNear);
                            //向きを変える
                            hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);
                            //行動値を減らす
                            act[2]--;
                            //難易度ごとに移動速度を設定
                            switch(Game_WarpJudge.diff)
                            {
                                // The dash is triggered when either entry of myMC, index target or
                                // (target+1)%2, is within 56 (80 on Hard/Super) of the boss.
                                // Distance is measured between hitbox centres, each taken as x
                                // plus the midpoint of its two bghitx values. The trigger
                                // re-targets, turns, and drops act[2] to 24 so that the holding
                                // test no longer applies.
                                case Enum.Diffs.Easy:
                                case Enum.Diffs.Normal:
                                    // Timeline after the trigger: the boss dashes at ±5.25 (±6 on
                                    // Hard/Super) while act[2] runs from 24 to 17, which is 8
                                    // calls. At 16 the sword spawns and cvx becomes 0. Calls 15 to
                                    // 0 are recovery.
                                    cvx = hoko*5.25f;
                                    break;
                                case Enum.Diffs.Hard:
                                case Enum.Diffs.Super:
                                    cvx = hoko*6;
                                    break;
                            }
                        }
                    }
                    //行動値が16(ダッシュ終わり)になったら
                    if(act[2] == 16)
                    {
                        //効果音
                        soundM.sePlay(Enum.SE.Pl_Tackle_A,0.075f*Title_ButtonCtrl.sevol);
                        //剣を出現させる
                        enpEB.EnemyBorn(-1, null, -1,
                               Enum.EnemyNums.Ee_Sword, layer, x+obhitx, y+obhity,
                               new GameObject[2], new float[]{hoko,0,45});
                        //移動を停止
                        cvx = 0;
                    }
                    //行動値が0以下になったら
                    if(act[2] <= 0)
                    {
                        //行動値と行動状態を設定
                        act[1] = (float)Enum.EnemyBoTsuchanActs.Wait;
                        //難易度ごとに行動値を設定
                        switch(Game_WarpJudge.diff)
                        {
                            case Enum.Diffs.Easy:
                            case Enum.Diffs.Normal:
                                // After the slash, Wait lasts 35 calls, or 20 on Hard/Super, the
                                // same as after StraightShot.
                                act[2] = 35;
                                break;
                            case Enum.Diffs.Hard:
                            case Enum.Diffs.Super:
                                act[2] = 20;
                                break;
                        }
                    }
                    break;
            }
            //重力
            AddGravity(pffl,pffd);
            //溶岩
            HitLake();
            //動く壁
            HitConv();
            //風
            HitWind();
            //足場との相対位置を更新
            OffsetLift();
            //現在位置を更新
            vx += cvx;
            // The carried velocity is added only after gravity and the stage checks have had their
            // turn on vx/vy. SpHitBG then resolves the combined movement.
            vy += cvy;
            //SpHitBGで当たり判定
            SHB.SpHitBG(num,x,y,vx,vy,cvx,cvy,layer,hoko,bevel,jump,lake,conv,wind,
                bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
            //SpHitBGで戻って来た値で現在位置等を更新
            x = SHB.ret_x;
            // Every position and velocity value SpHitBG resolved is copied back, including cvx/cvy
            // and jump. The Walk facing fix and the Jump animation below read these returned
            // values, not the ones set before the call.
            y = SHB.ret_y;
            vx = SHB.ret_vx;
            vy = SHB.ret_vy;
            cvx = SHB.ret_cvx;
            cvy = SHB.ret_cvy;
            layer = SHB.ret_layer;
            hoko = SHB.ret_hoko;
            bevel = SHB.ret_bevel;
            jump = SHB.ret_jump;
            lake = SHB.ret_lake;
            conv = SHB.ret_conv;
            wind = SHB.ret_wind;
            //歩いている場合
            if((Enum.EnemyBoTsuchanActs)(int)act[1] == Enum.EnemyBoTsuchanActs.Walk)
            {
                //横の速度で向きを設定
                if(cvx < 0)
                {
                    // While walking, facing follows the sign of the returned cvx. A cvx of 0
                    // leaves hoko unchanged. Because of this, hoko keeps pointing the way the boss
                    // moves after it passes the target, and that is what lets Walk's countdown run
                    // down.
                    hoko = -1;
                }
                if(cvx > 0)
                {
                    hoko = 1;
                }
            }
            //行動状態ごとのアニメーション
            switch((Enum.EnemyBoTsuchanActs)(int)act[1])
            {
                //待機
                case Enum.EnemyBoTsuchanActs.Wait:
                    //初回なら向きに合わせて設定、以降は少しずつ振り向く
                    if(antime[0] == -1)
                    {
                        // antime[0] is a turn gauge from 0 (facing left) to 7 (facing right). A
                        // value of -1 is snapped straight to the end matching hoko. Otherwise the
                        // gauge moves one step per call toward hoko, so a full turn takes 7 calls.
                        if(hoko == 1 && antime[0] < 7)
                        {
                            antime[0] = 7;
                        }
                        else
                        {
                            antime[0] = 0;
                        }
                    }
                    else if(hoko == 1 && antime[0] < 7)
                    {
                        antime[0] = Mathf.Min(antime[0]+1,7);
                    }
                    else if(hoko == -1 && antime[0] > 0)
                    {
                        antime[0] = Mathf.Max(antime[0]-1,0);
                    }
                    //左で反転しない、直立
                    antime[1] = -1;
                    //64*64
                    antime[2] = 9;
                    //値の範囲で条件分岐
                    if(1 <= antime[0] && antime[0] < 4)
                    {
                        // Turn frames always use sprite 2, and the flip comes out the same
                        // whatever hoko is. With gauge 1–3 and hoko = 1, anchr is 102: flip true
                        // XOR false gives true. With hoko = -1, anchr is 2: false XOR true also
                        // gives true. Gauge 4–6 likewise always ends unflipped.
                        anchr = 2;
                        //向きが右なら反転
                        if(hoko == 1)
                        {
                            anchr += 100;
                        }
                    }
                    else if(4 <= antime[0] && antime[0] < 7)
                    {
                        anchr = 2;
                        if(hoko == -1)
                        {
                            anchr += 100;
                        }
                    }
                    else
                    {
                        // Sprite 1 is shown only once the gauge has settled at 0 or 7, and it is
                        // mirrored purely by hoko.
                        anchr = 1;
                    }
                    break;
                //歩く
                case Enum.EnemyBoTsuchanActs.Walk:
                    //初回なら向きに合わせて設定、以降は少しずつ振り向く
                    if(antime[0] == -1)
                    {
                        if(hoko == 1 && antime[0] < 7)
                        {
                            antime[0] = 7;
                        }
                        else
                        {
                            antime[0] = 0;
                        }
                    }
                    else if(hoko == 1 && antime[0] < 7)
                    {
                        antime[0] = Mathf.Min(antime[0]+1,7);
                    }
                    else if(hoko == -1 && antime[0] > 0)
                    {
                        antime[0] = Mathf.Max(antime[0]-1,0);
                    }
                    //行動カウントを増やして0～15に戻す
                    antime[1] = (antime[1]+1)%16;
                    // antime[1] starts at -1 from the other actions, so the first walking call
                    // shows step 0. It then cycles 0–15.
                    antime[2] = 9;
                    //値の範囲で条件分岐
                    if(1 <= antime[0] && antime[0] < 4)
                    {
                        anchr = 2;
                        //向きが右なら反転
                        if(hoko == 1)
                        {
                            anchr += 100;
                        }
                    }
                    else if(4 <= antime[0] && antime[0] < 7)
                    {
                        anchr = 2;
                        if(hoko == -1)
                        {
                            anchr += 100;
                        }
                    }
                    else
                    {
                        // Walk frames are antime[1]/2+3 with integer division, giving sprites
                        // 3–10, each held for two calls. For example, antime[1] = 13 gives sprite
                        // 9.
                        anchr = antime[1]/2+3;
                    }
                    break;
                //飛ぶ
                case Enum.EnemyBoTsuchanActs.Jump:
                    //向きが右なら
                    if(hoko == 1)
                    {
                        // During a hop the gauge snaps to the current facing, so no turn frames
                        // are shown in the air.
                        antime[0] = 7;
                    }
                    else
                    {
                        antime[0] = 0;
                    }
                    //反転しない、直立
                    antime[1] = -1;
                    //着地しているなら
                    if(jump == Enum.MyJumps.Stand)
                    {
                        //64*64
                        antime[2] = 9;
                        // On the ground before launch and after landing, the crouch sprite 14 is
                        // shown, and antime[2] is reset to 9 to time the next airborne span.
                        anchr = 14;
                    }
                    else
                    {
                        //上昇してたら
                        if(cvy >= 0)
                        {
                            //アニメーション値が6より大きいなら
                            if(antime[2] > 6)
                            {
                                // While rising (cvy ≥ 0), sprite 11 shows while antime[2] counts
                                // 9, 8, 7, which is 3 calls. Sprite 12 follows, with the counter
                                // floored at 6.
                                anchr = 11;
                            }
                            else
                            {
                                anchr = 12;
                            }
                            antime[2] = Mathf.Max(antime[2]-1,6);
                        }
                        //下降してたら
                        else
                        {
                            //アニメーション値が3より大きいなら
                            if(antime[2] > 3)
                            {
                                // While falling, sprite 11 returns until antime[2] reaches 3; for
                                // example, from 6 that is 3 calls. Sprite 13 then shows until
                                // landing, with the counter floored at 0.
                                anchr = 11;
                            }
                            else
                            {
                                anchr = 13;
                            }
                            antime[2] = Mathf.Max(antime[2]-1,0);
                        }
                    }
                    break;
                //直線前投げ
                case Enum.EnemyBoTsuchanActs.StraightShot:
                    //行動値が32以下なら向きに合わせて設定
                    if(act[2] <= 32)
                    {
                        // Once act[2] is at or below 32, turning stops and the gauge snaps to the
                        // facing, so the throw frames are never replaced by turn frames.
                        if(hoko == 1)
                        {
                            antime[0] = 7;
                        }
                        else
                        {
                            antime[0] = 0;
                        }
                    }
                    else
                    {
                        //初回なら向きに合わせて設定
                        if(antime[0] == -1)
                        {
                            if(hoko == 1 && antime[0] < 7)
                            {
                                antime[0] = 7;
                            }
                            else
                            {
                                antime[0] = 0;
                            }
                        }
                        //違う場合
                        else if(hoko == 1 && antime[0] < 7)
                        {
                            antime[0] = Mathf.Min(antime[0]+1,7);
                        }
                        else if(hoko == -1 && antime[0] > 0)
                        {
                            antime[0] = Mathf.Max(antime[0]-1,0);
                        }
                    }
                    //上で汎用、反転しない
                    antime[1] = -1;
                    //64*64
                    antime[2] = 9;
                    //値の範囲で条件分岐
                    if(1 <= antime[0] && antime[0] < 4)
                    {
                        anchr = 2;
                        //向きが右なら反転
                        if(hoko == 1)
                        {
                            anchr += 100;
                        }
                    }
                    else if(4 <= antime[0] && antime[0] < 7)
                    {
                        anchr = 2;
                        if(hoko == -1)
                        {
                            anchr += 100;
                        }
                    }
                    //行動値が32より大きいなら直立
                    else if(act[2] > 32)
                    {
                        // Above 32 is the standing lead-in: 11 calls on Easy/Normal (43 to 33) and
                        // 3 on Hard/Super (35 to 33).
                        anchr = 1;
                    }
                    //行動値を4ずつ区切って4で割った余りが3なら
                    else if((int)((act[2]-1)/4)%4 == 3)
                    {
                        // (act[2]-1)/4 truncated, modulo 4, steps 3, 2, 1, 0 every four calls. So
                        // 32 to 29 show sprite 15, 28 to 25 show 16, 24 to 21 show 17, 20 to 17
                        // show 18, and the cycle repeats. Both knife throws, at 24 and 8, land on
                        // sprite 17.
                        anchr = 15;
                    }
                    //2なら
                    else if((int)((act[2]-1)/4)%4 == 2)
                    {
                        anchr = 16;
                    }
                    //1なら
                    else if((int)((act[2]-1)/4)%4 == 1)
                    {
                        anchr = 17;
                    }
                    //0なら
                    else if((int)((act[2]-1)/4)%4 == 0)
                    {
                        anchr = 18;
                    }
                    break;
                //放物線
                case Enum.EnemyBoTsuchanActs.ParabolaShot:
                    //行動値が80以下なら向きに合わせて設定
                    if(act[2] <= 80)
                    {
                        // At or below 80 the gauge snaps to the facing. Above 80 the boss stands
                        // and may still turn: 11 calls on Easy/Normal and 3 on Hard/Super.
                        if(hoko == 1)
                        {
                            antime[0] = 7;
                        }
                        else
                        {
                            antime[0] = 0;
                        }
                    }
                    else
                    {
                        //初回なら向きに合わせて設定
                        if(antime[0] == -1)
                        {
                            if(hoko == 1 && antime[0] < 7)
                            {
                                antime[0] = 7;
                            }
                            else
                            {
                                antime[0] = 0;
                            }
                        }
                        //違う場合
                        else if(hoko == 1 && antime[0] < 7)
                        {
                            antime[0] = Mathf.Min(antime[0]+1,7);
                        }
                        else if(hoko == -1 && antime[0] > 0)
                        {
                            antime[0] = Mathf.Max(antime[0]-1,0);
                        }
                    }
                    //上で汎用、反転しない
                    antime[1] = -1;
                    //64*64
                    antime[2] = 9;
                    //値の範囲で条件分岐
                    if(1 <= antime[0] && antime[0] < 4)
                    {
                        anchr = 2;
                        //向きが右なら反転
                        if(hoko == 1)
                        {
                            anchr += 100;
                        }
                    }
                    else if(4 <= antime[0] && antime[0] < 7)
                    {
                        anchr = 2;
                        if(hoko == -1)
                        {
                            anchr += 100;
                        }
                    }
                    //行動値が80より大きいなら直立
                    else if(act[2] > 80)
                    {
                        anchr = 1;
                    }
                    //行動値を4ずつ区切って4で割った余りが3なら
                    else if((int)((act[2]-1)/4)%4 == 3)
                    {
                        // This uses the same four-call phase formula as StraightShot, with sprites
                        // 20–23 over 80 down to 1, which is five cycles of 16. Each throw value
                        // gives phase 1; for example, 72 → (71/4 = 17) % 4 = 1, so every throw
                        // shows sprite 22.
                        anchr = 20;
                    }
                    //2なら
                    else if((int)((act[2]-1)/4)%4 == 2)
                    {
                        anchr = 21;
                    }
                    //1なら
                    else if((int)((act[2]-1)/4)%4 == 1)
                    {
                        anchr = 22;
                    }
                    //0なら
                    else if((int)((act[2]-1)/4)%4 == 0)
                    {
                        anchr = 23;
                    }
                    break;
                //直線下投げ
                case Enum.EnemyBoTsuchanActs.DropShot:
                    //行動値が16以下なら向きに合わせて設定
                    if(act[2] <= 16)
                    {
                        // The gauge snaps to the facing at or below 16, the last 16 calls of
                        // DropShot.
                        if(hoko == 1)
                        {
                            antime[0] = 7;
                        }
                        else
                        {
                            antime[0] = 0;
                        }
                    }
                    else
                    {
                        //初回なら向きに合わせて設定
                        if(antime[0] == -1)
                        {
                            if(hoko == 1 && antime[0] < 7)
                            {
                                antime[0] = 7;
                            }
                            else
                            {
                                antime[0] = 0;
                            }
                        }
                        //違う場合
                        else if(hoko == 1 && antime[0] < 7)
                        {
                            antime[0] = Mathf.Min(antime[0]+1,7);
                        }
                        else if(hoko == -1 && antime[0] > 0)
                        {
                            antime[0] = Mathf.Max(antime[0]-1,0);
                        }
                    }
                    //上で汎用、反転しない
                    antime[1] = -1;
                    //64*64
                    antime[2] = 9;
                    //値の範囲で条件分岐
                    if(1 <= antime[0] && antime[0] < 4)
                    {
                        anchr = 2;
                        //向きが右なら反転
                        if(hoko == 1)
                        {
                            anchr += 100;
                        }
                    }
                    else if(4 <= antime[0] && antime[0] < 7)
                    {
                        anchr = 2;
                        if(hoko == -1)
                        {
                            anchr += 100;
                        }
                    }
                    //行動値が16より大きいなら直立
                    else if(act[2] > 16)
                    {
                        anchr = 1;
                    }
                    //行動値が12より大きいなら
                    else if(act[2] > 12)
                    {
                        // Here each range of four counter values maps straight to one sprite:
                        // 16–13 → 20, 12–9 → 21, 8–5 → 22 (the volley at 8), 4–1 → 23.
                        anchr = 20;
                    }
                    //8より大きいなら
                    else if(act[2] > 8)
                    {
                        anchr = 21;
                    }
                    //4より大きいなら
                    else if(act[2] > 4)
                    {
                        anchr = 22;
                    }
                    //それ以外
                    else
                    {
                        anchr = 23;
                    }
                    break;
                //ダッシュ斬り
                case Enum.EnemyBoTsuchanActs.DashSlash:
                    //行動値が24以下なら向きに合わせて設定
                    if(act[2] <= 24)
                    {
                        // At or below 24, which covers the whole dash and slash, the gauge snaps
                        // to the facing. Only the hold at 25 still allows gradual turning.
                        if(hoko == 1)
                        {
                            antime[0] = 7;
                        }
                        else
                        {
                            antime[0] = 0;
                        }
                    }
                    else
                    {
                        //初回なら向きに合わせて設定
                        if(antime[0] == -1)
                        {
                            if(hoko == 1 && antime[0] < 7)
                            {
                                antime[0] = 7;
                            }
                            else
                            {
                                antime[0] = 0;
                            }
                        }
                        //違う場合
                        else if(hoko == 1 && antime[0] < 7)
                        {
                            antime[0] = Mathf.Min(antime[0]+1,7);
                        }
                        else if(hoko == -1 && antime[0] > 0)
                        {
                            antime[0] = Mathf.Max(antime[0]-1,0);
                        }
                    }
                    //行動値が24より大きいなら
                    if(act[2] > 24)
                    {
                        //行動カウントを増やして0～15に戻す
                        antime[1] = (antime[1]+1)%16;
                    }
                    else
                    {
                        //反転しない、直立
                        antime[1] = -1;
                    }
                    //64*64
                    antime[2] = 9;
                    //値の範囲で条件分岐
                    if(1 <= antime[0] && antime[0] < 4)
                    {
                        anchr = 2;
                        //向きが右なら反転
                        if(hoko == 1)
                        {
                            anchr += 100;
                        }
                    }
                    else if(4 <= antime[0] && antime[0] < 7)
                    {
                        anchr = 2;
                        if(hoko == -1)
                        {
                            anchr += 100;
                        }
                    }
                    //歩く動作
                    else if(act[2] > 24)
                    {
                        // The hold at 25 is the only value above 24, so the approach uses the walk
                        // cycle, sprites 3–10.
                        anchr = antime[1]/2+3;
                    }
                    //行動値が20より大きいなら
                    else if(act[2] > 20)
                    {
                        // The dash from 24 to 17 shows sprite 15 then 16. Sprite 17 covers 16 to
                        // 13, starting on the call the sword spawns, and sprite 19 covers the
                        // recovery at 12 and below.
                        anchr = 15;
                    }
                    //16より大きいなら
                    else if(act[2] > 16)
                    {
                        anchr = 16;
                    }
                    //12より大きいなら
                    else if(act[2] > 12)
                    {
                        anchr = 17;
                    }
                    //それ以外
                    else
                    {
                        anchr = 19;
                    }
                    break;
            }
            //スプライトを変える
            if(anchr == -1)
            {
                //anchrが-1なら消す
                enSR.sprite = noneChr;
                // An anchr of -1 selects the blank sprite with both flips cleared. No action in
                // this class sets anchr to -1.
                enSR.flipX = false;
                enSR.flipY = false;
            }
            else
            {
                // anchr is decoded as follows: the last two digits pick the sprite, the hundreds
                // parity sets flipX and the two-hundreds parity sets flipY. For example, 102
                // selects Chr[2] with flipX set. The values here stay below 200, so flipY stays
                // false.
                enSR.sprite = Chr[anchr%100];
                enSR.flipX = (anchr/100%2 == 1);
                enSR.flipY = (anchr/200%2 == 1);
                // Facing left inverts whatever flipX the code requested. A plain sprite number
                // therefore mirrors with hoko, and +100 reverses that.
                enSR.flipX ^= hoko == -1;
            }
            //スプライトの位置を合わせる
            UpdateSpritePos(0,0);
        }
        else
        {
            //死亡時の処理
            DeadBoss();
        }
    }

    /// <summary>
    /// Spawn-time setup for this boss. It sets collision, damage and hitbox parameters, health by
    /// stage, and the initial facing and sprite. It then registers the boss through bgWJ.OnBoss and
    /// settles it with one SpHitBG call. The jump launch in Unique reads the pffd set here, and
    /// Unique indexes the act array created here.
    /// </summary>
    protected override void EBUnique(ref int _id,ref Game_FieldCtrl _eb_field,ref int _eb_id,ref Enum.EnemyNums _num,ref GameObject _layer,
        ref float _x,ref float _y,ref GameObject[] _parent,ref float[] _settei,ref Sprite[] _Chr)
    {
        //足場に必要な情報
        pffl = 20;                      //足場に嵌りがちかどうか
        // Also scales the hop velocities in Unique: 28.5 × 0.25 = 7.125.
        pffd = 0.25f;                   //落下が早いかどうか
        //被弾設定
        pfsh = new float[] {36,54};     //react_quarter,react_groundの値
        enhittype = Enum.EnemyHits.Enemy;            //当たり判定の種類
        athittype = Enum.AttackHits.Damage;              //攻撃の当たり判定の種類
        atpower = 30;                             //攻撃力
        atnum = Enum.MyDamageNums.Normal_Front;                 //ダメージ番号
        //ノックバック設定
        jumpweight = Enum.EnemyJumpWeights.Light;         //ノックバックの重さ
        //地形に対する当たり判定
        hitbevel = true;                     //壁の接続角がついたブロックに対する当たり判定の設定
        cliff = Enum.EnemyCliffs.None;                        //崖で落ちるかどうか
        UpdateHit(-8,0,7,-16,-2,11,0,-2,16,28);         //当たり判定を更新
        //生成時の座標
        x += 0;
        // Moves the spawn point by 8 on y before the settling SpHitBG call below.
        y += 8;
        //生成時の行動値
        act = new float[10];
        jump = Enum.MyJumps.Stand;                            //着地している
        //体力の設定
        if(Game_WarpJudge.stage == Enum.StageZS.Extra)
        {
            // The Extra stage gives this boss 1000 health instead of 800. The same value is passed
            // to bgWJ.OnBoss below.
            life = 1000;
        }
        else
        {
            life = 800;
        }
        //生成時の向き
        hoko = (int)Mathf.Sign(myMC[target].GetPosX()-x);      //自分から見てターゲットの方向
        sidewall = 0;                                  //横から当たっている壁の判定
        //スプライト関係
        Chr = _Chr;                                     //スプライトを渡す
        // Slot 0 is the turn gauge (0 to 7), slot 1 the walk cycle step (-1 when idle) and slot 2
        // the airborne sprite timer (9 when reset).
        antime = new int[] {-1,-1,9};                   //アニメーション管理配列
        // The gauge starts already settled on the facing, so the first Wait call shows sprite 1
        // with no turning frames.
        if(hoko == 1)
        {
            antime[0] = 7;                              //向きによる反転状態を設定
        }
        else
        {
            antime[0] = 0;
        }
        // This applies the same anchr decode as at the end of Unique, so the boss is drawn
        // correctly before its first step.
        anchr = 1;
        //スプライトを変える
        if(anchr == -1)
        {
            //anchrが-1なら消す
            enSR.sprite = noneChr;
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            enSR.sprite = Chr[anchr%100];
            enSR.flipX = (anchr/100%2 == 1);
            enSR.flipY = (anchr/200%2 == 1);
            enSR.flipX ^= hoko == -1;
        }
        //スプライトの位置を合わせる
        UpdateSpritePos(0,0);
        enSR.color = new Color(1f,1f,1f,1f);                        //色を白にする
        //共通で必要なstart内の処理
        bgWJ.OnBoss(this.gameObject,(int)_num-50,life,true);
        //SpHitBG用の足場を乗せる
        SHB.SpHitBG(num,x,y,0,-pffd,0,0,
            layer,hoko,bevel,jump,Enum.MyLakes.On,0,0,
            bghitx,bghity,obhitx,obhity,obhitw,obhith,borningflag);
        //SpHitBGで戻って来た値で現在位置等を更新
        x = SHB.ret_x;
        // The settling call passes zero horizontal velocity and a downward -pffd with lakes set to
        // On. Only position, layer, facing and contact state are copied back. The velocity results
        // are ignored, so Unique's first call starts from the cvx/cvy reset when time is 0.
        y = SHB.ret_y;
        layer = SHB.ret_layer;
        hoko = SHB.ret_hoko;
        bevel = SHB.ret_bevel;
        jump = SHB.ret_jump;
        lake = SHB.ret_lake;
        conv = SHB.ret_conv;
        wind = SHB.ret_wind;
        //座標を更新
        UpdatePos();
    }
}

/*
 * Runs one player character frame by frame. Update branches on the global game flag, applies
 * drinks, riding, door counters and the death sequence, then calls Normal for input-driven
 * jumping, attacks, walking, crouching, ladders, gravity and liquid checks. It then hands position
 * and velocity to a Game_SpHitBG collision pass, copies every ret_ value back, and turns the
 * result into an animation code (anchr) that picks a sprite and its flips. Life, skill power,
 * drinks, character choice and difficulty live in static arrays of Game_WarpJudge indexed by id,
 * and both players share the sprite cache b_Chr. ResetStatus must run before the first Play frame,
 * because it lazily finds the renderer, collider, partner and spawners and calls SetChara to fill
 * the sprite and movement tables that everything else reads.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One instance exists per player, told apart by id 0 or 1. ResetStatus finds the other instance
/// through the name built from (id + 1) % 2, and the two cross-reference each other through ptMC.
/// Most fields are protected and have a public Set/Get pair at the end of the class, so other
/// components can change any part of this state between frames.
/// </summary>
public class Game_MyCtrl : MonoBehaviour {
    /// <summary>
    /// Skill-power costs, read as b_ShotPC[(int)plchara * 3 + tier], where tier is 0 for Skill0, 1
    /// for Skill1 and 2 for Skill2. That gives four groups of three, one group per character value.
    /// Every read multiplies the entry by b_ShotPCR[(int)powsv + 1]. For example, a first-group
    /// tier-0 cost of 30 with multiplier index 0 (value 5) needs 150 power, and that is also the
    /// amount deducted when the skill fires.
    /// </summary>
    public static int[] b_ShotPC = { 30, 50, 140, 30, 60, 140, 30, 60, 120, 30, 50, 180 }; //ショットパワー消費量
    public static int[] b_DamageR = { 5, 4, 3, 2 }; //ダメージ量
    /// <summary>
    /// Knockback per frame is a quarter of b_KnockR[(int)smagd + 1]. An entry of 5 pushes vx by
    /// 1.25 units each stun frame and an entry of 0 gives no push. Because of the +1, (int)smagd
    /// must fall in -1..2 to stay inside the four entries.
    /// </summary>
    public static int[] b_KnockR = { 5, 4, 2, 0 }; //ノックバック量
    /// <summary>
    /// Multiplier applied to every b_ShotPC cost, indexed by (int)powsv + 1. The same index is used
    /// both in the affordability checks and in the deduction, so the check and the charge always
    /// agree.
    /// </summary>
    public static int[] b_ShotPCR = { 5, 4, 3, 2 }; //ショットパワー消費量倍化倍率
    /// <summary>
    /// Shared cache of sprite arrays, filled by SetChara and indexed id * 4 + (int)plchara. Each
    /// player gets a block of four arrays, so slots 0-3 belong to id 0 and slots 4-7 to id 1. The
    /// capacity of 8 matches the fill target that SetChara checks with b_Chr.Count &lt; 2 * 2 * 2.
    /// </summary>
    public static List<Sprite[]> b_Chr = new List<Sprite[]>(2 * 2 * 2); //キャラクタ画像

    /// <summary>
    /// When true, allows one extra jump in mid-air through the pump path in Normal, which spends
    /// airjumpcnt. SetChara sets it to true only for Enum.PlCharas.Ci.
    /// </summary>
    protected bool pfpump; //ポンプ無限飛翔可能フラグ

    protected int id; //プレイヤー番号
    /// <summary>
    /// Counts Play frames since the last ResetStatus and does not advance while doorin or doorout
    /// is running. Splash sounds are suppressed while it is 0 or below. A value of exactly -2 makes
    /// Update respawn this character at the partner's position.
    /// </summary>
    protected int time; //そのゲームがスタートしてからの経過時間
    /// <summary>
    /// Incremented by every ResetStatus call and passed as the only parameter to the Pe_Camera and
    /// Pe_ToxicCount objects spawned there.
    /// </summary>
    protected int resetc; //リセットされた回数
    /// <summary>
    /// None or one of six attack states. (int)atnum - 1 indexes slots 0..5 of pfas, pfac and pfae.
    /// Every lookup is guarded so that it is not reached while atnum is None.
    /// </summary>
    protected Enum.MyAttackNums atnum; //攻撃手段
    protected Enum.MyAttackHokos athoko; //攻撃方向
    /// <summary>
    /// Frames since the current attack started; it is reset to 0 on every state change. The attack
    /// fires when attime equals pfas, the active phase runs until pfac, and the attack ends once
    /// attime reaches pfae.
    /// </summary>
    protected int attime; //攻撃準備からの時間
    /// <summary>
    /// While true, the horizontal-input block in Normal is skipped, so cvx keeps whatever value the
    /// attack code writes.
    /// </summary>
    protected bool atwalklock; //移動阻止
    /// <summary>
    /// While true, the whole jump block in Normal is skipped, including the early-release cut of
    /// upward speed.
    /// </summary>
    protected bool atdualfalllock; //空中落下阻止
    /// <summary>
    /// Frames spent charging Mona's Skill2. It drives the charge sprites, the cyclone level (every
    /// 48 frames), the charge sound and a sparkle every third frame. Normal clears it whenever that
    /// state is not active.
    /// </summary>
    protected int atcharge; //蓄積時間
    /// <summary>
    /// Cycles 0..14 on each new attack. Spawned shots receive id * 16 + atid, so player 0 uses
    /// 0..14 and player 1 uses 16..30, and the two ranges never overlap.
    /// </summary>
    protected int atid; //射撃番号
    protected Enum.MyJumps jump; //空中フラグ
    /// <summary>
    /// Grace frames for jumping after leaving the ground. While standing it is refilled to 6, 3 or
    /// 1 depending on difficulty, and it counts down in the air.
    /// </summary>
    protected int jump_hojoc; //ジャンプ補助カウンタ
    /// <summary>
    /// Air jumps left. Spent only by a pump jump, and set back to 1 by ResetStatus, by grabbing a
    /// ladder and by standing on an Enemy-tagged layer.
    /// </summary>
    protected int airjumpcnt; //空中ジャンプカウンタ
    protected bool sit; //しゃがむフラグ
    /// <summary>
    /// Remaining hit-stun frames. While above 0 (and smagd is not Neo), input is ignored, cvx is
    /// held at 0, knockback is added and mutekid stops counting down.
    /// </summary>
    protected int damage; //ダメージ時間
    /// <summary>
    /// Hit posture. Values 1..4 push vx against hoko, values 5..8 push along it, and the value also
    /// offsets the damage sprite from 23.
    /// </summary>
    protected Enum.MyDamageNums damagenum; //やられ姿勢
    /// <summary>
    /// Hit invulnerability counter. It drives the blinking tint and only counts down on frames
    /// without hit-stun.
    /// </summary>
    protected int mutekid; //無敵時間_被弾
    /// <summary>
    /// Second invulnerability counter. It is set by SetMutekiPress_Hit and by a join respawn, and
    /// it counts down alongside mutekid.
    /// </summary>
    protected int mutekip; //無敵時間_落下
    /// <summary>
    /// Anything other than None sends Update into the death branch, which takes over movement and
    /// sprite choice until the character is removed.
    /// </summary>
    protected Enum.MyDies die; //落とし穴やamipaで消える
    /// <summary>
    /// Frames left on the door-entry counter. While above 0, input, collision and animation are
    /// skipped and time does not advance.
    /// </summary>
    protected int doorin; //ドア侵入終了アニメーション経過値
    protected int doorout; //ドア脱出開始アニメーション経過値
    /// <summary>
    /// Enables gentle falling: gravity of 0.25 per frame with a cap of -5. It also blocks the pump
    /// jump and the grace jump. The drowning bounce sets it.
    /// </summary>
    protected bool fallguard; //落下時の落下速度制限
    /// <summary>
    /// Set by a join respawn. Gives the same gentle falling as fallguard and allows one normal jump
    /// once cvy has reached the full fall limit of -pffl[0] * pffd[0].
    /// </summary>
    protected bool join; //復活フラグ
    /// <summary>
    /// Ice countdown. While above 0, walking acceleration and braking use one eighth of the usual
    /// step.
    /// </summary>
    protected int ice; //氷滑りフラグ
    /// <summary>
    /// On means outside liquid, Surface means within 12 units below the liquid top, and Under means
    /// deeper. Jump, walk and fall tables switch to index 5 or 6 whenever it is not On.
    /// </summary>
    protected Enum.MyLakes lake; //液体接地判定
    protected int lake_surface_hojoc; //水面表現用フリーズフレーム時間
    /// <summary>
    /// Toxic meter, starting at 20 * 60 + 1 = 1201. Being in toxic liquid drains it by 2 per frame
    /// and leaving refills it by 3; reaching 0 kills the character.
    /// </summary>
    protected int toxic; //毒沼判定経過値
    /// <summary>
    /// Conveyor push added once to vx and then cleared. The value used is the one the previous
    /// frame's collision pass returned through ret_conv.
    /// </summary>
    protected int conv; //ベルトコンベア方向フラグ
    protected int wind; //風方向フラグ
    /// <summary>
    /// Ladder object reported by other code. While non-null it allows a ladder grab, and on a grab
    /// it becomes the layer the character is attached to.
    /// </summary>
    protected GameObject ladder; //梯子判定
    /// <summary>
    /// Signed units of ladder travel still to do. Positive values climb and negative values
    /// descend; every other frame moves pfws[4] units.
    /// </summary>
    protected int laddertime; //はしごのぼりの進捗率
    protected int ladder_hojoc; //梯子補助カウンタ
    /// <summary>
    /// Facing, +1 or -1. It mirrors sprites, signs shot offsets and knockback, and selects the
    /// turn-animation end point.
    /// </summary>
    protected int hoko; //向きフラグ
    /// <summary>
    /// World position in game units. UpdatePos rounds it to half units and scales it by 0.01 for
    /// the transform.
    /// </summary>
    protected float x; //X座標
    protected float y; //Y座標
    /// <summary>
    /// Per-frame displacement. It is zeroed at the start of each Play frame and rebuilt from
    /// riding, conveyor, wind, cvx/cvy and knockback before collision.
    /// </summary>
    protected float vx; //横合計ベクトル
    protected float vy; //縦合計ベクトル
    /// <summary>
    /// Persistent character velocity that carries across frames. Jumping, walking, gravity and
    /// attacks change it, and the collision pass may rewrite it.
    /// </summary>
    protected float cvx; //横移動ベクトル
    protected float cvy; //縦移動ベクトル
    /// <summary>
    /// Object the character stands on or clings to. A tag of "Field" means the character moves with
    /// the field, and "Enemy" means vx/vy are replaced by that object's motion while standing on
    /// it.
    /// </summary>
    protected GameObject layer; //奥行フィールド
    protected Enum.MyBevels bevel; //法線方向
    /// <summary>
    /// Sprite code: Chr[anchr % 100] is drawn, the hundreds digit parity toggles flipX, and (anchr
    /// / 200) % 2 sets flipY. Facing left then inverts flipX again, and -1 means draw noneChr.
    /// </summary>
    protected int anchr; //表示キャラクタ
    /// <summary>
    /// Movement tables, indexed by situation. Index 0 is the normal case outside liquid, 2 is
    /// crouching, 4 is the ladder, 5 is inside liquid and 6 is inside toxic liquid. Indices 1 and 3
    /// are filled by SetChara but not read by Normal.
    /// </summary>
    protected float[] pfws = new float[7]; //歩行特性
    /// <summary>
    /// Acceleration per frame toward the pfws top speed. SetChara makes it pfws / 16, so top speed
    /// is reached in 16 frames.
    /// </summary>
    protected float[] pfwd = new float[7]; //ダッシュ歩行特性
    /// <summary>
    /// Jump factor. The launch speed is pfjh[i] * pffd[i], and pffd[i] is also the gravity per
    /// frame, so pfjh[i] is the number of frames the rise lasts.
    /// </summary>
    protected float[] pfjh = new float[7]; //ジャンプ最高点特性
    /// <summary>
    /// Launch factor for the pump air jump, used the same way as pfjh.
    /// </summary>
    protected float[] pfjhpump = new float[7]; //ジャンプ最高点特性_ポンプ
    /// <summary>
    /// Fall-speed limit factor: cvy is clamped at -pffl[i] * pffd[i].
    /// </summary>
    protected float[] pffl = new float[7]; //落下速度制限特性
    /// <summary>
    /// Gravity per frame for situation i, also used to scale jump speed and the early-release cut.
    /// </summary>
    protected float[] pffd = new float[7]; //落下時ダッシュ特性
    /// <summary>
    /// Frame on which each of the six attack slots fires.
    /// </summary>
    protected int[] pfas = new int[6]; //攻撃発生時間
    /// <summary>
    /// Frame on which the active phase of each slot ends. Values of 1000000000 mean the phase only
    /// ends when code jumps attime forward.
    /// </summary>
    protected int[] pfac = new int[6]; //攻撃持続時間
    /// <summary>
    /// Frame on which each slot ends and atnum returns to None, or to a follow-up state.
    /// </summary>
    protected int[] pfae = new int[6]; //攻撃硬直時間
    /// <summary>
    /// Two values set by SetChara and exposed through GetPerfSpringHeight; the movement code here
    /// does not read them.
    /// </summary>
    protected float[] pfsh = new float[2]; //ジャングルスプリング跳ね上がり速度
    /// <summary>
    /// Three ladder contact flags set from outside. Index 0 or 2 lets the up buffer grab the
    /// ladder, index 1 lets the down buffer grab it, and when both 0 and 2 are false the climbing
    /// sprites change.
    /// </summary>
    protected bool[] laddery = new bool[3]; //左前後
    /// <summary>
    /// Input buffers, one per button index. A press arms a buffer for 6, 3 or 1 frames depending on
    /// difficulty. Index 0 starts ladder climbs, 1 ladder descents, 4 jumps, 5 normal attacks and 6
    /// skills; a buffer is consumed by zeroing it.
    /// </summary>
    protected int[] btn_hojoc = new int[11]; //入力フレーム補助カウンタ
    /// <summary>
    /// Two groups of three counters, for button indices 2 and 3. Slot c*3 is a window opened by the
    /// layer-2 input, and a layer-1 press inside that window arms slots c*3+1 and c*3+2.
    /// </summary>
    protected int[] btn_hojoc_dash = new int[6]; //入力フレーム補助カウンタ
    /// <summary>
    /// Animation timers. [0] is the idle countdown, [1] the turn progress 0..7, [2] the walk cycle,
    /// [3] the jump pose, [4] the landing squat and [5] the crouch progress.
    /// </summary>
    protected int[] antime = new int[6]; //アニメーション経過値
    /// <summary>
    /// Nine probe points relative to the position, rebuilt by UpdateHit and passed to the collision
    /// pass. Index 0 is also the foot height used for liquid checks.
    /// </summary>
    protected float[] bghitx = new float[9]; //背景判定
    protected float[] bghity = new float[9]; //背景判定
    /// <summary>
    /// Hit box relative to the position. Update copies it from the BoxCollider2D at the start of
    /// each Play frame, so it matches the difficulty-shrunk size written by UpdateHit.
    /// </summary>
    protected float obhitx; //物体判定
    protected float obhity; //物体判定
    protected float obhitw; //物体判定
    protected float obhith; //物体判定
    protected Enum.MyHitPacks hitpack; //ヒットパック
    /// <summary>
    /// Sprites of the current character, copied from b_Chr by SetChara. Unfilled slots stay null.
    /// </summary>
    protected Sprite[] Chr = new Sprite[70]; //画像
    /// <summary>
    /// Drawn when anchr is -1.
    /// </summary>
    protected Sprite noneChr; //なしの画像

    /// <summary>
    /// Collision helper created once in ResetStatus. After each SpHitBG call its ret_ fields hold
    /// the corrected state, and ret_canstand and ret_cansit are read by Normal on the following
    /// frame.
    /// </summary>
    protected Game_SpHitBG SHB; //スーパー背景判定管理
    protected SpriteRenderer mySR; //SpriteRenderer変数
    protected BoxCollider2D myBC; //BoxCollider2D変数
    protected Game_FieldBorn flpFB; //フィールド生成
    /// <summary>
    /// The other player's instance. It is used to check whether both players are down and as the
    /// spawn point for a rejoin.
    /// </summary>
    protected Game_MyCtrl ptMC; //相方のMyCtrl
    protected Game_EnemyBorn enpEB; //敵生成
    protected Game_WarpJudge bgWJ; //ゲーム進行判定
    protected SoundManager soundM; //SoundManagerスクリプト

    /// <summary>
    /// Per-frame driver. While paused it only redraws the standing frame. During play it runs, in
    /// order: drinks, field riding, door counters, then either the death sequence, the door poses,
    /// or the full step (buffers, Normal, timers, external pushes, collision, rejoin check, sprite
    /// choice), and finally advances time.
    /// </summary>
    protected void Update() {
        // In Pause only the standing sprite and the transform are refreshed. No counters move and
        // no input is read.
        if ( Game_WarpJudge.gameflag == Enum.GameFlags.Pause ) {
            if ( !GetEnabled( false ) ) {
                //自キャラが消えている
                this.transform.position = new Vector3( 12, 0, 0 );
                // An absent character is both moved off screen and given far-away coordinates, so
                // any distance or overlap test on x and y treats it as absent.
                x = -1200;
                y = -1200;
            } else {
                //自キャラが存在していた
                UpdateSpritePos( 0, 0 );
                // While paused the character is always shown in sprite 0, mirrored when facing
                // left, with the damage tint cleared.
                mySR.sprite = Chr[0];
                mySR.flipX = hoko == -1;
                mySR.flipY = false;
                mySR.color = new Color( 1f, 1f, 1f, 1f );

                UpdatePos();
            }
        } else if ( Game_WarpJudge.gameflag == Enum.GameFlags.Play ) {
            if ( !GetEnabled( false ) ) {
                //自キャラが消えている
                this.transform.position = new Vector3( 12, 0, 0 );
                x = -1200;
                y = -1200;
            } else {
                //自キャラが存在していた
                obhitx = myBC.offset.x;
                obhity = myBC.offset.y;
                obhitw = myBC.size.x;
                obhith = myBC.size.y;

                // vx and vy are rebuilt from scratch each frame. Any value another component set
                // through SetVecX or SetVecY before this point is discarded.
                vx = 0;
                vy = 0;

                //ドリンク使用
                if ( !Game_WarpJudge.talkflag && this.GetEnabled( true ) ) {
                    // Button index 7 uses one of pldrinkp to heal 240, capped at 960. For example,
                    // life 800 becomes min(1040, 960) = 960. At full life, or with no drinks left,
                    // only the refusal sound plays and nothing is consumed. This check sits
                    // outside the pauseflag test, so it also runs while pauseflag is set.
                    if ( Game_GetButton.btn[id, 1, 7] ) {
                        if ( Game_WarpJudge.pldrinkp[id] > 0 ) {
                            if ( Game_WarpJudge.pllife[id] < 960 ) {
                                soundM.sePlay( Enum.SE.Pl_Item, 0.075f * Title_ButtonCtrl.sevol );
                                // Mathf.Min caps the heal, so a drink used at 900 life still
                                // consumes the whole item for a gain of 60.
                                Game_WarpJudge.pllife[id] = Mathf.Min( Game_WarpJudge.pllife[id] + 240, 960 );
                                bgWJ.DrawGuage( id );
                                Game_WarpJudge.pldrinkp[id]--;
                                bgWJ.DrawEquip();
                            } else {
                                soundM.sePlay( Enum.SE.Sy_DontSel, 0.075f * Title_ButtonCtrl.sevol );
                            }
                        } else {
                            soundM.sePlay( Enum.SE.Sy_DontSel, 0.075f * Title_ButtonCtrl.sevol );
                        }
                    }

                    // Button index 8 uses one of pldrinks to restore life to exactly 960, with the
                    // same refusal rules as the other drink.
                    if ( Game_GetButton.btn[id, 1, 8] ) {
                        if ( Game_WarpJudge.pldrinks[id] > 0 ) {
                            if ( Game_WarpJudge.pllife[id] < 960 ) {
                                soundM.sePlay( Enum.SE.Pl_Item, 0.075f * Title_ButtonCtrl.sevol );
                                Game_WarpJudge.pllife[id] = 960;
                                bgWJ.DrawGuage( id );
                                Game_WarpJudge.pldrinks[id]--;
                                bgWJ.DrawEquip();
                            } else {
                                soundM.sePlay( Enum.SE.Sy_DontSel, 0.075f * Title_ButtonCtrl.sevol );
                            }
                        } else {
                            soundM.sePlay( Enum.SE.Sy_DontSel, 0.075f * Title_ButtonCtrl.sevol );
                        }
                    }
                }

                // Everything below is frozen while either pauseflag or talkflag is set. That
                // includes the time counter, so timers measured in frames stop too.
                if ( !Game_WarpJudge.pauseflag && !Game_WarpJudge.talkflag ) {
                    //フィールドの動き
                    if ( jump != Enum.MyJumps.Jump && layer != null && layer.tag == "Field" ) {
                        // While standing or on a ladder on a Field layer, the field's own movement
                        // is added straight to x and y before anything else. The character is
                        // carried even through the door and death branches that follow.
                        float cx = layer.GetComponent<Game_FieldCtrl>().GetVecX(); //フィールドの動き
                        float cy = layer.GetComponent<Game_FieldCtrl>().GetVecY(); //フィールドの動き

                        // A field step of 128 units or more on either axis is not applied. The
                        // character becomes airborne instead, which also keeps this block from
                        // running again until a landing.
                        if ( Mathf.Abs( cx ) < 128 && Mathf.Abs( cy ) < 128 ) {
                            //異常値を弾く
                            x += cx;
                            y += cy;
                        } else {
                            jump = Enum.MyJumps.Jump;
                        }
                    }

                    //ドア進入アニメーション経過を減算する
                    if ( doorin > 0 ) {
                        doorin--;
                    }

                    //ドア脱出アニメーション経過を減算する
                    if ( doorout > 0 ) {
                        doorout--;
                    }

                    // The death branch takes over completely: no input, no collision call and no
                    // animation code; only the fall motion, the tumbling sprite and the removal
                    // check run.
                    if ( die != Enum.MyDies.None ) {
                        //やられ開始時の初期化
                        if ( cvx == 0 ) {
                            // cvx == 0 marks the first frame of the sequence. Each case sets cvx
                            // to a non-zero value (for Fall and ScrollOut the tiny 0.5/64) so this
                            // block runs only once. Code that starts a death therefore also sets
                            // cvx = 0.
                            if ( die == Enum.MyDies.Defeat ) {
                                //やられ姿勢向き
                                cvx = -hoko * 2;
                                //初速度
                                cvy = 6;

                                mySR.color = new Color( 1f, 1f, 1f, 1f );
                            } else if ( die == Enum.MyDies.Fall ) {
                                cvx = 0.5f / 64;
                                cvy = -1;

                                mySR.color = new Color( 1f, 1f, 1f, 1f );
                            } else if ( die == Enum.MyDies.ScrollOut ) {
                                cvx = 0.5f / 64;
                                cvy = 0;

                                // ScrollOut makes the sprite fully transparent and leaves cvy at
                                // 0, so the character disappears where it is.
                                mySR.color = new Color( 1f, 1f, 1f, 0f );
                            }

                            mySR.flipX = false;
                            mySR.flipY = false;

                            //自分以外が存在するかどうか取得する
                            if ( !Game_WarpJudge.pllive[(id + 1) % 2] || ptMC.GetDie() != Enum.MyDies.None ) {
                                //戻せない音楽たちを停止させる
                                soundM.bgmStop( 0 );

                                soundM.bgmStop( 1 );

                                // Reached only when the partner is not alive or is already dying.
                                // Both music channels stop, missflag is set and misscnt starts at
                                // 180. missflag also blocks the removal step below, so in that
                                // case neither character is removed by this code.
                                Game_WarpJudge.missflag = true;

                                Game_WarpJudge.misscnt = 180;
                            }
                        }


                        if ( die == Enum.MyDies.Defeat ) {
                            //やられキャラ設定
                            switch ( (int) ( -( cvy / 0.25f ) + 24 ) / 3 % 8 ) {
                                // The frame index is ((int)(-(cvy / 0.25) + 24)) / 3 % 8. cvy
                                // starts at 6, giving 0 (case 0), and drops by 0.25 per frame, so
                                // the index advances every 3 frames and the eight poses repeat
                                // every 24 frames. For example, cvy = 3.75 gives (15 + 24... ) no:
                                // -15 + 24 = 9, and 9 / 3 = 3, which is case 3.
                                case 0:
                                    mySR.sprite = Chr[33];
                                    mySR.flipX = hoko == -1;
                                    mySR.flipY = false;
                                    break;
                                case 1:
                                    mySR.sprite = Chr[34];
                                    mySR.flipX = hoko != -1;
                                    mySR.flipY = false;
                                    break;
                                case 2:
                                    mySR.sprite = Chr[35];
                                    mySR.flipX = hoko != -1;
                                    mySR.flipY = false;
                                    break;
                                case 3:
                                    mySR.sprite = Chr[34];
                                    mySR.flipX = hoko != -1;
                                    mySR.flipY = true;
                                    break;
                                case 4:
                                    mySR.sprite = Chr[33];
                                    mySR.flipX = hoko == -1;
                                    mySR.flipY = true;
                                    break;
                                case 5:
                                    mySR.sprite = Chr[34];
                                    mySR.flipX = hoko == -1;
                                    mySR.flipY = true;
                                    break;
                                case 6:
                                    mySR.sprite = Chr[35];
                                    mySR.flipX = hoko == -1;
                                    mySR.flipY = false;
                                    break;
                                case 7:
                                    mySR.sprite = Chr[34];
                                    mySR.flipX = hoko == -1;
                                    mySR.flipY = false;
                                    break;
                            }

                            //重力
                            cvy -= 0.5f / 2;
                        } else {
                            //それ以外
                            mySR.sprite = Chr[33];
                            mySR.flipX = false;
                            mySR.flipY = false;
                        }

                        // The fall ignores collision entirely: cvx/cvy are added straight into
                        // x/y, so the character passes through the level.
                        vx += cvx; //演算値(やられ姿勢)
                        vy += cvy; //演算値(やられ姿勢)
                        x += vx;
                        y += vy;

                        UpdatePos();

                        // The sparkle spawns on frames where (int)(cvy / 0.25) is odd, that is
                        // every other frame. The +480 keeps the operand positive, because C# %
                        // returns -1 rather than 1 for negative odd values. For example, cvy =
                        // -1.25 gives -5 + 480 = 475, which is odd, so a sparkle spawns.
                        if ( die == Enum.MyDies.Defeat && ( (int) ( cvy / 0.25f ) + 480 ) % 2 == 1 ) {
                            //やられ動作中にきらめきを生成する
                            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Ef_ShineS, layer, x + obhitx + UnityEngine.Random.Range( -( obhitw / 2 ) - 8, ( obhitw / 2 ) + 8 ), y + obhity + UnityEngine.Random.Range( -( obhith / 2 ) - 8, ( obhith / 2 ) + 8 ), new GameObject[] { null, null }, new float[] { (float) 0, (float) 0, (float) 0, (float) 2, (float) 0 } );
                        }

                        // A Defeat ends once y is 32 units or more below scrolly. A Fall ends once
                        // y is more than 32 below scrolly or more than 32 below lakeh. A ScrollOut
                        // ends on its first frame.
                        if ( !Game_WarpJudge.missflag && ( die == Enum.MyDies.Defeat && y - Game_FieldScrl.scrolly <= -32 ||
                                                          die == Enum.MyDies.Fall && ( y - Game_FieldScrl.scrolly < -32 || y - Game_FieldScrl.lakeh < -32 ) ||
                                                          die == Enum.MyDies.ScrollOut ) ) //フィールド外に出る、やられて下に行く
                          {
                            // Once pllive is false, GetEnabled(false) fails on the next frame and
                            // Update only parks the character, so this block runs once per death.
                            Game_WarpJudge.pllive[id] = false;

                            // Life is refilled for the next appearance. The skill penalty depends
                            // on difficulty: Easy keeps the gauge, Normal halves it (integer
                            // division, so 75 becomes 37) and any other difficulty empties it.
                            Game_WarpJudge.pllife[id] = 960;

                            switch ( Game_WarpJudge.diff ) {
                                case Enum.Diffs.Easy:
                                    break;
                                case Enum.Diffs.Normal:
                                    Game_WarpJudge.plskill[id] /= 2;
                                    break;
                                default:
                                    Game_WarpJudge.plskill[id] = 0;
                                    break;
                            }

                            // 15 * 60 = 900 frames is stored in plwaitcnt.
                            Game_WarpJudge.plwaitcnt = 15 * 60; //マジックナンバー

                            bgWJ.ChangeMyChr( id );
                        }
                    } else {
                        // While a door counter runs, input, buffers, collision and animation are
                        // all skipped. Only the x/y update and the fixed standing sprite remain.
                        // Door entry is checked before door exit when both are set.
                        if ( doorin > 0 ) {
                            //ドア進入アニメーションが動いているときは、高速で移動する
                            x += vx;
                            y += vy;

                            UpdatePos();

                            //画像変更
                            mySR.sprite = Chr[0];
                            mySR.flipX = hoko == -1;
                            mySR.flipY = false;
                            mySR.color = new Color( 1f, 1f, 1f, 1f );
                        } else if ( doorout > 0 ) {
                            //ドア脱出アニメーションが動いているときは、高速で移動する
                            x += vx;
                            y += vy;

                            UpdatePos();

                            //画像変更
                            mySR.sprite = Chr[0];
                            mySR.flipX = hoko == -1;
                            mySR.flipY = false;
                            mySR.color = new Color( 1f, 1f, 1f, 1f );
                        } else {
                            //ドア脱出アニメーションが動いていないとき

                            //しょいキャラ変更
                            if ( Game_GetButton.btn[id, 1, 9] && Game_WarpJudge.chrcng != 0 ) {
                                // Switching character needs button index 9, a non-zero chrcng, no
                                // attack and no airborne state. If these are not met, only the
                                // refusal sound plays.
                                if ( atnum == Enum.MyAttackNums.None && jump != Enum.MyJumps.Jump ) {
                                    soundM.sePlay( Enum.SE.Pl_Bomb, 0.075f * Title_ButtonCtrl.sevol );
                                    // (int) + 1 modulo 4 steps through the four character values
                                    // in order and wraps from the last back to the first.
                                    Game_WarpJudge.plchara[id] = (Enum.PlCharas) ( ( (int) Game_WarpJudge.plchara[id] + 1 ) % 4 );

                                    // Twelve pairs of smoke effects, 24 in all. The first
                                    // parameter steps by 4, and the second spawn of each pair is
                                    // offset by 2 with a different second parameter.
                                    for ( int c = 0 ; c < 12 ; c++ ) {
                                        //煙エフェクトを生成する
                                        enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Ef_Clash, layer, x + obhitx, y + obhity, new GameObject[] { null, null }, new float[] { (float) c * 4, (float) 6, (float) -1, (float) 0 } );

                                        enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Ef_Clash, layer, x + obhitx, y + obhity, new GameObject[] { null, null }, new float[] { (float) c * 4 + 2, (float) 4, (float) -1, (float) 0 } );
                                    }

                                    // SetChara replaces the sprite set and every movement and
                                    // attack table. The attack state is then cleared, because its
                                    // attime would otherwise be measured against the new
                                    // character's timings.
                                    SetChara();

                                    atnum = Enum.MyAttackNums.None;
                                    athoko = Enum.MyAttackHokos.Front;
                                    attime = 0;
                                    atwalklock = false;
                                    atdualfalllock = false;
                                    atcharge = 0;
                                    atid = 0;
                                } else {
                                    soundM.sePlay( Enum.SE.Sy_DontSel, 0.075f * Title_ButtonCtrl.sevol );
                                }
                            }

                            //入力フレーム補助カウンタ更新
                            if ( jump == Enum.MyJumps.Stand ) {
                                // The grace counter is refilled every standing frame and
                                // decremented before Normal reads it. On Easy, walking off an edge
                                // leaves 5 airborne frames in which a jump is still accepted. On
                                // the difficulties that use 1, the value is spent before Normal
                                // sees it, so there is no grace.
                                switch ( Game_WarpJudge.diff ) {
                                    case Enum.Diffs.Easy:
                                        jump_hojoc = 6;
                                        break;
                                    case Enum.Diffs.Normal:
                                        jump_hojoc = 3;
                                        break;
                                    default:
                                        jump_hojoc = 1;
                                        break;
                                }
                            } else if ( jump_hojoc > 0 ) {
                                jump_hojoc--;
                            }

                            if ( lake_surface_hojoc > 0 ) {
                                lake_surface_hojoc--;
                            }

                            // Each buffer is decremented first and refilled on a fresh press, so
                            // the press frame always sees the full 6, 3 or 1. On Easy a press made
                            // up to 5 frames early is still acted on once the action becomes
                            // possible.
                            for ( int c = 0 ; c < btn_hojoc.Length ; c++ ) {
                                //入力フレーム補助カウンタ更新
                                if ( btn_hojoc[c] > 0 ) {
                                    btn_hojoc[c]--;
                                }

                                if ( Game_GetButton.btn[id, 1, c] ) {
                                    switch ( Game_WarpJudge.diff ) {
                                        case Enum.Diffs.Easy:
                                            btn_hojoc[c] = 6;
                                            break;
                                        case Enum.Diffs.Normal:
                                            btn_hojoc[c] = 3;
                                            break;
                                        default:
                                            btn_hojoc[c] = 1;
                                            break;
                                    }
                                }
                            }

                            // Within each group, slots c*3+2 and c*3+1 test window slot c*3 before
                            // that slot is decremented and refreshed this frame. A layer-1 press
                            // on the frame the window reaches 1 therefore still counts. For
                            // example, on Normal the window opens at 6, and a press inside it arms
                            // slot +1 with 3 and slot +2 with 6 + 3 = 9.
                            for ( int c = 0 ; c < btn_hojoc_dash.Length / 3 ; c++ ) {
                                //入力フレーム補助カウンタ更新
                                if ( btn_hojoc_dash[c * 3 + 2] > 0 ) {
                                    btn_hojoc_dash[c * 3 + 2]--;
                                }

                                if ( Game_GetButton.btn[id, 1, 2 + c] && btn_hojoc_dash[c * 3] > 0 ) {
                                    switch ( Game_WarpJudge.diff ) {
                                        case Enum.Diffs.Easy:
                                            btn_hojoc_dash[c * 3 + 2] = 6 + 6;
                                            break;
                                        case Enum.Diffs.Normal:
                                            btn_hojoc_dash[c * 3 + 2] = 6 + 3;
                                            break;
                                        default:
                                            btn_hojoc_dash[c * 3 + 2] = 6;
                                            break;
                                    }
                                }

                                //入力フレーム補助カウンタ更新
                                if ( btn_hojoc_dash[c * 3 + 1] > 0 ) {
                                    btn_hojoc_dash[c * 3 + 1]--;
                                }

                                if ( Game_GetButton.btn[id, 1, 2 + c] && btn_hojoc_dash[c * 3] > 0 ) {
                                    //入力フレーム補助カウンタを回復する
                                    switch ( Game_WarpJudge.diff ) {
                                        case Enum.Diffs.Easy:
                                            btn_hojoc_dash[c * 3 + 1] = 6;
                                            break;
                                        case Enum.Diffs.Normal:
                                            btn_hojoc_dash[c * 3 + 1] = 3;
                                            break;
                                        default:
                                            btn_hojoc_dash[c * 3 + 1] = 1;
                                            break;
                                    }
                                }

                                //入力フレーム補助カウンタ更新
                                if ( btn_hojoc_dash[c * 3] > 0 ) {
                                    btn_hojoc_dash[c * 3]--;
                                }

                                if ( Game_GetButton.btn[id, 2, 2 + c] ) {
                                    switch ( Game_WarpJudge.diff ) {
                                        case Enum.Diffs.Easy:
                                            btn_hojoc_dash[c * 3] = 6 + 3;
                                            break;
                                        case Enum.Diffs.Normal:
                                            btn_hojoc_dash[c * 3] = 6;
                                            break;
                                        default:
                                            btn_hojoc_dash[c * 3] = 3;
                                            break;
                                    }
                                }
                            }

                            //特性
                            Normal(); //通常特性

                            //攻撃中の特殊処理
                            if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && atnum == Enum.MyAttackNums.Skill2 ) {
                                // Plays the firing sound on charge frames 1, 4, 7 and so on while
                                // Mona holds Skill2.
                                if ( ( damage <= 0 || Game_WarpJudge.smagd == Enum.Equipments.Neo ) && atcharge % 3 == 1 ) {
                                    soundM.sePlay( Enum.SE.Pl_Shot, 0.075f * Title_ButtonCtrl.sevol );
                                }
                            }

                            //ダメージ時間を減算する
                            if ( damage > 0 ) {
                                // Hit-stun zeroes cvx every frame unless smagd is Neo, so the
                                // knockback applied further down through vx is the only horizontal
                                // motion.
                                damage--;

                                if ( Game_WarpJudge.smagd != Enum.Equipments.Neo ) {
                                    cvx = 0;
                                }

                                //ダメージ時間が切れたら、やられ姿勢も解除する
                                if ( damage <= 0 ) {
                                    damagenum = Enum.MyDamageNums.None;
                                }
                            } else {
                                //それ以外
                                if ( mutekid > 0 ) {
                                    // Invulnerability only counts down once hit-stun has ended, so
                                    // a hit with damage 20 and mutekid 134 protects for 154 frames
                                    // in total.
                                    mutekid--;
                                }

                                if ( mutekip > 0 ) {
                                    mutekip--;
                                }
                            }

                            // The ice counter drops by one per frame, so the slippery handling in
                            // Normal lasts as long as the collision pass keeps refreshing it.
                            if ( ice > 0 ) {
                                ice--;
                            }

                            //毒沼の効果
                            if ( Game_StageInit.laken == Enum.LakeNums.Toxic ) {
                                //毒沼の中にいるとき
                                if ( lake != Enum.MyLakes.On ) {
                                    // Inside toxic liquid the meter loses 2 per frame, so a full
                                    // 1201 lasts 601 frames before death. Outside it regains 3 per
                                    // frame, so refilling from empty takes 401 frames. Death here
                                    // sets cvx = 0 so the death branch initialises on the next
                                    // frame.
                                    toxic -= 2;

                                    if ( toxic <= 0 ) {
                                        soundM.sePlay( Enum.SE.Pl_Lost, 0.075f * Title_ButtonCtrl.sevol );

                                        Game_WarpJudge.pllife[id] = 0;

                                        bgWJ.DrawGuage( id );

                                        jump = Enum.MyJumps.Jump;

                                        atnum = Enum.MyAttackNums.None;
                                        attime = 0;

                                        die = Enum.MyDies.Defeat;
                                        cvx = 0;
                                    }
                                } else {
                                    //毒沼の中にいないとき
                                    toxic = Mathf.Min( toxic + 3, 20 * 60 + 1 );
                                }
                            } else {
                                // On stages without toxic liquid the meter is held full, so
                                // entering such a stage never starts from a partial meter.
                                toxic = 20 * 60 + 1;
                            }

                            //ベルトコンベアの影響
                            vx += conv * 1f;

                            // conv is cleared after use. The collision pass below reloads it from
                            // ret_conv, so each push is applied once per frame, one frame after it
                            // is detected.
                            conv = 0;

                            //風の影響
                            switch ( jump ) {
                                // The global wind is added at 1.5 times its strength while
                                // standing and 3 times while airborne. Ladders are not affected.
                                case Enum.MyJumps.Stand:
                                    vx += Game_FieldScrl.windpower * 1.5f;
                                    break;
                                case Enum.MyJumps.Jump:
                                    vx += Game_FieldScrl.windpower * 3;
                                    break;
                            }

                            // While standing on an Enemy-tagged layer, vx and vy are replaced, not
                            // added to, by that object's motion. This discards the conveyor and
                            // wind added just above, and the ride also resets airjumpcnt, join,
                            // fallguard, ice and bevel.
                            if ( layer != null && layer.tag == "Enemy" && jump == Enum.MyJumps.Stand ) {
                                //乗り物情報
                                cvy = 0;

                                //情報をリセットする
                                airjumpcnt = 1;
                                fallguard = false;
                                join = false;
                                ice = 0;

                                bevel = Enum.MyBevels.Horizon;

                                vx = layer.GetComponent<Game_EnemyCtrl>().GetVecX(); //乗り物情報
                                vy = layer.GetComponent<Game_EnemyCtrl>().GetVecY(); //乗り物情報
                            }

                            // cvx/cvy are added after the ride replacement, so walking on a moving
                            // platform is relative to the platform.
                            vx += cvx; //特性
                            vy += cvy; //特性

                            // Each stun frame shifts vx by b_KnockR[(int)smagd + 1] / 4, against
                            // hoko for damagenum 1..4 and along hoko for 5..8. With an entry of 4
                            // and hoko = 1, posture 2 moves the character 1 unit left per frame.
                            if ( damage > 0 && Game_WarpJudge.smagd != Enum.Equipments.Neo ) {
                                //ノックバック方向付き
                                if ( 1 <= (int) damagenum && (int) damagenum <= 4 ) {
                                    vx -= ( 1f / 4 ) * b_KnockR[(int) Game_WarpJudge.smagd + 1] * hoko;
                                } else if ( 5 <= (int) damagenum && (int) damagenum <= 8 ) {
                                    vx += ( 1f / 4 ) * b_KnockR[(int) Game_WarpJudge.smagd + 1] * hoko;
                                }
                            }

                            // The collision pass receives the whole motion state by value, with
                            // the enum value that identifies the player. Nothing from it is
                            // applied until the ret_ fields are copied back.
                            if ( id == 0 ) {
                                SHB.SpHitBG( Enum.EnemyNums.__1P__, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, false );
                            } else {
                                SHB.SpHitBG( Enum.EnemyNums.__2P__, x, y, vx, vy, cvx, cvy, layer, hoko, bevel, jump, lake, conv, wind, bghitx, bghity, obhitx, obhity, obhitw, obhith, false );
                            }

                            // Every listed field, including jump, layer, lake and conv, is
                            // overwritten with the pass's result. ret_canstand and ret_cansit stay
                            // in SHB and are what Normal reads on the next frame.
                            x = SHB.ret_x;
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

                            // A time of -2 makes this character respawn at the partner. The smoke
                            // is spawned at the partner's box centre, and ResetStatus is called
                            // with the join flag and the partner's raw position and facing.
                            if ( time == -2 ) {
                                soundM.sePlay( Enum.SE.Pl_Bomb, 0.075f * Title_ButtonCtrl.sevol );

                                for ( int c = 0 ; c < 12 ; c++ ) {
                                    //煙エフェクトを生成する
                                    enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Ef_Clash, ptMC.GetLayer(), ptMC.GetPosX() + ptMC.GetObjectHitX(), ptMC.GetPosY() + ptMC.GetObjectHitY(), new GameObject[] { null, null }, new float[] { (float) c * 4, (float) 6, (float) -1, (float) 0 } );

                                    enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Ef_Clash, ptMC.GetLayer(), ptMC.GetPosX() + ptMC.GetObjectHitX(), ptMC.GetPosY() + ptMC.GetObjectHitY(), new GameObject[] { null, null }, new float[] { (float) c * 4 + 2, (float) 4, (float) -1, (float) 0 } );
                                }

                                //ptMCから必要な情報を引き継ぐ
                                ResetStatus( false, true, ptMC.GetLayer(), ptMC.GetPosX(), ptMC.GetPosY(), ptMC.GetHoko() );
                                // The return skips the sprite update and time++, so the time of 0
                                // set by ResetStatus stands for this frame.
                                return;
                            } else {
                                UpdatePos();

                                //画像変更
                                if ( damage > 0 && jump != Enum.MyJumps.Ladder ) {
                                    // While stunned, and not on a ladder, every animation timer is
                                    // reset, so walking, turning and crouch poses restart cleanly
                                    // after the stun. Sprite 23 alternates every 2 frames with the
                                    // posture sprite.
                                    antime[0] = 10 * 60;
                                    antime[1] = ( hoko == 1 ) ? 7 : 0;
                                    antime[2] = -1;
                                    antime[3] = -1;
                                    antime[4] = 0;
                                    antime[5] = ( sit ) ? 5 : 0;

                                    // For posture 1..4 the code alternates between 23 and 22 +
                                    // damagenum; for example, posture 3 gives 25 on frames where
                                    // (damage / 2) is odd. Posture 5..8 alternates with 27
                                    // instead.
                                    if ( 1 <= (int) damagenum && (int) damagenum <= 4 ) {
                                        if ( damage / 2 % 2 == 0 ) {
                                            anchr = 23;
                                        } else {
                                            anchr = ( (int) damagenum - 1 ) + 23;
                                        }
                                    } else if ( 5 <= (int) damagenum && (int) damagenum <= 8 ) {
                                        if ( damage / 2 % 2 == 0 ) {
                                            anchr = 27;
                                        } else {
                                            anchr = ( (int) damagenum - 1 ) + 23;
                                        }
                                    } else {
                                        anchr = ( (int) damagenum - 1 ) + 23;
                                    }
                                } else {
                                    // Any active attack resets the timers, so the idle countdown
                                    // and walk cycle start over once the attack ends.
                                    if ( atnum != Enum.MyAttackNums.None ) {
                                        antime[0] = 10 * 60;
                                        antime[1] = ( hoko == 1 ) ? 7 : 0;
                                        antime[2] = -1;
                                        antime[3] = -1;
                                        antime[4] = 0;
                                        antime[5] = ( sit ) ? 5 : 0;
                                    }

                                    switch ( jump ) {
                                        case Enum.MyJumps.Stand: //足踏み
                                            // The crouch block resets the turn, walk and jump
                                            // timers but keeps antime[5], which measures how far
                                            // the crouch has settled.
                                            if ( sit ) {
                                                antime[0] = 10 * 60;
                                                antime[1] = ( hoko == 1 ) ? 7 : 0;
                                                antime[2] = -1;
                                                antime[3] = -1;
                                                antime[4] = 0;

                                                // Crouched attack poses follow a four-step pattern
                                                // around the fire frame pfas: base, base+1 from
                                                // pfas-4, base+2 from pfas, base+3 from pfas+4. With
                                                // pfas = 8, attime 0-3 show 40, 4-7 show 41, 8-11
                                                // show 42 and 12 onward show 43.
                                                if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && atnum == Enum.MyAttackNums.Normal ) {
                                                    anchr = 40;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko && atnum == Enum.MyAttackNums.Normal ) {
                                                    // For Giko the active phase picks its sprite from
                                                    // the aim (43 for Front/Up/FrontUp, 60 for
                                                    // Down/FrontDown), adding 1 from pfas+4. The
                                                    // recovery adds 4 to the base 41 for the 4 frames
                                                    // after pfac. Since pfac is 1000000000 for this
                                                    // attack, recovery only appears after the shot-count
                                                    // check has jumped attime.
                                                    anchr = 41;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < pfac[(int) atnum - 1] ) {
                                                            switch ( athoko ) {
                                                                case Enum.MyAttackHokos.Front:
                                                                case Enum.MyAttackHokos.Up:
                                                                case Enum.MyAttackHokos.FrontUp:
                                                                    anchr = 43;
                                                                    break;
                                                                case Enum.MyAttackHokos.Down:
                                                                case Enum.MyAttackHokos.FrontDown:
                                                                    anchr = 60;
                                                                    break;
                                                            }

                                                            if ( attime >= ( pfas[(int) atnum - 1] + 4 ) ) {
                                                                anchr++;
                                                            }
                                                        } else if ( attime < ( pfac[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 4;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && ( atnum == Enum.MyAttackNums.Normal || atnum == Enum.MyAttackNums.Normal_N ) ) {
                                                    anchr = 40;
                                                    if ( ( pfas[(int) atnum - 1] - 3 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 3 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Ci && atnum == Enum.MyAttackNums.Normal ) {
                                                    anchr = 40;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else {
                                                    // The crouch settles over 5 frames: antime[5] climbs
                                                    // to 5, and values below 4 show the crouching sprite
                                                    // 14 before the settled sprite 15.
                                                    antime[5] = Mathf.Min( antime[5] + 1, 5 );

                                                    if ( antime[5] < 4 ) {
                                                        anchr = 14;
                                                    } else {
                                                        anchr = 15;
                                                    }
                                                }
                                            } else {
                                                // Standing lets both the landing squat and the
                                                // crouch recovery count down by one per frame, so
                                                // sprite 14 lingers briefly after landing or
                                                // standing up.
                                                antime[3] = -1;
                                                antime[4] = Mathf.Max( antime[4] - 1, 0 );
                                                antime[5] = Mathf.Max( antime[5] - 1, 0 );

                                                // Standing and airborne attack poses share their
                                                // tables, so the pose depends only on character,
                                                // attack and attime, not on whether the character is
                                                // in the air.
                                                if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && ( atnum == Enum.MyAttackNums.Normal || atnum == Enum.MyAttackNums.Skill0 ) ) {
                                                    anchr = 36;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && atnum == Enum.MyAttackNums.Skill1 ) {
                                                    anchr = 48;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && atnum == Enum.MyAttackNums.Skill2 ) {
                                                    // During Mona's Skill2 windup (pfas 12), attime 0-3
                                                    // show 36, 4-7 show 37 and 8-11 show 38.
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr = 36;
                                                        if ( ( pfas[(int) atnum - 1] - 8 ) <= attime ) {
                                                            if ( attime < ( pfas[(int) atnum - 1] - 4 ) ) {
                                                                anchr++;
                                                            } else {
                                                                anchr += 2;
                                                            }
                                                        }
                                                    } else {
                                                        // While charging, 52, 54 or 56 is chosen by charge
                                                        // level (atcharge / 48, capped at 2), and atcharge /
                                                        // 2 % 2 adds 1 every other pair of frames. For
                                                        // example, atcharge 100 shows 56 and atcharge 102
                                                        // shows 57.
                                                        anchr = 52 + Mathf.Min( atcharge / 48, 2 ) * 2;
                                                        anchr += atcharge / 2 % 2;
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && atnum == Enum.MyAttackNums.Skill2_N ) {
                                                    anchr = 39;
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko && ( atnum == Enum.MyAttackNums.Normal || atnum == Enum.MyAttackNums.Skill2 ) ) {
                                                    // Upward Giko attacks use their own run starting at
                                                    // 55 and have five phases. After pfac + 4 nothing is
                                                    // added, so the base 55 returns.
                                                    if ( athoko == Enum.MyAttackHokos.Up ) {
                                                        anchr = 55;
                                                        if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                            if ( attime < pfas[(int) atnum - 1] ) {
                                                                anchr++;
                                                            } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                                anchr += 2;
                                                            } else if ( attime < pfac[(int) atnum - 1] ) {
                                                                anchr += 3;
                                                            } else if ( attime < ( pfac[(int) atnum - 1] + 4 ) ) {
                                                                anchr += 4;
                                                            }
                                                        }
                                                    } else {
                                                        anchr = 36;
                                                        if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                            if ( attime < pfas[(int) atnum - 1] ) {
                                                                anchr++;
                                                            } else if ( attime < pfac[(int) atnum - 1] ) {
                                                                switch ( athoko ) {
                                                                    case Enum.MyAttackHokos.Front:
                                                                        anchr = 38;
                                                                        break;
                                                                    case Enum.MyAttackHokos.FrontUp:
                                                                        anchr = 51;
                                                                        break;
                                                                    case Enum.MyAttackHokos.Down:
                                                                    case Enum.MyAttackHokos.FrontDown:
                                                                        anchr = 53;
                                                                        break;
                                                                }

                                                                if ( attime >= ( pfas[(int) atnum - 1] + 4 ) ) {
                                                                    anchr++;
                                                                }
                                                            } else if ( attime < ( pfac[(int) atnum - 1] + 4 ) ) {
                                                                anchr += 4;
                                                            }
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko && atnum == Enum.MyAttackNums.Skill0 ) {
                                                    // Giko's Skill0 pose is purely timed: 55 before
                                                    // firing, 39 for 4 frames, 66, then 67 from pfas +
                                                    // 8. With pfas 4, that is 0-3, 4-7, 8-11 and 12
                                                    // onward.
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr = 55;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                        anchr = 39;
                                                    } else {
                                                        anchr = 66;
                                                        if ( attime >= ( pfas[(int) atnum - 1] + 8 ) ) {
                                                            anchr++;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko && atnum == Enum.MyAttackNums.Skill1 ) {
                                                    // Giko's Skill1 shows 39 for only 2 frames after
                                                    // firing, then 68 and 69 for 2 frames each, then 66.
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr = 55;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 2 ) ) {
                                                        anchr = 39;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 6 ) ) {
                                                        anchr = 68;
                                                        if ( attime >= ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr++;
                                                        }
                                                    } else {
                                                        anchr = 66;
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Normal ) {
                                                    anchr = 36;
                                                    if ( ( pfas[(int) atnum - 1] - 3 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 3 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Normal_N ) {
                                                    anchr = 48;
                                                    if ( ( pfas[(int) atnum - 1] - 3 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 3 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Skill0 ) {
                                                    anchr = 36;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Skill1 ) {
                                                    anchr = 52;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else if ( attime < pfac[(int) atnum - 1] ) {
                                                            anchr += 3;
                                                        } else if ( attime < ( pfac[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 4;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Skill2 ) {
                                                    anchr = 57;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else if ( attime < pfac[(int) atnum - 1] ) {
                                                            anchr += 3;
                                                        } else {
                                                            anchr += 4;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Skill2_N ) {
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr = 36;
                                                        if ( ( pfas[(int) atnum - 1] - 3 ) <= attime ) {
                                                            anchr++;
                                                        }
                                                    } else {
                                                        anchr = 62;
                                                        if ( ( pfas[(int) atnum - 1] + 3 ) <= attime ) {
                                                            if ( attime < pfac[(int) atnum - 1] ) {
                                                                anchr++;
                                                            } else {
                                                                anchr += 2;
                                                            }
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Ci && atnum == Enum.MyAttackNums.Normal ) {
                                                    anchr = 36;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Ci && atnum == Enum.MyAttackNums.Skill0 ) {
                                                    anchr = 48;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Ci && ( atnum == Enum.MyAttackNums.Skill1 || atnum == Enum.MyAttackNums.Skill2 ) ) {
                                                    anchr = 52;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else {
                                                    // The character counts as still when cvx is exactly
                                                    // 0, or when it is sliding on ice with neither left
                                                    // nor right held, so a drift on ice shows idle poses
                                                    // instead of walking.
                                                    if ( cvx == 0 || ice > 0 && !Game_GetButton.btn[id, 0, 2] && !Game_GetButton.btn[id, 0, 3] ) //静止
                                                    {

                                                        // antime[0] counts down from 600 while still, and
                                                        // any movement refills it, so the alternative idle
                                                        // sprite 1 appears only after 600 consecutive still
                                                        // frames.
                                                        antime[0] = Mathf.Max( antime[0] - 1, 0 );

                                                        // antime[1] sweeps one step per frame toward 7 for
                                                        // hoko = 1 and toward 0 for hoko = -1. -1 means the
                                                        // sweep is unset, and it snaps to the end point.
                                                        if ( antime[1] == -1 ) {
                                                            antime[1] = ( hoko == 1 ) ? 7 : 0;
                                                        } else {
                                                            if ( hoko == 1 ) {
                                                                if ( antime[1] < 7 ) {
                                                                    antime[1] = Mathf.Min( antime[1] + 1, 7 );
                                                                }
                                                            } else if ( hoko == -1 ) {
                                                                if ( antime[1] > 0 ) {
                                                                    antime[1] = Mathf.Max( antime[1] - 1, 0 );
                                                                }
                                                            }
                                                        }

                                                        antime[2] = -1;

                                                        // The priority order is turning first (values 1..6
                                                        // show sprite 2 with a flip that differs between the
                                                        // halves), then the landing squat, then crouch
                                                        // recovery, and only then the idle sprites.
                                                        if ( 1 <= antime[1] && antime[1] < 4 ) {
                                                            anchr = 2;

                                                            if ( hoko == 1 ) {
                                                                anchr += 100;
                                                            }
                                                        } else if ( 4 <= antime[1] && antime[1] < 7 ) {
                                                            anchr = 2;

                                                            if ( hoko == -1 ) {
                                                                anchr += 100;
                                                            }
                                                        } else if ( 1 <= antime[4] ) {
                                                            antime[5] = 0;
                                                            anchr = 14;
                                                        } else if ( 1 <= antime[5] ) {
                                                            anchr = 14;
                                                        } else if ( antime[0] <= 0 ) {
                                                            anchr = 1;
                                                        } else {
                                                            anchr = 0;
                                                        }
                                                    } else {
                                                        //移動
                                                        antime[0] = 10 * 60;

                                                        if ( antime[1] == -1 ) {
                                                            antime[1] = ( hoko == 1 ) ? 7 : 0;
                                                        } else {
                                                            if ( hoko == 1 ) {
                                                                if ( antime[1] < 7 ) {
                                                                    antime[1] = Mathf.Min( antime[1] + 1, 7 );
                                                                }
                                                            } else if ( hoko == -1 ) {
                                                                if ( antime[1] > 0 ) {
                                                                    antime[1] = Mathf.Max( antime[1] - 1, 0 );
                                                                }
                                                            }
                                                        }

                                                        // The walk cycle runs over 24 frames. anchr =
                                                        // antime[2] / 3 + 3 steps through sprites 3 to 10,
                                                        // and a footstep plays when antime[2] % 12 is 9,
                                                        // that is at 9 and 21.
                                                        antime[2] = ( antime[2] + 1 ) % ( 12 * 2 );

                                                        if ( 1 <= antime[1] && antime[1] < 4 ) {
                                                            anchr = 2;

                                                            if ( hoko == 1 ) {
                                                                anchr += 100;
                                                            }
                                                        } else if ( 4 <= antime[1] && antime[1] < 7 ) {
                                                            anchr = 2;

                                                            if ( hoko == -1 ) {
                                                                anchr += 100;
                                                            }
                                                        } else if ( 1 <= antime[4] ) {
                                                            antime[5] = 0;
                                                            anchr = 14;
                                                        } else if ( 1 <= antime[5] ) {
                                                            anchr = 14;
                                                        } else {
                                                            anchr = ( antime[2] / 3 ) + 3;

                                                            if ( antime[2] % ( 12 * 1 ) == 9 ) {
                                                                if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko ) {
                                                                    soundM.sePlay( Enum.SE.Pl_Walk_Gk, 0.075f * Title_ButtonCtrl.sevol );
                                                                } else {
                                                                    soundM.sePlay( Enum.SE.Pl_Walk, 0.075f * Title_ButtonCtrl.sevol );
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                            }

                                            break;
                                        case Enum.MyJumps.Jump: //空中
                                            if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && ( atnum == Enum.MyAttackNums.Normal || atnum == Enum.MyAttackNums.Skill0 ) ) {
                                                anchr = 36;
                                                if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr++;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                        anchr += 2;
                                                    } else {
                                                        anchr += 3;
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && atnum == Enum.MyAttackNums.Skill1 ) {
                                                anchr = 48;
                                                if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr++;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                        anchr += 2;
                                                    } else {
                                                        anchr += 3;
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && atnum == Enum.MyAttackNums.Skill2 ) {
                                                if ( attime < pfas[(int) atnum - 1] ) {
                                                    anchr = 36;
                                                    if ( ( pfas[(int) atnum - 1] - 8 ) <= attime ) {
                                                        if ( attime < ( pfas[(int) atnum - 1] - 4 ) ) {
                                                            anchr++;
                                                        } else {
                                                            anchr += 2;
                                                        }
                                                    }
                                                } else {
                                                    anchr = 52 + Mathf.Min( atcharge / 48, 2 ) * 2;
                                                    anchr += atcharge / 2 % 2;
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && atnum == Enum.MyAttackNums.Skill2_N ) {
                                                anchr = 39;
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko && ( atnum == Enum.MyAttackNums.Normal || atnum == Enum.MyAttackNums.Skill2 ) ) {
                                                if ( athoko == Enum.MyAttackHokos.Up ) {
                                                    anchr = 55;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else if ( attime < pfac[(int) atnum - 1] ) {
                                                            anchr += 3;
                                                        } else if ( attime < ( pfac[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 4;
                                                        }
                                                    }
                                                } else {
                                                    anchr = 36;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < pfac[(int) atnum - 1] ) {
                                                            switch ( athoko ) {
                                                                case Enum.MyAttackHokos.Front:
                                                                    anchr = 38;
                                                                    break;
                                                                case Enum.MyAttackHokos.FrontUp:
                                                                    anchr = 51;
                                                                    break;
                                                                case Enum.MyAttackHokos.Down:
                                                                case Enum.MyAttackHokos.FrontDown:
                                                                    anchr = 53;
                                                                    break;
                                                            }

                                                            if ( attime >= ( pfas[(int) atnum - 1] + 4 ) ) {
                                                                anchr++;
                                                            }
                                                        } else if ( attime < ( pfac[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 4;
                                                        }
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko && atnum == Enum.MyAttackNums.Skill0 ) {
                                                if ( attime < pfas[(int) atnum - 1] ) {
                                                    anchr = 55;
                                                } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                    anchr = 39;
                                                } else {
                                                    anchr = 66;
                                                    if ( attime >= ( pfas[(int) atnum - 1] + 8 ) ) {
                                                        anchr++;
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko && atnum == Enum.MyAttackNums.Skill1 ) {
                                                if ( attime < pfas[(int) atnum - 1] ) {
                                                    anchr = 55;
                                                } else if ( attime < ( pfas[(int) atnum - 1] + 2 ) ) {
                                                    anchr = 39;
                                                } else if ( attime < ( pfas[(int) atnum - 1] + 6 ) ) {
                                                    anchr = 68;
                                                    if ( attime >= ( pfas[(int) atnum - 1] + 4 ) ) {
                                                        anchr++;
                                                    }
                                                } else {
                                                    anchr = 66;
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Normal ) {
                                                anchr = 36;
                                                if ( ( pfas[(int) atnum - 1] - 3 ) <= attime ) {
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr++;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 3 ) ) {
                                                        anchr += 2;
                                                    } else {
                                                        anchr += 3;
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Normal_N ) {
                                                anchr = 48;
                                                if ( ( pfas[(int) atnum - 1] - 3 ) <= attime ) {
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr++;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 3 ) ) {
                                                        anchr += 2;
                                                    } else {
                                                        anchr += 3;
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Skill0 ) {
                                                anchr = 36;
                                                if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr++;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                        anchr += 2;
                                                    } else {
                                                        anchr += 3;
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Skill1 ) {
                                                anchr = 52;
                                                if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr++;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                        anchr += 2;
                                                    } else if ( attime < pfac[(int) atnum - 1] ) {
                                                        anchr += 3;
                                                    } else if ( attime < ( pfac[(int) atnum - 1] + 4 ) ) {
                                                        anchr += 4;
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Skill2 ) {
                                                anchr = 57;
                                                if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr++;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                        anchr += 2;
                                                    } else if ( attime < pfac[(int) atnum - 1] ) {
                                                        anchr += 3;
                                                    } else {
                                                        anchr += 4;
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && atnum == Enum.MyAttackNums.Skill2_N ) {
                                                if ( attime < pfas[(int) atnum - 1] ) {
                                                    anchr = 36;
                                                    if ( ( pfas[(int) atnum - 1] - 3 ) <= attime ) {
                                                        anchr++;
                                                    }
                                                } else {
                                                    anchr = 62;
                                                    if ( ( pfas[(int) atnum - 1] + 3 ) <= attime ) {
                                                        if ( attime < pfac[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else {
                                                            anchr += 2;
                                                        }
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Ci && atnum == Enum.MyAttackNums.Normal ) {
                                                anchr = 36;
                                                if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr++;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                        anchr += 2;
                                                    } else {
                                                        anchr += 3;
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Ci && atnum == Enum.MyAttackNums.Skill0 ) {
                                                anchr = 48;
                                                if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr++;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                        anchr += 2;
                                                    } else {
                                                        anchr += 3;
                                                    }
                                                }
                                            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Ci && ( atnum == Enum.MyAttackNums.Skill1 || atnum == Enum.MyAttackNums.Skill2 ) ) {
                                                anchr = 52;
                                                if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                    if ( attime < pfas[(int) atnum - 1] ) {
                                                        anchr++;
                                                    } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                        anchr += 2;
                                                    } else {
                                                        anchr += 3;
                                                    }
                                                }
                                            } else {
                                                // Airborne without an attack: the turn is snapped to
                                                // its end point, the walk cycle stops, and landing
                                                // and crouch timers are cleared.
                                                antime[0] = 10 * 60;

                                                if ( hoko == 1 ) {
                                                    antime[1] = 7;
                                                } else {
                                                    antime[1] = 0;
                                                }

                                                antime[2] = -1;

                                                // SetAnit_Jump sets antime[3] to 9. While rising, 9,
                                                // 8 and 7 show 11, and the value clamps at 6, which
                                                // shows 12. When falling starts at 6, three more
                                                // frames of 11 play before 13. A walk-off starts at
                                                // -1, which falls straight to 13.
                                                if ( cvy >= 0 ) {
                                                    if ( antime[3] > 6 ) {
                                                        anchr = 11;
                                                    } else {
                                                        anchr = 12;
                                                    }

                                                    antime[3] = Mathf.Max( antime[3] - 1, 6 );
                                                } else {
                                                    if ( antime[3] > 3 ) {
                                                        anchr = 11;
                                                    } else {
                                                        anchr = 13;
                                                    }

                                                    antime[3] = Mathf.Max( antime[3] - 1, 0 );
                                                }

                                                antime[4] = 0;
                                                antime[5] = 0;
                                            }

                                            break;
                                        case Enum.MyJumps.Ladder: //梯子
                                            {
                                                // Ladder attacks use the 44-47 range with their own
                                                // active sprites for Giko. They follow the same
                                                // timing pattern as the standing ones.
                                                if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && atnum == Enum.MyAttackNums.Normal ) {
                                                    anchr = 44;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko && atnum == Enum.MyAttackNums.Normal ) {
                                                    anchr = 46;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < pfac[(int) atnum - 1] ) {
                                                            switch ( athoko ) {
                                                                case Enum.MyAttackHokos.Front:
                                                                    anchr = 48;
                                                                    break;
                                                                case Enum.MyAttackHokos.Up:
                                                                case Enum.MyAttackHokos.FrontUp:
                                                                    anchr = 62;
                                                                    break;
                                                                case Enum.MyAttackHokos.Down:
                                                                case Enum.MyAttackHokos.FrontDown:
                                                                    anchr = 64;
                                                                    break;
                                                            }

                                                            if ( attime >= ( pfas[(int) atnum - 1] + 4 ) ) {
                                                                anchr++;
                                                            }
                                                        } else if ( attime < ( pfac[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 4;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler && ( atnum == Enum.MyAttackNums.Normal || atnum == Enum.MyAttackNums.Normal_N ) ) {
                                                    anchr = 44;
                                                    if ( ( pfas[(int) atnum - 1] - 3 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 3 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Ci && atnum == Enum.MyAttackNums.Normal ) {
                                                    anchr = 44;
                                                    if ( ( pfas[(int) atnum - 1] - 4 ) <= attime ) {
                                                        if ( attime < pfas[(int) atnum - 1] ) {
                                                            anchr++;
                                                        } else if ( attime < ( pfas[(int) atnum - 1] + 4 ) ) {
                                                            anchr += 2;
                                                        } else {
                                                            anchr += 3;
                                                        }
                                                    }
                                                } else {
                                                    // On the ladder the pose comes only from laddertime.
                                                    // All other timers are reset, with antime[5] set
                                                    // according to the crouch flag.
                                                    antime[0] = 10 * 60;

                                                    if ( hoko == 1 ) {
                                                        antime[1] = 7;
                                                    } else {
                                                        antime[1] = 0;
                                                    }

                                                    antime[2] = -1;
                                                    antime[3] = -1;
                                                    antime[4] = 0;
                                                    antime[5] = ( sit ) ? 5 : 0;

                                                    anchr = 16;

                                                    //スタートかゴールが届く
                                                    if ( !laddery[0] && !laddery[2] ) {
                                                        // A positive value t and the negative value -(16 -
                                                        // t) pick the same sprite, so climbing up and
                                                        // climbing down show the same frame at the same
                                                        // height within a 16-unit step. For example, both 2
                                                        // and -14 show 22 flipped. With both contact flags
                                                        // false the upper half uses sprites 20-22, and 0 or
                                                        // ±1 shows 15.
                                                        switch ( laddertime ) {
                                                            case 0:
                                                            case 1:
                                                            case -1:
                                                                anchr = 15; //静止
                                                                break;
                                                            case 2:
                                                            case 3:
                                                            case -14:
                                                            case -15:
                                                                anchr += 100 + 6;
                                                                break;
                                                            case 4:
                                                            case 5:
                                                            case -12:
                                                            case -13:
                                                                anchr += 100 + 5;
                                                                break;
                                                            case 6:
                                                            case 7:
                                                            case -10:
                                                            case -11:
                                                                anchr += 100 + 4;
                                                                break;
                                                            case 8:
                                                            case 9:
                                                            case -8:
                                                            case -9:
                                                                anchr += 100;
                                                                break;
                                                            case 10:
                                                            case 11:
                                                            case -6:
                                                            case -7:
                                                                anchr += 3;
                                                                break;
                                                            case 12:
                                                            case 13:
                                                            case -4:
                                                            case -5:
                                                                anchr += 2;
                                                                break;
                                                            case 14:
                                                            case 15:
                                                            case -2:
                                                            case -3:
                                                                anchr += 1;
                                                                break;
                                                        }
                                                    } else {
                                                        // With a contact flag set, the upper half uses
                                                        // flipped 17-19 instead. Values 0, 1 and -1 have no
                                                        // case, so the base sprite 16 remains.
                                                        switch ( laddertime ) {
                                                            case 2:
                                                            case 3:
                                                            case -14:
                                                            case -15:
                                                                anchr += 100 + 3;
                                                                break;
                                                            case 4:
                                                            case 5:
                                                            case -12:
                                                            case -13:
                                                                anchr += 100 + 2;
                                                                break;
                                                            case 6:
                                                            case 7:
                                                            case -10:
                                                            case -11:
                                                                anchr += 100 + 1;
                                                                break;
                                                            case 8:
                                                            case 9:
                                                            case -8:
                                                            case -9:
                                                                anchr += 100;
                                                                break;
                                                            case 10:
                                                            case 11:
                                                            case -6:
                                                            case -7:
                                                                anchr += 3;
                                                                break;
                                                            case 12:
                                                            case 13:
                                                            case -4:
                                                            case -5:
                                                                anchr += 2;
                                                                break;
                                                            case 14:
                                                            case 15:
                                                            case -2:
                                                            case -3:
                                                                anchr += 1;
                                                                break;
                                                        }
                                                    }
                                                }
                                            }

                                            break;
                                    }
                                }

                                //画像変更

                                UpdateSpritePos( 0, 0 );

                                // -1 is the only code that bypasses the Chr table and the tint.
                                if ( anchr == -1 ) {
                                    mySR.sprite = noneChr;
                                    mySR.flipX = false;
                                    mySR.flipY = false;
                                } else {
                                    // Invulnerability blinks on an 8-frame cycle of (mutekid - 1)
                                    // / 2 % 4: 0 is full brightness, 2 is half and the rest are
                                    // three quarters. For example, mutekid 5 gives 2, so the
                                    // sprite is half bright. During hit-stun the blink only shows
                                    // on a ladder, where damage is added to the phase.
                                    if ( damage <= 0 && mutekid > 0 ) {
                                        switch ( ( mutekid - 1 ) / 2 % 4 ) {
                                            case 0:
                                                mySR.color = new Color( 1f, 1f, 1f, 1f );
                                                break;
                                            case 2:
                                                mySR.color = new Color( 1f / 2, 1f / 2, 1f / 2, 1f );
                                                break;
                                            default:
                                                mySR.color = new Color( 1f / 4 * 3, 1f / 4 * 3, 1f / 4 * 3, 1f );
                                                break;
                                        }
                                    } else if ( jump == Enum.MyJumps.Ladder && mutekid > 0 ) {
                                        switch ( ( damage + mutekid - 1 ) / 2 % 4 ) {
                                            case 0:
                                                mySR.color = new Color( 1f, 1f, 1f, 1f );
                                                break;
                                            case 2:
                                                mySR.color = new Color( 1f / 2, 1f / 2, 1f / 2, 1f );
                                                break;
                                            default:
                                                mySR.color = new Color( 1f / 4 * 3, 1f / 4 * 3, 1f / 4 * 3, 1f );
                                                break;
                                        }
                                    } else {
                                        mySR.color = new Color( 1f, 1f, 1f, 1f );
                                    }

                                    // A sparkle attached to this object is spawned on charge
                                    // frames 1, 4, 7 and so on. atcharge is zeroed outside Mona's
                                    // Skill2 charge, so no other state produces it. Random.Range
                                    // with int arguments excludes the upper bound, giving 0..46.
                                    if ( atcharge % 3 == 1 ) {
                                        //エフェクトを生成する
                                        enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Ef_ShineIC, layer, x + obhitx, y + obhity, new GameObject[] { gameObject, null }, new float[] { UnityEngine.Random.Range( 0, 47 ), (float) 4, (float) 0, (float) 1 / 2, (float) 0 } );
                                    }

                                    // For example, anchr 102 selects Chr[2] with flipX true;
                                    // facing left then toggles it back to false.
                                    mySR.sprite = Chr[anchr % 100];
                                    mySR.flipX = ( anchr / 100 % 2 == 1 );
                                    mySR.flipY = ( anchr / 200 % 2 == 1 );
                                    mySR.flipX ^= hoko == -1;
                                }
                            }
                        }
                    }

                    //どこぞのドアを通過していないときだけ、経過時間を増やす
                    if ( doorin <= 0 && doorout <= 0 ) {
                        // Time stops only for door animations, so door transitions do not count
                        // toward timers that read GetTime.
                        time++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Input-driven step, called from Update before the collision pass, so every SHB.ret_ value it
    /// reads is from the previous frame. The order matters: jumping, advancing the current attack,
    /// starting a new attack, clearing the charge, facing, walking, crouching, grabbing a ladder,
    /// ladder travel, gravity, and finally the liquid checks that can kill or bounce the character.
    /// </summary>
    protected void Normal() {
        // During hit-stun the jump block runs only when smagd is Neo, the same exception used for
        // facing, walking and crouching below.
        if ( !atdualfalllock ) {
            if ( damage <= 0 || Game_WarpJudge.smagd == Enum.Equipments.Neo ) {
                //ジャンプ
                if ( btn_hojoc[4] > 0 ) {
                    // A crouching character may only jump where the previous frame's pass reported
                    // room to stand. Off a ladder the jump uses pfjh[4] * pffd[4], which is 0 with
                    // SetChara's tables, so the character simply lets go and falls.
                    if ( !sit || SHB.ret_canstand ) {
                        if ( jump == Enum.MyJumps.Ladder ) {
                            //地面の補助で跳んでいるので、空中ジャンプ扱いと同じです
                            if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko ) {
                                soundM.sePlay( Enum.SE.Pl_Jump_Gk, 0.075f * Title_ButtonCtrl.sevol );
                            } else {
                                soundM.sePlay( Enum.SE.Pl_Jump, 0.075f * Title_ButtonCtrl.sevol );
                            }

                            cvy = pfjh[4] * pffd[4]; //速度

                            jump = Enum.MyJumps.Jump;

                            jump_hojoc = 0;

                            btn_hojoc[4] = 0;
                        } else if ( jump != Enum.MyJumps.Jump || pfpump && !fallguard && airjumpcnt > 0 && ( Game_StageInit.laken != Enum.LakeNums.Toxic || lake == Enum.MyLakes.On ) ||
                                  jump_hojoc > 0 && !fallguard ||
                                  join && cvy <= -pffl[0] * pffd[0] ) //滑空
                          {
                            // Because && binds tighter than ||, jumping is allowed with no attack
                            // or a plain shot whether crouched or not. During a skill it is
                            // allowed only inside the early window (attime < pfas on Easy, attime
                            // < 3 on Normal) and not while crouching. The enclosing test allows a
                            // ground jump, a pump air jump, a grace jump or a join-fall jump.
                            if ( atnum == Enum.MyAttackNums.None || atnum == Enum.MyAttackNums.Normal || atnum == Enum.MyAttackNums.Normal_N ||
                                ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || Game_WarpJudge.diff == Enum.Diffs.Normal && attime < 3 ) && //低、中
                                !sit ) {
                                // pump is true only for a real mid-air jump: airborne, out of
                                // grace frames, and not using the join route. Ground, grace and
                                // join jumps therefore do not spend airjumpcnt.
                                bool pump = pfpump && !fallguard && airjumpcnt > 0 && ( Game_StageInit.laken != Enum.LakeNums.Toxic || lake == Enum.MyLakes.On ) &&
                                         jump == Enum.MyJumps.Jump && ( jump_hojoc <= 0 || fallguard ) && ( !join || cvy > -pffl[0] * pffd[0] );

                                if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko ) {
                                    soundM.sePlay( Enum.SE.Pl_Jump_Gk, 0.075f * Title_ButtonCtrl.sevol );
                                } else {
                                    soundM.sePlay( Enum.SE.Pl_Jump, 0.075f * Title_ButtonCtrl.sevol );
                                }

                                join = false;

                                jump = Enum.MyJumps.Jump;

                                jump_hojoc = 0;

                                if ( pump ) {
                                    airjumpcnt--;
                                }

                                // Launch speed comes from the table for the situation. For Mona on
                                // land it is 26 * 0.25 = 6.5, in ordinary liquid 52.5 * 0.125 =
                                // 6.5625, in toxic liquid 18 * 0.125 = 2.25, and a pump jump on
                                // land 15 * 0.25 = 3.75.
                                if ( lake != Enum.MyLakes.On ) {
                                    if ( Game_StageInit.laken == Enum.LakeNums.Toxic ) {
                                        if ( pump ) {
                                            cvy = pfjhpump[6] * pffd[6];
                                        } else {
                                            cvy = pfjh[6] * pffd[6];
                                        }
                                    } else {
                                        if ( pump ) {
                                            cvy = pfjhpump[5] * pffd[5];
                                        } else {
                                            cvy = pfjh[5] * pffd[5];
                                        }
                                    }
                                } else if ( sit ) {
                                    if ( pump ) {
                                        cvy = pfjhpump[2] * pffd[2];
                                    } else {
                                        cvy = pfjh[2] * pffd[2];
                                    }
                                } else {
                                    if ( pump ) {
                                        cvy = pfjhpump[0] * pffd[0];
                                    } else {
                                        cvy = pfjh[0] * pffd[0];
                                    }
                                }



                                // The jump buffer is consumed only when a jump actually happens,
                                // so a blocked press keeps retrying until its buffer expires.
                                btn_hojoc[4] = 0;

                                //ジャンプ画像発得処理
                                SetAnit_Jump();
                            }
                        }
                    }
                }

                // Releasing the jump button while rising takes 3 extra gravity steps per frame.
                // Mona on land then loses 0.75 + 0.25 = 1.0 per frame instead of 0.25. fallguard
                // and join rises are exempt.
                if ( !Game_GetButton.btn[id, 0, 4] && jump != Enum.MyJumps.Ladder ) {
                    if ( cvy > 0 ) {
                        //滞空時間を、ある程度切り捨てる
                        jump = Enum.MyJumps.Jump;

                        if ( !fallguard && !join ) {
                            if ( lake != Enum.MyLakes.On ) {
                                if ( Game_StageInit.laken == Enum.LakeNums.Toxic ) {
                                    cvy -= pffd[6] * 3;
                                } else {
                                    cvy -= pffd[5] * 3;
                                }
                            } else {
                                cvy -= pffd[0] * 3;
                            }
                        }
                    }
                }
            }
        }

        //攻撃特性
        if ( atnum != Enum.MyAttackNums.None ) {
            //遷移した時間を取る
            if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona ) {
                // On the frame before the buster fires (attime 7 for pfas 8), holding the skill
                // button with enough power for the tier-2 cost turns it into Skill2. attime is
                // kept, so the charge windup continues from 7.
                if ( atnum == Enum.MyAttackNums.Skill0 && attime == pfas[(int) atnum - 1] - 1 && Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                    Game_GetButton.btn[id, 0, 6] ) {
                    atnum = Enum.MyAttackNums.Skill2;
                }

                // Releasing during the Skill2 windup (attime < 12) falls back to the buster. The
                // beam fires on the spot at the tier-0 cost; the tier-2 cost is only charged when
                // the cannon fires.
                if ( atnum == Enum.MyAttackNums.Skill2 && attime < pfas[(int) atnum - 1] && !Game_GetButton.btn[id, 0, 6] ) {
                    //バスターだったことにする
                    atnum = Enum.MyAttackNums.Skill0;

                    Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                    bgWJ.DrawGuage( id + 2 );

                    soundM.sePlay( Enum.SE.Pl_Penet, 0.075f * Title_ButtonCtrl.sevol );

                    float g = x + 10 * hoko;
                    float h = y + 4;

                    enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_PenetBeam, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko } );
                }

                switch ( atnum ) {
                    case Enum.MyAttackNums.Normal: //ショット
                        // The pre-increment makes the shot fire exactly once, on the frame attime
                        // reaches pfas. Mona's shot fires at 8 and ends at 16.
                        if ( ++attime == pfas[(int) atnum - 1] ) {
                            soundM.sePlay( Enum.SE.Pl_Shot, 0.075f * Title_ButtonCtrl.sevol );

                            float g = x + 10 * hoko;
                            float h = y + 4;

                            if ( sit ) {
                                h -= 12;
                            }

                            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_RayShot, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko, (float) Game_WarpJudge.wpnpt } );
                        }

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.None;
                            athoko = Enum.MyAttackHokos.Front;
                            attime = 0;

                            atwalklock = false;
                            atdualfalllock = false;
                        }

                        break;
                    // The buster can become Skill1 while up (button 0) is held inside the early
                    // window, if the tier-1 cost is affordable. On difficulties other than Easy
                    // and Normal there is no window, so it cannot change.
                    case Enum.MyAttackNums.Skill0: //バスター
                        attime++;

                        if ( ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || Game_WarpJudge.diff == Enum.Diffs.Normal && attime < 3 ) && //低、中
                              Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                            Game_GetButton.btn[id, 0, 0] ) {
                            atnum = Enum.MyAttackNums.Skill1;
                            attime = 0;
                        } else {
                            // The tier-0 cost is deducted on the firing frame itself. The
                            // affordability test happened when the attack started, so the gauge
                            // can go down by the full cost even if it dropped in between.
                            if ( attime == pfas[(int) atnum - 1] ) {
                                Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                                bgWJ.DrawGuage( id + 2 );

                                soundM.sePlay( Enum.SE.Pl_Penet, 0.075f * Title_ButtonCtrl.sevol );

                                float g = x + 10 * hoko;
                                float h = y + 4;

                                enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_PenetBeam, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko } );
                            }

                            if ( pfae[(int) atnum - 1] <= attime ) {
                                atnum = Enum.MyAttackNums.None;
                                athoko = Enum.MyAttackHokos.Front;
                                attime = 0;

                                atwalklock = false;
                                atdualfalllock = false;
                            }
                        }

                        break;
                    // Five spread shots are spawned at once. The loop index 0..4 is passed as the
                    // third parameter so each shot can tell its place in the spread.
                    case Enum.MyAttackNums.Skill1: //ライザ
                        if ( ++attime == pfas[(int) atnum - 1] ) {
                            Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                            bgWJ.DrawGuage( id + 2 );

                            soundM.sePlay( Enum.SE.Pl_Shot, 0.075f * Title_ButtonCtrl.sevol );

                            float g = x + 10 * hoko;
                            float h = y + 4;

                            for ( int c = 0 ; c < 5 ; c++ ) {
                                enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_SpreadShot, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko, (float) c } );
                            }
                        }

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.None;
                            athoko = Enum.MyAttackHokos.Front;
                            attime = 0;

                            atwalklock = false;
                            atdualfalllock = false;
                        }

                        break;
                    case Enum.MyAttackNums.Skill2: //ギガキャノン
                        attime++;

                        // From attime 12 up to pfac (156) each frame adds one charge. Releasing
                        // the button jumps attime to pfac so the cannon fires now. For example,
                        // releasing at attime 60 leaves 49 charge, which is level 1.
                        if ( pfas[(int) atnum - 1] <= attime && attime < pfac[(int) atnum - 1] ) {
                            atcharge++;

                            if ( !Game_GetButton.btn[id, 0, 6] ) {
                                attime = pfac[(int) atnum - 1];
                            }
                        }

                        // pfae for Skill2 is 1000000000, so this switch to Skill2_N is how the
                        // state ends. The cyclone gets min(atcharge / 48, 3), and a full hold of
                        // 144 frames reaches exactly level 3.
                        if ( attime >= pfac[(int) atnum - 1] ) {
                            atnum = Enum.MyAttackNums.Skill2_N;
                            attime = 0;

                            Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                            bgWJ.DrawGuage( id + 2 );

                            soundM.sePlay( Enum.SE.Pl_Laser, 0.075f * Title_ButtonCtrl.sevol );

                            float g = x + 10 * hoko;
                            float h = y + 4;

                            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_CycloneWave, layer, g, h, new GameObject[] { gameObject, null }, new float[] { (float) ( id * 16 + atid ), Mathf.Min( atcharge / 48, 3 ) } );
                        }

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.None;
                            athoko = Enum.MyAttackHokos.Front;
                            attime = 0;

                            atwalklock = false;
                            atdualfalllock = false;
                        }

                        break;
                    // Skill2_N is pure recovery of pfae[5] frames (42 for Mona), with no spawn.
                    case Enum.MyAttackNums.Skill2_N: //ギガキャノン
                        attime++;

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.None;
                            athoko = Enum.MyAttackHokos.Front;
                            attime = 0;

                            atwalklock = false;
                            atdualfalllock = false;
                        }

                        break;
                }
            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko ) {
                switch ( atnum ) {
                    // Unlike Mona's windows, this one also allows attime < 3 on every difficulty,
                    // as the original comment notes, so holding the skill button upgrades the yoyo
                    // to Skill2 at any difficulty.
                    case Enum.MyAttackNums.Normal: //ヨーヨー
                        attime++;

                        if ( ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || attime < 3 ) && //低、中、高
                          Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                         Game_GetButton.btn[id, 0, 6] ) {
                            atnum = Enum.MyAttackNums.Skill2;
                            attime = 0;

                            // Starting Skill2 forces the character to stand and drop off a ladder.
                            // Dividing cvy by 2 after setting it to 0 leaves it at 0.
                            if ( sit ) {
                                hitpack = Enum.MyHitPacks.Stand;
                                UpdateHit();
                                sit = false;
                            }

                            //梯子で攻撃
                            if ( jump == Enum.MyJumps.Ladder ) {
                                cvy = 0;

                                if ( lake != Enum.MyLakes.On ) {
                                    cvy /= 2;
                                }

                                jump = Enum.MyJumps.Jump;

                                jump_hojoc = 0;
                            }
                        }

                        // Inside the window the aim can change. Up without down gives Up, or
                        // FrontUp if the forward direction is also held; down together with
                        // forward gives FrontDown. An Up aim becomes FrontUp once forward is
                        // pressed.
                        if ( atnum == Enum.MyAttackNums.Skill2 || Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || Game_WarpJudge.diff == Enum.Diffs.Normal && attime < 3 ) { //低、中
                            if ( athoko == Enum.MyAttackHokos.Front ) {
                                if ( Game_GetButton.btn[id, 0, 0] && !Game_GetButton.btn[id, 0, 1] ) {
                                    //上方向
                                    if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                       !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                        athoko = Enum.MyAttackHokos.FrontUp;
                                    } else {
                                        athoko = Enum.MyAttackHokos.Up;
                                    }
                                } else if ( !Game_GetButton.btn[id, 0, 0] && Game_GetButton.btn[id, 0, 1] && ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                                                                                             !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) ) {
                                    //下方向
                                    athoko = Enum.MyAttackHokos.FrontDown;
                                }
                            } else if ( athoko == Enum.MyAttackHokos.Up ) {
                                //上方向特例
                                if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                   !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                    athoko = Enum.MyAttackHokos.FrontUp;
                                }
                            }
                        }

                        if ( atnum == Enum.MyAttackNums.Normal ) {
                            if ( attime == pfas[(int) atnum - 1] ) {
                                soundM.sePlay( Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol );

                                float g = 0, h = 0;

                                // The hand offsets are Front (10, 4), Up (4, 10), Down (4, -2),
                                // FrontUp (8, 8) and FrontDown (8, 0), with x multiplied by hoko.
                                // A crouch lowers the point by 12 afterwards.
                                switch ( athoko ) {
                                    //手首の位置を決定
                                    case Enum.MyAttackHokos.Front:
                                        g = x + 10 * hoko;
                                        h = y + 4;

                                        break;
                                    case Enum.MyAttackHokos.Up:
                                        g = x + 4 * hoko;
                                        h = y + 10;

                                        break;
                                    case Enum.MyAttackHokos.Down:
                                        g = x + 4 * hoko;
                                        h = y - 2;

                                        break;
                                    case Enum.MyAttackHokos.FrontUp:
                                        g = x + 8 * hoko;
                                        h = y + 8;

                                        break;
                                    case Enum.MyAttackHokos.FrontDown:
                                        g = x + 8 * hoko;
                                        h = y + 0;

                                        break;
                                }

                                if ( sit ) {
                                    h -= 12;
                                }

                                // With the Neo weapon, three yoyos are spawned, each followed by
                                // three linked pieces (12 objects). Otherwise one yoyo and three
                                // pieces are spawned. Each piece receives the yoyo it belongs to
                                // in its GameObject array.
                                if ( Game_WarpJudge.wpnpt == Enum.Equipments.Neo ) //アマミ
                                  {
                                    for ( int c = 0 ; c < 3 ; c++ ) {
                                        GameObject pe = enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_Yoyo, layer, g, h, new GameObject[] { gameObject, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko, (float) athoko, (float) c, (float) Game_WarpJudge.wpnpt } );

                                        for ( int d = 0 ; d < 3 ; d++ ) {
                                            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_YoyoS, layer, g, h,
                                                             new GameObject[] { gameObject, pe }, new float[] { (float) ( id * 16 + atid ),
                                                             (float) d, } );
                                        }
                                    }
                                } else {
                                    GameObject pe = enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_Yoyo, layer, g, h, new GameObject[] { gameObject, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko, (float) athoko, (float) 0, (float) Game_WarpJudge.wpnpt } );

                                    for ( int c = 0 ; c < 3 ; c++ ) {
                                        enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_YoyoS, layer, g, h, new GameObject[] { gameObject, pe }, new float[] { (float) ( id * 16 + atid ), (float) c } );
                                    }
                                }
                            }

                            // With pfac at 1000000000, the yoyo phase only ends when
                            // Game_EnemyBorn.plshotcnt[id] is 0 or less. attime then jumps to
                            // pfac, leaving the 8 recovery frames of pfae - pfac.
                            if ( pfas[(int) atnum - 1] <= attime && attime < pfac[(int) atnum - 1] && Game_EnemyBorn.plshotcnt[id] <= 0 ) //発射数上限に引っかかった
                              {
                                attime = pfac[(int) atnum - 1];
                            }

                            if ( pfae[(int) atnum - 1] <= attime ) {
                                atnum = Enum.MyAttackNums.None;
                                athoko = Enum.MyAttackHokos.Front;
                                attime = 0;

                                atwalklock = false;
                                atdualfalllock = false;
                            }
                        }

                        break;
                    // Holding the normal-attack button (index 5) early turns the wheel into
                    // Skill2, with any difficulty's 3-frame window. Holding down (index 1) turns
                    // it into Skill1, but only within the Easy/Normal windows.
                    case Enum.MyAttackNums.Skill0: //ホイールヨーヨー
                        attime++;

                        if ( ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || attime < 3 ) && //低、中、高
                             Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                             Game_GetButton.btn[id, 0, 5] ) {
                            atnum = Enum.MyAttackNums.Skill2;
                            attime = 0;

                            if ( athoko == Enum.MyAttackHokos.Front ) {
                                if ( Game_GetButton.btn[id, 0, 0] && !Game_GetButton.btn[id, 0, 1] ) {
                                    //上方向
                                    if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                       !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                        athoko = Enum.MyAttackHokos.FrontUp;
                                    } else {
                                        athoko = Enum.MyAttackHokos.Up;
                                    }
                                } else if ( !Game_GetButton.btn[id, 0, 0] && Game_GetButton.btn[id, 0, 1] && ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 && !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) ) {
                                    //下方向
                                    athoko = Enum.MyAttackHokos.FrontDown;
                                }
                            } else if ( athoko == Enum.MyAttackHokos.Up ) {
                                //上方向特例
                                if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                   !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                    athoko = Enum.MyAttackHokos.FrontUp;
                                }
                            }
                        } else if ( ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || Game_WarpJudge.diff == Enum.Diffs.Normal && attime < 3 ) && //低、中
                                  Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                                  Game_GetButton.btn[id, 0, 1] ) {
                            atnum = Enum.MyAttackNums.Skill1;
                            attime = 0;
                        } else {
                            if ( attime == pfas[(int) atnum - 1] ) {
                                Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                                bgWJ.DrawGuage( id + 2 );

                                soundM.sePlay( Enum.SE.Pl_Wheel, 0.075f * Title_ButtonCtrl.sevol );

                                float g = x;
                                float h = y;

                                enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_WheelYoyo, layer, g, h, new GameObject[] { gameObject, null }, new float[] { (float) ( id * 16 + atid ) } );
                            }

                            // Raising mutekid to at least 2, rather than 1, keeps it above 0 after
                            // the decrement later in Update. Protection is continuous without
                            // shortening a longer invulnerability already running. From pfas + 8
                            // the floor rises to 18.
                            if ( attime < pfas[(int) atnum - 1] + 4 * 2 ) {
                                mutekid = Mathf.Max( 2, mutekid );
                            } else {
                                mutekid = Mathf.Max( 18, mutekid );
                            }

                            // From the firing frame the character is frozen in place; Normal also
                            // skips gravity for this attack after pfas.
                            if ( attime >= pfas[(int) atnum - 1] ) {
                                cvx = 0;
                                cvy = 0;
                            }

                            // On the first frame the standing collision box is applied, so the
                            // wheel is always thrown from the standing box.
                            if ( attime == 1 ) {
                                hitpack = Enum.MyHitPacks.Stand; //しゃがみから立ち
                                UpdateHit();
                            }

                            //攻撃中はゆっくり移動
                            if ( attime == pfas[(int) atnum - 1] ) {
                                // From the firing frame walking and jumping input are blocked
                                // until the attack ends at pfae (24).
                                atwalklock = true;
                                atdualfalllock = true;
                            }

                            if ( pfae[(int) atnum - 1] <= attime ) {
                                atnum = Enum.MyAttackNums.None;
                                athoko = Enum.MyAttackHokos.Front;
                                attime = 0;

                                atwalklock = false;
                                atdualfalllock = false;
                            }
                        }

                        break;
                    // Holding the normal-attack button early turns the homing yoyo into Skill2
                    // with the same aim rules. Otherwise it locks on and fires at attime 4 and
                    // ends at 16.
                    case Enum.MyAttackNums.Skill1: //ホーミングヨーヨー
                        attime++;

                        if ( ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || attime < 3 ) && //低、中、高
                             Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                             Game_GetButton.btn[id, 0, 5] ) {
                            atnum = Enum.MyAttackNums.Skill2;
                            attime = 0;

                            if ( athoko == Enum.MyAttackHokos.Front ) {
                                if ( Game_GetButton.btn[id, 0, 0] && !Game_GetButton.btn[id, 0, 1] ) {
                                    //上方向
                                    if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                       !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                        athoko = Enum.MyAttackHokos.FrontUp;
                                    } else {
                                        athoko = Enum.MyAttackHokos.Up;
                                    }
                                } else if ( !Game_GetButton.btn[id, 0, 0] && Game_GetButton.btn[id, 0, 1] && ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                                                                                             !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) ) {
                                    //下方向
                                    athoko = Enum.MyAttackHokos.FrontDown;
                                }
                            } else if ( athoko == Enum.MyAttackHokos.Up ) {
                                //上方向特例
                                if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                   !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                    athoko = Enum.MyAttackHokos.FrontUp;
                                }
                            }
                        } else {
                            if ( attime == pfas[(int) atnum - 1] ) {
                                Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                                bgWJ.DrawGuage( id + 2 );

                                soundM.sePlay( Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol );

                                //手首の位置を決定
                                float g = x + 10 * hoko;
                                float h = y + 4;

                                // Lock-on and spawning are left to HomingShotLockOn, which
                                // receives the hand point, the shot number and the facing.
                                enpEB.HomingShotLockOn( layer, g, h,
                                                        id * 16 + atid,
                                                        hoko );
                            }

                            if ( pfae[(int) atnum - 1] <= attime ) {
                                atnum = Enum.MyAttackNums.None;
                                athoko = Enum.MyAttackHokos.Front;
                                attime = 0;

                                atwalklock = false;
                                atdualfalllock = false;
                            }
                        }

                        break;
                    // The chain can be re-aimed only within the Easy/Normal windows. It fires at
                    // attime 12 with three linked pieces and, like the yoyo, ends 16 frames after
                    // the shot-count check jumps attime to pfac.
                    case Enum.MyAttackNums.Skill2: //ライトニングチェイン
                        attime++;

                        if ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || Game_WarpJudge.diff == Enum.Diffs.Normal && attime < 3 ) { //低、中
                            if ( athoko == Enum.MyAttackHokos.Front ) {
                                if ( Game_GetButton.btn[id, 0, 0] && !Game_GetButton.btn[id, 0, 1] ) {
                                    //上方向
                                    if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                       !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                        athoko = Enum.MyAttackHokos.FrontUp;
                                    } else {
                                        athoko = Enum.MyAttackHokos.Up;
                                    }
                                } else if ( !Game_GetButton.btn[id, 0, 0] && Game_GetButton.btn[id, 0, 1] && ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                                                                                             !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) ) {
                                    //下方向
                                    athoko = Enum.MyAttackHokos.FrontDown;
                                }
                            } else if ( athoko == Enum.MyAttackHokos.Up ) {
                                //上方向特例
                                if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                   !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                    athoko = Enum.MyAttackHokos.FrontUp;
                                }
                            }
                        }

                        if ( attime == pfas[(int) atnum - 1] ) {
                            Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                            bgWJ.DrawGuage( id + 2 );

                            soundM.sePlay( Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol );

                            soundM.sePlay( Enum.SE.Pl_Spark, 0.075f * Title_ButtonCtrl.sevol );

                            float g = 0, h = 0;

                            switch ( athoko ) {
                                //手首の位置を決定
                                case Enum.MyAttackHokos.Front:
                                    g = x + 10 * hoko;
                                    h = y + 4;

                                    break;
                                case Enum.MyAttackHokos.Up:
                                    g = x + 4 * hoko;
                                    h = y + 10;

                                    break;
                                case Enum.MyAttackHokos.Down:
                                    g = x + 4 * hoko;
                                    h = y - 2;

                                    break;
                                case Enum.MyAttackHokos.FrontUp:
                                    g = x + 8 * hoko;
                                    h = y + 8;

                                    break;
                                case Enum.MyAttackHokos.FrontDown:
                                    g = x + 8 * hoko;
                                    h = y + 0;

                                    break;
                            }

                            GameObject pe = enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_LightningChain, layer, g, h, new GameObject[] { gameObject, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko, (float) athoko } );

                            for ( int c = 0 ; c < 3 ; c++ ) {
                                enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_LightningChainS, layer, g, h, new GameObject[] { gameObject, pe }, new float[] { (float) ( id * 16 + atid ), (float) c } );
                            }
                        }

                        if ( pfas[(int) atnum - 1] <= attime && attime < pfac[(int) atnum - 1] && Game_EnemyBorn.plshotcnt[id] <= 0 ) //発射数上限に引っかかった
                          {
                            attime = pfac[(int) atnum - 1];
                        }

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.None;
                            athoko = Enum.MyAttackHokos.Front;
                            attime = 0;

                            atwalklock = false;
                            atdualfalllock = false;
                        }

                        break;
                }
            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Moraler ) {
                switch ( atnum ) {
                    // With the Neo weapon, a buffered normal-attack press from attime 9 (pfas + 3)
                    // until the attack ends chains into Normal_N. The buffer is consumed and atid
                    // advances so the second throw gets a new shot number.
                    case Enum.MyAttackNums.Normal: //ぶんなげる
                        if ( ++attime >= pfas[(int) atnum - 1] + 3 && Game_WarpJudge.wpnpt == Enum.Equipments.Neo && btn_hojoc[5] > 0 ) {
                            atnum = Enum.MyAttackNums.Normal_N;
                            attime = 0;
                            atid = ( atid + 1 ) % ( 15 );
                            btn_hojoc[5] = 0;
                        } else {
                            if ( attime == pfas[(int) atnum - 1] ) {
                                soundM.sePlay( Enum.SE.Pl_Sword, 0.075f * Title_ButtonCtrl.sevol );

                                float g = x;
                                float h = y;

                                if ( sit ) {
                                    h -= 12;
                                }

                                enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_Sword, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko, (float) 0, (float) Game_WarpJudge.wpnpt } );
                            }

                            if ( pfae[(int) atnum - 1] <= attime ) {
                                atnum = Enum.MyAttackNums.None;
                                athoko = Enum.MyAttackHokos.Front;
                                attime = 0;

                                atwalklock = false;
                                atdualfalllock = false;
                            }
                        }

                        break;
                    // Normal_N throws with 1 as the third parameter, where the first throw passes
                    // 0. It fires at 6 and ends at 16.
                    case Enum.MyAttackNums.Normal_N: //ためぶんなげる
                        if ( ++attime == pfas[(int) atnum - 1] ) {
                            soundM.sePlay( Enum.SE.Pl_Sword, 0.075f * Title_ButtonCtrl.sevol );

                            float g = x;
                            float h = y;

                            if ( sit ) {
                                h -= 12;
                            }

                            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_Sword, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko, (float) 1, (float) Game_WarpJudge.wpnpt } );
                        }

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.None;
                            athoko = Enum.MyAttackHokos.Front;
                            attime = 0;

                            atwalklock = false;
                            atdualfalllock = false;
                        }

                        break;
                    // Holding down (index 1) in the window turns the blade wave into Skill1;
                    // holding up (index 0) turns it into Skill2. Down is checked first, so holding
                    // both selects Skill1.
                    case Enum.MyAttackNums.Skill0: //剣流はど
                        attime++;

                        if ( ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || Game_WarpJudge.diff == Enum.Diffs.Normal && attime < 3 ) && //低、中
                              Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                            Game_GetButton.btn[id, 0, 1] ) {
                            atnum = Enum.MyAttackNums.Skill1;
                            attime = 0;
                        } else if ( ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || Game_WarpJudge.diff == Enum.Diffs.Normal && attime < 3 ) && //低、中
                                      Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                                    Game_GetButton.btn[id, 0, 0] ) {
                            atnum = Enum.MyAttackNums.Skill2;
                            attime = 0;
                        } else {
                            if ( attime == pfas[(int) atnum - 1] ) {
                                Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                                bgWJ.DrawGuage( id + 2 );

                                soundM.sePlay( Enum.SE.Pl_Wave, 0.075f * Title_ButtonCtrl.sevol );

                                float g = x + 10 * hoko;
                                float h = y;

                                enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_BladeWave, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko } );
                            }

                            if ( pfae[(int) atnum - 1] <= attime ) {
                                atnum = Enum.MyAttackNums.None;
                                athoko = Enum.MyAttackHokos.Front;
                                attime = 0;

                                atwalklock = false;
                                atdualfalllock = false;
                            }
                        }

                        break;
                    // Dash slash: the cost is taken at attime 8, then cvx is forced to 6 * hoko
                    // until attime 28 with at least 2 frames of invulnerability each frame. That
                    // is 20 frames, up to 120 units before collision. The attack ends at 36.
                    case Enum.MyAttackNums.Skill1: //ダッシュ居合切り
                        if ( ++attime == pfas[(int) atnum - 1] ) {
                            Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                            bgWJ.DrawGuage( id + 2 );

                            soundM.sePlay( Enum.SE.Pl_Tackle_A, 0.075f * Title_ButtonCtrl.sevol );

                            float g = x;
                            float h = y;

                            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_DashSlash, layer, g, h, new GameObject[] { gameObject, null }, new float[] { (float) ( id * 16 + atid ) } );
                        }

                        // The second sound marks the end of the dash phase at pfac.
                        if ( attime == pfac[(int) atnum - 1] ) {
                            soundM.sePlay( Enum.SE.Pl_Tackle_B, 0.075f * Title_ButtonCtrl.sevol );
                        }

                        if ( pfas[(int) atnum - 1] <= attime && attime < pfac[(int) atnum - 1] ) {
                            mutekid = Mathf.Max( 2, mutekid );
                        }

                        if ( attime < pfas[(int) atnum - 1] ) {
                            cvx = 0 * hoko;
                        } else if ( attime < pfac[(int) atnum - 1] ) {
                            cvx = 6 * hoko;
                        } else {
                            cvx = 0;
                        }

                        if ( attime == 1 ) {
                            hitpack = Enum.MyHitPacks.Stand; //しゃがみから立ち
                            UpdateHit();

                            atwalklock = true;
                            atdualfalllock = true;
                        }

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.None;
                            athoko = Enum.MyAttackHokos.Front;
                            attime = 0;

                            atwalklock = false;
                            atdualfalllock = false;
                        }

                        break;
                    // Tackle shot: the rising spawn fires at 12 at y + 26, and cvy is set (not
                    // accumulated) to 6 until 32. Gravity is skipped for this attack, so the rise
                    // is up to 120 units. At pfae (34) the state chains into Skill2_N instead of
                    // ending.
                    case Enum.MyAttackNums.Skill2: //たっくるしょっと
                        if ( ++attime == pfas[(int) atnum - 1] ) {
                            Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                            bgWJ.DrawGuage( id + 2 );

                            soundM.sePlay( Enum.SE.Pl_Tackle_A, 0.075f * Title_ButtonCtrl.sevol );

                            float g = x;
                            float h = y + 26;

                            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_HelmetBreaker, layer, g, h, new GameObject[] { gameObject, null }, new float[] { (float) ( id * 16 + atid ), (float) 0 } );
                        }

                        if ( pfas[(int) atnum - 1] <= attime ) {
                            mutekid = Mathf.Max( 18, mutekid );
                        }

                        cvx = 0;

                        if ( attime < pfas[(int) atnum - 1] ) {
                            cvy = 0;
                        } else if ( attime < pfac[(int) atnum - 1] ) {
                            cvy = 6;
                        } else {
                            cvy = 0;
                        }

                        if ( attime == 1 ) {
                            hitpack = Enum.MyHitPacks.Stand; //しゃがみから立ち
                            UpdateHit();

                            atwalklock = true;
                            atdualfalllock = true;
                        }

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.Skill2_N;
                            attime = 0;
                        }

                        break;
                    // The downward spawn appears at attime 6 at y - 18, and cvy is forced to -10.
                    // pfac is 1000000000, so the dive only ends when a Stand result from the
                    // collision pass jumps attime to pfac, leaving 4 recovery frames.
                    case Enum.MyAttackNums.Skill2_N: //たっくるかんつー
                        if ( ++attime == pfas[(int) atnum - 1] ) {
                            soundM.sePlay( Enum.SE.Pl_Tackle_B, 0.075f * Title_ButtonCtrl.sevol );

                            float g = x;
                            float h = y - 18;

                            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_HelmetBreaker, layer, g, h, new GameObject[] { gameObject, null }, new float[] { (float) ( id * 16 + atid ), (float) 1 } );
                        }

                        if ( pfas[(int) atnum - 1] + 1 <= attime && attime < pfac[(int) atnum - 1] && jump == Enum.MyJumps.Stand ) //接地状態になったとき安全のため
                          {
                            attime = pfac[(int) atnum - 1];
                        }

                        // Invulnerability of at least 18 is kept up on every frame of the dive, so
                        // it outlasts the dive by those 18 frames.
                        mutekid = Mathf.Max( 18, mutekid );

                        cvx = 0;

                        if ( attime < pfas[(int) atnum - 1] ) {
                            cvy = 0f;
                        } else if ( attime < pfac[(int) atnum - 1] ) {
                            cvy = -10f;
                        } else {
                            cvy = 0f;
                        }

                        if ( attime == 1 ) {
                            hitpack = Enum.MyHitPacks.Stand; //しゃがみから立ち
                            UpdateHit();

                            atwalklock = true;
                            atdualfalllock = true;
                        }

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.None;
                            athoko = Enum.MyAttackHokos.Front;
                            attime = 0;

                            atwalklock = false;
                            atdualfalllock = false;
                        }

                        break;
                }
            } else if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Ci ) {
                switch ( atnum ) {
                    // A crouched throw starts 12 units lower and passes 1 as the third parameter
                    // instead of 0.
                    case Enum.MyAttackNums.Normal: //てぃあっく
                        if ( ++attime == pfas[(int) atnum - 1] ) {
                            soundM.sePlay( Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol );

                            float g = x + 10 * hoko;
                            float h = y + 4;

                            if ( sit ) {
                                h -= 12;

                                enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_Grenade, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko, (float) 1, (float) Game_WarpJudge.wpnpt } );
                            } else {
                                enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_Grenade, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko, (float) 0, (float) Game_WarpJudge.wpnpt } );
                            }
                        }

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.None;
                            athoko = Enum.MyAttackHokos.Front;
                            attime = 0;

                            atwalklock = false;
                            atdualfalllock = false;
                        }

                        break;
                    // Holding up (index 0) in the window turns Skill0 into Skill1; holding down
                    // (index 1) turns it into Skill2. Up is checked first.
                    case Enum.MyAttackNums.Skill0: //まるちぼむぼむ
                        attime++;

                        if ( ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || Game_WarpJudge.diff == Enum.Diffs.Normal && attime < 3 ) && //低、中
                              Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                            Game_GetButton.btn[id, 0, 0] ) {
                            atnum = Enum.MyAttackNums.Skill1;
                            attime = 0;
                        } else if ( ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || Game_WarpJudge.diff == Enum.Diffs.Normal && attime < 3 ) && //低、中
                                      Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                                    Game_GetButton.btn[id, 0, 1] ) {
                            atnum = Enum.MyAttackNums.Skill2;
                            attime = 0;
                        } else {
                            if ( attime == pfas[(int) atnum - 1] ) {
                                Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                                bgWJ.DrawGuage( id + 2 );

                                soundM.sePlay( Enum.SE.Pl_Yoyo, 0.075f * Title_ButtonCtrl.sevol );

                                float g = x + 10 * hoko;
                                float h = y;

                                // Three projectiles are spawned, numbered 0..2 through the third
                                // parameter.
                                for ( int c = 0 ; c < 3 ; c++ ) {
                                    enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_MultiMolotov, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko, (float) c } );
                                }
                            }

                            if ( pfae[(int) atnum - 1] <= attime ) {
                                atnum = Enum.MyAttackNums.None;
                                athoko = Enum.MyAttackHokos.Front;
                                attime = 0;

                                atwalklock = false;
                                atdualfalllock = false;
                            }
                        }

                        break;
                    case Enum.MyAttackNums.Skill1: //烈火の嵐
                        if ( ++attime == pfas[(int) atnum - 1] ) {
                            Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                            bgWJ.DrawGuage( id + 2 );

                            soundM.sePlay( Enum.SE.Pl_Storm, 0.075f * Title_ButtonCtrl.sevol );

                            float g = x;
                            // The storm spawns at the character's x but at a fixed height of 120
                            // units above scrolly, so its height does not depend on where the
                            // character stands.
                            float h = Game_FieldScrl.scrolly + 7.5f * 16;

                            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_FireHurricane, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ), (float) hoko } );
                        }

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.None;
                            athoko = Enum.MyAttackHokos.Front;
                            attime = 0;

                            atwalklock = false;
                            atdualfalllock = false;
                        }

                        break;
                    case Enum.MyAttackNums.Skill2: //メタトロン
                        if ( ++attime == pfas[(int) atnum - 1] ) {
                            Game_WarpJudge.plskill[id] -= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1];

                            bgWJ.DrawGuage( id + 2 );

                            soundM.sePlay( Enum.SE.Pl_Storm, 0.075f * Title_ButtonCtrl.sevol );

                            // This spawn is placed relative to the scroll position only, 200 right
                            // of scrollx and 144 below scrolly.
                            float g = Game_FieldScrl.scrollx + 200;
                            float h = Game_FieldScrl.scrolly - 144;

                            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_FlameRise, layer, g, h, new GameObject[] { null, null }, new float[] { (float) ( id * 16 + atid ) } );
                        }

                        if ( pfae[(int) atnum - 1] <= attime ) {
                            atnum = Enum.MyAttackNums.None;
                            athoko = Enum.MyAttackHokos.Front;
                            attime = 0;

                            atwalklock = false;
                            atdualfalllock = false;
                        }

                        break;
                }
            }
        }

        //攻撃の補助
        if ( atnum == Enum.MyAttackNums.None ) {
            // New attacks start only from None. A buffered normal-attack press starts Normal, and
            // then a buffered skill press may overwrite it in the same frame with a skill.
            if ( damage <= 0 || Game_WarpJudge.smagd == Enum.Equipments.Neo ) {
                if ( btn_hojoc[5] > 0 ) {
                    if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko ) {
                        //ヨーヨー
                        atnum = Enum.MyAttackNums.Normal;

                        // Giko's opening aim: up gives Up or FrontUp, down with forward gives
                        // FrontDown, and down alone or nothing gives Front.
                        if ( Game_GetButton.btn[id, 0, 0] && !Game_GetButton.btn[id, 0, 1] ) {
                            //上方向
                            if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                               !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                athoko = Enum.MyAttackHokos.FrontUp;
                            } else {
                                athoko = Enum.MyAttackHokos.Up;
                            }
                        } else if ( !Game_GetButton.btn[id, 0, 0] && Game_GetButton.btn[id, 0, 1] ) {
                            //下方向
                            if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 && !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                athoko = Enum.MyAttackHokos.FrontDown;
                            } else {
                                athoko = Enum.MyAttackHokos.Front;
                            }
                        } else {
                            athoko = Enum.MyAttackHokos.Front;
                        }
                    } else {
                        //ショット
                        atnum = Enum.MyAttackNums.Normal;
                        athoko = Enum.MyAttackHokos.Front;
                    }

                    attime = 0;
                    atid = ( atid + 1 ) % ( 15 );

                    btn_hojoc[5] = 0;
                }

                // Each character tries its most expensive skill first, with its direction key. For
                // example, Mona with up held and enough tier-1 power gets Skill1, otherwise Skill0
                // if tier 0 is affordable. When nothing is affordable the skill buffer is left
                // armed and simply expires.
                switch ( Game_WarpJudge.plchara[id] ) {
                    case Enum.PlCharas.Mona:
                        if ( btn_hojoc[6] > 0 ) {
                            if ( Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                                Game_GetButton.btn[id, 0, 0] ) {
                                //ライザ
                                atnum = Enum.MyAttackNums.Skill1;

                                athoko = Enum.MyAttackHokos.Front;
                            } else if ( Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] )
                              {
                                //バスター
                                atnum = Enum.MyAttackNums.Skill0;

                                athoko = Enum.MyAttackHokos.Front;
                            }
                        }

                        break;
                    case Enum.PlCharas.Giko:
                        if ( btn_hojoc[6] > 0 ) {
                            if ( Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && btn_hojoc[5] > 0 ) //マジックナンバー
                              {
                                //ライトニングチェイン
                                atnum = Enum.MyAttackNums.Skill2;

                                if ( Game_GetButton.btn[id, 0, 0] && !Game_GetButton.btn[id, 0, 1] ) {
                                    //上方向
                                    if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 &&
                                       !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                        athoko = Enum.MyAttackHokos.FrontUp;
                                    } else {
                                        athoko = Enum.MyAttackHokos.Up;
                                    }
                                } else if ( !Game_GetButton.btn[id, 0, 0] && Game_GetButton.btn[id, 0, 1] ) {
                                    //下方向
                                    if ( hoko == 1 && Game_GetButton.btn[id, 0, 3] && !Game_GetButton.btn[id, 0, 2] || hoko == -1 && !Game_GetButton.btn[id, 0, 3] && Game_GetButton.btn[id, 0, 2] ) {
                                        athoko = Enum.MyAttackHokos.FrontDown;
                                    } else {
                                        athoko = Enum.MyAttackHokos.Front;
                                    }
                                } else {
                                    athoko = Enum.MyAttackHokos.Front;
                                }

                            } else if ( Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                                      Game_GetButton.btn[id, 0, 1] ) {
                                //ホーミングヨーヨー
                                atnum = Enum.MyAttackNums.Skill1;

                                athoko = Enum.MyAttackHokos.Front;
                            } else if ( Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] ) //マジックナンバー
                              {
                                //ホイールヨーヨー
                                atnum = Enum.MyAttackNums.Skill0;

                                athoko = Enum.MyAttackHokos.Front;
                            }
                        }

                        break;
                    case Enum.PlCharas.Moraler:
                        if ( btn_hojoc[6] > 0 ) {
                            if ( Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                                Game_GetButton.btn[id, 0, 0] ) {
                                //たっくるしょっと
                                atnum = Enum.MyAttackNums.Skill2;

                                athoko = Enum.MyAttackHokos.Front;
                            } else if ( Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                                      Game_GetButton.btn[id, 0, 1] ) {
                                //ダッシュ居合切り
                                atnum = Enum.MyAttackNums.Skill1;

                                athoko = Enum.MyAttackHokos.Front;
                            } else if ( Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] ) //マジックナンバー
                              {
                                //剣流はど
                                atnum = Enum.MyAttackNums.Skill0;

                                athoko = Enum.MyAttackHokos.Front;
                            }
                        }

                        break;
                    case Enum.PlCharas.Ci:
                        if ( btn_hojoc[6] > 0 ) {
                            if ( Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 2] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                                Game_GetButton.btn[id, 0, 1] ) {
                                //メタトロン
                                atnum = Enum.MyAttackNums.Skill2;

                                athoko = Enum.MyAttackHokos.Front;
                            } else if ( Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3 + 1] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] && //マジックナンバー
                                      Game_GetButton.btn[id, 0, 0] ) {
                                //烈火の嵐
                                atnum = Enum.MyAttackNums.Skill1;

                                athoko = Enum.MyAttackHokos.Front;
                            } else if ( Game_WarpJudge.plskill[id] >= b_ShotPC[(int) ( Game_WarpJudge.plchara[id] ) * 3] * b_ShotPCR[(int) Game_WarpJudge.powsv + 1] ) //マジックナンバー
                              {
                                //まるちぼむぼむ
                                atnum = Enum.MyAttackNums.Skill0;

                                athoko = Enum.MyAttackHokos.Front;
                            }
                        }

                        break;
                }

                // Starting any skill stands the character up and releases a ladder, so skills are
                // only performed from the standing box on the ground or in the air. Only this path
                // consumes the skill buffer.
                if ( atnum == Enum.MyAttackNums.Skill0 || atnum == Enum.MyAttackNums.Skill1 || atnum == Enum.MyAttackNums.Skill2 ) {
                    if ( sit ) {
                        hitpack = Enum.MyHitPacks.Stand;
                        UpdateHit();
                        sit = false;
                    }

                    if ( jump == Enum.MyJumps.Ladder ) {
                        cvy = 0;

                        if ( lake != Enum.MyLakes.On ) {
                            cvy /= 2;
                        }

                        jump = Enum.MyJumps.Jump;

                        jump_hojoc = 0;
                    }

                    attime = 0;
                    // atid advances modulo 15, so each player's shot numbers stay within 0..14
                    // before the id * 16 offset.
                    atid = ( atid + 1 ) % ( 15 );

                    btn_hojoc[6] = 0;
                }
            }
        }

        // The charge is cleared whenever the charging state is not active, or when stunned without
        // Neo. A hit therefore resets the cannon level even though the attack itself continues.
        if ( Game_WarpJudge.plchara[id] != Enum.PlCharas.Mona || atnum != Enum.MyAttackNums.Skill2 || damage > 0 && Game_WarpJudge.smagd != Enum.Equipments.Neo ) {
            atcharge = 0;
        }

        // With no attack, left wins when both left and right are held. During an early attack
        // window, or while Mona charges Skill2, turning needs exactly one of the two pressed.
        if ( damage <= 0 || Game_WarpJudge.smagd == Enum.Equipments.Neo ) {
            //左右を向く
            if ( atnum == Enum.MyAttackNums.None ) {
                if ( Game_GetButton.btn[id, 0, 2] ) {
                    if ( hoko != -1 ) {
                        hoko = -1;
                    }
                } else if ( Game_GetButton.btn[id, 0, 3] ) {
                    if ( hoko != 1 ) {
                        hoko = 1;
                    }
                }
            } else if ( Game_WarpJudge.diff == Enum.Diffs.Easy && attime < pfas[(int) atnum - 1] || Game_WarpJudge.diff == Enum.Diffs.Normal && attime < 3 || //低、中
                      Game_WarpJudge.plchara[id] == Enum.PlCharas.Mona && atnum == Enum.MyAttackNums.Skill2 ) {
                if ( Game_GetButton.btn[id, 0, 2] && !Game_GetButton.btn[id, 0, 3] ) {
                    if ( hoko != -1 ) {
                        hoko = -1;
                    }
                } else if ( !Game_GetButton.btn[id, 0, 2] && Game_GetButton.btn[id, 0, 3] ) {
                    if ( hoko != 1 ) {
                        hoko = 1;
                    }
                }
            }
        }

        //横移動
        if ( jump != Enum.MyJumps.Ladder && !atwalklock ) {
            if ( damage <= 0 || Game_WarpJudge.smagd == Enum.Equipments.Neo ) { //特例
                // && binds before ||, so steering is allowed when not crouching with no attack or
                // a plain shot, or at any time in the air. On the ground during a skill or while
                // crouched, the character only slows down.
                if ( ( ( atnum == Enum.MyAttackNums.None || atnum == Enum.MyAttackNums.Normal || atnum == Enum.MyAttackNums.Normal_N ) && !sit || jump == Enum.MyJumps.Jump ) //射撃中はおとなしくする
                  ) {
                    if ( Game_GetButton.btn[id, 0, 2] ) {
                        if ( lake != Enum.MyLakes.On ) {
                            if ( Game_StageInit.laken == Enum.LakeNums.Toxic ) {
                                // Each frame cvx moves by one pfwd step toward the table's top
                                // speed. For Mona on land the step is 0.1875 toward 3, reaching it
                                // in 16 frames; in toxic liquid it is 0.078125 toward 1.25.
                                cvx = Mathf.Max( cvx - pfwd[6] * 1, -pfws[6] );
                            } else {
                                cvx = Mathf.Max( cvx - pfwd[5] * 1, -pfws[5] );
                            }
                        } else {
                            if ( ice > 0 ) {
                                // On ice the step is an eighth, 0.0234375 for Mona, so reaching
                                // full speed takes 128 frames. The loop repeats the step whenever
                                // the result lands exactly on 0, so a held direction on ice never
                                // leaves cvx at 0.
                                do {
                                    cvx = Mathf.Max( cvx - pfwd[0] * ( 8f / 64 ), -pfws[0] );
                                } while ( cvx == 0 );
                            } else {
                                cvx = Mathf.Max( cvx - pfwd[0] * 1, -pfws[0] );
                            }
                        }
                    } else if ( Game_GetButton.btn[id, 0, 3] ) {
                        if ( lake != Enum.MyLakes.On ) {
                            if ( Game_StageInit.laken == Enum.LakeNums.Toxic ) {
                                cvx = Mathf.Min( cvx + pfwd[6] * 1, pfws[6] );
                            } else {
                                cvx = Mathf.Min( cvx + pfwd[5] * 1, pfws[5] );
                            }
                        } else {
                            if ( ice > 0 ) {
                                do {
                                    cvx = Mathf.Min( cvx + pfwd[0] * ( 8f / 64 ), pfws[0] );
                                } while ( cvx == 0 );
                            } else {
                                cvx = Mathf.Min( cvx + pfwd[0] * 1, pfws[0] );
                            }
                        }
                    } else {
                        // Without a direction held, cvx brakes toward 0 by the same step it
                        // accelerates with and is clamped so it does not overshoot past 0.
                        if ( cvx > 0 ) {
                            if ( lake != Enum.MyLakes.On ) {
                                if ( Game_StageInit.laken == Enum.LakeNums.Toxic ) {
                                    cvx = Mathf.Max( cvx - pfwd[6] * 1, 0 );
                                } else {
                                    cvx = Mathf.Max( cvx - pfwd[5] * 1, 0 );
                                }
                            } else {
                                if ( ice > 0 ) {
                                    cvx = Mathf.Max( cvx - pfwd[0] * ( 8f / 64 ), 0 );
                                } else {
                                    cvx = Mathf.Max( cvx - pfwd[0] * 1, 0 );
                                }
                            }
                        } else if ( cvx < 0 ) {
                            if ( lake != Enum.MyLakes.On ) {
                                if ( Game_StageInit.laken == Enum.LakeNums.Toxic ) {
                                    cvx = Mathf.Min( cvx + pfwd[6] * 1, 0 );
                                } else {
                                    cvx = Mathf.Min( cvx + pfwd[5] * 1, 0 );
                                }
                            } else {
                                if ( ice > 0 ) {
                                    cvx = Mathf.Min( cvx + pfwd[0] * ( 8f / 64 ), 0 );
                                } else {
                                    cvx = Mathf.Min( cvx + pfwd[0] * 1, 0 );
                                }
                            }
                        }
                    }
                } else if ( cvx > 0 ) {
                    // The restricted case (on the ground during a skill, or crouched) only brakes,
                    // with the same per-situation steps as a released direction.
                    if ( lake != Enum.MyLakes.On ) {
                        if ( Game_StageInit.laken == Enum.LakeNums.Toxic ) {
                            cvx = Mathf.Max( cvx - pfwd[6] * 1, 0 );
                        } else {
                            cvx = Mathf.Max( cvx - pfwd[5] * 1, 0 );
                        }
                    } else {
                        if ( ice > 0 ) {
                            cvx = Mathf.Max( cvx - pfwd[0] * ( 8f / 64 ), 0 );
                        } else {
                            cvx = Mathf.Max( cvx - pfwd[0] * 1, 0 );
                        }
                    }
                } else if ( cvx < 0 ) {
                    if ( lake != Enum.MyLakes.On ) {
                        if ( Game_StageInit.laken == Enum.LakeNums.Toxic ) {
                            cvx = Mathf.Min( cvx + pfwd[6] * 1, 0 );
                        } else {
                            cvx = Mathf.Min( cvx + pfwd[5] * 1, 0 );
                        }
                    } else {
                        if ( ice > 0 ) {
                            cvx = Mathf.Min( cvx + pfwd[0] * ( 8f / 64 ), 0 );
                        } else {
                            cvx = Mathf.Min( cvx + pfwd[0] * 1, 0 );
                        }
                    }
                }
            }
        }

        //しゃがみ判定
        if ( atnum == Enum.MyAttackNums.None || atnum == Enum.MyAttackNums.Normal || atnum == Enum.MyAttackNums.Normal_N ) { //射撃中はおとなしくする
            if ( damage <= 0 || Game_WarpJudge.smagd == Enum.Equipments.Neo ) { //特例
                if ( jump == Enum.MyJumps.Stand ) {
                    // Crouching needs standing, down held and room reported by the previous
                    // collision pass. Standing up needs down released and room to stand. An
                    // airborne crouch is undone at once, so the crouch box does not reach the
                    // collision pass in the air.
                    if ( Game_GetButton.btn[id, 0, 1] && !sit ) {
                        //しゃがんでいない
                        if ( SHB.ret_cansit ) {
                            if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko ) {
                                soundM.sePlay( Enum.SE.Pl_Sit_Gk, 0.075f * Title_ButtonCtrl.sevol );
                            } else {
                                soundM.sePlay( Enum.SE.Pl_Sit, 0.075f * Title_ButtonCtrl.sevol );
                            }

                            hitpack = Enum.MyHitPacks.Sit;
                            UpdateHit();

                            sit = true;
                        }
                    } else if ( !Game_GetButton.btn[id, 0, 1] && sit && SHB.ret_canstand ) {
                        //しゃがんでいる
                        hitpack = Enum.MyHitPacks.Stand;
                        // hitpack must be set before UpdateHit, because UpdateHit rebuilds the
                        // probes, lift collider and BoxCollider2D from it.
                        UpdateHit();

                        sit = false;
                    }
                } else if ( sit ) {
                    //空中でしゃがんでいるとき
                    hitpack = Enum.MyHitPacks.Stand;
                    UpdateHit();

                    sit = false;
                }
            }
        }

        //攻撃中は梯子をつかめない
        if ( jump != Enum.MyJumps.Ladder ) {
            if ( atnum == Enum.MyAttackNums.None || atnum == Enum.MyAttackNums.Normal || atnum == Enum.MyAttackNums.Normal_N ) { //射撃中はおとなしくする
                if ( damage <= 0 || Game_WarpJudge.smagd == Enum.Equipments.Neo ) { //特例
                    if ( ladder != null ) {
                        // Contact flag 0 or 2 lets a buffered up press grab the ladder. The buffer
                        // is consumed only when the grab happens.
                        if ( laddery[0] || laddery[2] ) {
                            if ( btn_hojoc[0] > 0 ) {
                                // A grab resets air jumps, the crouch, fallguard, join, ice,
                                // conveyor and wind. It attaches the character to the ladder
                                // object and stops all velocity. The ladder must carry
                                // Game_FieldCtrl for its y position.
                                jump = Enum.MyJumps.Ladder;

                                //空中ジャンプ回数を回復しておく
                                airjumpcnt = 1;

                                //当たり判定を地面にもどす
                                hitpack = Enum.MyHitPacks.Stand;
                                UpdateHit();
                                sit = false;

                                //フラグをリセットしておく
                                fallguard = false;
                                join = false;
                                ice = 0;
                                conv = 0;
                                wind = 0;

                                //梯子のフィールドに吸着させる
                                layer = ladder;

                                float ly = layer.GetComponent<Game_FieldCtrl>().GetPosY();

                                bevel = Enum.MyBevels.Horizon;

                                // x snaps to the centre of a 16-unit column (8, 24, 40 and so on).
                                // The 1/128 offset avoids exact .5 ties, which Mathf.Round would
                                // send to the even integer. For example, x = 30 gives round(1.376)
                                // = 1, so x becomes 24, and x = 32 gives round(1.5005) = 2, so x
                                // becomes 40.
                                x = Mathf.Round( ( x - ( 8 - 1f / 128 ) ) / ( 8 * 2 ) ) * ( 8 * 2 ) + 8;
                                // y snaps to a multiple of pfws[4] (2) above the ladder's y,
                                // matching the 2-unit steps of ladder travel.
                                y = Mathf.Round( ( y - ly ) / pfws[4] ) * pfws[4] + ly;

                                cvx = 0;
                                cvy = 0;

                                // laddertime becomes the distance up to the next 16-unit boundary.
                                // For example, 20 units above the ladder base gives 20 - 32 = -12,
                                // so laddertime is 12 and the character first climbs 12 units to
                                // reach a boundary.
                                laddertime = -(int) ( y - ly - Mathf.CeilToInt( ( y - ly ) / ( 8 * 2 ) ) * ( 8 * 2f ) );

                                btn_hojoc[0] = 0;

                                //徐々に梯子を登らせてあげる
                            }
                        }
                    }

                    if ( ladder != null && jump != Enum.MyJumps.Ladder ) {
                        if ( laddery[1] ) {
                            if ( btn_hojoc[1] > 0 ) {
                                jump = Enum.MyJumps.Ladder;

                                //空中ジャンプ回数を回復しておく
                                airjumpcnt = 1;

                                //当たり判定を地面にもどす
                                hitpack = Enum.MyHitPacks.Stand;
                                UpdateHit();
                                sit = false;

                                //フラグをリセットしておく
                                fallguard = false;
                                join = false;
                                ice = 0;
                                conv = 0;
                                wind = 0;

                                //梯子のフィールドに吸着させる
                                layer = ladder;

                                float ly = layer.GetComponent<Game_FieldCtrl>().GetPosY();

                                bevel = Enum.MyBevels.Horizon;

                                x = Mathf.Round( ( x - ( 8 - 1f / 128 ) ) / ( 8 * 2 ) ) * ( 8 * 2 ) + 8;
                                y = Mathf.Round( ( y - ly ) / pfws[4] ) * pfws[4] + ly;

                                cvx = 0;
                                cvy = 0;

                                // Grabbing from above with neither contact flag 0 nor 2 set first
                                // moves the character down one 2-unit step.
                                if ( !laddery[0] && !laddery[2] ) {
                                    y -= pfws[4];
                                }

                                // Floor makes laddertime negative, the distance down to the
                                // 16-unit boundary below. For example, 20 units above the base
                                // gives -(20 - 16) = -4.
                                laddertime = -(int) ( y - ly - Mathf.FloorToInt( ( y - ly ) / ( 8 * 2 ) ) * ( 8 * 2f ) );

                                btn_hojoc[1] = 0;

                                //徐々に梯子を登らせてあげる
                            }
                        }
                    }
                }
            }
        }

        //梯子で移動
        if ( jump == Enum.MyJumps.Ladder ) {
            // Only at rest on a boundary (laddertime 0), and with no attack, does input start a
            // new 16-unit climb or descent. Mid-step movement continues without input.
            if ( laddertime == 0 ) {
                //ピッタリとしているとき
                cvy = 0;

                //攻撃中は梯子移動できない
                if ( atnum == Enum.MyAttackNums.None ) {
                    if ( Game_GetButton.btn[id, 0, 0] ) {
                        // A climb of 16 takes 16 frames: every odd remaining value adds pfws[4] to
                        // cvy and every even one sets cvy to 0, so 8 steps of 2 units cover
                        // exactly 16.
                        laddertime = 16;
                    } else if ( Game_GetButton.btn[id, 0, 1] ) {
                        laddertime = -16;
                    } else {
                        laddertime = 0;
                    }
                }
            }

            //梯子上昇
            if ( laddertime > 0 ) {
                // The climb counter is decremented before the step rule is applied, so a start
                // value of 16 moves on 15, 13, and so on down to 1.
                laddertime--;

                // While climbing, the footstep plays at remaining values 10 and 2.
                if ( laddertime % 8 == 2 ) {
                    if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko ) {
                        soundM.sePlay( Enum.SE.Pl_Walk_Gk, 0.075f * Title_ButtonCtrl.sevol );
                    } else {
                        soundM.sePlay( Enum.SE.Pl_Walk, 0.075f * Title_ButtonCtrl.sevol );
                    }
                }

                // cvy is added to from 0 on moving frames and reset to 0 on the others, so the
                // character moves 2 units every second frame.
                if ( laddertime % 2 == 1 ) {
                    cvy += pfws[4];
                } else {
                    cvy = 0;
                }
            }
            //梯子下降
            else if ( laddertime < 0 ) {
                laddertime++;

                // While descending, the footstep plays when the count reaches -8 and 0, that is
                // once midway and once on arrival.
                if ( -laddertime % 8 == 0 ) {
                    if ( Game_WarpJudge.plchara[id] == Enum.PlCharas.Giko ) {
                        soundM.sePlay( Enum.SE.Pl_Walk_Gk, 0.075f * Title_ButtonCtrl.sevol );
                    } else {
                        soundM.sePlay( Enum.SE.Pl_Walk, 0.075f * Title_ButtonCtrl.sevol );
                    }
                }

                // Descent mirrors the climb: odd remaining distances subtract pfws[4] and even
                // ones zero cvy, so -4 moves 2 units on -3 and 2 on -1.
                if ( -laddertime % 2 == 1 ) {
                    cvy -= pfws[4];
                } else {
                    cvy = 0;
                }
            }
        }

        //縦移動
        if ( jump != Enum.MyJumps.Ladder ) {
            // Gravity is skipped while Giko's Skill0 is active from its firing frame and during
            // Moraler's Skill2 and Skill2_N, so those attacks fully control cvy.
            if ( Game_WarpJudge.plchara[id] != Enum.PlCharas.Giko || atnum != Enum.MyAttackNums.Skill0 || pfas[(int) atnum - 1] > attime ) //ヨーヨー系
              {
                if ( Game_WarpJudge.plchara[id] != Enum.PlCharas.Moraler || atnum != Enum.MyAttackNums.Skill2 && atnum != Enum.MyAttackNums.Skill2_N ) {
                    // The gentle fall subtracts 0.25 per frame with a cap of -5, so from rest it
                    // reaches the cap in 20 frames.
                    if ( fallguard || join ) {
                        //落下姿勢でも落下速度制限
                        cvy -= 0.5f / 2;

                        if ( cvy < -5 ) {
                            cvy = -5;
                        }
                    } else if ( sit ) {
                        //しゃがんでいると、早めに落下する
                        if ( lake != Enum.MyLakes.On ) {
                            if ( Game_StageInit.laken == Enum.LakeNums.Toxic ) {
                                // In toxic liquid gravity is 1/8 per frame with a cap of -20 * 1/8
                                // = -2.5.
                                cvy -= pffd[6];

                                if ( cvy < -pffl[6] * pffd[6] ) {
                                    cvy = -pffl[6] * pffd[6];
                                }
                            } else {
                                cvy -= pffd[5];

                                if ( cvy < -pffl[5] * pffd[5] ) {
                                    cvy = -pffl[5] * pffd[5];
                                }
                            }
                        } else {
                            cvy -= pffd[2];

                            if ( cvy < -pffl[2] * pffd[2] ) {
                                cvy = -pffl[2] * pffd[2];
                            }
                        }
                    } else {
                        if ( lake != Enum.MyLakes.On ) {
                            if ( Game_StageInit.laken == Enum.LakeNums.Toxic ) {
                                cvy -= pffd[6];

                                if ( cvy < -pffl[6] * pffd[6] ) {
                                    cvy = -pffl[6] * pffd[6];
                                }
                            } else {
                                cvy -= pffd[5];

                                if ( cvy < -pffl[5] * pffd[5] ) {
                                    cvy = -pffl[5] * pffd[5];
                                }
                            }
                        } else {
                            // On land gravity is pffd[0] (0.25 for every character) with a cap of
                            // -pffl[0] * pffd[0] = -5.
                            cvy -= pffd[0];

                            if ( cvy < -pffl[0] * pffd[0] ) {
                                cvy = -pffl[0] * pffd[0];
                            }
                        }
                    }
                }
            }
        }

        //ここから溺死処理
        if ( Game_StageInit.laken != Enum.LakeNums.None && Game_StageInit.laken != Enum.LakeNums.Toxic ) {
            // On stages whose liquid is neither None nor Toxic, reaching the surface with the feet
            // (y + bghity[0]) while alive triggers a splash, then either a bounce or death.
            if ( y + bghity[0] <= Game_FieldScrl.lakeh && Game_FieldScrl.lakeh >= 0 && die == Enum.MyDies.None ) {
                enpEB.SplashBorn( x );

                // A bounce uses one pldeathgd charge and needs no active fallguard or join, so two
                // bounces cannot chain within one fall. The liquid must also sit below 8192.
                if ( Game_WarpJudge.pldeathgd[id] > 0 && !fallguard && !join && Game_FieldScrl.lakeh < 8192 ) {
                    soundM.sePlay( Enum.SE.Bg_Spring, 0.075f * Title_ButtonCtrl.sevol );

                    y = Game_FieldScrl.lakeh - bghity[0];

                    // The feet are placed exactly on the surface and launched at 9.375 plus the
                    // liquid's own vertical speed.
                    cvy = 9.375f + Game_FieldScrl.lakevh;

                    jump = Enum.MyJumps.Jump;

                    // Attacks that write cvx or cvy themselves each frame are cancelled so the
                    // bounce can take effect. athoko and atid are left as they are.
                    switch ( Game_WarpJudge.plchara[id] ) {
                        case Enum.PlCharas.Giko:
                            if ( atnum == Enum.MyAttackNums.Skill0 ) {
                                atnum = Enum.MyAttackNums.None;

                                attime = 0;

                                atwalklock = false;
                                atdualfalllock = false;
                            }

                            break;
                        case Enum.PlCharas.Moraler:
                            if ( atnum == Enum.MyAttackNums.Skill1 || atnum == Enum.MyAttackNums.Skill2 || atnum == Enum.MyAttackNums.Skill2_N ) {
                                atnum = Enum.MyAttackNums.None;

                                attime = 0;

                                atwalklock = false;
                                atdualfalllock = false;
                            }

                            break;
                    }

                    // fallguard makes the descent after the bounce gentle and blocks a pump or
                    // grace jump until something clears it.
                    fallguard = true;

                    SetMutekiDamage_Fall();

                    Game_WarpJudge.pldeathgd[id]--;
                } else {
                    // Without a charge, the character dies like a toxic death: life 0, gauge
                    // redrawn, attack cleared, Defeat, and cvx = 0 so the death branch initialises
                    // on the next frame.
                    soundM.sePlay( Enum.SE.Pl_Damage_Fire, 0.075f * Title_ButtonCtrl.sevol );
                    soundM.sePlay( Enum.SE.Pl_Lost, 0.075f * Title_ButtonCtrl.sevol );

                    Game_WarpJudge.pllife[id] = 0;

                    bgWJ.DrawGuage( id );

                    jump = Enum.MyJumps.Jump;

                    atnum = Enum.MyAttackNums.None;
                    attime = 0;

                    die = Enum.MyDies.Defeat;
                    cvx = 0;
                }
            }
        } else if ( Game_FieldScrl.lakeh >= 0 ) {
            // On stages whose liquid is None or Toxic, only the lake state is tracked. Crossing
            // the surface in either direction plays a splash, except while time is 0 or below.
            if ( y + bghity[0] <= Game_FieldScrl.lakeh ) {
                if ( lake == Enum.MyLakes.On && time > 0 ) {
                    soundM.sePlay( Enum.SE.Pl_Splash, 0.075f * Title_ButtonCtrl.sevol ); //水面に入ったとき
                    enpEB.SplashBorn( x );
                }

                // The feet within 12 units below the surface count as Surface. For example, with
                // lakeh 100, feet at 95 count as Surface and feet at 80 as Under.
                if ( Game_FieldScrl.lakeh - 12 < y + bghity[0] ) {
                    lake = Enum.MyLakes.Surface;
                } else {
                    lake = Enum.MyLakes.Under;
                }
            } else {
                if ( lake != Enum.MyLakes.On && time > 0 ) {
                    soundM.sePlay( Enum.SE.Pl_Splash, 0.075f * Title_ButtonCtrl.sevol ); //水面から出たとき
                    enpEB.SplashBorn( x );
                }

                lake = Enum.MyLakes.On;
            }
        }
    }

    /// <summary>
    /// Loads sprites into the shared cache if needed, fills every movement and attack table for the
    /// current character, and copies that character's sprites into Chr. ResetStatus and the
    /// character switch call it, so the tables are current before the next Normal runs.
    /// </summary>
    public void SetChara() {
        // The display update is requested first, before any sprite or table is loaded.
        bgWJ.ChangeMyChr( id );

        // The cache is filled once for both players; after it holds 8 arrays this whole block is
        // skipped.
        if ( b_Chr.Count < 2 * 2 * 2 ) {
            Sprite[] spirs = UnityEngine.Resources.LoadAll<Sprite>( "Images/gchara/" );
            // The loop resumes from a partly filled list. For example, at Count 5 it starts at c =
            // 1, skips the first test (5 % 4 is 1) and then appends three arrays to reach 8.
            for ( int c = b_Chr.Count / 4 ; c < 2 ; c++ ) {
                if ( b_Chr.Count % 4 <= 0 ) {
                    Sprite[] cbr = new Sprite[70];
                    for ( int d = 0 ; d < 58 ; d++ ) {
                        // Names are "pl", the block number c * 4 + k padded to three digits, "_"
                        // and the frame index. Player 1's third set, frame 7, is "pl006_7". The
                        // four sets load 58, 70, 65 and 56 frames, and the remaining slots of each
                        // 70-slot array stay null.
                        cbr[d] = System.Array.Find<Sprite>( spirs, ( sprite ) => sprite.name.Equals( "pl" + ( c * 4 + 0 ).ToString( "D3" ) + "_" + d ) );
                    }
                    b_Chr.Add( cbr );
                }

                if ( b_Chr.Count % 4 <= 1 ) {
                    Sprite[] cbr = new Sprite[70];
                    for ( int d = 0 ; d < 70 ; d++ ) {
                        cbr[d] = System.Array.Find<Sprite>( spirs, ( sprite ) => sprite.name.Equals( "pl" + ( c * 4 + 1 ).ToString( "D3" ) + "_" + d ) );
                    }
                    b_Chr.Add( cbr );
                }

                if ( b_Chr.Count % 4 <= 2 ) {
                    Sprite[] cbr = new Sprite[70];
                    for ( int d = 0 ; d < 65 ; d++ ) {
                        cbr[d] = System.Array.Find<Sprite>( spirs, ( sprite ) => sprite.name.Equals( "pl" + ( c * 4 + 2 ).ToString( "D3" ) + "_" + d ) );
                    }
                    b_Chr.Add( cbr );
                }

                if ( b_Chr.Count % 4 <= 3 ) {
                    Sprite[] cbr = new Sprite[70];
                    for ( int d = 0 ; d < 56 ; d++ ) {
                        cbr[d] = System.Array.Find<Sprite>( spirs, ( sprite ) => sprite.name.Equals( "pl" + ( c * 4 + 3 ).ToString( "D3" ) + "_" + d ) );
                    }
                    b_Chr.Add( cbr );
                }
            }
        }

        // Every table is rewritten here, so values changed through the SetPerf methods last only
        // until the next SetChara.
        switch ( Game_WarpJudge.plchara[id] ) {
            case Enum.PlCharas.Mona:
                // Walk speeds derive from pfws[0]. The liquid speed is three quarters of it (3
                // becomes 2.25 for Mona) and the acceleration is one sixteenth (0.1875).
                pfws[0] = 3;
                pfws[1] = pfws[0] * 1.5f; //ダッシュ
                pfws[2] = pfws[0];
                pfws[3] = pfws[0] * 2;
                pfws[4] = 2;
                pfws[5] = pfws[0] / 4 * 3; //冠水
                pfwd[0] = pfws[0] / 16;
                pfwd[1] = pfwd[0] * 1.5f; //ダッシュ
                pfwd[2] = pfwd[0];
                pfwd[3] = pfwd[0] * 2 / 2;
                pfwd[4] = pfws[4];
                pfwd[5] = pfwd[0] / 4 * 3; //冠水
                // With gravity 0.25, pfjh 26 launches at 6.5, and the rise lasts 26 frames, about
                // 81 units if nothing blocks it. In liquid, 52.5 * 0.125 gives a similar speed
                // with half the gravity, so the rise lasts twice as long.
                pfjh[0] = 26;
                pfjh[1] = pfjh[0]; //ダッシュ
                pfjh[2] = pfjh[0];
                pfjh[3] = pfjh[1];
                pfjh[4] = 0;
                pfjh[5] = pfjh[0] * 2 + 1f / 2; //冠水
                // The pump factor 15 gives 3.75 on land. It is only used when pfpump is true.
                pfjhpump[0] = 15;
                pfjhpump[1] = pfjhpump[0]; //ダッシュ
                pfjhpump[2] = pfjhpump[0];
                pfjhpump[3] = pfjhpump[1];
                pfjhpump[4] = 0;
                pfjhpump[5] = pfjhpump[0] * 2 + 1f / 2; //冠水
                // Fall caps are 20 * 0.25 = 5 units per frame on land and 20 * 0.125 = 2.5 in
                // liquid.
                pffl[0] = 20;
                pffl[1] = pffl[0]; //ダッシュ
                pffl[2] = pffl[0]; //しゃがみ
                pffl[3] = pffl[1];
                pffl[4] = pffl[0];
                pffl[5] = pffl[0]; //冠水
                pffd[0] = 1f / 4;
                pffd[1] = pffd[0]; //ダッシュ
                pffd[2] = pffd[0]; //しゃがみ
                pffd[3] = pffd[1];
                pffd[4] = pffd[0];
                pffd[5] = pffd[0] / 2; //冠水
                // Mona's timings are: shot fires at 8 and ends at 16; the buster uses the same
                // 8/16; Skill1 fires at 8 and ends at 16. Slot 1 is all zeros because Mona has no
                // Normal_N.
                pfas[0] = 8;
                pfac[0] = 8;
                pfae[0] = 16; //ショット
                pfas[1] = 0;
                pfac[1] = 0;
                pfae[1] = 0;
                pfas[2] = 8;
                pfac[2] = 8;
                pfae[2] = 8 * 2; //バスター
                pfas[3] = 8;
                pfac[3] = 8;
                pfae[3] = 16; //ライザ
                // 156 - 12 = 144 charge frames, exactly three levels of 48.
                pfas[4] = 12;
                pfac[4] = 156;
                // A pfae of 1000000000 means Skill2 never ends through attime; the switch to
                // Skill2_N at pfac is what ends it.
                pfae[4] = 1000000000; //ギガキャノン
                pfas[5] = 0;
                pfac[5] = 0;
                pfae[5] = 21 * 2; //ギガキャノン
                pfpump = false;
                pfsh[0] = 36;
                pfsh[1] = 54;
                break;
            case Enum.PlCharas.Giko:
                pfws[0] = 2.75f;
                pfws[1] = pfws[0] * 1.5f; //ダッシュ
                pfws[2] = pfws[0];
                pfws[3] = pfws[0] * 2;
                pfws[4] = 2;
                pfws[5] = pfws[0] / 4 * 3; //冠水
                pfwd[0] = pfws[0] / 16;
                pfwd[1] = pfwd[0] * 1.5f; //ダッシュ
                pfwd[2] = pfwd[0];
                pfwd[3] = pfwd[0] * 2 / 2;
                pfwd[4] = pfws[4];
                pfwd[5] = pfwd[0] / 4 * 3; //冠水
                pfjh[0] = 29;
                pfjh[1] = pfjh[0]; //ダッシュ
                pfjh[2] = pfjh[0];
                pfjh[3] = pfjh[1];
                pfjh[4] = 0;
                pfjh[5] = pfjh[0] * 2 + 1f / 2; //冠水
                pfjhpump[0] = 15;
                pfjhpump[1] = pfjhpump[0]; //ダッシュ
                pfjhpump[2] = pfjhpump[0];
                pfjhpump[3] = pfjhpump[1];
                pfjhpump[4] = 0;
                pfjhpump[5] = pfjhpump[0] * 2 + 1f / 2; //冠水
                pffl[0] = 20;
                pffl[1] = pffl[0]; //ダッシュ
                pffl[2] = pffl[0]; //しゃがみ
                pffl[3] = pffl[1];
                pffl[4] = pffl[0];
                pffl[5] = pffl[0]; //冠水
                pffd[0] = 1f / 4;
                pffd[1] = pffd[0]; //ダッシュ
                pffd[2] = pffd[0]; //しゃがみ
                pffd[3] = pffd[1];
                pffd[4] = pffd[0];
                pffd[5] = pffd[0] / 2; //冠水
                pfas[0] = 8;
                // The yoyo's pfac of 1000000000 keeps it active until the shot-count check jumps
                // attime to pfac, and pfae = pfac + 8 then gives 8 recovery frames.
                pfac[0] = 1000000000;
                pfae[0] = 1000000008; //ヨーヨー
                pfas[1] = 0;
                pfac[1] = 0;
                pfae[1] = 0;
                pfas[2] = 4;
                pfac[2] = 4;
                pfae[2] = 24; //ホイールヨーヨー
                pfas[3] = 4;
                pfac[3] = 4;
                pfae[3] = 16; //ホーミングヨーヨー
                pfas[4] = 12;
                // Like the yoyo, the chain ends through the shot-count jump, with 16 recovery
                // frames.
                pfac[4] = 1000000000;
                pfae[4] = 1000000016; //ライトニングチェイン
                pfas[5] = 0;
                pfac[5] = 0;
                pfae[5] = 0;
                pfpump = false;
                pfsh[0] = 36;
                pfsh[1] = 54;
                break;
            case Enum.PlCharas.Moraler:
                pfws[0] = 3.5f;
                pfws[1] = pfws[0] * 1.5f; //ダッシュ
                pfws[2] = pfws[0];
                pfws[3] = pfws[0] * 2;
                pfws[4] = 2;
                pfws[5] = pfws[0] / 4 * 3; //冠水
                pfwd[0] = pfws[0] / 16;
                pfwd[1] = pfwd[0] * 1.5f; //ダッシュ
                pfwd[2] = pfwd[0];
                pfwd[3] = pfwd[0] * 2 / 2;
                pfwd[4] = pfws[4];
                pfwd[5] = pfwd[0] / 4 * 3; //冠水
                pfjh[0] = 23;
                pfjh[1] = pfjh[0]; //ダッシュ
                pfjh[2] = pfjh[0];
                pfjh[3] = pfjh[1];
                pfjh[4] = 0;
                pfjh[5] = pfjh[0] * 2 + 1f / 2; //冠水
                pfjhpump[0] = 15;
                pfjhpump[1] = pfjhpump[0]; //ダッシュ
                pfjhpump[2] = pfjhpump[0];
                pfjhpump[3] = pfjhpump[1];
                pfjhpump[4] = 0;
                pfjhpump[5] = pfjhpump[0] * 2 + 1f / 2; //冠水
                pffl[0] = 20;
                pffl[1] = pffl[0]; //ダッシュ
                pffl[2] = pffl[0]; //しゃがみ
                pffl[3] = pffl[1];
                pffl[4] = pffl[0];
                pffl[5] = pffl[0]; //冠水
                pffd[0] = 1f / 4;
                pffd[1] = pffd[0]; //ダッシュ
                pffd[2] = pffd[0]; //しゃがみ
                pffd[3] = pffd[1];
                pffd[4] = pffd[0];
                pffd[5] = pffd[0] / 2; //冠水
                pfas[0] = 6;
                pfac[0] = 6;
                pfae[0] = 12; //ぶんなげる
                pfas[1] = 6;
                pfac[1] = 6;
                pfae[1] = 16; //ためぶんなげる
                pfas[2] = 8;
                pfac[2] = 8;
                pfae[2] = 16; //剣流はど
                pfas[3] = 8;
                // The dash slash fires at 8, dashes until 28 and ends at 36.
                pfac[3] = 28;
                pfae[3] = 36; //ダッシュ居合切り
                // The tackle rises from 12 to 32 and hands over to the dive at 34.
                pfas[4] = 12;
                pfac[4] = 32;
                pfae[4] = 32 + 2; //たっくるしょっと
                pfas[5] = 6;
                // The dive ends only when landing jumps attime to pfac, with 4 frames after that.
                pfac[5] = 1000000000;
                pfae[5] = 1000000004; //たっくるかんつー
                pfpump = false;
                pfsh[0] = 36;
                pfsh[1] = 54;
                break;
            case Enum.PlCharas.Ci:
                pfws[0] = 2.25f;
                pfws[1] = pfws[0] * 1.5f; //ダッシュ
                pfws[2] = pfws[0];
                pfws[3] = pfws[0] * 2;
                pfws[4] = 2;
                pfws[5] = pfws[0] / 4 * 3; //冠水
                pfwd[0] = pfws[0] / 16;
                pfwd[1] = pfwd[0] * 1.5f; //ダッシュ
                pfwd[2] = pfwd[0];
                pfwd[3] = pfwd[0] * 2 / 2;
                pfwd[4] = pfws[4];
                pfwd[5] = pfwd[0] / 4 * 3; //冠水
                pfjh[0] = 23;
                pfjh[1] = pfjh[0]; //ダッシュ
                pfjh[2] = pfjh[0];
                pfjh[3] = pfjh[1];
                pfjh[4] = 0;
                pfjh[5] = pfjh[0] * 2 + 1f / 2; //冠水
                pfjhpump[0] = 15;
                pfjhpump[1] = pfjhpump[0]; //ダッシュ
                pfjhpump[2] = pfjhpump[0];
                pfjhpump[3] = pfjhpump[1];
                pfjhpump[4] = 0;
                pfjhpump[5] = pfjhpump[0] * 2 + 1f / 2; //冠水
                pffl[0] = 20;
                pffl[1] = pffl[0]; //ダッシュ
                pffl[2] = pffl[0]; //しゃがみ
                pffl[3] = pffl[1];
                pffl[4] = pffl[0];
                pffl[5] = pffl[0]; //冠水
                pffd[0] = 1f / 4;
                pffd[1] = pffd[0]; //ダッシュ
                pffd[2] = pffd[0]; //しゃがみ
                pffd[3] = pffd[1];
                pffd[4] = pffd[0];
                pffd[5] = pffd[0] / 2; //冠水
                pfas[0] = 8;
                pfac[0] = 8;
                pfae[0] = 20; //てぃあっく
                pfas[1] = 0;
                pfac[1] = 0;
                pfae[1] = 0;
                pfas[2] = 8;
                pfac[2] = 8;
                pfae[2] = 20; //まるちぼむぼむ
                pfas[3] = 12;
                pfac[3] = 12;
                pfae[3] = 26 + 12; //烈火の嵐
                // Ci's Skill2 fires at 32 and ends at 48. Ci is the only character with pfpump
                // true.
                pfas[4] = 32;
                pfac[4] = 32;
                pfae[4] = 48; //メタトロン
                pfas[5] = 0;
                pfac[5] = 0;
                pfae[5] = 0;
                pfpump = true;
                pfsh[0] = 36;
                pfsh[1] = 54;
                break;
        }

        // Index 6 is the same for all four characters: top speed 1.25, acceleration 1.25 / 16,
        // jump factor 18 and gravity 1/8.
        pfws[6] = 1.25f; //毒沼_歩行
        pfwd[6] = pfws[6] / 16; //毒沼_歩行
        pfjh[6] = 18; //毒沼_跳躍
        pfjhpump[6] = 0; //毒沼_跳躍_ポンプ
        pffl[6] = 20; //毒沼_落下
        pffd[6] = 1f / 8; //毒沼_落下


        // Sprites are copied by reference from the cache block id * 4 + character, so the player
        // keeps its own block of sprite sets.
        for ( int c = 0 ; c < b_Chr[(int) Game_WarpJudge.plchara[id]].Length ; c++ ) {
            Chr[c] = b_Chr[id * 4 + (int) Game_WarpJudge.plchara[id]][c];
        }
    }

    /// <summary>
    /// Puts the character into a fresh state at a start point. dooroutf starts the 8-frame
    /// door-exit counter. joinf makes the start a mid-air rejoin at raw coordinates with
    /// invulnerability. SetID must be called first, because the partner lookup and the cache index
    /// use id.
    /// </summary>
    public void ResetStatus(bool dooroutf, bool joinf, GameObject startlayer, float startx, float starty, int starth) {
        // The first call creates SHB and looks up the renderer, collider and scene objects by
        // name. Later calls reuse them, so renamed scene objects only matter on that first call.
        if ( mySR == null ) {
            SHB = new Game_SpHitBG();
            SHB.SetEC( null );
            mySR = transform.Find( "Sprite" ).GetComponent<SpriteRenderer>();
            myBC = GetComponent<BoxCollider2D>();
            flpFB = GameObject.Find( "ScrollParent" ).transform.Find( "FieldParent" ).GetComponent<Game_FieldBorn>();
            // The partner is found by name: id 0 looks for "My_2P" and id 1 for "My_1P".
            ptMC = GameObject.Find( "ScrollParent" ).transform.Find( "My_" + ( ( id + 1 ) % 2 + 1 ) + "P" ).GetComponent<Game_MyCtrl>();
            enpEB = GameObject.Find( "ScrollParent" ).transform.Find( "EnemyParent" ).GetComponent<Game_EnemyBorn>();
            bgWJ = GameObject.Find( "ScrollParent" ).GetComponent<Game_WarpJudge>();
            soundM = GameObject.Find( "SoundManager" ).GetComponent<SoundManager>();
        }

        SetChara();

        time = 0;

        resetc++;

        hitpack = Enum.MyHitPacks.Stand;
        // UpdateHit must run before HitLake_Born below, because the liquid check reads bghity[0]
        // from the probes it builds.
        UpdateHit();

        atnum = Enum.MyAttackNums.None;
        athoko = Enum.MyAttackHokos.Front;
        attime = 0;

        atwalklock = false;
        atdualfalllock = false;

        atcharge = 0;
        atid = 0;

        jump = Enum.MyJumps.Stand;
        jump_hojoc = 0;
        airjumpcnt = 1;
        sit = false;

        damage = 0;
        damagenum = Enum.MyDamageNums.None;
        mutekid = 0;
        mutekip = 0;

        die = Enum.MyDies.None;

        doorin = 0;

        // dooroutf gives 8 frames of the door-exit pose, during which input, collision and time
        // are frozen.
        if ( dooroutf ) {
            doorout = 8;
        } else {
            doorout = 0;
        }

        fallguard = false;
        join = false;
        ice = 0;
        lake_surface_hojoc = 0;
        // The toxic meter starts full, 20 * 60 + 1 = 1201.
        toxic = 20 * 60 + 1;
        conv = 0;
        wind = 0;
        ladder = null;
        laddery[0] = false;
        laddery[1] = false;
        laddery[2] = false;
        laddertime = 0;
        ladder_hojoc = 0;

        hoko = starth;

        // On a Field layer, start cells are counted in 16-unit tiles, with rows counted from the
        // top. For example, startx 2 gives 2 * 16 + 24 = 56, and starty 3 on a field 15 rows high
        // gives (15 - 5) * 16 + 16 = 176, both plus the field's position.
        if ( startlayer.tag == "Field" ) {
            x = startx * 8 * 2 + 8 * 2 + 8 + startlayer.GetComponent<Game_FieldCtrl>().GetPosX(); //フィールド座標
            y = ( startlayer.GetComponent<Game_FieldCtrl>().GetFieldH() - 1 - starty - 1 ) * 8 * 2 + 8 * 2 + startlayer.GetComponent<Game_FieldCtrl>().GetPosY(); //フィールド座標
        } else {
            // On an Enemy layer the start is in 16-unit steps from that object's position, with
            // positive starty going down.
            x = startx * 8 * 2 + startlayer.GetComponent<Game_EnemyCtrl>().GetPosX(); //敵座標
            y = -starty * 8 * 2 + startlayer.GetComponent<Game_EnemyCtrl>().GetPosY(); //敵座標
        }

        vx = 0;
        vy = 0;
        cvx = 0;
        cvy = 0;

        layer = startlayer;

        bevel = Enum.MyBevels.Horizon;
        // The lake state is taken from the current position, so a start under the surface does not
        // play a splash on the first frames.
        lake = HitLake_Born();

        for ( int c = 0 ; c < btn_hojoc.Length ; c++ ) {
            btn_hojoc[c] = 0;
        }

        for ( int c = 0 ; c < btn_hojoc_dash.Length ; c++ ) {
            btn_hojoc_dash[c] = 0;
        }

        // sit was just cleared, so the crouch timer starts at 0 and the turn timer starts at the
        // end point for the given facing.
        anchr = 0;
        antime[0] = 10 * 60;
        antime[1] = ( hoko == 1 ) ? 7 : 0;
        antime[2] = -1;
        antime[3] = -1;
        antime[4] = 0;
        antime[5] = ( sit ) ? 5 : 0;

        // A rejoin replaces the grid position with startx/starty as raw world coordinates and
        // starts airborne with join set. It also sets 120 frames on both invulnerability counters
        // and recomputes the lake state for the new spot.
        if ( joinf ) {
            mutekid = 120;
            mutekip = 120;

            jump = Enum.MyJumps.Jump;
            join = true;

            // 0.25 * 23 = 5.75 upward. Gravity of 0.25 per frame stops this rise after 23 frames.
            cvy = 0.5f / 2 * 23;

            x = startx;
            y = starty;

            lake = HitLake_Born();
        }

        // Both helper objects receive this object and resetc, so each respawn creates a new pair
        // carrying the new count.
        enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_Camera, layer, x, y, new GameObject[] { gameObject, null }, new float[] { resetc } );

        enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Pe_ToxicCount, layer, x, y, new GameObject[] { gameObject, null }, new float[] { resetc } );
    }

    /*
     * 液体の接地状態を取得する
     */
    protected virtual Enum.MyLakes HitLake_Born() {
        // The default of On stands for stages whose liquid is neither None nor Toxic. Only the
        // None and Toxic stages get Surface/Under here, using the same 12-unit band as Normal.
        Enum.MyLakes lake = Enum.MyLakes.On; //条件がなければ、水の外

        if ( Game_StageInit.laken == Enum.LakeNums.None || Game_StageInit.laken == Enum.LakeNums.Toxic ) {
            if ( Game_FieldScrl.lakeh >= 0 ) {
                if ( y + bghity[0] <= Game_FieldScrl.lakeh ) {
                    if ( Game_FieldScrl.lakeh - 12 < y + bghity[0] ) {
                        lake = Enum.MyLakes.Surface;
                    } else {
                        lake = Enum.MyLakes.Under;
                    }
                } else {
                    lake = Enum.MyLakes.On;
                }
            }
        }

        return lake;
    }

    //位置情報を反映する
    public void UpdatePos() {
        // The position is rounded to the nearest half unit and scaled by 0.01. For example, x =
        // 123.3 gives round(246.6) = 247, then 123.5 units, then 1.235.
        transform.localPosition = new Vector3( Mathf.Round( x * 2 ) * 0.5f * 0.01f, Mathf.Round( y * 2 ) * 0.5f * 0.01f, 0 );
    }

    //表示位置を反映する
    public void UpdateSpritePos( float x, float y ) {
        // The parameters x and y shadow the position fields. This only offsets the child sprite
        // relative to the character, and every call shown passes (0, 0).
        mySR.transform.localPosition = new Vector3( x, y, 0 );
    }

    //当たり判定を設定する
    public void UpdateHit() {
        // Rebuilds the probe points, the lift collider and the BoxCollider2D from hitpack.
        // Whatever SetBGHitX/Y or SetObjectHit* stored earlier is replaced. New arrays are created
        // on each call.
        switch ( hitpack ) {
            case Enum.MyHitPacks.Stand:
                // The standing probes are: 0/1 the feet at y -16, 2/3 the head at +9, 4-7 the left
                // and right sides at foot and head height, and 8 the centre. The object box is 16
                // by 26 around (0, -3).
                bghitx = new float[] { -8, +7, -8, +7, -8, -8, +7, +7, 0 };
                bghity = new float[] { -8 * 2, -8 * 2, +9, +9, -8 * 2, +9, -8 * 2, +9, -3 };

                obhitx = 0;
                obhity = -3;
                obhitw = 16;
                obhith = 26;
                break;
            case Enum.MyHitPacks.Sit:
                bghitx = new float[] { -8, +7, -8, +7, -8, -8, +7, +7, 0 };
                bghity = new float[] { -8 * 2, -8 * 2, -3, -3, -8 * 2, -3, -8 * 2, -3, -9 };

                obhitx = 0;
                obhity = -9;
                obhitw = 16;
                obhith = 14;
                break;
        }

        // The feet pair is narrowed by 2 on each side to -6..+5, the head pair by 4 to -4..+3, and
        // the side probes are pulled 4 units in from each end to -12 and +5. The side probes
        // therefore do not touch the floor or ceiling the foot and head probes test.
        bghitx[0] += 2;
        bghitx[1] -= 2;
        bghitx[2] += 4;
        bghitx[3] -= 4;
        bghity[4] += 4;
        bghity[5] -= 4;
        bghity[6] += 4;
        bghity[7] -= 4;

        // The lift collider sits 1 unit below the feet, centred between the narrowed foot probes.
        // Its width is their span plus 1, so 12 by 1 at (0, -17) for both boxes.
        transform.Find( "LiftCol" ).localPosition =
            new Vector3(
            ( bghitx[0] + bghitx[1] + 1 ) / 2,
                        ( bghity[0] + bghity[1] ) / 2 - 1,
                        0 );
        transform.Find( "LiftCol" ).GetComponent<BoxCollider2D>().size = new Vector2( Mathf.Abs( -bghitx[0] + bghitx[1] ) + 1, 1 );

        //難易度による当たり判定の補正

        switch ( Game_WarpJudge.diff ) {
            // The object box is shrunk by 8 on Easy and Normal (16x26 becomes 8x18 standing) and
            // by 4 otherwise (12x22).
            case Enum.Diffs.Easy:
            case Enum.Diffs.Normal:
                obhitw -= 8;
                obhith -= 8;
                break;
            default:
                obhitw -= 4;
                obhith -= 4;
                break;
        }

        //オブジェクト同士判定

        myBC.offset = new Vector2( obhitx, obhity );
        // Update copies this size back into obhit* at the start of each Play frame, so the
        // shrunken box is what the sparkles and effects use.
        myBC.size = new Vector2( obhitw, obhith );
    }

    public void SetAnit_Jump() {
        // Starts the jump pose, which shows the takeoff sprite for 3 frames; see the airborne
        // branch in Update.
        antime[3] = 9;
    }

    public void SetAnit_Squat() {
        // Starts a 4-frame landing squat. While it runs, standing poses show sprite 14 and the
        // crouch timer is cleared.
        antime[4] = 4;
    }

    /// <summary>
    /// Invulnerability after a hit: 134 frames on Easy/Normal and 86 otherwise, each 10 fewer when
    /// smashf is true. It only counts down once hit-stun ends.
    /// </summary>
    public void SetMutekiDamage_Hit( bool smashf ) {
        switch ( Game_WarpJudge.diff ) {
            case Enum.Diffs.Easy:
            case Enum.Diffs.Normal:
                if ( smashf ) {
                    mutekid = 124;
                } else {
                    //ダメージ
                    mutekid = 134;
                }

                break;
            default:
                if ( smashf ) {
                    mutekid = 76;
                } else {
                    //ダメージ
                    mutekid = 86;
                }

                break;
        }
    }

    /// <summary>
    /// The same durations as SetMutekiDamage_Hit, written to the second counter.
    /// </summary>
    public void SetMutekiPress_Hit( bool smashf ) {
        switch ( Game_WarpJudge.diff ) {
            case Enum.Diffs.Easy:
            case Enum.Diffs.Normal:
                if ( smashf ) {
                    mutekip = 124;
                } else {
                    //ダメージ
                    mutekip = 134;
                }

                break;
            default:
                if ( smashf ) {
                    mutekip = 76;
                } else {
                    //ダメージ
                    mutekip = 86;
                }

                break;
        }
    }

    /// <summary>
    /// Invulnerability after a drowning bounce: 180 frames on Easy/Normal, 120 otherwise.
    /// </summary>
    public void SetMutekiDamage_Fall() {
        switch ( Game_WarpJudge.diff ) {
            case Enum.Diffs.Easy:
            case Enum.Diffs.Normal:
                mutekid = 180;

                break;
            default:
                mutekid = 120;

                break;
        }
    }

    /// <summary>
    /// pt selects the situation (0 land, 2 crouch, 4 ladder step, 5 liquid, 6 toxic). The value
    /// lasts until the next SetChara, which rewrites every table.
    /// </summary>
    public void SetPerfWalkSpeed( int pt, float val ) {
        pfws[pt] = val;
    }

    public void SetPerfWalkDash( int pt, float val ) {
        pfwd[pt] = val;
    }

    public void SetPerfJumpHeight( int pt, float val ) {
        pfjh[pt] = val;
    }

    public void SetPerfJumpHeightPump( int pt, float val ) {
        pfjhpump[pt] = val;
    }

    public void SetPerfFallLimit( int pt, float val ) {
        pffl[pt] = val;
    }

    public void SetPerfFallDash( int pt, float val ) {
        pffd[pt] = val;
    }

    /// <summary>
    /// Attack slot pt is (int)atnum - 1, so slot 0 is Normal and slot 4 is Skill2. A changed fire
    /// frame also moves the animation phases measured from it.
    /// </summary>
    public void SetPerfAttackStart( int pt, int val ) {
        pfas[pt] = val;
    }

    public void SetPerfAttackCenter( int pt, int val ) {
        pfac[pt] = val;
    }

    public void SetPerfAttackEnd( int pt, int val ) {
        pfae[pt] = val;
    }

    /// <summary>
    /// Toggles the pump air jump. It is reset by SetChara.
    /// </summary>
    public void SetPerfPump( bool val ) {
        pfpump = val;
    }

    /// <summary>
    /// Writes the same pfsh values that GetPerfSpringHeight returns.
    /// </summary>
    public void SePerfSpringHeight( int pt, float val ) {
        pfsh[pt] = val;
    }

    //全体の情報
    public void SetID( int val ) {
        // id selects this player's entries in every Game_WarpJudge array and its block of the
        // sprite cache. It must be set before the first ResetStatus, which resolves the partner
        // from it.
        id = val;
    }

    /// <summary>
    /// Setting -2 makes the next Play frame respawn this character at the partner. Values 0 or
    /// below also silence the splash sounds.
    /// </summary>
    public void SetTime( int val ) {
        time = val;
    }

    public void SetResetCount( int val ) {
        resetc = val;
    }

    //機能
    public void SetAttackNum( Enum.MyAttackNums val ) {
        // atnum is used as (int)atnum - 1 into the attack tables, so setting a state also relies
        // on the current character's tables having that slot.
        atnum = val;
    }

    public void SetAttackHoko( Enum.MyAttackHokos val ) {
        athoko = val;
    }

    public void SetAttackTime( int val ) {
        attime = val;
    }

    public void SetAttackWalkLock( bool val ) {
        atwalklock = val;
    }

    public void SetAttackDualFallLock( bool val ) {
        atdualfalllock = val;
    }

    public void SetAttackCharge( int val ) {
        atcharge = val;
    }

    public void SetAttackID( int val ) {
        atid = val;
    }

    public void SetJump( Enum.MyJumps val ) {
        jump = val;
    }

    public void SetJumpHojoCount( int val ) {
        jump_hojoc = val;
    }

    public void SetAirJumpCount( int val ) {
        airjumpcnt = val;
    }

    public void SetSit( bool val ) {
        sit = val;
    }

    public void SetDamage( int val ) {
        // While damage is above 0 and smagd is not Neo, input is ignored and cvx is held at 0.
        // damagenum picks the knockback direction.
        damage = val;
    }

    public void SetDamageNum( Enum.MyDamageNums val ) {
        damagenum = val;
    }

    public void SetMutekiDamage( int val ) {
        // Overwrites the counter directly, unlike attacks, which only raise it with Mathf.Max.
        mutekid = val;
    }

    public void SetMutekiPress( int val ) {
        mutekip = val;
    }

    /// <summary>
    /// Update starts the death sequence only while cvx is 0; the code in Normal that kills sets cvx
    /// = 0 together with die.
    /// </summary>
    public void SetDie( Enum.MyDies val ) {
        die = val;
    }

    public void SetDoorIn( int val ) {
        doorin = val;
    }

    public void SetDoorOut( int val ) {
        // Each count is one frame of frozen input and collision during which time does not
        // advance.
        doorout = val;
    }

    public void SetFallGuard( bool val ) {
        fallguard = val;
    }

    public void SetJoin( bool val ) {
        join = val;
    }

    public void SetIce( int val ) {
        // Each count gives one frame of one-eighth acceleration on land.
        ice = val;
    }

    public void SetLake( Enum.MyLakes val ) {
        lake = val;
    }

    public void SetLakeSurfaceHojoCount( int val ) {
        lake_surface_hojoc = val;
    }

    public void SetToxic( int val ) {
        // Values up to 1201 match the cap Update uses; 0 or below kills on the next frame spent in
        // toxic liquid.
        toxic = val;
    }

    public void SetConveyor( int val ) {
        // The value is applied once to vx on the next Play frame and then replaced by the
        // collision result.
        conv = val;
    }

    public void SetWind( int val ) {
        wind = val;
    }

    public void SetLadder( GameObject val ) {
        // A non-null ladder lets buffered up or down presses attach the character, which needs
        // Game_FieldCtrl on that object.
        ladder = val;
    }

    public void SetLadderY( int pt, bool val ) {
        laddery[pt] = val;
    }

    public void SetLadderTime( int val ) {
        // Counts units to travel. Only a value of 0 accepts a new climb or descent input.
        laddertime = val;
    }

    public void SetLadderHojoCount( int val ) {
        ladder_hojoc = val;
    }

    public void SetHoko( int val ) {
        // Expected to be +1 or -1. Shot offsets, knockback and the turn timer multiply by or
        // compare against these values.
        hoko = val;
    }

    public void SetPosX( float val ) {
        x = val;
    }

    public void SetPosY( float val ) {
        y = val;
    }

    public void SetVecX( float val ) {
        // vx and vy are zeroed at the start of every Play frame, so values set here only matter if
        // read before that.
        vx = val;
    }

    public void SetVecY( float val ) {
        vy = val;
    }

    public void SetCVecX( float val ) {
        // cvx == 0 is also the death-branch initialisation test, so setting it while die is active
        // restarts that sequence.
        cvx = val;
    }

    public void SetCVecY( float val ) {
        cvy = val;
    }

    public void SetLayer( GameObject val ) {
        // The tag of the object decides riding: "Field" moves the character by the field vector,
        // and "Enemy" replaces vx/vy while standing.
        layer = val;
    }

    public void SetBevel( Enum.MyBevels val ) {
        bevel = val;
    }

    public void SetButtonHojoCount( int pt, int val ) {
        // Arming a buffer directly has the same effect as a press for that many frames, since
        // Normal only checks for a value above 0.
        btn_hojoc[pt] = val;
    }

    public void SetButtonHojoCountDash( int pt, int val ) {
        btn_hojoc_dash[pt] = val;
    }

    public void SetAnimeChara( int val ) {
        // Uses the anchr encoding: % 100 is the sprite, odd hundreds flip x, odd two-hundreds flip
        // y, and -1 hides the sprite. It is overwritten by the next Play frame's sprite choice.
        anchr = val;
    }

    public void SetAnimeTime( int pt, int val ) {
        antime[pt] = val;
    }

    public void SetHitPack( Enum.MyHitPacks val ) {
        // Has no effect on the colliders until UpdateHit runs.
        hitpack = val;
    }

    public void SetBGHitX( int pt, float val ) {
        // UpdateHit replaces the whole array, so single-point changes last only until the next
        // posture change.
        bghitx[pt] = val;
    }

    public void SetBGHitY( int pt, float val ) {
        bghity[pt] = val;
    }

    public void SetObjectHitX( float val ) {
        // Update reloads the box from the BoxCollider2D at the start of each Play frame, which
        // replaces these values.
        obhitx = val;
    }

    public void SetObjectHitY( float val ) {
        obhity = val;
    }

    public void SetObjectHitW( float val ) {
        obhitw = val;
    }

    public void SetObjectHitH( float val ) {
        obhith = val;
    }

    /// <summary>
    /// With dieflag false this only tests the shared alive flag. With true it also requires no
    /// death in progress, which is how drinks are blocked during the death fall.
    /// </summary>
    public bool GetEnabled( bool dieflag ) {
        if ( dieflag ) {
            return Game_WarpJudge.pllive[id] && die == Enum.MyDies.None;
        } else {
            return Game_WarpJudge.pllive[id];
        }
    }

    public float GetPerfWalkSpeed( int pt ) {
        return pfws[pt];
    }

    public float GetPerfWalkDash( int pt ) {
        return pfwd[pt];
    }

    public float GetPerfJumpHeight( int pt ) {
        return pfjh[pt];
    }

    public float GetPerfJumpHeightPump( int pt ) {
        return pfjhpump[pt];
    }

    public float GetPerfFallLimit( int pt ) {
        return pffl[pt];
    }

    public float GetPerfFallDash( int pt ) {
        return pffd[pt];
    }

    public int GetPerfAttackStart( int pt ) {
        return pfas[pt];
    }

    public int GetPerfAttackCenter( int pt ) {
        return pfac[pt];
    }

    public int GetPerfAttackEnd( int pt ) {
        return pfae[pt];
    }

    public bool GetPerfPump() {
        return pfpump;
    }

    public float GetPerfSpringHeight( int pt ) {
        return pfsh[pt];
    }

    public int GetID() {
        return id;
    }

    public int GetTime() {
        return time;
    }

    public int GetResetCount() {
        return resetc;
    }

    public Enum.MyAttackNums GetAttackNum() {
        return atnum;
    }

    public Enum.MyAttackHokos GetAttackHoko() {
        return athoko;
    }

    public int GetAttackTime() {
        return attime;
    }

    public bool GetAttackWalkLock() {
        return atwalklock;
    }

    public bool GetAttackDualFallLock() {
        return atdualfalllock;
    }

    public int GetAttackCharge() {
        return atcharge;
    }

    public int GetAttackID() {
        return atid;
    }

    public Enum.MyJumps GetJump() {
        return jump;
    }

    public int GetJumpHojoCount() {
        return jump_hojoc;
    }

    public int GetAirJumpCount() {
        return airjumpcnt;
    }

    public bool GetSit() {
        return sit;
    }

    public int GetDamage() {
        return damage;
    }

    public Enum.MyDamageNums GetDamageNum() {
        return damagenum;
    }

    public int GetMutekiDamage() {
        return mutekid;
    }

    public int GetMutekiPress() {
        return mutekip;
    }

    public Enum.MyDies GetDie() {
        return die;
    }

    public int GetDoorIn() {
        return doorin;
    }

    public int GetDoorOut() {
        return doorout;
    }

    public bool GetFallGuard() {
        return fallguard;
    }

    public bool GetJoin() {
        return join;
    }

    public int GetIce() {
        return ice;
    }

    public Enum.MyLakes GetLake() {
        return lake;
    }

    public int GetLakeSurfaceHojoCount() {
        return lake_surface_hojoc;
    }

    public int GetToxic() {
        return toxic;
    }

    public int GetConveyor() {
        return conv;
    }

    public int GetWind() {
        return wind;
    }

    public GameObject GetLadder() {
        return ladder;
    }

    public bool GetLadderY( int pt ) {
        return laddery[pt];
    }

    public int GetLadderTime() {
        return laddertime;
    }

    public int GetLadderHojoCount() {
        return ladder_hojoc;
    }

    public int GetHoko() {
        return hoko;
    }

    public float GetPosX() {
        return x;
    }

    public float GetPosY() {
        return y;
    }

    public float GetVecX() {
        return vx;
    }

    public float GetVecY() {
        return vy;
    }

    public float GetCVecX() {
        return cvx;
    }

    public float GetCVecY() {
        return cvy;
    }

    public GameObject GetLayer() {
        return layer;
    }

    public Enum.MyBevels GetBevel() {
        return bevel;
    }

    public int GetButtonHojoCount( int pt ) {
        // pt indexes the same button slots Normal reads, for example 4 for jump and 6 for skill.
        return btn_hojoc[pt];
    }

    public int GetButtonHojoCountDash( int pt ) {
        return btn_hojoc_dash[pt];
    }

    public int GetAnimeChara() {
        return anchr;
    }

    public int GetAnimeTime( int pt ) {
        // pt 0..5 selects the idle, turn, walk, jump, squat and crouch timers described at antime.
        return antime[pt];
    }

    public Enum.MyHitPacks GetHitPack() {
        return hitpack;
    }

    public float GetBGHitX( int pt ) {
        return bghitx[pt];
    }

    public float GetBGHitY( int pt ) {
        return bghity[pt];
    }

    public float GetObjectHitX() {
        return obhitx;
    }

    public float GetObjectHitY() {
        return obhity;
    }

    public float GetObjectHitW() {
        return obhitw;
    }

    public float GetObjectHitH() {
        return obhith;
    }

    public Game_SpHitBG GetSHB() {
        // The collision helper also carries the last ret_ results, so callers can read what the
        // last pass returned.
        return SHB;
    }

    public float GetLiftHeight() {
        // Midpoint of the two foot probes. With the boxes UpdateHit builds, both are -16, so this
        // returns -16 unless SetBGHitY has changed them.
        return ( bghity[0] + bghity[1] ) / 2;
    }
}

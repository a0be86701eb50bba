/*
 * Base class shared by enemies, shots, items and effects, each of which overrides EBUnique for
 * setup and Unique for per-frame movement. EnemyBorn must run first: it caches scene lookups, sets
 * position and common state, picks a target player, then calls EBUnique. After that, Update runs
 * only in normal play and only while the object is neither removed nor left over from an earlier
 * area. Each such frame it calls Unique, copies x and y to the transform, checks contact with
 * players and with player attacks, removes non-boss objects far off screen, and then advances
 * time. Player attacks are themselves objects of this class under the enemy parent, with enhittype
 * Attack, so enemies find them by scanning that parent's children.
 */
using UnityEngine;

//敵・弾・エフェクトの基底 (動きは派生クラスの Unique / EBUnique)
public class Game_EnemyCtrl : MonoBehaviour {
    protected int id; //配置番号
    protected Game_FieldCtrl eb_field; //配置されたフィールド
    protected int eb_id; //フィールド内の敵番号
    protected Enum.EnemyNums num; //敵番号
    protected float[] settei; //配置設定
    protected GameObject[] parent; //親
    protected int time; //出現してからの経過時間
    protected bool borningflag; //出現処理中フラグ
    protected bool oldareaflag; //前のエリアの敵
    protected bool destroyflag; //削除済み
    protected bool die; //やられフラグ
    protected int deadc; //やられてからの時間
    protected int killed = -1; //倒した自機 (-1 = 地形)
    protected bool lavad; //溶岩でやられた
    protected int life; //体力
    protected int atpower; //攻撃力
    protected Enum.MyDamageNums atnum; //自機に与えるやられ姿勢
    protected Enum.EnemyHits enhittype; //自機に対する当たりの種類
    protected Enum.AttackHits athittype; //自機の攻撃に対する当たりの種類
    protected Enum.EnemyJumpWeights jumpweight; //重さ
    protected Enum.EnemyCliffs cliff; //崖での動き
    protected bool hitbevel; //坂・コンベア・バネの影響を受ける
    protected bool[] guard = new bool[2]; //前後のガード
    /// <summary>
    /// Indexed by player number (act[0] / 16 of the attack); only the latest attack id per player
    /// is kept.
    /// </summary>
    protected int[] hitatid = { -1, -1 }; //最後に当たった自機の攻撃番号
    protected int target; //狙う自機
    protected Enum.MyJumps jump; //空中フラグ
    protected Enum.MyLakes lake; //液体接地判定
    protected Enum.MyBevels bevel; //法線方向
    protected int conv; //ベルトコンベア方向フラグ
    protected int wind; //風方向フラグ
    protected int hoko; //向きフラグ
    protected int sidewall; //壁センサー
    protected float x; //X座標
    protected float y; //Y座標
    protected float vx; //横合計ベクトル
    protected float vy; //縦合計ベクトル
    protected float cvx; //横移動ベクトル
    protected float cvy; //縦移動ベクトル
    protected GameObject layer; //奥行フィールド
    protected float pffl; //落下速度制限特性
    protected float pffd; //落下時ダッシュ特性
    protected float[] pfsh = new float[2]; //ジャングルスプリング跳ね上がり速度
    /// <summary>
    /// Free slots whose meaning depends on the type; for player attacks act[0] holds player number
    /// * 16 + attack number, which HitAttack and DestroyEnemy decode.
    /// </summary>
    protected float[] act = new float[10]; //行動
    protected int anchr; //表示キャラクタ
    protected int[] antime = new int[1]; //アニメーション経過値
    /// <summary>
    /// Nine background sensor offsets filled by UpdateHit and handed to the background check;
    /// bghity[0] is also the point HitLake compares with the liquid height.
    /// </summary>
    protected float[] bghitx = new float[9]; //背景判定
    protected float[] bghity = new float[9]; //背景判定
    protected float obhitx; //物体判定
    protected float obhity; //物体判定
    protected float obhitw; //物体判定
    protected float obhith; //物体判定
    protected Sprite[] Chr; //画像
    protected Sprite noneChr; //なしの画像

    protected Game_SpHitBG SHB; //スーパー背景判定管理
    protected SpriteRenderer enSR; //SpriteRenderer変数
    protected BoxCollider2D enBC; //BoxCollider2D変数
    protected Game_FieldBorn flpFB; //フィールド生成
    protected Game_MyCtrl[] myMC = new Game_MyCtrl[2]; //自機
    protected Game_EnemyBorn enpEB; //敵生成
    protected Game_WarpJudge bgWJ; //ゲーム進行判定
    protected SoundManager soundM; //SoundManagerスクリプト

    void Update() {
        // Destroy only takes effect at the end of the frame, so destroyflag is what marks the
        // object as gone until then.
        if ( destroyflag || oldareaflag ) {
            return;
        }

        //ポーズ中、会話中、プレイ中以外は止まる
        if ( Game_WarpJudge.pauseflag || Game_WarpJudge.talkflag || Game_WarpJudge.gameflag != Enum.GameFlags.Play ) {
            return;
        }

        // Unique may call DestroyEnemy, so the flag is checked again before moving or hitting
        // anything.
        Unique();

        if ( destroyflag ) {
            return;
        }

        UpdatePos();

        // Dead objects neither hurt players nor take hits while their death motion plays.
        if ( !die ) {
            HitPlayer();
            HitAttack();
        }

        //画面から大きく外れたら消す (ボス以外)
        if ( ( (int) num < 50 || 62 < (int) num ) && gameObject != Game_WarpJudge.bossobject &&
             ( x < Game_FieldScrl.scrollx - 80 || Game_FieldScrl.scrollx + 480 < x || y < Game_FieldScrl.scrolly - 80 || Game_FieldScrl.scrolly + 320 < y ) ) {
            // Passing false skips the 60 reborn delay, so a field enemy can reappear as soon as
            // its spot comes back on screen.
            DestroyEnemy( false );
            return;
        }

        // time is advanced after Unique, so Unique sees time == 0 on its first running frame,
        // which subclasses use for one-time setup.
        time++;
    }

    //敵を出現させる
    public void EnemyBorn( int _id, Game_FieldCtrl _eb_field, int _eb_id, Enum.EnemyNums _num, GameObject _layer, float _x, float _y, GameObject[] _parent, float[] _settei, Sprite[] _Chr ) {
        // SHB doubles as a marker that the lookups are done, so they run only on the first
        // EnemyBorn call for this object.
        if ( SHB == null ) {
            SHB = new Game_SpHitBG();
            SHB.SetEC( this );
            enSR = transform.Find( "Sprite" ).GetComponent<SpriteRenderer>();
            enBC = GetComponent<BoxCollider2D>();
            flpFB = GameObject.Find( "ScrollParent" ).transform.Find( "FieldParent" ).GetComponent<Game_FieldBorn>();
            myMC[0] = GameObject.Find( "ScrollParent" ).transform.Find( "My_1P" ).GetComponent<Game_MyCtrl>();
            myMC[1] = GameObject.Find( "ScrollParent" ).transform.Find( "My_2P" ).GetComponent<Game_MyCtrl>();
            enpEB = GameObject.Find( "ScrollParent" ).transform.Find( "EnemyParent" ).GetComponent<Game_EnemyBorn>();
            bgWJ = GameObject.Find( "ScrollParent" ).GetComponent<Game_WarpJudge>();
            soundM = GameObject.Find( "SoundManager" ).GetComponent<SoundManager>();
        }

        id = _id;
        eb_field = _eb_field;
        eb_id = _eb_id;
        num = _num;
        layer = _layer;
        x = _x;
        y = _y;
        parent = _parent;
        settei = _settei;

        // These defaults are set before EBUnique so a subclass can override them; borningflag
        // stays true during EBUnique and is passed to the background check.
        bevel = Enum.MyBevels.Horizon;
        lake = Enum.MyLakes.On;
        borningflag = true;

        UpdateTarget( Enum.EnemyTargetUpdates.XNear );

        // The fields already hold copies of these arguments, so changing a ref parameter here does
        // not move the object; subclasses adjust x, y and the other fields directly.
        EBUnique( ref _id, ref _eb_field, ref _eb_id, ref _num, ref _layer, ref _x, ref _y, ref _parent, ref _settei, ref _Chr );

        borningflag = false;
    }

    //敵ごとの毎フレームの処理
    protected virtual void Unique() {
    }

    //敵ごとの出現時の処理
    protected virtual void EBUnique( ref int _id, ref Game_FieldCtrl _eb_field, ref int _eb_id, ref Enum.EnemyNums _num, ref GameObject _layer, ref float _x, ref float _y, ref GameObject[] _parent, ref float[] _settei, ref Sprite[] _Chr ) {
    }

    //自機に触れる
    void HitPlayer() {
        // Only the Enemy hit type touches players; attacks are handled by HitAttack on the enemies
        // they strike.
        if ( enhittype != Enum.EnemyHits.Enemy || !enBC.enabled ) {
            return;
        }

        for ( int i = 0 ; i < 2 ; i++ ) {
            if ( !myMC[i].GetEnabled( true ) || !HitBox( myMC[i].GetPosX() + myMC[i].GetObjectHitX(), myMC[i].GetPosY() + myMC[i].GetObjectHitY(), myMC[i].GetObjectHitW(), myMC[i].GetObjectHitH() ) ) {
                continue;
            }

            // An item or warp point reacts to the first overlapping player and stops the loop, so
            // the second player is not checked that frame.
            if ( num == Enum.EnemyNums.Item ) {
                GetItem( i );
                return;
            } else if ( num == Enum.EnemyNums.WarpPoint ) {
                //ボスがいる間はワープしない
                if ( act[1] == 2 && Game_WarpJudge.bossobject == null ) {
                    // Trace: a warp point that appears under a player gets 3 and keeps it while
                    // touched; on the first frame nobody overlaps, the line below resets it to 2,
                    // and the next touch with no boss present sets 1.
                    act[1] = ( time == 0 ) ? 3 : 1; //出た時から乗っている (着いた所) なら、離れるまで入らない
                }
                return;
            } else if ( atpower > 0 && myMC[i].GetMutekiDamage() <= 0 ) {
                Enum.MyDamageNums dn = atnum;

                // Postures 1 to 4 are shifted by 4 when the enemy is on the side the player is not
                // facing; for example an enemy at x 100 with a player at 150 facing right gives
                // Sign(-50) = -1, not 1, so the rear posture is used.
                if ( 1 <= (int) dn && (int) dn <= 4 && Mathf.Sign( x - myMC[i].GetPosX() ) != myMC[i].GetHoko() ) {
                    //背後から当たった
                    dn += 4;
                }

                //自機の背景判定の返り値を通して自機に反映する
                Game_SpHitBG plSHB = myMC[i].GetSHB();
                plSHB.ret_jump = myMC[i].GetJump();
                plSHB.ret_cvx = myMC[i].GetCVecX();
                plSHB.ret_cvy = myMC[i].GetCVecY();
                plSHB.DamagePlayer( myMC[i], dn, atpower, 0, false );
                myMC[i].SetJump( plSHB.ret_jump );
                myMC[i].SetCVecX( plSHB.ret_cvx );
                myMC[i].SetCVecY( plSHB.ret_cvy );

                //弾は当たると消える
                if ( life == 1 ) {
                    die = true;
                }
            }
        }
        if ( num == Enum.EnemyNums.WarpPoint && act[1] == 3 ) {
            act[1] = 2;
        }
    }

    //アイテムを取る
    void GetItem( int pl ) {
        // act[0] holds the item type; an unknown type returns before the sound and before die is
        // set, so the item stays.
        switch ( (Enum.EnemyItemTypes) (int) act[0] ) {
            case Enum.EnemyItemTypes.WarallS:
                // The shared counter is capped at 999; the per-player drink and guard counters
                // below are capped at 9.
                Game_WarpJudge.warall = Mathf.Min( Game_WarpJudge.warall + 1, 999 );
                break;
            case Enum.EnemyItemTypes.WarallM:
                Game_WarpJudge.warall = Mathf.Min( Game_WarpJudge.warall + 5, 999 );
                break;
            case Enum.EnemyItemTypes.WarallL:
                Game_WarpJudge.warall = Mathf.Min( Game_WarpJudge.warall + 10, 999 );
                break;
            case Enum.EnemyItemTypes.DrinkP:
                Game_WarpJudge.pldrinkp[pl] = Mathf.Min( Game_WarpJudge.pldrinkp[pl] + 1, 9 );
                break;
            case Enum.EnemyItemTypes.DrinkS:
                Game_WarpJudge.pldrinks[pl] = Mathf.Min( Game_WarpJudge.pldrinks[pl] + 1, 9 );
                break;
            case Enum.EnemyItemTypes.DeathGuard:
                Game_WarpJudge.pldeathgd[pl] = Mathf.Min( Game_WarpJudge.pldeathgd[pl] + 1, 9 );
                break;
            case Enum.EnemyItemTypes.Medal:
                Game_WarpJudge.medalstageflag[1] = true;
                break;
            default:
                return;
        }

        soundM.sePlay( act[0] == (int) Enum.EnemyItemTypes.Medal ? Enum.SE.Pl_Medal : Enum.SE.Pl_Item, 0.075f * Title_ButtonCtrl.sevol );
        bgWJ.DrawEquip();
        // The item is only marked dead here; its own Unique decides how it disappears.
        die = true;
    }

    //自機の攻撃 (act[0] = 自機番号 * 16 + 攻撃番号) に当たる
    void HitAttack() {
        if ( athittype == Enum.AttackHits.None || !enBC.enabled ) {
            return;
        }

        // Every child of the enemy parent is scanned, and only live, enabled objects of the Attack
        // hit type are tested.
        for ( int i = 0 ; i < enpEB.transform.childCount ; i++ ) {
            Game_EnemyCtrl at = enpEB.transform.GetChild( i ).GetComponent<Game_EnemyCtrl>();

            if ( at == null || at.enhittype != Enum.EnemyHits.Attack || at.destroyflag || !at.enBC.enabled || !HitBox( at.x + at.obhitx, at.y + at.obhity, at.obhitw, at.obhith ) ) {
                continue;
            }

            //同じ攻撃は1回だけ当たる
            int pl = (int) at.act[0] / 16;
            // A long-lived attack that keeps overlapping hits only once, but another attack from
            // the same player replaces the stored id, after which the first can hit again.
            if ( hitatid[pl] == (int) at.act[0] ) {
                continue;
            }
            hitatid[pl] = (int) at.act[0];

            // Guard type blocks everything; otherwise guard[0] applies when the attack lies on the
            // side the object faces and guard[1] when it lies behind. The id is already recorded,
            // so a blocked attack cannot retry.
            if ( athittype == Enum.AttackHits.Guard || guard[( Mathf.Sign( at.x - x ) == hoko ) ? 0 : 1] ) {
                soundM.sePlay( Enum.SE.En_Guard, 0.075f * Title_ButtonCtrl.sevol );
                continue;
            }

            // The player's skill gauge grows by the attack power, capped at 960.
            Game_WarpJudge.plskill[pl] = Mathf.Min( Game_WarpJudge.plskill[pl] + at.atpower, 960 );
            bgWJ.DrawGuage( pl + 2 );
            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Ef_Hit, layer, x + obhitx, y + obhity, new GameObject[2], new float[3] );

            LoseLife( at.atpower, pl );
            //ボスの子はボスの体力も減らす
            if ( parent != null && parent[0] != null && parent[0] == Game_WarpJudge.bossobject ) {
                parent[0].GetComponent<Game_EnemyCtrl>().LoseLife( at.atpower, pl );
            }

            // Scanning stops at death so one frame cannot credit further hits.
            if ( die ) {
                return;
            }
        }
    }

    //体力を減らし、0でやられる
    void LoseLife( int power, int pl ) {
        // Life may go below zero; die and killed are set only on the first drop to 0 or less, so
        // the first player to finish it gets the credit.
        life -= power;

        if ( life <= 0 && !die ) {
            soundM.sePlay( Enum.SE.En_Damage, 0.075f * Title_ButtonCtrl.sevol );
            die = true;
            killed = pl;
        }

        if ( gameObject == Game_WarpJudge.bossobject ) {
            bgWJ.DrawGuage( 4 );
        }
    }

    //物体判定が重なっているか
    bool HitBox( float _x, float _y, float _w, float _h ) {
        // Boxes are compared by centres: they overlap when twice the centre distance is below the
        // summed sizes, so widths 12 and 16 overlap at 13 apart (26 < 28) but not at 14 apart, and
        // touching edges do not count.
        return Mathf.Abs( x + obhitx - _x ) * 2 < obhitw + _w && Mathf.Abs( y + obhity - _y ) * 2 < obhith + _h;
    }

    //重力
    protected void AddGravity( float fl, float fd ) {
        // cvy falls by fd each call and is clamped at -fl * fd; with 20 and 0.25 the fall speed
        // stops growing at -5.
        cvy -= fd;

        if ( cvy < -fl * fd ) {
            cvy = -fl * fd;
        }
    }

    //乗っているフィールドの動き
    protected void OffsetLift() {
        // Only objects not in the air and standing on an object tagged Field are carried by it.
        if ( jump != Enum.MyJumps.Jump && layer != null && layer.tag == "Field" ) {
            float cx = layer.GetComponent<Game_FieldCtrl>().GetVecX(); //フィールドの動き
            float cy = layer.GetComponent<Game_FieldCtrl>().GetVecY(); //フィールドの動き

            // A field shift of 128 or more in one frame is not followed; the object is made
            // airborne instead.
            if ( Mathf.Abs( cx ) < 128 && Mathf.Abs( cy ) < 128 ) {
                //異常値を弾く
                x += cx;
                y += cy;
            } else {
                jump = Enum.MyJumps.Jump;
            }
        }
    }

    //ベルトコンベアの影響
    protected void HitConv() {
        // conv is cleared after use, so it has to be set again every frame for the push to
        // continue.
        vx += conv * 1f;

        conv = 0;
    }

    //風の影響
    protected void HitWind() {
        // Wind pushes twice as hard in the air as on the ground; other jump states are not pushed.
        switch ( jump ) {
            case Enum.MyJumps.Stand:
                vx += Game_FieldScrl.windpower * 1.5f;
                break;
            case Enum.MyJumps.Jump:
                vx += Game_FieldScrl.windpower * 3;
                break;
        }
    }

    //液体の処理
    protected virtual void HitLake() {
        // Liquids other than None and Toxic kill on contact, but only types numbered up to
        // MutelScope_Blue; a negative lakeh means there is no liquid.
        if ( Game_StageInit.laken != Enum.LakeNums.None && Game_StageInit.laken != Enum.LakeNums.Toxic ) {
            //触れるとやられる液体 (雑魚のみ)
            if ( y + bghity[0] <= Game_FieldScrl.lakeh && Game_FieldScrl.lakeh >= 0 && !die && num <= Enum.EnemyNums.MutelScope_Blue ) {
                enpEB.SplashBorn( x );
                soundM.sePlay( Enum.SE.En_Damage, 0.075f * Title_ButtonCtrl.sevol );
                die = true;
                lavad = true;
                killed = -1;
            }
        } else if ( Game_FieldScrl.lakeh >= 0 ) {
            if ( y + bghity[0] <= Game_FieldScrl.lakeh ) {
                // Splashes are made only on crossing the surface and never at time 0, and light
                // objects with weight 0 splash silently.
                if ( lake == Enum.MyLakes.On && time > 0 ) {
                    //水面に入ったとき
                    if ( (int) jumpweight != 0 ) {
                        soundM.sePlay( Enum.SE.En_Splash, 0.075f * Title_ButtonCtrl.sevol );
                    }
                    enpEB.SplashBorn( x );
                }

                // Within 12 px below the surface counts as Surface: with lakeh 100, a point at 95
                // is Surface and one at 80 is Under.
                if ( Game_FieldScrl.lakeh - 12 < y + bghity[0] ) {
                    lake = Enum.MyLakes.Surface;
                } else {
                    lake = Enum.MyLakes.Under;
                }
            } else {
                if ( lake != Enum.MyLakes.On && time > 0 ) {
                    //水面から出たとき
                    if ( (int) jumpweight != 0 ) {
                        soundM.sePlay( Enum.SE.En_Splash, 0.075f * Title_ButtonCtrl.sevol );
                    }
                    enpEB.SplashBorn( x );
                }

                lake = Enum.MyLakes.On;
            }
        }
    }

    //液体の接地状態を取得する
    protected Enum.MyLakes HitLake_Born() {
        // Gives the starting liquid state without splashes or kills; for deadly liquids it always
        // reports On.
        Enum.MyLakes lake = Enum.MyLakes.On; //条件がなければ、水の外

        if ( Game_StageInit.laken == Enum.LakeNums.None || Game_StageInit.laken == Enum.LakeNums.Toxic ) {
            if ( Game_FieldScrl.lakeh >= 0 ) {
                if ( y + bghity[0] <= Game_FieldScrl.lakeh ) {
                    if ( Game_FieldScrl.lakeh - 12 < y + bghity[0] ) {
                        lake = Enum.MyLakes.Surface;
                    } else {
                        lake = Enum.MyLakes.Under;
                    }
                }
            }
        }

        return lake;
    }

    //当たり判定を設定する (背景: 左, 中, 右, 下, 中, 上 / 物体: x, y, 幅, 高さ)
    protected void UpdateHit( float _hitM, float _hitbgM, float _hitbgF, float _hitobR, float _hitobr, float _hitobl, float _hitobu, float _hitobd, float _sizeof, float _sizeob ) {
        // The nine sensor points are built from the first, second and third arguments for x and
        // the fourth, fifth and sixth for y; the remaining four set the object box centre offset
        // and size.
        bghitx = new float[] { _hitM, _hitbgF, _hitM, _hitbgF, _hitM, _hitM, _hitbgF, _hitbgF, _hitbgM };
        bghity = new float[] { _hitobR, _hitobR, _hitobl, _hitobl, _hitobR, _hitobl, _hitobR, _hitobl, _hitobr };

        obhitx = _hitobu;
        obhity = _hitobd;
        obhitw = _sizeof;
        obhith = _sizeob;

        //オブジェクト同士判定
        enBC.offset = new Vector2( obhitx, obhity );
        enBC.size = new Vector2( obhitw, obhith );
    }

    //位置情報を反映する
    protected void UpdatePos() {
        // Positions are in pixels, snapped to half pixels and scaled by 0.01: x = 123.37 becomes
        // Round(246.74) = 247, then 123.5, then 1.235.
        transform.localPosition = new Vector3( Mathf.Round( x * 2 ) * 0.5f * 0.01f, Mathf.Round( y * 2 ) * 0.5f * 0.01f, 0 );
    }

    //表示位置を反映する
    protected void UpdateSpritePos( float _x = 0f, float _y = 0f ) {
        enSR.transform.localPosition = new Vector3( _x, _y, 0 );
    }

    //狙う自機を選ぶ
    protected void UpdateTarget( Enum.EnemyTargetUpdates mode ) {
        // Distance is horizontal, vertical or squared straight-line by mode; a disabled player
        // counts as infinitely far.
        float[] d = new float[2];

        for ( int i = 0 ; i < 2 ; i++ ) {
            float dx = myMC[i].GetPosX() - x;
            float dy = myMC[i].GetPosY() - y;

            switch ( mode ) {
                case Enum.EnemyTargetUpdates.XNear:
                    d[i] = Mathf.Abs( dx );
                    break;
                case Enum.EnemyTargetUpdates.YNear:
                    d[i] = Mathf.Abs( dy );
                    break;
                default:
                    d[i] = dx * dx + dy * dy;
                    break;
            }

            if ( !myMC[i].GetEnabled( true ) ) {
                d[i] = float.MaxValue;
            }
        }

        // On a tie, including both players disabled, the previous target is kept.
        if ( d[0] != d[1] ) {
            target = ( d[0] < d[1] ) ? 0 : 1;
        }
    }

    //敵を消す (judge_time: フィールドの敵がすぐには再出現しない)
    protected void DestroyEnemy( bool judge_time = true ) {
        // Repeated calls do nothing, so the field and shot counters are adjusted only once.
        if ( destroyflag ) {
            return;
        }
        destroyflag = true;

        //フィールドの敵は、また画面に入ると出現する
        if ( eb_field != null && !oldareaflag ) {
            eb_field.SetEnemyFlag( eb_id, false );

            if ( judge_time ) {
                eb_field.SetEnemyReborn( eb_id, 60 );
            }
        }

        //ライトニングチェインの発射数
        if ( num == Enum.EnemyNums.Pe_LightningChain || num == Enum.EnemyNums.Pe_Yoyo ) {
            // settei[0] / 16 is the owning player; the count never drops below 0.
            Game_EnemyBorn.plshotcnt[(int) settei[0] / 16] = Mathf.Max( Game_EnemyBorn.plshotcnt[(int) settei[0] / 16] - 1, 0 );
        }

        // Clearing bossobject lets warps work again and redraws the boss gauge.
        if ( gameObject == Game_WarpJudge.bossobject ) {
            Game_WarpJudge.bossobject = null;
            bgWJ.DrawGuage( 4 );
        }

        Destroy( gameObject );
    }

    //雑魚のやられ (自機のやられと同じく跳ねて画面の下へ落ちる)
    protected void DeadZako() {
        if ( deadc == 0 ) {
            // On the first dead frame the body is knocked up by 6 and back by 2 against its facing
            // and turned upside down; liquid deaths start with no motion.
            cvx = lavad ? 0 : -hoko * 2;
            cvy = lavad ? 0 : 6;
            enSR.flipY = true;
        }
        deadc++;

        // Gravity here is 0.25 per frame with no cap, so an upward speed of 6 peaks after 24
        // frames.
        cvy -= 0.5f / 2;
        vx = cvx;
        vy = cvy;
        x += vx;
        y += vy;

        // A sparkle appears on every other frame at a random spot up to 8 px outside the box.
        if ( !lavad && deadc % 2 == 1 ) {
            //きらめきを生成する
            enpEB.EnemyBorn( -1, null, -1, Enum.EnemyNums.Ef_ShineS, layer, x + obhitx + Random.Range( -( obhitw / 2 ) - 8, ( obhitw / 2 ) + 8 ), y + obhity + Random.Range( -( obhith / 2 ) - 8, ( obhith / 2 ) + 8 ), new GameObject[] { null, null }, new float[] { 0, 0, 0, 2, 0 } );
        }

        // Removal waits until the body is 32 px below the bottom of the view.
        if ( y - Game_FieldScrl.scrolly <= -32 ) {
            DestroyEnemy();
        }
    }

    //弾のやられ
    protected void DeadShot() {
        DestroyEnemy();
    }

    //ボスのやられ
    protected void DeadBoss() {
        // The boss adds an explosion sound and gauge redraw on its first dead frame, then falls
        // like an ordinary enemy.
        if ( deadc == 0 ) {
            soundM.sePlay( Enum.SE.Pl_Bomb, 0.075f * Title_ButtonCtrl.sevol );
            bgWJ.DrawGuage( 4 );
        }

        DeadZako();
    }

    public bool GetOldAreaFlag() {
        return oldareaflag;
    }

    /// <summary>
    /// While true, Update does nothing and DestroyEnemy leaves the field flags alone.
    /// </summary>
    public void SetOldAreaFlag( bool val ) {
        oldareaflag = val;
    }

    public Enum.EnemyNums GetNum() {
        return num;
    }

    public Enum.AttackHits GetAttackHitType() {
        return athittype;
    }

    public bool GetDie() {
        return die;
    }

    public void SetDie( bool val ) {
        die = val;
    }

    public void SetKilled( int val ) {
        killed = val;
    }

    public void SetLavad( bool val ) {
        lavad = val;
    }

    public bool GetDestroyFlag() {
        return destroyflag;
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

    public int GetHoko() {
        return hoko;
    }

    public int GetLife() {
        return life;
    }

    public int GetTime() {
        return time;
    }

    public int GetTarget() {
        return target;
    }

    public float GetAction( int pt ) {
        return act[pt];
    }

    public void SetAction( int pt, float val ) {
        act[pt] = val;
    }

    public bool GetHitBevel() {
        return hitbevel;
    }

    public Enum.EnemyJumpWeights GetJumpWeight() {
        return jumpweight;
    }

    public Enum.EnemyCliffs GetCliff() {
        return cliff;
    }

    public float GetPerfFallDash() {
        return pffd;
    }

    public float GetPerfSpringHeight( int pt ) {
        return pfsh[pt];
    }
}

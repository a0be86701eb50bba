//ゲーム全体で使う列挙型 (Enum.X.Y / using Enum; で参照する)
//PlayerPrefs・ステージデータに数値で残るもの、配列の添字になるものは値を変えないこと
namespace Enum
{
    //---------------- ゲーム進行 ----------------

    //難易度 (PlayerPrefs F{n}_Diff に数値で保存。diff <= Normal が易しい側)
    public enum Diffs
    {
        /// <summary>
        /// Saved as a number, so each member keeps its explicit value. The easy-side check diff
        /// &lt;= Normal takes in Easy and Normal, and leaves Hard and Super on the other side.
        /// </summary>
        Easy = 0,
        Normal = 1,
        Hard = 2,
        Super = 3
    }

    //プレイ人数 ((int)playercnt + 1 人)
    public enum Players
    {
        /// <summary>
        /// The head count is the value plus one: Single gives 1 and Double gives 2.
        /// </summary>
        Single = 0,
        Double = 1
    }

    //キャラクター (b_Chr[id*4 + chara], b_ShotPC[chara*3 + k], PlayerPrefs に数値で保存)
    public enum PlCharas
    {
        /// <summary>
        /// None is -1 and is not a valid table index, because in b_Chr[id*4 + chara] it would reach
        /// back into the previous id's entries. The real characters run 0..3 to match the stride of
        /// 4, so Ci with id 2 reads index 11.
        /// </summary>
        None = -1, //マップでアイコンを出さない
        Mona = 0,
        Giko = 1,
        Moraler = 2,
        Ci = 3
    }

    //装備品 (b_DamageR等を (int)e + 1 で引く。PlayerPrefs に数値で保存)
    public enum Equipments
    {
        /// <summary>
        /// Tables are read at (int)e + 1, which maps Nouse (-1) to slot 0 and Neo (2) to slot 3.
        /// Each such table therefore needs four entries in this order.
        /// </summary>
        Nouse = -1,
        Notuse = 0,
        Use = 1,
        Neo = 2
    }

    //セーブファイル ("F" + (filenum + 1) + "_")
    public enum Files
    {
        /// <summary>
        /// The save-key prefix adds one to the value, so F3 (value 2) builds "F3_".
        /// </summary>
        F1 = 0,
        F2 = 1,
        F3 = 2,
        F4 = 3
    }

    //ステージ番号 (Stages/s{n}, o{n}_{area}… のn、goalflag等の添字。全23ステージ)
    public enum StageZS
    {
        /// <summary>
        /// The values serve as resource numbers and array indices, and a member's name does not
        /// give its value: S8 is 9 and S13 is 14. Every member is explicit, so a new stage needs an
        /// unused number rather than a reordering.
        /// </summary>
        Tuto_0 = 0,
        Stage01 = 1,
        S2_A = 2,
        S3_A = 3,
        S4_A = 4,
        S4_BA = 5,
        S5_BB = 6,
        S6_BB = 7,
        Stage08 = 8,
        S8 = 9,
        Stage10 = 10,
        S10_A = 11,
        Stage12 = 12,
        S12 = 13,
        S13 = 14, //クリアでマップが広がる (goalflag[14])
        Extra = 15,
        Stage16 = 16,
        Stage17 = 17,
        Stage18 = 18,
        Stage19 = 19,
        Stage20 = 20,
        Stage21 = 21,
        Stage22 = 22
    }

    //ゲーム画面の状態
    public enum GameFlags
    {
        /// <summary>
        /// The values are implicit (Load 0 through Pause 5), so reordering the list changes them.
        /// </summary>
        Load,
        Play,
        Next,
        Miss,
        Escape,
        Pause
    }

    //デモ番号 (enddemoflag[6] の添字)
    public enum Demos
    {
        /// <summary>
        /// Values 0..5 fill the six-slot enddemoflag exactly, so another demo needs a longer array.
        /// </summary>
        Purchase_0 = 0,
        Purchase_1 = 1,
        Boss_Cookle = 2,
        Defeat_Cookle = 3,
        Boss_Vines = 4,
        Defeat_Vines = 5
    }

    //デバッグ起動先
    public enum DebugModes
    {
        Action,
        Map,
        Shop,
        Demo,
        Staff,
        Title
    }

    //ボタン (Game_GetButton.btn[,,k] の添字。0-3 方向、4-10 keyconf[,4..10])
    public enum Buttons
    {
        /// <summary>
        /// Start (10) is the highest index, so the last dimension of btn needs 11 slots. The
        /// directions 0..3 come before the keyconf-mapped range 4..10.
        /// </summary>
        Up = 0,
        Down = 1,
        Left = 2,
        Right = 3,
        Shot_1 = 4,
        Shot_2 = 5,
        Shot_3 = 6,
        Bomb_1 = 7,
        Bomb_2 = 8,
        Bomb_3 = 9,
        Start = 10
    }

    //マップ画面の状態
    public enum MapFlags
    {
        NewWay,
        Input,
        Walking,
        Setting,
        Message,
        Start,
        End,
        ToShop,
        ToDemo
    }

    //マップのメニュー
    public enum MapMenus
    {
        None,
        Setting,
        Message
    }

    //メニューでの操作
    public enum MenuActions
    {
        None,
        Decision,
        Back,
        Left,
        Right
    }

    //---------------- サウンド ----------------

    //BGM (ステージデータの h ファイルに名前で書く。クリップ名と同じ)
    public enum BGM
    {
        /// <summary>
        /// Clips are looked up by matching the member's name, so renaming a member breaks the
        /// match. None is never looked up; SoundManager.bgmPlay stops the channel instead.
        /// </summary>
        None,
        O_TJ_001951, //起動時
        M_Zone,      //マップ
        D_Peace      //デモ
    }

    //効果音 (クリップ名と同じ。Vo_ は会話の声)
    public enum SE
    {
        /// <summary>
        /// SoundManager.sePlay returns early on None and plays nothing, and TalkVoices.Mute maps to
        /// this value.
        /// </summary>
        None,
        //システム
        Sy_Select,
        Sy_Decision_A,
        Sy_Decision_B,
        Sy_Cancel,
        Sy_DontSel,
        Sy_Pause,
        //会話の声 (TalkVoices と同じ値)
        Vo_Mona,
        Vo_Giko,
        Vo_Moraler,
        Vo_Ci,
        Vo_Cookle,
        Vo_Vines,
        Vo_Gana,
        //自機
        Pl_Walk,
        Pl_Walk_Gk,
        Pl_Jump,
        Pl_Jump_Gk,
        Pl_Stand,
        Pl_Stand_Gk,
        Pl_Sit,
        Pl_Sit_Gk,
        Pl_Splash,
        Pl_Shot,
        Pl_Laser,
        Pl_Penet,
        Pl_Wave,
        Pl_Yoyo,
        Pl_Wheel,
        Pl_Spark,
        Pl_Sword,
        Pl_Tackle_A,
        Pl_Tackle_B,
        Pl_Storm,
        Pl_Bomb,
        Pl_Item,
        Pl_Medal,
        Pl_Damage,
        Pl_Damage_Fire,
        Pl_Damage_Spark,
        Pl_Damage_Slash,
        Pl_Damage_Ice,
        Pl_Damage_Press,
        Pl_Lost,
        //敵
        En_Damage,
        En_Guard,
        En_Jump_Lg,
        En_Jump_Hv,
        En_Stand_Lg,
        En_Stand_Hv,
        En_Dash,
        En_Kick,
        En_Splash,
        En_Bubble,
        En_Bury,
        En_Cannon,
        En_Charge,
        En_Fire,
        En_Ice,
        En_Laser_Long,
        En_Leek,
        En_Quake,
        En_Tire,
        En_Tongue,
        En_Wing,
        //地形・その他
        Bg_Spring,
        Bg_Sword,
        Mo_Eat
    }

    //会話の声 (CharaTalk が (SE)pitch で鳴らす)
    public enum TalkVoices
    {
        /// <summary>
        /// Each value is copied from SE, so casting a TalkVoices value to SE yields the matching
        /// voice clip. Mute becomes SE.None and stays silent.
        /// </summary>
        Mute = (int)SE.None,
        Mona = (int)SE.Vo_Mona,
        Giko = (int)SE.Vo_Giko,
        Moraler = (int)SE.Vo_Moraler,
        Ci = (int)SE.Vo_Ci,
        Cookle = (int)SE.Vo_Cookle,
        Vines = (int)SE.Vo_Vines,
        Gana = (int)SE.Vo_Gana
    }

    //---------------- 地形・背景 ----------------

    //フィールドのパレット (h ファイルに名前で書く。Debris は 23 パレットずつ)
    public enum FieldPalletes
    {
        /// <summary>
        /// The values are implicit, 0..24 in declaration order. Data files refer to members by
        /// name, so renaming a member breaks those references.
        /// </summary>
        Glass,
        Forest,
        Ruins,
        Cloud,
        Toxic,
        Plateau,
        Wilderness,
        Cliff,
        DesertD,
        Desert,
        Lava,
        LavaD,
        Snow,
        IceD,
        Ice,
        Lake,
        Area51,
        Area51C,
        Beans,
        BeansC,
        Extra,
        ConcD,
        ToxicD,
        FinalA,
        FinalZ
    }

    //背景 (h ファイルに名前で書く。bgChr の添字。distg_00/29/30 = Glass/Cookle/Vines)
    public enum BackGraphics
    {
        /// <summary>
        /// Implicit values run 0..22 up to LavaD. ToxicD, Cookle and Vines pin 23, 29 and 30, and
        /// the members between them fill 24..28. Inserting a member before ToxicD would also give
        /// LavaD the value 23, because C# allows duplicate enum values.
        /// </summary>
        Glass = 0,
        Cloud,
        Plateau,
        Wilderness,
        Cliff,
        Desert,
        Snow,
        Ice,
        Area51,
        Lava,
        LakeH,
        LakeSec,
        BeansH,
        Forest,
        Ruins,
        Toxic,
        Beans,
        DesertD,
        ConcD,
        IceD,
        Lake,
        Area51C,
        LavaD,
        /// <summary>
        /// With the values that follow, the range 23..26 covers ToxicD, BeansC, ExtraC and Extra.
        /// </summary>
        ToxicD = 23, //23..26 は DistF を明るく
        BeansC,
        ExtraC,
        Extra,
        WildernessSec,
        CliffSec,
        Cookle = 29,
        Vines = 30,
        TrueVines,
        Fog,
        Temple
    }

    //湖の液体 (h ファイルに名前で書く。lakeChr の添字。None と Toxic 以外は触れるとやられる)
    public enum LakeNums
    {
        None = 0, //普通の水
        Toxic = 1,
        Lava = 2
    }

    //動く床の開始
    public enum FieldGoWaits
    {
        Go,
        Wait
    }

    //動く床が直線レールか
    public enum FieldStraightRails
    {
        False,
        Straight
    }

    //地形の当たり判定の種類 (既定値 None)
    public enum BGHitTypes
    {
        /// <summary>
        /// None is 0, so a field left at its default reads None. These values do not line up with
        /// MyBevels: Horizon is 1 here but 0 there.
        /// </summary>
        None = 0,
        Horizon,
        StrongUp,
        StrongDown,
        WeakUpLow,
        WeakUpHigh,
        WeakDownHigh,
        WeakDownLow
    }

    //---------------- 自機 ----------------

    //空中状態
    public enum MyJumps
    {
        /// <summary>
        /// Stand is 0, the default. The enemy shots below set Jump explicitly when they spawn.
        /// </summary>
        Stand,
        Jump,
        Ladder
    }

    //液体との接地
    public enum MyLakes
    {
        On, //水の外
        Surface,
        Under
    }

    //やられ状態
    public enum MyDies
    {
        None, //生きている
        Defeat,
        Fall,
        ScrollOut
    }

    //足元の傾き
    public enum MyBevels
    {
        Horizon,
        StrongUp,
        StrongDown,
        WeakUp,
        WeakDown
    }

    //攻撃 (pfas[(int)atnum - 1])
    public enum MyAttackNums
    {
        /// <summary>
        /// Attack tables are read at value - 1, so Normal uses pfas[0] and Skill2_N uses pfas[5].
        /// None would give -1, so it must not reach that lookup.
        /// </summary>
        None = 0,
        Normal = 1,
        Normal_N = 2,
        Skill0 = 3,
        Skill1 = 4,
        Skill2 = 5,
        Skill2_N = 6
    }

    //攻撃の向き (settei で float として渡る)
    public enum MyAttackHokos
    {
        /// <summary>
        /// These travel as floats, so only the implicit values 0..4 carry meaning, and reordering
        /// changes what receivers read.
        /// </summary>
        Front,
        Up,
        Down,
        FrontUp,
        FrontDown
    }

    //受けたダメージ (1..4 前から、5..8 後ろから = Front + 4)
    public enum MyDamageNums
    {
        /// <summary>
        /// The back variant is the front one plus 4, so Spark_Front (3) becomes Spark_Back (7). Ice
        /// and Press have no front/back pair.
        /// </summary>
        None = 0,
        Normal_Front = 1,
        Fire_Front = 2,
        Spark_Front = 3,
        Slash_Front = 4,
        Normal_Back = 5,
        Fire_Back = 6,
        Spark_Back = 7,
        Slash_Back = 8,
        Ice = 9,
        Press = 10
    }

    //当たり判定の形
    public enum MyHitPacks
    {
        Stand,
        Sit
    }

    //bghitx の左右 (bghitx[0], [1])
    public enum MyHitXs
    {
        L = 0,
        R = 1
    }

    //bghitx の左右の壁 (bghitx[4..7])
    public enum BGHitSides
    {
        /// <summary>
        /// The values are the bghitx indices themselves, not offsets from 4.
        /// </summary>
        Left1 = 4,
        Left2 = 5,
        Right1 = 6,
        Right2 = 7
    }

    //向き (hoko)
    public enum Dirs
    {
        /// <summary>
        /// The values are ±1, so they scale offsets directly, as in x += 12*hoko in Ee_Near.
        /// </summary>
        L = -1,
        R = 1
    }

    //---------------- 敵 ----------------

    //敵・弾・エフェクトの番号 (= 画像 enNNN、プレハブ En_NNN の番号。o ファイルに名前で書く)
    //0 は空き (名前が読めない時に何も出さない)。画像を借りるものは借り先より後ろの番号
    public enum EnemyNums
    {
        /// <summary>
        /// These negative numbers lie outside every image number, and 0 is kept as the empty slot.
        /// </summary>
        __2P__ = -2,
        __1P__ = -1,

        //雑魚・仕掛け (<= 32、MutelScope_Blue までが独立型の害敵)
        JienF = 1,
        JienS,
        SLeft,
        SRight,
        SSun,
        Boon,
        Boomkun,
        Scarcinov,
        Shrimp,
        Hosshu,
        Iyou,
        Mothler,
        Niracha,
        Niraimu,
        Okotowari,
        Kawaisosu,
        Wakattemasu,
        Wakannaindesu,
        TaruA,
        Slidem,
        Dokuo,
        George,
        Chinpoppo,
        Collins,
        Tsun,
        Burner,
        MissileCannon,
        Landmine,
        WarpPoint,
        Vine = 30,            //画像 _a_ / _b_
        Item = 31,            //Game_FieldBorn が 31 で見る (設定6 = メダル)
        MutelScope_Blue = 32,

        //ボス (50..62、OnBoss に num - 50)
        Bo_Detteiu = 50,
        Bo_Tsuchan,
        Bo_Owata,
        Bo_Hachitoushin,
        Bo_Moukoneyo,
        Bo_Oeebird,
        Bo_Syobondama,
        Bo_Neeno,
        Bo_Cookle = 58,
        Bo_Kenmoukun,
        Bo_Tenuguisan,
        Bo_KingBeast,
        Bo_Vines = 62,        //画像 _a_ / _b_

        //自機の弾 (キャラ毎に 通常, スキル0, 1, 2)
        Pe_RayShot = 72,
        Pe_PenetBeam,
        Pe_SpreadShot,        //72の画像
        Pe_CycloneWave = 75,
        Pe_Yoyo = 76,
        Pe_WheelYoyo,         //76の画像
        Pe_LockonYoyo,        //76の画像
        Pe_LightningChain,
        Pe_Sword = 80,
        Pe_BladeWave,
        Pe_DashSlash,         //80の画像
        Pe_HelmetBreaker,
        Pe_Grenade = 84,
        Pe_MultiMolotov,
        Pe_FireHurricane,
        Pe_FlameRise,
        Pe_YoyoS,
        Pe_LightningChainS,
        Pe_LightningChainC,
        Pe_GrenadeC = 91,
        Pe_MultiMolotovC = 92,
        Pe_Camera,
        Pe_ToxicCount,

        //敵の弾
        Ee_RayShot = 100,     //72の画像
        Ee_FlameCannon,
        Ee_SparkClash = 102,
        Ee_Boomerang,
        Ee_Yutarou,
        Ee_GrenadeC,          //91の画像
        Ee_Sword,             //80の画像
        Ee_IceCracker = 107,
        Ee_MissileS,
        Ee_MissileH,
        Ee_ShockWave,
        Ee_FlameDrop,         //92の画像
        Ee_FlameDropC,        //92の画像
        Ee_BurnerE,           //92,102,107の画像
        Ee_Egg,
        Ee_Tongue,
        Ee_Near,
        Ee_KnifeS = 117,
        Ee_KnifeFP,           //117の画像
        Ee_KnifeFD,           //117の画像
        Ee_SteelFP,
        Ee_MiniHachitoushin,
        Ee_CycloneWave,       //75の画像
        Ee_Tire,
        Ee_Grenade,           //84の画像
        Ee_OeeB,
        Ee_OeeWave,
        Ee_SyobondamaBubble,
        Ee_SyobonShotS,
        Ee_LargeGrenade,      //84の画像
        Ee_WingWave,
        Ee_FingerLaser,
        Ee_Spear,
        Ee_TowelS,
        Ee_TowelN,
        Ee_BeanS,
        Ee_VineBury,
        Ee_VineWipe,          //30の画像

        //エフェクト
        Ef_ShineS = 150,
        Ef_ShineF,            //150の画像
        Ef_ShineIC,           //150の画像
        Ef_ShineOC,           //150の画像
        Ef_Hit,
        Ef_Clash,
        Ef_Debris,
        Ef_Splash
    }

    //敵の当たりの種類
    public enum EnemyHits
    {
        None,
        Enemy,
        Attack
    }

    //攻撃を受けた時の種類
    public enum AttackHits
    {
        None,
        Damage,
        Guard
    }

    //敵の重さ ((int)jumpweight != 0 で着水音)
    public enum EnemyJumpWeights
    {
        /// <summary>
        /// Only None is 0, so VLight, Light and Heavy all pass the != 0 splash check.
        /// </summary>
        None = 0,
        VLight,
        Light,
        Heavy
    }

    //崖での動き
    public enum EnemyCliffs
    {
        None,
        Drop,
        VDrop,
        Jump,
        VJump,
        Turn,
        VTurn
    }

    //狙う自機の選び方
    public enum EnemyTargetUpdates
    {
        XNear,
        YNear,
        ANear
    }

    //アイテム (settei[0])
    public enum EnemyItemTypes
    {
        /// <summary>
        /// The item type is read from settei[0] as a number, so each member keeps its explicit
        /// value.
        /// </summary>
        WarallS = 0,
        WarallM = 1,
        WarallL = 2,
        DrinkP = 3,
        DrinkS = 4,
        DeathGuard = 5,
        Medal = 6,
        Delete = 7
    }

    //ワープ地点 (settei[0]、2 は中間地点)
    public enum EnemyWarpPointTypes
    {
        None = 0,
        Anonymous = 1,
        Named = 2
    }

    //バーナーの種類 (settei)
    public enum EnemyBurnerNums
    {
        Fire,
        Spark,
        Ice
    }

    //向き (settei)
    public enum EnemyMissileCannonHokos
    {
        /// <summary>
        /// The order is Up, Down, Right, Left, unlike Buttons (Left 2, Right 3), so these values do
        /// not cast to or from Buttons. EnemySSunHokos and EnemyVineHokos use the same order.
        /// </summary>
        Up,
        Down,
        Right,
        Left
    }

    public enum EnemySSunHokos
    {
        Up,
        Down,
        Right,
        Left
    }

    public enum EnemyVineHokos
    {
        Up,
        Down,
        Right,
        Left
    }

    //弾の種類・大きさ (settei)
    public enum EnemyEeBeanSTypes
    {
        XSpin,
        ZSpin
    }

    public enum EnemyEeIceCrackerSizes
    {
        Large,
        Small
    }

    public enum EnemyEeRayShotTypes
    {
        Normal,
        Ring
    }

    public enum EnemyEeSwordSizes
    {
        Small,
        Large,
        Thin
    }

    //---------------- 敵の行動 (act[1] に float で入る) ----------------

    public enum EnemyBoCookleActs
    {
        /// <summary>
        /// Action numbers are stored in act[1] as floats and compared against a (float) cast, as
        /// Ee_OeeWave does with EnemyBoOeebirdActs.Wave. Members that other shots read keep
        /// explicit values, so reordering the members before them would break those readers.
        /// </summary>
        Wait,
        MiddleJump,
        Shot,
        Dash,
        Dive,
        DiveKnock,
        FallFromLaser,
        HighJumpToLaser = 7, //Ee_FingerLaser が見る
        Laser
    }

    public enum EnemyBoDetteiuActs
    {
        Wait,
        Walk,
        Shot,
        RapidShot,
        Tongue = 4 //Ee_Tongue が見る
    }

    public enum EnemyBoHachitoushinActs
    {
        Wait,
        Chase,
        Jump,
        Sit,
        RapidShot,
        Mini,
        Wave = 6, //Ee_CycloneWave が見る
        Stand
    }

    public enum EnemyBoKenmoukunActs
    {
        Wait,
        LowJump,
        Dash,
        Drop,
        Sit,
        JumpingShot,
        LineShot,
        FastShot
    }

    public enum EnemyBoKingBeastActs
    {
        Wait,
        Walk,
        Jump,
        BallToBounce,
        Bounce,
        StandFromBounce,
        Slash,
        BallToDrop,
        Drop,
        StandFromDrop
    }

    public enum EnemyBoMoukoneyoActs
    {
        WaitToMove,
        Chase,
        Away,
        AwayingBomb,
        Charge,
        Dash,
        WaitToShot,
        TireShot,
        SpinningBomb
    }

    public enum EnemyBoNeenoActs
    {
        Wait,
        Walk,
        Bomb,
        Missile,
        JumpingMissile
    }

    public enum EnemyBoOeebirdActs
    {
        Wait,
        Move,
        RapidShot,
        DropToWave,
        /// <summary>
        /// Ee_OeeWave stays alive only while its parent's act[1] equals this value (4).
        /// </summary>
        Wave
    }

    public enum EnemyBoOwataActs
    {
        Wait,
        MiddleJump,
        SlowDrop,
        FastDrop,
        Sit,
        ToGun,
        SteelShot,
        Missile,
        ToHand
    }

    public enum EnemyBoTenuguisanActs
    {
        Wait,
        Jump,
        SpreadShot,
        StraightShot,
        JumpingShot,
        RollTowel = 5, //Ee_TowelN が見る
        Dash
    }

    public enum EnemyBoTsuchanActs
    {
        Wait,
        Walk,
        Jump,
        StraightShot,
        ParabolaShot,
        DropShot,
        DashSlash
    }

    public enum EnemyBurnerActs
    {
        Wait,
        Shot
    }

    public enum EnemyChinpoppoActs
    {
        Wait,
        Spark
    }

    public enum EnemyCollinsActs
    {
        Drop,
        Stand,
        Rise
    }

    public enum EnemyEeVineBuryActs
    {
        InEarth,
        Out,
        Spin
    }

    public enum EnemyHosshuActs
    {
        AStraight,
        BStraight,
        ATurn,
        BTurn
    }

    public enum EnemyJienSActs
    {
        Wait,
        Dash
    }

    public enum EnemyKawaisosuActs
    {
        Walk,
        Shot
    }

    public enum EnemyLandMineActs
    {
        Wait,
        Count
    }

    public enum EnemyPeYoyoActs
    {
        Go,
        Back
    }

    public enum EnemyScarcinovActs
    {
        Swim,
        Jump
    }

    public enum EnemyShrimpActs
    {
        Walk,
        Dash
    }

    public enum EnemySLeftActs
    {
        Walk,
        Slash,
        Dash
    }

    public enum EnemySRightActs
    {
        Wait,
        Dash
    }

    public enum EnemyTaruAActs
    {
        Guard,
        Shot
    }

    public enum EnemyTsunActs
    {
        Stand,
        Hang,
        Rise,
        Drop
    }

    public enum EnemyVineActs
    {
        Out,
        Spin,
        In,
        Hide
    }

    public enum EnemyWakattemasuActs
    {
        Walk,
        Shot
    }
}

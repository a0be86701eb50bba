/*
 * Tests enemy, enemy-shot and effect behaviour on stage 1 by driving the running game through Host
 * key schedules and frame steps and then reading the enemies' getters and the Game_WarpJudge
 * statics. StartStage loads an area and waits until play begins, so every test calls it first.
 * Enemies lists the live enemies of one kind under EnemyParent, and Born spawns one through the
 * scene's Game_EnemyBorn. The last test spawns every Game_EnemyCtrl subclass from the table and
 * checks its class name and the captured output for exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Enemies, their shots and effects (Game_EnemyCtrl and its classes) in the game scene, on stage 1
// (src/Assets/Resources/Stages/*1_*: area 0 a long floor with a wall, 1 a boss, 2 a pen, 3 an empty floor,
// 4 the spawners of enemy shots).
public class EnemyTests
{
    // starts an area of stage 1 as Map_ButtonCtrl starts a stage (area 0 from the s-file, others as a checkpoint) and
    // runs until the fade-in ends and the game is in play
    internal static void StartStage(int area, Enum.PlCharas chara)
    {
        // Area 0 is passed as -1 so the stage starts from its s-file; any other area is passed as
        // itself and starts as a checkpoint.
        StageStart.Load((Enum.StageZS)1, Enum.Diffs.Easy, 3, area == 0 ? -1 : area, 0, chara);
        Host.Frames(1);                                  // Game_WarpJudge.Start: the area is built, the fade-in begins
        // Waits at most 100 frames for the play state, so a fade that never ends cannot hang the
        // test; the next Assert then fails instead.
        for (int i = 0; i < 100 && Game_WarpJudge.gameflag != Enum.GameFlags.Play; i++) Host.Frames(1);
        Assert.Equal(Enum.GameFlags.Play, Game_WarpJudge.gameflag);
        Host.Frames(10);                                 // the player's arrival through the warp ends
    }

    // the live enemies under EnemyParent
    internal static List<Game_EnemyCtrl> Enemies(Enum.EnemyNums num)
    {
        // GameObject.Find returns null outside the game scene, so StartStage must have run before
        // this helper is called.
        Transform parent = GameObject.Find("EnemyParent").transform;
        List<Game_EnemyCtrl> list = new List<Game_EnemyCtrl>();
        for (int i = 0; i < parent.childCount; i++) {
            Game_EnemyCtrl e = parent.GetChild(i).GetComponent<Game_EnemyCtrl>();
            // Children without a Game_EnemyCtrl are skipped, and so are enemies already flagged
            // for destruction, so the list holds only enemies that still act.
            if (e != null && !e.GetDestroyFlag() && e.GetNum() == num) list.Add(e);
        }
        return list;
    }

    /// <summary>
    /// Spawns under the first child of FieldParent, passing fixed -1, null and -1 for the leading
    /// arguments. The parent array and settei go straight to EnemyBorn, and a null result from
    /// EnemyBorn comes back as a null controller.
    /// </summary>
    internal static Game_EnemyCtrl Born(Enum.EnemyNums num, float x, float y, GameObject[] parent, float[] settei)
    {
        Game_EnemyBorn eb = Host.Find<Game_EnemyBorn>("EnemyParent");
        GameObject root = GameObject.Find("FieldParent").transform.GetChild(0).gameObject;
        GameObject go = eb.EnemyBorn(-1, null, -1, num, root, x, y, parent, settei);
        return go == null ? null : go.GetComponent<Game_EnemyCtrl>();
    }

    [Fact]
    public void FieldEnemiesAreBornWhenTheirTileScrollsIntoViewAndWalkFallTurnAndShoot()
    {
        StartStage(0, Enum.PlCharas.Mona);
        // Exactly one Dokuo exists right after the start, so the one found later past x 800 must
        // be a second spawn.
        Assert.Single(Enemies(Enum.EnemyNums.Dokuo));  // tile 10 is in view, tile 55 is not
        Assert.Empty(Enemies(Enum.EnemyNums.Wakattemasu));

        // Holds RightArrow for frames 1 to 330 so the scroll brings the far tiles into view.
        Host.Keys("1-330:RightArrow");
        Game_EnemyCtrl far = null;
        float bornY = 0, lowY = float.MaxValue, minX = float.MaxValue;
        bool turned = false, shot = false;
        for (int f = 0; f < 500; f++) {
            Host.Frames(1);
            // ReferenceEquals ignores Unity's overloaded null check. Once the far Dokuo is found
            // it is never searched for again, and the else branch stops sampling when that Dokuo
            // is destroyed.
            if (ReferenceEquals(far, null)) {
                // The x > 800 filter separates the newly born Dokuo from the one that was present
                // at the start.
                far = Enemies(Enum.EnemyNums.Dokuo).FirstOrDefault(e => e.GetPosX() > 800);
                // The birth height is the baseline for the fall check below.
                if (far != null) bornY = far.GetPosY();
            } else if (far != null) {
                minX = Mathf.Min(minX, far.GetPosX());
                lowY = Mathf.Min(lowY, far.GetPosY());
                // The flag only ever turns true, so one frame facing hoko 1 is enough.
                turned |= far.GetHoko() == 1;
            }
            // Any Ee_RayShot seen on any of the 500 frames counts as a shot.
            shot |= Enemies(Enum.EnemyNums.Ee_RayShot).Count > 0;
        }

        // ReferenceEquals is used because the Dokuo may be destroyed by now. This assert only
        // checks that it was ever found.
        Assert.False(ReferenceEquals(far, null));        // born when the scroll brought tile 55 into view
        // The assert treats a smaller y as lower, so a drop of more than 40 units from bornY
        // counts as the fall.
        Assert.True(lowY < bornY - 40);                  // fell from 3 tiles up to the floor
        Assert.InRange(minX, 832f, 880f);                // walked left up to the wall at tile 50
        Assert.True(turned);                             // and turned there
        Assert.True(shot);                               // Wakattemasu (tile 60) shot at the player
    }

    [Fact]
    public void APlayersShotKillsAnEnemyWhichIsBornAgainWhenItsTileComesBack()
    {
        StartStage(2, Enum.PlCharas.Ci);                 // Ci throws grenades over the pen's wall, facing left
        Game_EnemyCtrl dokuo = Enemies(Enum.EnemyNums.Dokuo).Single();
        string printed = Captured.Printed(() => {
            // Builds the schedule 5:X;17:X;29:X;… up to 233:X, which is 20 presses spaced 12
            // frames apart.
            Host.Keys(string.Join(";", Enumerable.Range(0, 20).Select(i => (5 + i * 12) + ":X")));
            // Stops as soon as the Dokuo dies, or after 300 frames so that a miss fails the assert
            // instead of hanging.
            for (int f = 0; f < 300 && !dokuo.GetDie(); f++) Host.Frames(1);
        });
        Assert.True(dokuo.GetDie());
        Assert.True(dokuo.GetLife() <= 0);
        Assert.Contains("En_Damage", printed);
        Assert.True(Game_WarpJudge.plskill[0] > 0);      // the hits filled the skill gauge

        Host.Frames(100);                                // it falls out of the screen and is removed
        // Unity's overloaded == reports a destroyed object as null even though the C# reference
        // still exists.
        Assert.True(dokuo == null);
        Assert.Empty(Enemies(Enum.EnemyNums.Dokuo));

        Host.Keys("1-140:RightArrow");                   // scroll its tile out of view...
        // Frames past the end of the 140-frame key hold give the scroll time to settle before the
        // check.
        Host.Frames(160);
        Assert.Empty(Enemies(Enum.EnemyNums.Dokuo));
        Host.Keys("1-140:LeftArrow");                    // ...and back
        Host.Frames(140);
        // Single fails if the returning tile spawns no Dokuo or spawns two.
        Game_EnemyCtrl again = Enemies(Enum.EnemyNums.Dokuo).Single();
        // The respawned Dokuo is a fresh object whose life is back at 28.
        Assert.Equal(28, again.GetLife());
    }

    [Fact]
    public void AnEnemysBodyDamagesThePlayerWhoFlinchesAndLosesLife()
    {
        StartStage(0, Enum.PlCharas.Mona);
        Game_MyCtrl my = Host.Find<Game_MyCtrl>("My_1P");
        // Steps at most 120 frames until the player's damage value becomes non-zero, which means
        // Dokuo's body has reached the player.
        for (int f = 0; f < 120 && my.GetDamage() == 0; f++) Host.Frames(1);

        // Starting from 960 life, the loss is 30 scaled by the b_DamageR entry at the equipment
        // value Notuse plus one.
        Assert.Equal(960 - 30 * Game_MyCtrl.b_DamageR[(int)Enum.Equipments.Notuse + 1], Game_WarpJudge.pllife[0]);  // Dokuo's atpower
        Assert.Equal(Enum.MyDamageNums.Normal_Front, my.GetDamageNum());
        float x = my.GetPosX();
        Host.Frames(10);
        // The drop in x puts the player further from Dokuo, which is ahead on the right.
        Assert.True(my.GetPosX() < x);                   // knocked back
        Assert.True(my.GetMutekiDamage() > 0);
    }

    [Fact]
    public void AnEnemyFromBehindKnocksThePlayerForward()
    {
        StartStage(0, Enum.PlCharas.Mona);
        Game_MyCtrl my = Host.Find<Game_MyCtrl>("My_1P");
        // LeftArrow on frames 1 to 3 only turns the player, so Dokuo now comes from behind.
        Host.Keys("1-3:LeftArrow");                      // turn away from Dokuo
        for (int f = 0; f < 120 && my.GetDamage() == 0; f++) Host.Frames(1);

        // A hoko of -1 confirms the player still faces left when hit.
        Assert.Equal(-1, my.GetHoko());
        Assert.Equal(Enum.MyDamageNums.Normal_Back, my.GetDamageNum());
        float x = my.GetPosX();
        Host.Frames(10);
        Assert.True(my.GetPosX() < x);                   // pushed the way it faces, away from Dokuo
    }

    [Fact]
    public void ABossShowsItsGaugeAndBeatingItOpensTheGoal()
    {
        StartStage(1, Enum.PlCharas.Ci);                 // Bo_Owata; the goal warp lies under the player
        Host.Set(Host.Find<Game_MyCtrl>("My_1P"), "mutekid", "1000");  // its missiles must not knock 1P off the warp
        // The boss is reached through the static bossobject rather than through the EnemyParent
        // list.
        Game_EnemyCtrl boss = Game_WarpJudge.bossobject.GetComponent<Game_EnemyCtrl>();
        Assert.Equal(Enum.EnemyNums.Bo_Owata, boss.GetNum());
        Assert.NotNull(GameObject.Find("UI_9"));         // the boss gauge is shown
        Transform gauge = GameObject.Find("UI_9").transform.Find("Life").Find("L");
        // A scale of 64 on the L bar is the full boss gauge at the start.
        Assert.Equal(64f, gauge.localScale.x);
        Host.Frames(30);
        // After 30 frames on the goal warp the state is still Play, because the warp does not act
        // while the boss lives.
        Assert.Equal(Enum.GameFlags.Play, Game_WarpJudge.gameflag);  // the warp waits while the boss lives

        Host.Set(boss, "life", "8");                     // nearly beaten: one grenade
        Host.Keys(string.Join(";", Enumerable.Range(0, 20).Select(i => (5 + i * 12) + ":X")));
        for (int f = 0; f < 300 && !boss.GetDie(); f++) Host.Frames(1);
        Assert.True(boss.GetDie());
        // The gauge bar drops to scale 0 once the boss dies.
        Assert.Equal(0f, gauge.localScale.x);

        // Polls at most 300 frames for the scene to leave "game", which happens through the goal
        // warp.
        for (int f = 0; f < 300 && SceneManager.GetActiveScene().name == "game"; f++) Host.Frames(1);
        Assert.True(Game_WarpJudge.goalflag[1]);         // the goal warp took the player out of the stage
        Assert.Equal("map", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AnItemIsTakenByThePlayerWhoTouchesIt()
    {
        StartStage(3, Enum.PlCharas.Mona);
        Game_MyCtrl my = Host.Find<Game_MyCtrl>("My_1P");
        // Spawning at the player's own position overlaps the item with the player from the first
        // frame.
        Game_EnemyCtrl item = Born(Enum.EnemyNums.Item, my.GetPosX(), my.GetPosY(), new GameObject[2], new float[] { 3, 0, 12 });
        Host.Frames(5);
        // Taking the item raises pldrinkp for 1P to 1.
        Assert.Equal(1, Game_WarpJudge.pldrinkp[0]);
        // The item object is destroyed once taken, so Unity's == reports it as null.
        Assert.True(item == null);
    }

    [Fact]
    public void AGuardingEnemyBlocksTheShot()
    {
        StartStage(3, Enum.PlCharas.Ci);
        Game_MyCtrl my = Host.Find<Game_MyCtrl>("My_1P");
        Game_EnemyCtrl taru = null;
        string printed = Captured.Printed(() => {
            // X on frame 1 throws the grenade before TaruA exists.
            Host.Keys("1:X");
            Host.Frames(8);                              // the grenade flies...
            // TaruA appears 28 units ahead of the player after 8 frames of the grenade's flight,
            // so the grenade meets it within its guarding frames.
            taru = Born(Enum.EnemyNums.TaruA, my.GetPosX() + 28, my.GetPosY(), new GameObject[2], new float[6]);
            Host.Frames(12);                             // ...into TaruA, which guards its first frames
        });
        Assert.Contains("En_Guard", printed);
        // The guarded hit leaves TaruA's life at 88.
        Assert.Equal(88, taru.GetLife());
    }

    // each class with the settings its callers give it (parent: null, the player, or an enemy of that class)
    static readonly (string name, float[] settei, string parent)[] all = {
        ("Bo_Cookle", new float[6], null), ("Bo_Detteiu", new float[6], null), ("Bo_Hachitoushin", new float[6], null),
        ("Bo_Kenmoukun", new float[6], null), ("Bo_KingBeast", new float[6], null), ("Bo_Moukoneyo", new float[6], null),
        ("Bo_Neeno", new float[6], null), ("Bo_Oeebird", new float[6], null), ("Bo_Owata", new float[6], null),
        ("Bo_Syobondama", new float[6], null), ("Bo_Tenuguisan", new float[6], null), ("Bo_Tsuchan", new float[6], null),
        ("Boomkun", new float[6], null), ("Boon", new float[6], null), ("Burner", new float[6], null),
        ("Chinpoppo", new float[6], null), ("Collins", new float[6], null), ("Dokuo", new float[6], null),
        ("George", new float[6], null), ("Hosshu", new float[6], null), ("Item", new float[] { 6, 0, 12 }, null),
        ("Iyou", new float[6], null), ("JienF", new float[6], null), ("JienS", new float[6], null),
        ("Kawaisosu", new float[6], null), ("Landmine", new float[6], null), ("MissileCannon", new float[6], null),
        ("Mothler", new float[6], null), ("Niracha", new float[6], null), ("Niraimu", new float[6], null),
        ("SLeft", new float[6], null), ("SRight", new float[6], null), ("SSun", new float[6], null),
        ("Scarcinov", new float[6], null), ("Shrimp", new float[6], null), ("Slidem", new float[6], null),
        ("TaruA", new float[6], null), ("Tsun", new float[6], null), ("Vine", new float[] { 0, 4, 0, 0, 0, 0 }, null),
        ("Wakannaindesu", new float[6], null), ("Wakattemasu", new float[6], null),
        ("WarpPoint", new float[] { 1, -1, 0, 1, 1, 0 }, null),
        ("Ee_BeanS", new float[] { 12, 3, 0, 30 }, null), ("Ee_Boomerang", new float[] { 0, 7.5f, 30 }, "George"),
        ("Ee_BurnerE", new float[] { 12, 0, 0, 30 }, null), ("Ee_CycloneWave", new float[1], "Bo_Hachitoushin"),
        ("Ee_Egg", new float[] { 12, 4.25f, 30 }, null), ("Ee_FingerLaser", new float[1], "Bo_Cookle"),
        ("Ee_FlameCannon", new float[] { 12, 3, 30 }, null), ("Ee_FlameDrop", new float[] { 0, 0, 0.25f, 30 }, null),
        ("Ee_FlameDropC", new float[] { 12, 2, 30 }, null), ("Ee_Grenade", new float[] { -4.875f, 5, 0.25f, 30 }, null),
        ("Ee_GrenadeC", new float[] { 0, 3, 30 }, null), ("Ee_IceCracker", new float[] { 12, 3.75f, 0, 30 }, null),
        ("Ee_KnifeFD", new float[] { 2, 24, 0.4375f, 20 }, null), ("Ee_KnifeFP", new float[] { 1.2f, 20, 0.25f, 20 }, null),
        ("Ee_KnifeS", new float[] { 0, 4.75f, 20 }, null), ("Ee_LargeGrenade", new float[] { 2, 30, 0.25f, 30 }, null),
        ("Ee_MiniHachitoushin", new float[] { 2.5f }, null), ("Ee_RayShot", new float[] { 0, 4.25f, 0, 20 }, null),
        ("Ee_ShockWave", new float[] { 4.25f, 30 }, null), ("Ee_SparkClash", new float[] { 0, 6.25f, 30 }, null),
        ("Ee_Spear", new float[] { 0, 2.5f, 20 }, null), ("Ee_SteelFP", new float[] { 0.5f, 20, 0.25f, 30 }, null),
        ("Ee_Sword", new float[] { 1, 0, 30 }, null), ("Ee_SyobonShotS", new float[] { 12, 3, 20 }, null),
        ("Ee_SyobondamaBubble", new float[] { 3, 21 }, "Bo_Syobondama"),
        ("Ee_Tire", new float[] { 5.25f, 0, 0.25f, 30 }, null), ("Ee_Tongue", new float[1], "Bo_Detteiu"),
        ("Ee_TowelN", new float[1], "Bo_Tenuguisan"), ("Ee_TowelS", new float[] { 0, 4.25f, 30 }, null),
        ("Ee_VineBury", new float[] { 1, 30 }, null),
        ("Ef_Debris", new float[] { 1, 20, 0, 0 }, null), ("Ef_Hit", new float[3], null),
        ("Ef_ShineF", new float[] { 0, 0, 0, 1, 0 }, null), ("Ef_ShineIC", new float[] { 10, 4, 0, 0.5f, 0 }, "player"),
        ("Ef_ShineOC", new float[] { 10, 4, 0, 0.5f, 0 }, "player"), ("Ef_ShineS", new float[] { 0, 0, 0, 2, 0 }, null),
        ("Ef_Splash", new float[] { 1, 0, 1, 0, 0 }, null),
        ("Pe_DashSlash", new float[] { 1 }, "player"), ("Pe_FireHurricane", new float[] { 1, 1 }, null),
        ("Pe_FlameRise", new float[] { 1 }, null), ("Pe_Grenade", new float[] { 1, 1, 0, 0 }, null),
        ("Pe_GrenadeC", new float[] { 1, 0, 3, 0 }, null), ("Pe_HelmetBreaker", new float[] { 1, 0 }, "player"),
        ("Pe_LightningChain", new float[] { 1, 1, 0 }, "player"), ("Pe_LightningChainC", new float[] { 1, 0, 0 }, null),
        ("Pe_LightningChainS", new float[] { 1, 0 }, "Pe_LightningChain"), ("Pe_LockonYoyo", new float[] { 1, 1, 0 }, "Dokuo"),
        ("Pe_Yoyo", new float[] { 1, 1, 0, 0, 0 }, "player"), ("Pe_YoyoS", new float[] { 1, 0 }, "Pe_Yoyo"),
        ("Pe_WheelYoyo", new float[] { 1 }, "player"), ("Pe_Sword", new float[] { 1, 1, 0, 0 }, null),
        ("Pe_BladeWave", new float[] { 1, 1 }, null), ("Pe_MultiMolotov", new float[] { 1, 1, 0 }, null),
        ("Pe_MultiMolotovC", new float[] { 1, 0, 3 }, null),
        ("Pe_RayShot", new float[] { 1, 1, 0 }, null), ("Pe_PenetBeam", new float[] { 1, 1 }, null),
        ("Pe_SpreadShot", new float[] { 1, 1, 2 }, null), ("Pe_CycloneWave", new float[] { 1, 1 }, "player"),
        ("Pe_Camera", new float[] { 0 }, "player"), ("Pe_ToxicCount", new float[] { 0 }, "player"),
        ("Ee_MissileS", new float[] { 0, 3, 20 }, null), ("Ee_MissileH", new float[] { 24, 2.25f, 20 }, "player"),
        ("Ee_Near", new float[1], "Niraimu"), ("Ee_OeeB", new float[] { 2, 18.5f, 7 / 16f, 20 }, null),
        ("Ee_OeeWave", new float[1], "Bo_Oeebird"), ("Ee_WingWave", new float[] { 0, 5.25f, 30 }, null),
        ("Ee_Yutarou", new float[] { 1 }, null), ("Ef_Clash", new float[] { 0, 6, -1, 0 }, null),
    };

    [Fact]
    public void EveryEnemyClassIsBornAndRunsWithoutAnException()
    {
        // The table row count and the Game_EnemyCtrl subclass count must both equal 110. A class
        // added without a table row therefore fails here.
        Assert.Equal(110, all.Length);
        Assert.Equal(110, typeof(Game_EnemyCtrl).Assembly.GetTypes().Count(t => t.IsSubclassOf(typeof(Game_EnemyCtrl))));
        foreach (var (name, settei, parent) in all) {
            // The System prefix is needed because the game's own Enum class hides System.Enum
            // inside this file.
            Enum.EnemyNums num = System.Enum.Parse<Enum.EnemyNums>(name);
            string born = null;
            string printed = Captured.Printed(() => {
                // Each class gets a freshly started stage, so no state carries over from the
                // previous class in the loop.
                StartStage(3, Enum.PlCharas.Mona);
                GameObject[] parents = new GameObject[2];
                if (parent == "player") {
                    parents[0] = GameObject.Find("My_1P");
                } else if (parent == "Pe_LightningChain" || parent == "Pe_Yoyo") {
                    parents[0] = GameObject.Find("My_1P");
                    // These two classes need a shot of the parent class as parents[1] and the
                    // player as parents[0]. That parent shot is itself spawned with the player as
                    // its parent.
                    parents[1] = Born(System.Enum.Parse<Enum.EnemyNums>(parent), 96, 52, new GameObject[] { parents[0], null }, new float[] { 1, 1, 0, 0, 0 }).gameObject;
                } else if (parent != null) {
                    // Any other named parent is an enemy of that class spawned at (240, 48), away
                    // from the spawn point of the class under test.
                    parents[0] = Born(System.Enum.Parse<Enum.EnemyNums>(parent), 240, 48, new GameObject[2], new float[6]).gameObject;
                }
                // The ?. operator makes born null when EnemyBorn returns null, so the equality
                // check below fails with the class name in view.
                born = Born(num, 200, 56, parents, settei)?.GetType().Name;
                // 300 frames let the class run through its moves.
                Host.Frames(300);
            });
            Assert.Equal("Game_EnemyCtrl_" + name, born);
            // Scans every captured output line for "Exception", so a caught and logged error also
            // fails the test.
            string[] thrown = printed.Split('\n').Where(l => l.Contains("Exception")).ToArray();
            // The failure message starts with the table name, which shows the class that threw.
            Assert.True(thrown.Length == 0, name + ": " + string.Join("\n", thrown));
        }
    }
}

using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The world map (Map_ButtonCtrl, BGParent, MenuCtrl) on Maps/m, c, r, and its save files (SaveDataCtrl).
// Maps/c: course i (stage i) at tile (5+4i, 5), the extra course 22 at (1, 5); Maps/r: way i from course i to
// course i+1, the secret way 100 from course 0 round to course 2, the medal way 200 west to course 22.
public class MapTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own file and no two tests
    /// read or write the same save file.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), "MapTests_" + Guid.NewGuid().ToString("N") + ".txt");

    /// <summary>
    /// File.Delete throws nothing when the file is absent, which is the case in tests that never
    /// save.
    /// </summary>
    public void Dispose() { File.Delete(prefs); }

    // the statics that a save slot gives (an empty slot: the start of the map), then the test's own
    static void SaveStatics(string file)
    {
        // Tests that read the save file back pass prefs; the others pass null.
        Host.Reset(file);
        Game_WarpJudge.diff = Enum.Diffs.Easy;
        Game_WarpJudge.playercnt = Enum.Players.Single;
        SaveDataCtrl.filenum = Enum.Files.F1;
        // Loading slot F1 sets mappointx and the flags to the slot's values; an empty slot puts
        // the player on course 0 at (5, 5).
        new SaveDataCtrl().FileLoad();
        // Cleared so the map does not save on entry; FirstGoalDigsTheNewWayStepByStepAndSaves sets
        // it again.
        Map_ButtonCtrl.saveflag = false;
    }

    static void Run(string keys, int frames)
    {
        Host.Keys(keys);
        Host.Frames(frames);
    }

    // the BG_Way chip at tile (x, y), y from the bottom: 0 none, 1 way, 2 course, 3 reachable, 4 cleared, 5 medal
    static string Way(int x, int y)
    {
        // Chip names put the row before the column: BGChip_5_6 is tile (6, 5).
        return GameObject.Find("BG_Way").transform.Find("BGChip_" + y + "_" + x).GetComponent<SpriteRenderer>().sprite.name;
    }

    static bool ArrowShown(string dir) { return GameObject.Find(dir) != null; }

    // the menu texts on Menu_Canvas
    static Text[] Texts()
    {
        Transform canvas = GameObject.Find("Menu_Canvas").transform;
        return Enumerable.Range(0, canvas.childCount).Select(i => canvas.GetChild(i).GetComponent<Text>()).ToArray();
    }

    [Fact]
    public void WaysAndCoursesShowByGoalSecretAndMedalFlags()
    {
        SaveStatics(null);
        Game_WarpJudge.goalflag[0] = true;
        Game_WarpJudge.secretflag[0] = true;
        Host.Load("map");
        Host.Frames(1);
        Assert.Equal("mbackg_01_4", Way(5, 5));   // course 0 cleared
        Assert.Equal("mbackg_01_1", Way(6, 5));   // way 0 dug by its goal
        Assert.Equal("mbackg_01_3", Way(9, 5));   // course 1 reachable
        Assert.Equal("mbackg_01_0", Way(10, 5));  // way 1 not dug
        Assert.Equal("mbackg_01_1", Way(5, 4));   // secret way 100 round to course 2
        // Course 2 at (5+4*2, 5) = (13, 5) is reachable through way 100 alone, since way 1 at (10,
        // 5) is not dug.
        Assert.Equal("mbackg_01_3", Way(13, 5));
        Assert.Equal("mbackg_01_2", Way(17, 5));  // course 3 not reachable
        Assert.Equal("mbackg_01_0", Way(1, 5));   // extra course hidden, medal way not dug
        Assert.Equal("mbackg_01_0", Way(4, 5));
        // Arrows show only for the ways dug from course 0: way 0 to the right, and way 100 below
        // it at (5, 4).
        Assert.True(ArrowShown("Right") && ArrowShown("Down"));
        Assert.False(ArrowShown("Left") || ArrowShown("Up"));

        SaveStatics(null);
        // Courses 0 to 21 only; course 22 is the extra course that the medals open.
        for (int i = 0; i < 22; i++) Game_WarpJudge.medalflag[i] = true;
        Game_WarpJudge.goalflag[0] = true;
        Host.Load("map");
        Host.Frames(1);
        Assert.Equal("mbackg_01_5", Way(5, 5));   // course 0 with its medal
        Assert.Equal("mbackg_01_1", Way(4, 5));   // medal way 200
        Assert.Equal("mbackg_01_3", Way(1, 5));   // extra course shown and reachable
        // The flag is set on load, but the message itself appears only after 50 more frames.
        Assert.True(Map_ButtonCtrl.endmessflag[0]);
        Host.Frames(50);                          // then the all-medals message
        Assert.Contains(Texts(), t => t.text.Contains("コンプリート"));
    }

    [Fact]
    public void ArrowsWalkAlongTheWayAndReturnStartsThatStage()
    {
        SaveStatics(null);
        Game_WarpJudge.goalflag[0] = true;
        Host.Load("map");
        // One press walks the whole way; 30 frames cover the 4 tiles.
        Run("1:RightArrow", 30);
        Assert.Equal(9, Map_ButtonCtrl.mappointx);   // walked 4 tiles to course 1 and stopped there
        Assert.Equal(5, Map_ButtonCtrl.mappointy);
        // Course 0 is drawn at x -1.84, and each tile is 1.52 / 4 = 0.38 units; the check is to 3
        // decimals.
        Assert.Equal(-1.84f + 1.52f, GameObject.Find("P").transform.position.x, 3);
        // From course 1 only way 0 back is dug, so Left shows and Right does not.
        Assert.True(ArrowShown("Left") && !ArrowShown("Right"));

        // A stale area, so the asserts below show that starting a course puts area and checkparea
        // back to -1.
        Game_WarpJudge.area = 3;
        Host.Keys("1:Return");
        // Waits up to 60 frames for the fade-out and the scene change.
        for (int f = 0; f < 60 && SceneManager.GetActiveScene().name == "map"; f++) Host.Frames(1);
        Assert.Equal("game", SceneManager.GetActiveScene().name);
        Assert.Equal(Enum.StageZS.Stage01, Game_WarpJudge.stage);
        Assert.Equal(-1, Game_WarpJudge.area);
        Assert.Equal(-1, Game_WarpJudge.checkparea);
    }

    [Fact]
    public void FirstGoalDigsTheNewWayStepByStepAndSaves()
    {
        SaveStatics(prefs);
        Game_WarpJudge.goalflag[0] = true;  // what the stage sets on its first goal
        // Marks way 0 as the one to dig tile by tile instead of drawing it at once.
        Map_ButtonCtrl.newwaynum = 0;
        Map_ButtonCtrl.saveflag = true;
        Host.Load("map");
        Host.Frames(1);
        // The save is written on the first frame, before any of the new way shows.
        Assert.Contains("F1_GoalFlag_0=1", File.ReadAllLines(prefs));
        Assert.False(Map_ButtonCtrl.saveflag);
        Assert.Equal("mbackg_01_0", Way(6, 5));

        // dug[i] keeps the first frame on which tile (6+i, 5) of way 0 shows as a way; 0 means not
        // yet.
        int[] dug = new int[3];
        for (int f = 1; f < 60; f++) {
            Host.Frames(1);
            for (int i = 0; i < 3; i++)
                if (dug[i] == 0 && Way(6 + i, 5) == "mbackg_01_1") dug[i] = f;
        }
        Assert.True(dug[0] > 20);                  // after the fade-in
        Assert.Equal(dug[0] + 4, dug[1]);          // one tile every 4 frames
        Assert.Equal(dug[1] + 4, dug[2]);
        Assert.Equal("mbackg_01_3", Way(9, 5));
        Assert.Contains(Texts(), t => t.text.Contains("セーブ完了！"));
        // The save message takes an OK before the arrows come back.
        Run("1:Return", 3);                        // OK
        Assert.True(ArrowShown("Right"));
    }

    [Fact]
    public void SettingsMenuChangesCharaJoins2PSavesAndEnds()
    {
        SaveStatics(prefs);
        Host.Load("map");
        Run("1:Q", 3);
        Assert.Null(GameObject.Find("Map_Parent"));
        MenuCtrl menu = Host.Find<MenuCtrl>("MMenu_Parent(Clone)");
        Transform[] items = Enumerable.Range(0, menu.transform.childCount).Select(i => menu.transform.GetChild(i)).ToArray();
        // Return acts on the button under the cursor: 0 1P character, 1 2P character, 2 join, 4
        // save, 5 end.
        Assert.Equal(6, items.Count(t => t.name == "MMenu_Button(Clone)"));
        SpriteRenderer[] icons = items.Where(t => t.name == "Menu_Image(Clone)").Select(t => t.GetComponent<SpriteRenderer>()).ToArray();
        Text join = Texts().Single(t => t.text == "２Ｐ参加");

        Run("1:Return", 3);                          // 1P: next character
        Assert.Equal(Enum.PlCharas.Giko, Game_WarpJudge.plchara[0]);
        Assert.Equal("myicon_1", icons[0].sprite.name);
        // Keys come 2 frames apart so each one lands on its own frame.
        Run("1:RightArrow;3:Return", 5);             // 2P: next character, still not joined
        Assert.Equal(1, menu.GetCursor());
        Assert.Equal(Enum.PlCharas.Giko, Game_WarpJudge.plchara[1]);
        Assert.Equal("myicon_8", icons[1].sprite.name);
        Run("1:DownArrow;3:Return", 5);              // 2P joins
        Assert.Equal(2, menu.GetCursor());
        Assert.Equal(Enum.Players.Double, Game_WarpJudge.playercnt);
        // The 2P icon changes on joining, though the character is still Giko.
        Assert.Equal("myicon_5", icons[1].sprite.name);
        Assert.Equal("２Ｐ離脱", join.text);
        Run("1:DownArrow;3:DownArrow;5:Return", 8);  // save
        // The save goes to slot F1, set in SaveStatics, with Giko stored as 1.
        Assert.Contains("F1_1P_Chara=1", File.ReadAllLines(prefs));
        Run("1:Return", 3);                          // OK on the message
        Assert.Equal("aas_1", GameObject.Find("P").GetComponent<SpriteRenderer>().sprite.name);

        Run("1:Q;4:DownArrow;6:Return", 45);         // the cursor comes back on save; down to end
        Assert.Equal("title", SceneManager.GetActiveScene().name);
        // Leaving for the title keeps the 2P join.
        Assert.Equal(Enum.Players.Double, Game_WarpJudge.playercnt);

        SaveStatics(null);
        Host.Load("map");
        Run("1:Q;4:DownArrow;6:DownArrow;8:Return", 45);
        Assert.Equal("shop", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SaveFileIsFoundByTheNextRunAndDeleted()
    {
        SaveDataCtrl sdc = new SaveDataCtrl();
        SaveStatics(prefs);
        // Slot F2, which FilePerLoad reads as index 1.
        SaveDataCtrl.filenum = Enum.Files.F2;
        Game_WarpJudge.diff = Enum.Diffs.Normal;
        Game_WarpJudge.goalflag[0] = Game_WarpJudge.goalflag[16] = true;  // 16: the second packed int
        Game_WarpJudge.secretflag[0] = true;
        Map_ButtonCtrl.mappointx = 9;
        Game_WarpJudge.plchara[0] = Enum.PlCharas.Ci;
        sdc.FileSave();

        // The same file, so the next run finds what FileSave wrote.
        Host.Reset(prefs);                   // the next run
        // A fresh array, so any true flag below must come from the file.
        Game_WarpJudge.goalflag = new bool[23];
        // Slot F1 was never saved.
        Assert.Equal(-1, sdc.FilePerLoad(0));
        // Goals 0 and 16 plus secret 0 make 3.
        Assert.Equal(3, sdc.FilePerLoad(1));  // goals + secrets
        Game_WarpJudge.diff = Enum.Diffs.Easy;
        sdc.FileLoad();
        Assert.Equal(Enum.Diffs.Normal, Game_WarpJudge.diff);
        // Flag 15 is the last bit of the first packed int, so this shows the two ints did not mix.
        Assert.True(Game_WarpJudge.goalflag[16] && !Game_WarpJudge.goalflag[15]);
        Assert.Equal(9, Map_ButtonCtrl.mappointx);
        Assert.Equal(Enum.PlCharas.Ci, Game_WarpJudge.plchara[0]);

        for (int i = 0; i < 22; i++) Game_WarpJudge.medalflag[i] = true;
        sdc.FileSave();
        // 99 replaces the count once every medal is in.
        Assert.Equal(99, sdc.FilePerLoad(1)); // all medals, final event not seen

        sdc.FileDelete();                     // a new game on that slot
        Assert.Equal(-1, sdc.FilePerLoad(1));
        Game_WarpJudge.diff = Enum.Diffs.Easy;
        // Easy was set just before, so this shows that the deleted slot brings no Normal back.
        sdc.FileLoad();
        Assert.Equal(Enum.Diffs.Easy, Game_WarpJudge.diff);
        // 5 is course 0's tile, the start of the map.
        Assert.Equal(5, Map_ButtonCtrl.mappointx);
        Assert.Equal(Enum.Equipments.Use, Game_WarpJudge.atkup);
        Assert.Equal(Enum.Equipments.Notuse, Game_WarpJudge.wpnpt);
        Assert.False(Game_WarpJudge.goalflag[0]);
    }
}

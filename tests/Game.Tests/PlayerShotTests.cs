using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

// The players' shots (Pe_* classes, spawned by Game_MyCtrl's attacks) on stage 1: area 0 a floor with a 3-tile wall at
// tile 50, area 2 a Dokuo penned by 1-tile walls in front of the start (the player faces it), area 3 an empty floor.
public class PlayerShotTests
{
    static Game_MyCtrl StartStage(int area, Enum.PlCharas chara)
    {
        EnemyTests.StartStage(area, chara);
        return Host.Find<Game_MyCtrl>("My_1P");
    }

    /// <summary>
    /// Shots are spawned as Game_EnemyCtrl objects with Pe_ numbers, so the enemy lookup finds them
    /// too.
    /// </summary>
    static List<Game_EnemyCtrl> Shots(Enum.EnemyNums num) => EnemyTests.Enemies(num);

    // Giko and Moraler walk up to the pen's wall; Mona jumps over it and crouches (a standing shot flies over a Dokuo)
    [Theory]
    [InlineData(Enum.PlCharas.Mona, "1-22:LeftArrow;1-10:C;30-300:DownArrow", 32, 18)]
    [InlineData(Enum.PlCharas.Giko, "1-20:LeftArrow", 25, 10)]
    [InlineData(Enum.PlCharas.Moraler, "1-20:LeftArrow", 25, 10)]
    public void ANormalAttackKillsThePennedEnemy(Enum.PlCharas chara, string moves, int first, int every)
    {
        StartStage(2, chara);
        Game_EnemyCtrl dokuo = Shots(Enum.EnemyNums.Dokuo).Single();
        string printed = Captured.Printed(() => {
            // Makes 25 X presses, starting at frame first and repeating every every frames: for
            // Mona 32, 50, 68 and on.
            Host.Keys(moves + ";" + string.Join(";", Enumerable.Range(0, 25).Select(i => (first + i * every) + ":X")));
            // Stops as soon as the Dokuo dies, after at most 300 frames.
            for (int f = 0; f < 300 && !dokuo.GetDie(); f++) Host.Frames(1);
        });
        Assert.True(dokuo.GetDie());
        Assert.Contains("En_Damage", printed);
        Assert.True(Game_WarpJudge.plskill[0] > 0);      // the hits filled the skill gauge
    }

    [Fact]
    public void MonasBeamGoesThroughTheWallThatStopsHerShot()
    {
        Game_MyCtrl my = StartStage(0, Enum.PlCharas.Mona);
        Game_WarpJudge.plskill[0] = 960;
        Host.Keys("1-400:RightArrow");
        // Stops at 740 px, short of the wall at tile 50, which starts at (50+1)*16 = 816 with the
        // field's one-tile border.
        for (int f = 0; f < 400 && my.GetPosX() < 740; f++) Host.Frames(1);
        Host.Keys("2:X;40:Z");                           // X: the shot (Pe_RayShot); Z: the beam (Pe_PenetBeam)
        float shotX = 0, beamX = 0;
        // Keeps the farthest x that any shot of each kind reached over 100 frames, since a shot is
        // gone once it bursts.
        for (int f = 0; f < 100; f++) {
            Host.Frames(1);
            foreach (Game_EnemyCtrl e in Shots(Enum.EnemyNums.Pe_RayShot)) shotX = Mathf.Max(shotX, e.GetPosX());
            foreach (Game_EnemyCtrl e in Shots(Enum.EnemyNums.Pe_PenetBeam)) beamX = Mathf.Max(beamX, e.GetPosX());
        }
        Assert.InRange(shotX, 760f, 816f);                // flew up to the wall at x 816-832 and burst there
        Assert.True(beamX > 900);
        Assert.True(Game_WarpJudge.plskill[0] < 960);      // the beam took its power from the gauge
    }

    [Fact]
    public void APlayersCameraAndToxicCountGoWithEachReset()
    {
        StartStage(2, Enum.PlCharas.Mona);
        Game_MyCtrl p2 = Host.Find<Game_MyCtrl>("My_2P");
        // The first Keypad3 brings up the join prompt; the second puts 2P in play.
        Host.Keys("1:Keypad3;3:Keypad3");                 // 2P joins beside 1P (a reset of 2P)
        Host.Frames(20);
        // One camera and one toxic count for each player.
        Assert.Equal(2, Shots(Enum.EnemyNums.Pe_Camera).Count);
        Assert.Equal(2, Shots(Enum.EnemyNums.Pe_ToxicCount).Count);
        int resetc = p2.GetResetCount();

        Host.Keys("1-200:RightArrow");                    // 1P leads the scroll away; 2P, left behind, is put back beside 1P
        Host.Frames(200);
        Assert.Equal(resetc + 1, p2.GetResetCount());
        Assert.True(Game_WarpJudge.pllive[1]);
        Assert.Equal(Enum.MyDies.None, p2.GetDie());       // warped, not scrolled out
        List<Game_EnemyCtrl> cameras = Shots(Enum.EnemyNums.Pe_Camera), counts = Shots(Enum.EnemyNums.Pe_ToxicCount);
        Assert.Equal(2, cameras.Count);                   // the old pair went with the reset, a new pair came
        Assert.Equal(2, counts.Count);
        // Action 0 of the new pair holds the reset count it was made for.
        Assert.Contains(cameras, c => c.GetAction(0) == resetc + 1 && c.GetPosX() == p2.GetPosX());
        Assert.Contains(counts, c => c.GetAction(0) == resetc + 1);
    }

    [Fact]
    public void TheYoyoComesBackToTheHandAndThenGikosAttackEnds()
    {
        // Area 3 is open floor, so nothing stops the yoyo before it turns back.
        Game_MyCtrl my = StartStage(3, Enum.PlCharas.Giko);
        Host.Keys("1:X");
        Host.Frames(10);                                 // thrown on the attack's 8th frame, with its 3 strings
        Game_EnemyCtrl yoyo = Shots(Enum.EnemyNums.Pe_Yoyo).Single();
        Assert.Equal(3, Shots(Enum.EnemyNums.Pe_YoyoS).Count);
        Assert.Equal(1, Game_EnemyBorn.plshotcnt[0]);

        float far = 0;
        int f = 0;
        // A destroyed Unity object compares equal to null, so the loop ends when the yoyo is back,
        // after 60 frames at most.
        for (; f < 60 && yoyo != null; f++) {
            far = Mathf.Max(far, yoyo.GetPosX() - my.GetPosX());
            Assert.Equal(Enum.MyAttackNums.Normal, my.GetAttackNum());  // the attack lasts while the yoyo is out
            Host.Frames(1);
        }
        Assert.True(yoyo == null);                       // back at the hand
        Assert.True(far > 100);
        Assert.Empty(Shots(Enum.EnemyNums.Pe_YoyoS));    // the strings go with it
        Assert.Equal(0, Game_EnemyBorn.plshotcnt[0]);
        Host.Frames(10);
        Assert.Equal(Enum.MyAttackNums.None, my.GetAttackNum());
    }

    [Fact]
    public void GikosWheelYoyoCirclesHimWhileTheSkillLasts()
    {
        Game_MyCtrl my = StartStage(3, Enum.PlCharas.Giko);
        // A full gauge, enough for the skill.
        Game_WarpJudge.plskill[0] = 960;
        Host.Keys("1:Z");
        Host.Frames(6);                                  // thrown on the skill's 4th frame
        Game_EnemyCtrl wheel = Shots(Enum.EnemyNums.Pe_WheelYoyo).Single();
        // The cost is Giko's entry in b_ShotPC, which holds three entries per character, times the
        // b_ShotPCR rate at powsv + 1.
        Assert.Equal(960 - Game_MyCtrl.b_ShotPC[(int)Enum.PlCharas.Giko * 3] * Game_MyCtrl.b_ShotPCR[(int)Game_WarpJudge.powsv + 1], Game_WarpJudge.plskill[0]);
        for (int f = 0; f < 17; f++) {
            Host.Frames(1);
            // The wheel keeps a 32 px radius around Giko, within 1 px, on every frame.
            Assert.Equal(32f, Mathf.Sqrt(Mathf.Pow(wheel.GetPosX() - my.GetPosX(), 2) + Mathf.Pow(wheel.GetPosY() - my.GetPosY(), 2)), 1);
        }
        Host.Frames(4);                                  // the skill ends 20 frames after the throw, and the wheel with it
        Assert.Equal(Enum.MyAttackNums.None, my.GetAttackNum());
        Assert.True(wheel == null);
    }

    [Fact]
    public void MoralersChargedThrowSwingsTheLargeSwordAndEnds()
    {
        Game_MyCtrl my = StartStage(3, Enum.PlCharas.Moraler);
        // StageStart does not reset this static, so the finally below puts it back for later
        // tests.
        Game_WarpJudge.wpnpt = Enum.Equipments.Neo;
        try {
            Host.Keys("1:X;10:X");                       // a second X from the 9th frame of the throw charges it
            Host.Frames(18);
            Assert.Equal(Enum.MyAttackNums.Normal_N, my.GetAttackNum());
            Game_EnemyCtrl sword = Shots(Enum.EnemyNums.Pe_Sword).Single();  // the first, small one is gone
            Assert.Equal("en080_3", sword.transform.Find("Sprite").GetComponent<SpriteRenderer>().sprite.name);
            Host.Frames(10);
            Assert.Equal(Enum.MyAttackNums.None, my.GetAttackNum());
            Assert.Empty(Shots(Enum.EnemyNums.Pe_Sword));
        } finally {
            Game_WarpJudge.wpnpt = Enum.Equipments.Notuse;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

// The players' shots (Pe_*) on stage 1 (area 0 a floor with a 3-tile wall at tile 50, area 2 a Dokuo penned by
// 1-tile walls in front of the start).
public class PlayerShotTests
{
    // starts an area as Map_ButtonCtrl does and runs until the game is in play
    static void StartStage(int area, Enum.PlCharas chara)
    {
        StageStart.Load((Enum.StageZS)1, Enum.Diffs.Easy, 3, area == 0 ? -1 : area, 0, chara);
        Host.Frames(1);
        for (int i = 0; i < 100 && Game_WarpJudge.gameflag != Enum.GameFlags.Play; i++) Host.Frames(1);
        Host.Frames(10);
    }

    static List<Game_EnemyCtrl> Enemies(Enum.EnemyNums num)
    {
        Transform parent = GameObject.Find("EnemyParent").transform;
        List<Game_EnemyCtrl> list = new List<Game_EnemyCtrl>();
        for (int i = 0; i < parent.childCount; i++) {
            Game_EnemyCtrl e = parent.GetChild(i).GetComponent<Game_EnemyCtrl>();
            if (e != null && !e.GetDestroyFlag() && e.GetNum() == num) list.Add(e);
        }
        return list;
    }

    [Theory]
    [InlineData(Enum.PlCharas.Mona)]
    public void ANormalAttackKillsThePennedDokuo(Enum.PlCharas chara)
    {
        StartStage(2, chara);
        Game_EnemyCtrl dokuo = Enemies(Enum.EnemyNums.Dokuo).Single();
        string printed = Captured.Printed(() => {
            // jump over the pen's wall, crouch (a standing shot flies over a Dokuo) and attack every 18 frames
            Host.Keys("1-22:LeftArrow;1-10:C;30-300:DownArrow;" + string.Join(";", Enumerable.Range(0, 15).Select(i => (32 + i * 18) + ":X")));
            for (int f = 0; f < 300 && !dokuo.GetDie(); f++) Host.Frames(1);
        });
        Assert.True(dokuo.GetDie());
        Assert.Contains("En_Damage", printed);
    }

    [Fact]
    public void MonasBeamGoesThroughTheWallThatStopsHerShot()
    {
        StartStage(0, Enum.PlCharas.Mona);
        Game_MyCtrl my = Host.Find<Game_MyCtrl>("My_1P");
        Game_WarpJudge.plskill[0] = 960;
        Host.Keys("1-400:RightArrow");
        for (int f = 0; f < 400 && my.GetPosX() < 740; f++) Host.Frames(1);
        Host.Keys("2:X;40:Z");                           // X: the shot (Pe_RayShot); Z: the beam (Pe_PenetBeam)
        float shotX = 0, beamX = 0;
        for (int f = 0; f < 100; f++) {
            Host.Frames(1);
            foreach (Game_EnemyCtrl e in Enemies(Enum.EnemyNums.Pe_RayShot)) shotX = Mathf.Max(shotX, e.GetPosX());
            foreach (Game_EnemyCtrl e in Enemies(Enum.EnemyNums.Pe_PenetBeam)) beamX = Mathf.Max(beamX, e.GetPosX());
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
        Host.Keys("1:Keypad3;3:Keypad3");                 // 2P joins beside 1P (a reset of 2P)
        Host.Frames(20);
        Assert.Equal(2, Enemies(Enum.EnemyNums.Pe_Camera).Count);
        Assert.Equal(2, Enemies(Enum.EnemyNums.Pe_ToxicCount).Count);
        int resetc = p2.GetResetCount();

        Host.Keys("1-200:RightArrow");                    // 1P leads the scroll away; 2P, left behind, is put back beside 1P
        Host.Frames(200);
        Assert.Equal(resetc + 1, p2.GetResetCount());
        Assert.True(Game_WarpJudge.pllive[1]);
        Assert.Equal(Enum.MyDies.None, p2.GetDie());       // warped, not scrolled out
        List<Game_EnemyCtrl> cameras = Enemies(Enum.EnemyNums.Pe_Camera), counts = Enemies(Enum.EnemyNums.Pe_ToxicCount);
        Assert.Equal(2, cameras.Count);                   // the old pair went with the reset, a new pair came
        Assert.Equal(2, counts.Count);
        Assert.Contains(cameras, c => c.GetAction(0) == resetc + 1 && c.GetPosX() == p2.GetPosX());
        Assert.Contains(counts, c => c.GetAction(0) == resetc + 1);
    }
}

using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

// The players' shots (Pe_* classes, spawned by Game_MyCtrl's attacks) on stage 1: area 2 a Dokuo penned in front of
// the start (the player faces it), area 3 an empty floor (the player faces right).
public class PlayerShotTests
{
    // starts an area of stage 1 at its row 0 and runs until the game is in play and the arrival is over
    static Game_MyCtrl StartStage(int area, Enum.PlCharas chara)
    {
        StageStart.Load((Enum.StageZS)1, Enum.Diffs.Easy, 3, area, 0, chara);
        Host.Frames(1);
        for (int i = 0; i < 100 && Game_WarpJudge.gameflag != Enum.GameFlags.Play; i++) Host.Frames(1);
        Host.Frames(10);
        return Host.Find<Game_MyCtrl>("My_1P");
    }

    static List<Game_EnemyCtrl> Shots(Enum.EnemyNums num)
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
    [InlineData(Enum.PlCharas.Giko)]
    [InlineData(Enum.PlCharas.Moraler)]
    public void ANormalAttackKillsThePennedEnemy(Enum.PlCharas chara)
    {
        StartStage(2, chara);
        Transform parent = GameObject.Find("EnemyParent").transform;
        Game_EnemyCtrl dokuo = Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).GetComponent<Game_EnemyCtrl>())
            .Single(e => e.GetNum() == Enum.EnemyNums.Dokuo);
        string printed = Captured.Printed(() => {
            Host.Keys("1-20:LeftArrow;" + string.Join(";", Enumerable.Range(0, 25).Select(i => (25 + i * 10) + ":X")));  // up to the pen's wall
            for (int f = 0; f < 300 && !dokuo.GetDie(); f++) Host.Frames(1);
        });
        Assert.True(dokuo.GetDie());
        Assert.Contains("En_Damage", printed);
        Assert.True(Game_WarpJudge.plskill[0] > 0);      // the hits filled the skill gauge
    }

    [Fact]
    public void TheYoyoComesBackToTheHandAndThenGikosAttackEnds()
    {
        Game_MyCtrl my = StartStage(3, Enum.PlCharas.Giko);
        Host.Keys("1:X");
        Host.Frames(10);                                 // thrown on the attack's 8th frame, with its 3 strings
        Game_EnemyCtrl yoyo = Shots(Enum.EnemyNums.Pe_Yoyo).Single();
        Assert.Equal(3, Shots(Enum.EnemyNums.Pe_YoyoS).Count);
        Assert.Equal(1, Game_EnemyBorn.plshotcnt[0]);

        float far = 0;
        int f = 0;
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
        Game_WarpJudge.plskill[0] = 960;
        Host.Keys("1:Z");
        Host.Frames(6);                                  // thrown on the skill's 4th frame
        Game_EnemyCtrl wheel = Shots(Enum.EnemyNums.Pe_WheelYoyo).Single();
        Assert.Equal(960 - Game_MyCtrl.b_ShotPC[(int)Enum.PlCharas.Giko * 3] * Game_MyCtrl.b_ShotPCR[(int)Game_WarpJudge.powsv + 1], Game_WarpJudge.plskill[0]);
        for (int f = 0; f < 17; f++) {
            Host.Frames(1);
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

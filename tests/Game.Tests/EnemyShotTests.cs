using System.Linq;
using Player;
using UnityEngine;
using Xunit;

// The shots and effects that enemies spawn through Game_EnemyBorn (Ee_MissileS, Ee_MissileH, Ee_Near, Ee_OeeB,
// Ee_OeeWave, Ee_WingWave, Ee_Yutarou, Ef_Clash); stage 1 area 4 places their spawners.
public class EnemyShotTests
{
    [Fact]
    public void TheSpawnersOfAreaFourFireShotsThatMoveAndCostThePlayerLife()
    {
        EnemyTests.StartStage(4, Enum.PlCharas.Mona);    // Niraimu, MissileCannon (left), Boomkun and Tsun
        // The cannon stays where it is, so its starting x is where its smoke must show.
        float cannonX = EnemyTests.Enemies(Enum.EnemyNums.MissileCannon).Single().GetPosX(), clashX = 0;
        Game_EnemyCtrl missile = null;
        float bornX = 0;
        bool moved = false, near = false, yutarou = false;
        for (int f = 0; f < 300; f++) {
            Host.Frames(1);
            // ReferenceEquals keeps the first missile even after it is destroyed, so a later one
            // never replaces it and bornX stays its spawn x.
            if (ReferenceEquals(missile, null) && (missile = EnemyTests.Enemies(Enum.EnemyNums.Ee_MissileS).FirstOrDefault()) != null) bornX = missile.GetPosX();
            // A destroyed missile compares equal to null, so it stops counting as moved.
            moved |= missile != null && missile.GetPosX() != bornX;
            near |= EnemyTests.Enemies(Enum.EnemyNums.Ee_Near).Count > 0;
            yutarou |= EnemyTests.Enemies(Enum.EnemyNums.Ee_Yutarou).Count > 0;
            Game_EnemyCtrl clash = EnemyTests.Enemies(Enum.EnemyNums.Ef_Clash).FirstOrDefault();
            // The x of the last clash seen is kept.
            if (clash != null) clashX = clash.GetPosX();
        }
        Assert.True(moved);                              // Tsun's or the cannon's missile flew
        Assert.True(near);                               // Niraimu's sweep
        Assert.True(yutarou);                            // Boomkun's throw
        Assert.Equal(cannonX, clashX);                   // the cannon's smoke where it fires
        // 960 is the life the stage starts with, so any hit shows as less.
        Assert.True(Game_WarpJudge.pllife[0] < 960);
    }

    [Fact]
    public void AMissileEndsAtAWallWithAHitEffect()
    {
        EnemyTests.StartStage(2, Enum.PlCharas.Mona);    // the pen's right wall stands at x 305, a tile high
        // Born at x 264, 41 left of the wall at 305; 30 frames bound the flight.
        Game_EnemyCtrl missile = EnemyTests.Born(Enum.EnemyNums.Ee_MissileS, 264, 44, new GameObject[2], new float[] { 0, 3, 20 });
        for (int f = 0; f < 30 && missile != null; f++) Host.Frames(1);
        Assert.True(missile == null);
        Assert.NotEmpty(EnemyTests.Enemies(Enum.EnemyNums.Ef_Hit));
    }

    [Fact]
    public void AHomingMissileTurnsTowardItsTargetWhereAStraightOneFliesOn()
    {
        EnemyTests.StartStage(3, Enum.PlCharas.Mona);    // the player stands at tile 3, left of the missiles
        GameObject my = GameObject.Find("My_1P");
        // Both missiles get the same spot, target and settings, so only the class accounts for the
        // different heading.
        Game_EnemyCtrl homing = EnemyTests.Born(Enum.EnemyNums.Ee_MissileH, 240, 60, new GameObject[] { my, null }, new float[] { 12, 2.25f, 20 });
        Game_EnemyCtrl straight = EnemyTests.Born(Enum.EnemyNums.Ee_MissileS, 240, 60, new GameObject[] { my, null }, new float[] { 12, 2.25f, 20 });
        Host.Frames(40);
        Assert.True(homing.GetVecX() < -1f);             // from straight up to down-left, toward the player
        Assert.Equal(0f, straight.GetVecX(), 3);
    }

    [Fact]
    public void TheNearAttackFollowsItsSpawnerAndEndsAfterTwelveTicksOrWithIt()
    {
        EnemyTests.StartStage(3, Enum.PlCharas.Mona);
        Game_EnemyCtrl niraimu = EnemyTests.Born(Enum.EnemyNums.Niraimu, 200, 56, new GameObject[2], new float[6]);
        Host.Frames(1);
        // Born on Niraimu with it as parent.
        Game_EnemyCtrl near = EnemyTests.Born(Enum.EnemyNums.Ee_Near, niraimu.GetPosX(), niraimu.GetPosY(), new GameObject[] { niraimu.gameObject, null }, new float[1]);
        Host.Frames(6);
        // 12 ahead in the way Niraimu faces: GetHoko gives the sign, so facing left puts it 12 to
        // the left.
        Assert.Equal(niraimu.GetPosX() + 12 * niraimu.GetHoko(), near.GetPosX());
        // 6 + 7 = 13 frames since it was born, past its twelve ticks.
        Host.Frames(7);
        Assert.True(near == null);

        near = EnemyTests.Born(Enum.EnemyNums.Ee_Near, niraimu.GetPosX(), niraimu.GetPosY(), new GameObject[] { niraimu.gameObject, null }, new float[1]);
        Host.Frames(2);
        // The second one ends on the frame after its spawner dies, long before twelve ticks.
        niraimu.SetDie(true);
        Host.Frames(1);
        Assert.True(near == null);
    }

    [Fact]
    public void YutarouHopsOverALowWallAndWalksOn()
    {
        EnemyTests.StartStage(2, Enum.PlCharas.Mona);
        Game_EnemyCtrl yutarou = EnemyTests.Born(Enum.EnemyNums.Ee_Yutarou, 264, 40, new GameObject[2], new float[] { 1 });
        float maxY = 0;
        // Stops once past x 330 or after 150 frames.
        for (int f = 0; f < 150 && yutarou.GetPosX() < 330; f++) {
            Host.Frames(1);
            maxY = Mathf.Max(maxY, yutarou.GetPosY());
        }
        Assert.True(yutarou.GetPosX() >= 330);           // past the pen's right wall (x 305)
        Assert.True(maxY > 60);                          // by a hop: it walks on the floor at y 38
        Assert.Equal(1f, yutarou.GetAction(2));          // the hop is spent: the next wall turns it back
        Assert.Equal(1, yutarou.GetHoko());
    }

    [Fact]
    public void OeebirdsBombsBurstAndItsWaveLastsWhileItWaves()
    {
        EnemyTests.StartStage(3, Enum.PlCharas.Mona);
        Game_EnemyCtrl bird = EnemyTests.Born(Enum.EnemyNums.Bo_Oeebird, 200, 100, new GameObject[2], new float[6]);
        Host.Frames(1);
        bird.SetAction(1, (float)Enum.EnemyBoOeebirdActs.RapidShot);
        bird.SetAction(2, 72);                           // as its Easy rapid shot: bombs at 64, 48 and 32
        // Nine frames bring the first bomb; Single asserts only one is out so far.
        Host.Frames(9);
        Game_EnemyCtrl bomb = EnemyTests.Enemies(Enum.EnemyNums.Ee_OeeB).Single();
        // 60 frames for that bomb to burst.
        Host.Frames(60);
        Assert.True(bomb == null);

        // The rapid shot must end in Wait before DropToWave is forced.
        for (int f = 0; f < 100 && bird.GetAction(1) != (float)Enum.EnemyBoOeebirdActs.Wait; f++) Host.Frames(1);
        bird.SetAction(1, (float)Enum.EnemyBoOeebirdActs.DropToWave);
        Game_EnemyCtrl wave = null;
        // ReferenceEquals stops at the first wave found, even if it is later destroyed.
        for (int f = 0; f < 200 && ReferenceEquals(wave, null); f++) {
            Host.Frames(1);
            wave = EnemyTests.Enemies(Enum.EnemyNums.Ee_OeeWave).FirstOrDefault();
        }
        Assert.Equal((float)Enum.EnemyBoOeebirdActs.Wave, bird.GetAction(1));
        // The wave compares equal to null once destroyed, which ends the loop.
        for (int f = 0; f < 100 && wave != null; f++) Host.Frames(1);
        Assert.True(wave == null);
        Assert.InRange(bird.GetAction(2), 15f, 16f);     // it lasted until the bird's wave reached 16
    }

    [Fact]
    public void NeenosMissileAttackOnHardFiresItsMissiles()
    {
        EnemyTests.StartStage(3, Enum.PlCharas.Mona);
        Game_WarpJudge.diff = Enum.Diffs.Hard;           // only Hard and Super pick the missile attack
        Game_EnemyCtrl neeno = EnemyTests.Born(Enum.EnemyNums.Bo_Neeno, 200, 56, new GameObject[2], new float[6]);
        Host.Frames(1);
        // a new pick from Wait every frame until it is the missile attack (3 in 23)
        for (int f = 0; f < 300 && neeno.GetAction(1) != (float)Enum.EnemyBoNeenoActs.Missile; f++) {
            // With a failure chance of 20 in 23 per frame, 300 tries all fail with odds of
            // (20/23)^300, about 6e-19.
            neeno.SetAction(1, (float)Enum.EnemyBoNeenoActs.Wait);
            neeno.SetAction(2, 1);
            Host.Frames(1);
        }
        Assert.Equal((float)Enum.EnemyBoNeenoActs.Missile, neeno.GetAction(1));
        // No missile on the frame the attack is picked; 20 frames later there must be one.
        Assert.Empty(EnemyTests.Enemies(Enum.EnemyNums.Ee_MissileS));
        Host.Frames(20);
        Assert.NotEmpty(EnemyTests.Enemies(Enum.EnemyNums.Ee_MissileS));
    }
}

using Player;
using UnityEngine.SceneManagement;
using Xunit;

// The placeholder stages 2..22 (Stages/*{n}_0: a floor and a goal door at tile 26): the goal door ends the stage,
// and the stage decides where it goes (Game_WarpJudge: S8 and S13 play their defeat demo once, S13 then the staff).
public class CourseTests
{
    [Theory]
    [InlineData(Enum.StageZS.S2_A, false, "map")]
    [InlineData(Enum.StageZS.S8, false, "demo")]
    [InlineData(Enum.StageZS.S13, false, "demo")]
    [InlineData(Enum.StageZS.S13, true, "staff")]
    public void GoalDoorEndsTheStage(Enum.StageZS stage, bool demoSeen, string next)
    {
        StageStart.Load(stage, Enum.Diffs.Easy, 3, -1, 0, Enum.PlCharas.Mona);
        // All six flags take the same value, so the defeat demo of S8 and S13 counts as already
        // seen or not.
        Demo_ButtonCtrl.enddemoflag = new bool[] { demoSeen, demoSeen, demoSeen, demoSeen, demoSeen, demoSeen };
        // Key times count from the next frame: RightArrow is held from frame 40 to 200.
        Host.Keys("40-200:RightArrow");
        // Steps one frame at a time until another scene is active; 300 frames bound the wait.
        for (int f = 0; SceneManager.GetActiveScene().name == "game"; f++) {
            Assert.True(f < 300, "timed out");
            Host.Frames(1);
        }
        Assert.Equal(next, SceneManager.GetActiveScene().name);
        Assert.True(Game_WarpJudge.goalflag[(int)stage]);
        Assert.Equal((int)stage, Map_ButtonCtrl.newwaynum);
    }
}

using System;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The action stage as the host builds the "game" scene, on stage 0 (src/Assets/Resources/Stages: area 0 = hill,
// narrow pit, lift over a wide pit, door to area 1; area 1 = checkpoint arrival, lava pit, goal door).
public class StageTests
{
    // stage 0 as Map_ButtonCtrl starts it, run through the fade-in (or one frame)
    static Game_MyCtrl Start(Enum.Diffs diff = Enum.Diffs.Easy, int zanki = 3, int checkparea = -1, int checkpid = 0,
                             Enum.PlCharas chara = Enum.PlCharas.Mona, bool fadeIn = true)
    {
        StageStart.Load(Enum.StageZS.Tuto_0, diff, zanki, checkparea, checkpid, chara);
        // 40 frames cover the fade-in, so the test starts in Play.
        Host.Frames(fadeIn ? 40 : 1);
        return Host.Find<Game_MyCtrl>("My_1P");
    }

    // runs frames until the condition holds (at most max)
    static void Until(Func<bool> done, int max = 600)
    {
        // The condition is checked before each frame, so one that is already true costs no frame.
        for (int f = 0; !done(); f++) {
            Assert.True(f < max, "timed out");
            Host.Frames(1);
        }
    }

    static Game_FieldCtrl[] Fields()
    {
        return GameObject.Find("FieldParent").GetComponent<Game_FieldBorn>().GetFieldArray();
    }

    // the player's feet on the tile row (positions in pixels, from the root field's bottom-left)
    static void At(Game_MyCtrl my, float x, float y)
    {
        // Half a pixel either way.
        Assert.Equal(x, my.GetPosX(), 0.5f);
        Assert.Equal(y, my.GetPosY(), 0.5f);
    }

    static Game_EnemyCtrl[] Enemies()
    {
        Transform parent = GameObject.Find("EnemyParent").transform;
        return Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).GetComponent<Game_EnemyCtrl>()).ToArray();
    }

    static string Sprite(string name)
    {
        SpriteRenderer sr = GameObject.Find(name).GetComponent<SpriteRenderer>();
        // A hidden renderer counts as no sprite, the same as a missing one.
        return sr.enabled && sr.sprite != null ? sr.sprite.name : null;
    }

    [Fact]
    public void StageStartBuildsTheAreaAndFadesIntoPlay()
    {
        Game_MyCtrl my = null;
        string log = Captured.Printed(() => my = Start(fadeIn: false));
        // Still Load after one frame; Play only comes when the fade-in ends.
        Assert.Equal(Enum.GameFlags.Load, Game_WarpJudge.gameflag);
        // s0: area 0, start tile (6,12) on the root field, facing right
        Assert.Equal(new[] { -1, 0, 0, 6, 12, 1 }, Game_WarpJudge.warppoint);
        // f0_0: the root from fld_0_0 (40x15 + border) and the 3x1 lift at tile (22,13)
        Game_FieldCtrl[] fields = Fields();
        Assert.Equal(2, fields.Length);
        // 40x15 tiles plus a one-tile border all round.
        Assert.Equal((42, 17), (fields[0].GetFieldW(), fields[0].GetFieldH()));
        // The 3x1 lift plus its border is 5x3. It is placed at 22*16 = 352 px, so its inner tiles
        // start at (22+1)*16 = 368, on root tile 22.
        Assert.Equal((5, 3, 352f, 16f), (fields[1].GetFieldW(), fields[1].GetFieldH(), fields[1].GetPosX(), fields[1].GetPosY()));
        Assert.Equal("Field", fields[0].gameObject.tag);
        Assert.Equal(42 * 17, fields[0].transform.childCount); // one BGChip per tile
        // h0_0: background Glass, no lake (the water sprite, far below), stage BGM
        Assert.Equal("distg_00", Sprite("DistG"));
        Assert.Equal("lake_0", Sprite("Lake"));
        Assert.Equal(-160f, Game_FieldScrl.lakeh);
        Assert.Contains("play M_Zone", log);
        Assert.True(Host.Find<SoundManager>("SoundManager").bgmCheck(0));
        // the player stands at the start point; 2P is not playing
        At(my, 120f, 64f);
        Assert.Equal(1, my.GetHoko());
        Assert.Equal(fields[0].gameObject, my.GetLayer());
        Assert.False(Host.Find<Game_MyCtrl>("My_2P").GetEnabled(false));
        // the enemies of o0_0 whose tiles are on screen are born: the item, not the enemy far right
        Host.Frames(1);
        Assert.Contains(Enemies(), e => e.GetNum() == Enum.EnemyNums.Item);
        Assert.DoesNotContain(Enemies(), e => e.GetNum() == Enum.EnemyNums.Dokuo);
        // the fade-in ends in Play
        Until(() => Game_WarpJudge.gameflag == Enum.GameFlags.Play, 40);
        Assert.False(FadeChange.isFadeIn);
    }

    [Fact]
    public void PlayerWalksUpAndDownTheHillJumpsAndRidesTheLift()
    {
        Game_MyCtrl my = Start();
        // jump in place and land on the floor
        Host.Keys("1:C");
        Host.Frames(4);
        Assert.Equal(Enum.MyJumps.Jump, my.GetJump());
        Assert.True(my.GetPosY() > 64f);
        Until(() => my.GetJump() == Enum.MyJumps.Stand);
        Assert.Equal(64f, my.GetPosY(), 1);
        // walk right: up the slope onto the hill, down again, past the item (picked up), onto the lift
        Host.Keys("1-100:RightArrow");
        Until(() => my.GetBevel() == Enum.MyBevels.StrongUp);
        Host.Frames(3);
        // Partway up the slope.
        Assert.InRange(my.GetPosY(), 65f, 95f);
        Until(() => my.GetPosY() > 95f);
        Assert.Equal(Enum.MyJumps.Stand, my.GetJump());
        Until(() => my.GetBevel() == Enum.MyBevels.StrongDown);
        Until(() => my.GetLayer() == Fields()[1].gameObject);
        Host.Keys("");
        // The item on the way was picked up.
        Assert.Equal(1, Game_WarpJudge.pldrinkp[0]);
        // standing still, the lift carries the player over the pit
        Host.Frames(10);
        float x = my.GetPosX();
        Host.Frames(60);
        // 50 px in 60 frames, with the player still on the lift's field.
        Assert.True(my.GetPosX() > x + 50f, "the lift did not carry the player");
        Assert.Equal(Fields()[1].gameObject, my.GetLayer());
        Assert.Equal(64f, my.GetPosY(), 1);
        Assert.Equal(Enum.MyDies.None, my.GetDie());
    }

    [Fact]
    public void PlayerAttacksAndSecondPlayerJoinsWithOwnKeys()
    {
        Game_MyCtrl my = Start(chara: Enum.PlCharas.Ci);
        Host.Keys("1:X");
        Host.Frames(1);
        Assert.Equal(Enum.MyAttackNums.Normal, my.GetAttackNum());
        Until(() => Enemies().Any(e => e.GetNum() == Enum.EnemyNums.Pe_Grenade), 60);
        // 2P: the first button of its keys enters the game (join prompt), the next one puts 2P beside 1P
        Game_MyCtrl my2 = Host.Find<Game_MyCtrl>("My_2P");
        Host.Keys("1:Keypad3;3:Keypad3");
        Host.Frames(1);
        Assert.Equal(Enum.Players.Double, Game_WarpJudge.playercnt);
        // The first press only counts 2P in and shows the join prompt UI_7; 2P is placed on the
        // next press.
        Assert.False(Game_WarpJudge.pllive[1]);
        Assert.NotNull(GameObject.Find("UI_7"));
        Host.Frames(2);
        Assert.True(Game_WarpJudge.pllive[1]);
        Assert.Equal(my.GetPosX(), my2.GetPosX(), 1);
        Host.Keys("1-20:Keypad6");
        Host.Frames(20);
        Assert.True(my2.GetPosX() > my.GetPosX());
    }

    [Fact]
    public void StartKeyPausesAndResumes()
    {
        Game_MyCtrl my = Start();
        // jump, pause in the air with the keys held: nothing moves; resume: the jump goes on
        Host.Keys("1:C;5:Return;6-30:RightArrow;6-30:C;31:Return");
        Host.Frames(5);
        Assert.True(Game_WarpJudge.pauseflag);
        Assert.Equal("pause", Sprite("Pause"));
        Assert.NotNull(GameObject.Find("UI_8")); // lives, warps, equipment
        (float, float) at = (my.GetPosX(), my.GetPosY());
        Host.Frames(25);
        // The held keys move nothing while paused.
        Assert.Equal(at, (my.GetPosX(), my.GetPosY()));
        Assert.Equal(Enum.MyJumps.Jump, my.GetJump());
        Host.Frames(1);
        Assert.False(Game_WarpJudge.pauseflag);
        Assert.Null(Sprite("Pause"));
        Assert.Null(GameObject.Find("UI_8"));
        Host.Frames(1);
        // The jump goes on from where it stopped.
        Assert.NotEqual(at.Item2, my.GetPosY());
        Until(() => my.GetJump() == Enum.MyJumps.Stand);
    }

    [Theory]
    [InlineData(3, "game")]
    [InlineData(1, "map")]
    public void FallingIntoThePitCostsALife(int zanki, string next)
    {
        Game_MyCtrl my = Start(Enum.Diffs.Normal, zanki);
        // The narrow pit is to the left of the start.
        Host.Keys("1-40:LeftArrow");
        Until(() => my.GetDie() == Enum.MyDies.Fall, 120);
        Host.Frames(1);
        Assert.True(Game_WarpJudge.missflag);
        // Only the last life shows the game-over sprite.
        Assert.Equal(zanki <= 1 ? "gameover" : null, Sprite("Pause"));
        Until(() => Game_WarpJudge.zanki != zanki, 400);
        Assert.Equal(zanki - 1, Game_WarpJudge.zanki);
        Host.Frames(1);
        // With lives left the stage restarts; losing the last one returns to the map.
        Assert.Equal(next, SceneManager.GetActiveScene().name);
        if (next == "game") {
            // the area starts again at the start point
            my = Host.Find<Game_MyCtrl>("My_1P");
            At(my, 120f, 64f);
            Assert.False(Game_WarpJudge.missflag);
            Assert.Equal(960, Game_WarpJudge.pllife[0]);
        }
    }

    [Fact]
    public void DoorLeadsToTheSecondAreaAndItsCheckpointIsKept()
    {
        // start on the door, row 0 of o0_0: the door one stands on from the start is not taken; off and on again it is
        Game_MyCtrl my = Start(checkparea: 0, checkpid: 0);
        // The door is tile 36: (36+1)*16 + 8 = 600.
        At(my, 600f, 64f);
        // Off the door for 10 frames, then back onto it.
        Host.Keys("1-10:RightArrow;20-40:LeftArrow");
        Host.Frames(15);
        // Standing on the door from the start does not take it.
        Assert.Equal(Enum.GameFlags.Play, Game_WarpJudge.gameflag);
        Until(() => Game_WarpJudge.gameflag == Enum.GameFlags.Next, 60);
        Until(() => Game_WarpJudge.area == 1, 60);
        // area 1 at its arrival point, row 0 of o0_1, a checkpoint (a0 = 2); other background, a lava lake
        Assert.Equal((1, 0), (Game_WarpJudge.checkparea, Game_WarpJudge.checkpid));
        // The arrival point is tile 2: (2+1)*16 + 8 = 56.
        At(my, 56f, 64f);
        Assert.Equal("distg_01", Sprite("DistG"));
        Assert.Equal("lake_2", Sprite("Lake"));
        Assert.Equal(16f, Game_FieldScrl.lakeh);
        Until(() => Game_WarpJudge.gameflag == Enum.GameFlags.Play, 40);
        Host.Frames(10);
        Assert.Equal(1, Game_WarpJudge.area); // not taken back
        // into the lava pit: the miss restarts at the checkpoint
        Host.Keys("1-60:RightArrow");
        // Lava ends in Defeat, where the pit gives Fall.
        Until(() => my.GetDie() == Enum.MyDies.Defeat, 120);
        // The restart makes a new player object.
        Until(() => Host.Find<Game_MyCtrl>("My_1P") != my, 400);
        my = Host.Find<Game_MyCtrl>("My_1P");
        Host.Frames(1);
        Assert.Equal(1, Game_WarpJudge.area);
        At(my, 56f, 64f);
    }

    [Fact]
    public void GoalDoorSetsTheGoalAndLeavesForTheMap()
    {
        Start(checkparea: 1, checkpid: 1); // on the goal door, row 1 of o0_1
        Host.Keys("1-10:RightArrow;20-40:LeftArrow");
        Until(() => SceneManager.GetActiveScene().name != "game", 200);
        Assert.Equal("map", SceneManager.GetActiveScene().name);
        Assert.True(Game_WarpJudge.goalflag[0]);
        // Way 0, the way from course 0, for the map to dig.
        Assert.Equal(0, Map_ButtonCtrl.newwaynum);
        // The map saves on arrival when this is set.
        Assert.True(Map_ButtonCtrl.saveflag);
        Assert.Equal(-1, Game_WarpJudge.area);
    }

    [Theory]
    [InlineData(0, "残念。　セリフが割り当てられてない。")]
    [InlineData(999, "１２３４５６７８９０１２３４５６７８９０１２３４５６")]  // the test line, past the end of endtalkflag
    public void HelpTalkTypesItsLineAndAKeyClosesIt(int scene, string line)
    {
        Start();
        Assert.Null(GameObject.Find("Talk_Parent")); // hidden by Game_HelpTalk.Start
        string log = Captured.Printed(() => {
            Host.Find<Game_HelpTalk>("HelpTalk").StartTalk(scene, 0);
            Assert.True(Game_WarpJudge.talkflag);
            Text lines = Host.Find<Text>("Talk_Lines");
            CharaTalk talk = Host.Find<CharaTalk>("Talk_Parent");
            // one character every 4 frames, with its voice
            Host.Frames(5);
            Assert.Equal(line.Substring(0, 1), lines.text);
            Host.Frames(4);
            Assert.Equal(line.Substring(0, 2), lines.text);
            Until(() => !talk.talkf);
            Assert.Equal(line, lines.text);
            // Talk_Tap shows once the whole line is typed.
            Assert.True(Host.Find<Text>("Talk_Tap").enabled);
            // a key closes the window
            Host.Keys("1:Z");
            Host.Frames(2);
            Assert.False(Game_WarpJudge.talkflag);
            Assert.Null(GameObject.Find("Talk_Parent"));
            Assert.Null(GameObject.Find("Talk_Canvas"));
        });
        // Mona's voice, since Mona is Start's default character.
        Assert.Contains("play once Vo_Mona", log);
    }
}

/*
 * Runs three start-up scenes through the test host and checks what they leave in statics, the
 * printed log and the active scene. The logo test first clears the sprite and prefab caches, then
 * follows the fade-in, the fade-out and the switch to the title frame by frame, and finally checks
 * what the loader put into those caches. The title test clicks twice and expects an OpenURL print
 * only for the click on the link. The launcher test snapshots the controllers' statics with Keep,
 * sets the launcher's fields, runs one frame and restores the snapshot in finally.
 */
using System;
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The start: the logo scene as the CLI starts it, the title's privacy link, the debug launcher.
public class StartTests
{
    // the launcher writes the statics that every scene reads: put them back afterwards (arrays in place)
    static Action Keep(params Type[] types)
    {
        // Takes every static field that is neither const nor readonly; array values are also
        // cloned, because the launcher may write into an existing array instead of replacing it.
        var saved = types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .Select(f => (f, value: f.GetValue(null), copy: (f.GetValue(null) as Array)?.Clone() as Array)).ToList();
        return () => {
            foreach (var (f, value, copy) in saved) {
                // The old contents go back into the same array object before the field is
                // reassigned, so any code still holding that array sees the old values too.
                if (copy != null) Array.Copy(copy, (Array)value, copy.Length);
                f.SetValue(null, value);
            }
        };
    }

    [Fact]
    public void LogoPlaysItsBgmFadesPreloadsAndLoadsTheTitleAtFrame240()
    {
        // Emptied first so that the counts checked at the end come only from this run's loader.
        Game_MyCtrl.b_Chr.Clear();
        Game_EnemyBorn.b_Chr.Clear();
        Game_EnemyBorn.b_Pre.Clear();
        Game_FieldBorn.b_Pre = null;
        FadeChange.isFadeIn = FadeChange.isFadeOut = false;

        string printed = Captured.Printed(() => {
            Host.Reset();
            Host.Load("logo");
            SpriteRenderer curtain = Host.Find<SpriteRenderer>("FadeChange");
            Host.Frames(1);
            Assert.True(FadeChange.isFadeIn);
            // Fading starts on frame 1 and has ended by frame 40; the next 160 frames reach frame
            // 200, where the fade-out starts, and 39 more reach frame 239 with the curtain opaque.
            Host.Frames(39);
            Assert.False(FadeChange.isFadeIn);  // faded in within 40 frames
            Assert.Equal(0f, curtain.color.a);
            Host.Frames(160);
            Assert.True(FadeChange.isFadeOut);  // frame 200
            Host.Frames(39);
            Assert.False(FadeChange.isFadeOut);
            Assert.Equal(1f, curtain.color.a);
            Assert.Equal("logo", SceneManager.GetActiveScene().name);
            Host.Frames(1);
            Assert.Equal("title", SceneManager.GetActiveScene().name);  // frame 240

            // the loader lives on (DontDestroyOnLoad) until it has filled the caches, then destroys itself
            for (int i = 0; i < 600 && GameObject.Find("ResourcesLoader") != null; i++) Host.Frames(1);
            // Fails if the loader is still alive after 600 extra frames.
            Assert.Null(GameObject.Find("ResourcesLoader"));
        });

        Assert.Contains("Audio SoundManager: play O_TJ_001951 volume 0.5 loop", printed);
        Assert.Contains("[frame 240] scene title", printed);
        Assert.Equal(8, Game_MyCtrl.b_Chr.Count);
        Assert.Equal("pl001_69", Game_MyCtrl.b_Chr[1][69].name);
        Assert.Equal("pl007_55", Game_MyCtrl.b_Chr[7][55].name);
        Assert.Null(Game_MyCtrl.b_Chr[7][56]);
        Assert.Equal(200, Game_EnemyBorn.b_Chr.Count);
        Assert.Equal(new[] { "en092_0", "en092_1", "en092_2" }, Game_EnemyBorn.b_Chr[92].Select(s => s.name));
        // Checks that the Ee_FlameDrop entry is the very list object stored at index 92, not an
        // equal copy.
        Assert.Same(Game_EnemyBorn.b_Chr[92], Game_EnemyBorn.b_Chr[(int)Enum.EnemyNums.Ee_FlameDrop]);
        Assert.Equal(200, Game_EnemyBorn.b_Pre.Count);
        Assert.Equal("En_001", Game_EnemyBorn.b_Pre[1].name);
        Assert.Equal("Field", Game_FieldBorn.b_Pre.name);
    }

    [Fact]
    public void TitleLinkOpensItsAddressOnlyWhenClicked()
    {
        Host.Reset();
        Host.Load("title");
        Host.Keys("2:Mouse0@700,40");  // on the link (lower right)
        // Each click's output is captured separately, so a print from one click can't satisfy the
        // other click's check.
        string onLink = Captured.Printed(() => Host.Frames(3));
        Host.Keys("2:Mouse0@400,240");  // the middle of the screen
        string beside = Captured.Printed(() => Host.Frames(3));

        Assert.Equal("OpenURL https://developer.example/unity/privacy", onLink.Trim());
        Assert.DoesNotContain("OpenURL", beside);
    }

    [Theory]
    [InlineData("Boss_Cookle", "demo")]
    [InlineData("Purchase_0", "demo_nofade")]
    public void DebugLauncherCopiesItsFieldsAndLoadsTheSceneItSelects(string demo, string scene)
    {
        Action restore = Keep(typeof(Game_WarpJudge), typeof(Map_ButtonCtrl), typeof(Demo_ButtonCtrl), typeof(SaveDataCtrl),
            typeof(Title_ButtonCtrl), typeof(_Debug_Status));
        Game_WarpJudge.diff = Enum.Diffs.Easy;
        // A nonzero value, so that the later check for 0 shows the launcher reset it.
        Demo_ButtonCtrl.talknum = 5;
        Host.Reset();
        Host.Load("debug");
        _Debug_Status debug = Host.Find<_Debug_Status>("_Debug_Status");
        Host.Set(debug, "debugSelect", "Demo");
        Host.Set(debug, "demoNum", demo);
        Host.Set(debug, "diff", "Hard");
        Host.Set(debug, "bgmVolume", "4");
        try {
            Captured.Printed(() => Host.Frames(1));

            Assert.Equal(Enum.Diffs.Hard, Game_WarpJudge.diff);
            // The demo name is parsed as an Enum.Demos member, so each InlineData name must match
            // a member exactly.
            Assert.Equal((Enum.Demos)System.Enum.Parse(typeof(Enum.Demos), demo), Demo_ButtonCtrl.demonum);
            Assert.Equal(0, Demo_ButtonCtrl.talknum);
            Assert.Equal(4, Title_ButtonCtrl.bgmvol);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        } finally {
            restore();
        }
    }
}

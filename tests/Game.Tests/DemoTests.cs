using System;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The cutscenes (Demo_ButtonCtrl with CharaTalk and BGParent) as the host builds the demo scenes.
public class DemoTests
{
    // runs the demo scene until it loads another scene (or the next demo); returns what was printed
    static string Play(Enum.Demos demo, Action<Text, CharaTalk, Func<bool>> watch)
    {
        return Captured.Printed(() => {
            Host.Reset();
            Demo_ButtonCtrl.demonum = demo;
            Demo_ButtonCtrl.talknum = 0;
            // Fresh flags, so the count asserted at the end sees only what this demo set.
            Demo_ButtonCtrl.enddemoflag = new bool[6];
            // The fade flags are statics and may still be set from an earlier test.
            FadeChange.isFadeIn = FadeChange.isFadeOut = false;
            Host.Load("demo");
            Text lines = Host.Find<Text>("Talk_Lines");
            CharaTalk talk = Host.Find<CharaTalk>("Talk_Parent");
            Transform[] objects = Enumerable.Range(0, 32).Select(i => GameObject.Find("Object_" + i).transform).ToArray();
            // Positions after the first frame are the baseline the moved check compares with.
            Host.Frames(1);
            Vector3[] start = objects.Select(t => t.position).ToArray();
            bool moved = false;
            // one frame; false once the demo has loaded the scene that follows
            Func<bool> frame = () => {
                Host.Frames(1);
                // Purchase_0 hands over to Purchase_1 without leaving the demo scene, so a changed
                // demo number also ends the run.
                if (SceneManager.GetActiveScene().name != "demo" || Demo_ButtonCtrl.demonum != demo) return false;
                moved |= Enumerable.Range(0, 32).Any(i => !objects[i].position.Equals(start[i]));
                return true;
            };
            watch(lines, talk, frame);
            Assert.True(moved, "no character moved");
        });
    }

    [Theory]
    [InlineData(Enum.Demos.Purchase_0, "demo")]
    [InlineData(Enum.Demos.Purchase_1, "map")]
    [InlineData(Enum.Demos.Boss_Cookle, "game")]
    [InlineData(Enum.Demos.Defeat_Cookle, "map")]
    [InlineData(Enum.Demos.Boss_Vines, "game")]
    [InlineData(Enum.Demos.Defeat_Vines, "staff")]
    public void DemoPlaysItsLinesAndLoadsTheNextScene(Enum.Demos demo, string next)
    {
        string log = Play(demo, (lines, talk, frame) => {
            // the first line types out, a character at a time, with its voice
            for (int f = 0; lines.text == "" && f < 600; f++) frame();
            // Up to 600 frames wait for the first character; the part typed so far must be a
            // prefix of the text eight frames later.
            string part = lines.text;
            for (int f = 0; f < 8; f++) frame();
            Assert.StartsWith(part, lines.text);
            Assert.True(lines.text.Length > part.Length, "the line does not type out");
            // once typed, a key goes on to the next line
            while (talk.talkf) frame();
            Host.Keys("1:Z");
            frame();
            Assert.Equal(1, Demo_ButtonCtrl.talknum);
            // a key every 6 frames skips the typing, the next one goes on; to the end
            Host.Keys(string.Join(";", Enumerable.Range(1, 3000).Select(i => i * 6 + ":Z")));
            // The presses above fall on frames 6, 12, ... 18000 (3000 × 6), the same bound as the
            // loop below.
            int frames = 0;
            while (frame()) Assert.True(++frames < 18000, "the demo does not end");
        });
        // Only output before the last "] scene " line is checked for exceptions; if no scene line
        // was printed, LastIndexOf gives -1 and Substring throws.
        Assert.DoesNotContain("Exception", log.Substring(0, log.LastIndexOf("] scene ")));
        Assert.Contains("play once Vo_", log);
        Assert.True(Demo_ButtonCtrl.enddemoflag[(int)demo]);
        // Defeat_Vines ends with all six flags set; every other demo sets only its own.
        Assert.Equal(demo == Enum.Demos.Defeat_Vines ? 6 : 1, Demo_ButtonCtrl.enddemoflag.Count(f => f));
        Assert.Equal(next, SceneManager.GetActiveScene().name);
        // Purchase_0 leads into Purchase_1, which starts again from its first line.
        if (demo == Enum.Demos.Purchase_0) {
            Assert.Equal(Enum.Demos.Purchase_1, Demo_ButtonCtrl.demonum);
            Assert.Equal(0, Demo_ButtonCtrl.talknum);
        }
    }

    [Theory]
    [InlineData("demo", true)]
    [InlineData("demo_nofade", false)]
    public void OnlyDemoNofadeStartsWithoutTheFadeIn(string scene, bool fadeIn)
    {
        Host.Reset();
        Demo_ButtonCtrl.demonum = Enum.Demos.Purchase_0;
        Demo_ButtonCtrl.talknum = 0;
        // The fade flags are statics and may still be set from an earlier test.
        FadeChange.isFadeIn = FadeChange.isFadeOut = false;
        Host.Load(scene);
        Transform dist = GameObject.Find("DistG").transform;
        Host.Frames(2);
        Assert.Equal(fadeIn, FadeChange.isFadeIn);
        // the climb up to the house starts at once without the fade
        Assert.Equal(fadeIn, dist.position.Equals(new Vector3(-2f, -1.8800001f, 0f)));
    }
}

using Player;

// Loads the "game" scene with the statics that Map_ButtonCtrl sets before it starts a course (a checkpoint area >= 0
// starts at that row of its o-file, as _Debug_Status does).
static class StageStart
{
    public static void Load(Enum.StageZS stage, Enum.Diffs diff, int zanki, int checkparea, int checkpid, Enum.PlCharas chara)
    {
        Host.Reset();
        Game_WarpJudge.stage = stage;
        // -1 makes the stage choose its start from checkparea; MapTests checks the same -1 after
        // starting a course.
        Game_WarpJudge.area = -1;
        Game_WarpJudge.checkparea = checkparea;
        Game_WarpJudge.checkpid = checkpid;
        // Fresh arrays, so no flag from an earlier test carries into the stage.
        Game_WarpJudge.medalstageflag = new bool[2];
        Game_WarpJudge.goalflag = new bool[23];
        Game_WarpJudge.diff = diff;
        Game_WarpJudge.playercnt = Enum.Players.Single;
        Game_WarpJudge.plchara = new[] { chara, chara };
        Game_WarpJudge.zanki = zanki;
        Game_WarpJudge.pllife = new[] { 960, 960 };
        Game_WarpJudge.plskill = new[] { 0, 0 };
        Game_WarpJudge.pldrinkp = new int[2];
        Game_WarpJudge.defup = Game_WarpJudge.smagd = Enum.Equipments.Notuse;  // equipment of a new save
        // -1 means no new way; reaching the goal sets it to that course's way.
        Map_ButtonCtrl.newwaynum = -1;
        FadeChange.isFadeIn = FadeChange.isFadeOut = false;
        Host.Load("game");
    }
}

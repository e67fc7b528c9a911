/*
 * Checks the levels by typing commands into fresh runs of Program, then reading the printed views
 * and a few of the game's statics. In each Play result, index 0 is the view at start and index n
 * is the view after the nth command. Panels.Intersect(Active(view)) keeps the listed panels that
 * are active, in Panels order, so each expected array is one name or follows that order.
 */
using System.Linq;
using Xunit;

public class LevelTests : Player
{
    static readonly string[] Panels = { "pausepanel", "crashpanel", "timeoverpanel", "quitpanel", "crashed" };

    [Fact]
    public void LevelStartShowsYellowWhenNoCarIsChosen()
    {
        // Index 2 follows the load. The escape before it sets timeScale to 0 in the main menu, as
        // MenuTests shows, so the level's view must bring it back to 1.
        var view = Play("key escape", "load Level1.2")[2];
        AssertLevelCar(view, "yellow");
        Assert.Equal(new[] { "crashed" }, Panels.Intersect(Active(view)));
        Assert.Equal("1", Line(view, "timeScale"));
        Assert.Equal("True", Line(view, "music playing"));
    }

    [Fact]
    public void PedalsSetTheirFlags()
    {
        // Both Play calls share one test instance, so statics are reset before the first run only,
        // and the second run starts with the flags the first left.
        Play("load Level1.2", "click speedup");
        Assert.True(Timer.starttime);
        Assert.False(touching1.touching);
        Play("load Level1.2", "click speeddown", "click brake");
        Assert.True(touching1.touching);
        Assert.True(touching1.handbreak);
    }

    [Fact]
    public void TimerCountsDownFromTheAcceleratorAndRunsOut()
    {
        // Views: [2] after one second without the accelerator still shows 120, and [4] is 10 s
        // (100 frames) after it shows 110. Another 111 s makes 121 s, past 120, so [5] shows the
        // time-over panel.
        var views = Play("load Level1.2", "wait 1", "click speedup", "wait 10", "wait 111");
        Assert.Equal("timeshow: Time: 120", Line(views[2], "texts"));
        Assert.Equal("timeshow: Time: 110", Line(views[4], "texts"));
        Assert.Equal(new[] { "crashed" }, Panels.Intersect(Active(views[4])));
        Assert.Equal(new[] { "timeoverpanel" }, Panels.Intersect(Active(views[5])));
    }

    [Fact]
    public void PauseFreezesTheLevelAndResumeUndoesIt()
    {
        // While paused, timeScale 0 makes each frame's deltaTime 0.1 × 0 = 0, so the two seconds
        // of waiting leave the timer text in [4] unchanged from [3].
        var views = Play("load Level1.2", "click speedup", "click pause", "wait 2", "click resume");
        Assert.Equal(new[] { "pausepanel" }, Panels.Intersect(Active(views[4])));
        Assert.Equal("0", Line(views[4], "timeScale"));
        Assert.Equal("False", Line(views[4], "music playing"));
        Assert.Equal(Line(views[3], "texts"), Line(views[4], "texts"));
        Assert.Equal(new[] { "crashed" }, Panels.Intersect(Active(views[5])));
        Assert.Equal("1", Line(views[5], "timeScale"));
        Assert.Equal("True", Line(views[5], "music playing"));
    }

    [Theory]
    [InlineData("click pause", "pausepanel", "0", "False")]
    [InlineData("hit Cube", "crashpanel", "0", "False")]
    [InlineData("wait 121", "timeoverpanel", "1", "True")]
    [InlineData("wait 0.1", "crashed", "1", "True")]
    public void CancelQuitBringsBackWhatWasOpen(string before, string back, string timeScale, string music)
    {
        // View [4] follows escape and [5] follows CancelQuit. The "wait 0.1" row opens nothing
        // first, so cancelling goes back to plain driving.
        var views = Play("load Level1.2", "click speedup", before, "key escape", "click CancelQuit");
        Assert.Equal(new[] { "quitpanel" }, Panels.Intersect(Active(views[4])));
        Assert.Equal("0", Line(views[4], "timeScale"));
        Assert.Equal(new[] { back }, Panels.Intersect(Active(views[5])));
        Assert.Equal(timeScale, Line(views[5], "timeScale"));
        Assert.Equal(music, Line(views[5], "music playing"));
    }

    [Fact]
    public void OnlyTheCubeCrashesAndTimeStopsAFifthOfASecondLater()
    {
        // Hitting the object named hit does not crash. After "hit Cube", the crash panel shows but
        // time still runs; the frame of that command and the frame of "wait 0.1" are 0.1 s each,
        // 0.2 s in all before timeScale is 0.
        var views = Play("load Level1.2", "hit hit", "hit Cube", "wait 0.1");
        Assert.Equal(new[] { "crashed" }, Panels.Intersect(Active(views[2])));
        Assert.Equal(new[] { "crashpanel" }, Panels.Intersect(Active(views[3])));
        Assert.Equal("1", Line(views[3], "timeScale"));
        Assert.Equal("0", Line(views[4], "timeScale"));
    }

    [Theory]
    [InlineData("Level1.2", "Level1:3=1")]
    [InlineData("Level1.10", null)]
    public void ParkingInTheSlotCompletesTheLevel(string level, string unlocked)
    {
        // At z 7 each marker is 3 from its corner, giving the red label; the pause clears it. At z
        // 10 the distance is 0, giving Park. The level is still loaded 1.6 s after parking and is
        // level complete by 2.6 s. Level1.10 is the last of ten, so no Level1 key is saved.
        var views = Play("load " + level, "move car 0 0 7", "click pause", "click resume", "move car 0 0 10", "wait 1.5", "wait 1");
        Assert.Equal("", Line(views[1], "labels"));
        Assert.Equal("<color=red><size=40>Near To Park </size></color>", Line(views[2], "labels"));
        Assert.Equal("", Line(views[3], "labels"));
        Assert.Equal("<color=green><size=70>Park</size></color>", Line(views[5], "labels"));
        Assert.Equal(level, Line(views[6], "scene"));
        Assert.Equal("level complete", Line(views[7], "scene"));
        if (unlocked == null)
            Assert.DoesNotContain("Level1:", Line(views[7], "prefs"));
        else
            Assert.Contains(unlocked, Line(views[7], "prefs"));
    }

    [Fact]
    public void CameraButtonCyclesThroughTheThreeCameras()
    {
        // View [1] follows the load, and each click moves on one camera, so view i shows camera
        // (i-1) mod 3.
        var views = Play("load Level1.2", "click cameraposition", "click cameraposition", "click cameraposition");
        var cameras = new[] { "mcam", "FirstCamera", "SecondCamera" };
        for (var i = 1; i <= 4; i++)
            Assert.Equal(new[] { cameras[(i - 1) % 3] }, cameras.Intersect(Active(views[i])));
    }

    [Fact]
    public void RestartReloadsTheLevelWithTheTimerStopped()
    {
        // Views [5] and [6] follow the restart and one more second; both show 120, so the reload
        // drops the earlier accelerator press.
        var views = Play("load Level1.2", "click speedup", "wait 1", "click pause", "click restart", "wait 1");
        foreach (var view in views.Skip(5))
        {
            Assert.Equal("Level1.2", Line(view, "scene"));
            Assert.Equal(new[] { "crashed" }, Panels.Intersect(Active(view)));
            Assert.Equal("timeshow: Time: 120", Line(view, "texts"));
        }
    }

    [Theory]
    [InlineData("mainmenue", "main menu")]
    [InlineData("selectcared", "select car")]
    [InlineData("world11", "World1")]
    public void LevelButtonsLoadTheirScene(string button, string scene)
    {
        Assert.Equal(scene, Line(Play("load Level1.2", "click " + button)[2], "scene"));
    }

    [Fact]
    public void DestroyTimerObjectGoesAfterSevenSeconds()
    {
        // The object is still active 6 s after the load and gone by 8 s.
        var views = Play("load Level1.2", "wait 6", "wait 2");
        Assert.Contains("DestroyTimer", Active(views[2]));
        Assert.DoesNotContain("DestroyTimer", Active(views[3]));
    }

    [Fact]
    public void TouchingHitMakesTheParkLabelFlashAfterARestart()
    {
        const string flash = "<color=green><size=60> </size></color>";
        // HitFlag survives the restart because it is static. View [4] follows parking and view [5]
        // is half a second later, so the flash label appears in one and not in the other.
        var views = Play("load Level1.2", "touch hit", "click restart", "move car 0 0 10", "wait 0.5");
        Assert.Equal(1, collision.HitFlag);
        Assert.Contains(flash, Line(views[4], "labels"));
        Assert.DoesNotContain(flash, Line(views[5], "labels"));
    }
}

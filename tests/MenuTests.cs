/*
 * Checks the menu scenes through fresh runs of Program: car choice, mute, the quit dialog and the
 * scene buttons. It reads the printed views, the saved prefs and collision.hide.
 */
using System.Linq;
using Xunit;

public class MenuTests : Player
{
    static readonly string[] Cars = { "YellowCarObject", "RedCarObject", "WhiteCarObject", "BlackCarObject" };

    [Theory]
    [InlineData("selectyellow", "yellow", "YellowCarObject")]
    [InlineData("selectred", "red", "RedCarObject")]
    [InlineData("selectwhite", "white", "WhiteCarObject")]
    [InlineData("selectblack", "black", "BlackCarObject")]
    public void SelectButtonSavesTheCarThatShowsAlone(string button, string car, string shown)
    {
        // Views: [0] is the fresh main menu with the yellow car as default, [1] follows the click,
        // [2] the reload of the menu and [3] the level. The saved car holds from [1] on.
        var views = Play("click " + button, "load main menu", "load Level1.1");
        Assert.Equal(new[] { "YellowCarObject" }, Cars.Intersect(Active(views[0])));
        foreach (var view in views.Skip(1))
            Assert.Contains("Car=" + car, Line(view, "prefs"));
        Assert.Equal(new[] { shown }, Cars.Intersect(Active(views[1])));
        Assert.Equal(new[] { shown }, Cars.Intersect(Active(views[2])));
        AssertLevelCar(views[3], car);
    }

    [Fact]
    public void MuteHoldsOverFramesAndScenesUntilSoundIsTurnedOn()
    {
        // Views: [1] mute, [2] after a second, [3] select car, [4] level, [5] main menu, [6] sound
        // on. The level has no sound buttons, so [4] checks only the pause and the music.
        var views = Play("click audiolistenerMUTe", "wait 1", "load select car", "load Level1.1", "load main menu", "click audiolistenerON");
        foreach (var i in new[] { 1, 2, 3, 5 })
            AssertSound(views[i], true, "audio1=off");
        Assert.Equal("True", Line(views[4], "audio paused"));
        Assert.Equal("False", Line(views[4], "music playing"));
        AssertSound(views[0], false, "");
        AssertSound(views[6], false, "audio1=on");
    }

    static void AssertSound(string view, bool muted, string saved)
    {
        Assert.Equal(muted.ToString(), Line(view, "audio paused"));
        Assert.Equal(muted, Active(view).Contains("soundOFf"));
        Assert.Equal(!muted, Active(view).Contains("soundON"));
        Assert.Equal(saved, Line(view, "prefs").Split(", ").FirstOrDefault(pref => pref.StartsWith("audio1")) ?? "");
    }

    [Fact]
    public void EscapeOpensTheQuitDialogThatNoAndMainClose()
    {
        // Views [1] and [3] follow escape: the quit panel shows, the two other dialog objects hide
        // and time stops. "No" in [2] and "main" in [4] restore time.
        var views = Play("key escape", "click No", "key escape", "click main");
        var dialog = new[] { "quitpanel", "hidebutton", "hidearrow" };
        foreach (var i in new[] { 1, 3 })
        {
            Assert.Equal(new[] { "quitpanel" }, dialog.Intersect(Active(views[i])));
            Assert.Equal("0", Line(views[i], "timeScale"));
        }
        Assert.Equal(new[] { "hidebutton", "hidearrow" }, dialog.Intersect(Active(views[2])));
        Assert.Equal("1", Line(views[2], "timeScale"));
        Assert.Equal("1", Line(views[4], "timeScale"));
    }

    [Theory]
    [InlineData("select_car", "select car", false)]
    [InlineData("world11", "World1", true)]
    [InlineData("Help", "help menu", false)]
    [InlineData("main", "main menu", false)]
    [InlineData("Exit", "main menu", false)]
    public void SceneButtonsLoadTheirScene(string button, string scene, bool hidden)
    {
        // The flag starts true; only world11 leaves it so. Exit quits instead of loading, so its
        // row still sees the main menu.
        collision.hide = true;
        Assert.Equal(scene, Line(Play("click " + button)[1], "scene"));
        Assert.Equal(hidden, collision.hide);
    }

    [Theory]
    [InlineData("main menu", "yes")]
    [InlineData("main menu", "Exit")]
    [InlineData("Level1.2", "ConfirmQuit")]
    public void QuitButtonsEndTheRun(string scene, string button)
    {
        // The quit check stops the run before "load Level1.1" is read, which leaves four views
        // plus the quit line.
        var views = Play("load " + scene, "key escape", "click " + button, "load Level1.1");
        Assert.Equal(5, views.Length);
        Assert.Equal("The game quits.", views[4].Trim());
    }
}

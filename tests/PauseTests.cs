using FairyGUI;
using Host;
using Xunit;

/// <summary>
/// The back key and losing focus pause a run and ask; the back key on Home asks whether to
/// quit, and on the result, which has no screen to go back to, opens the exit popup.
/// </summary>
public class PauseTests
{
    /// <summary>
    /// A user past the tutorial, started and waiting on Home.
    /// </summary>
    private static Session StartAtHome()
    {
        string dir = Play.NewDataDir("pause");
        Play.PastTutorial(dir).SoleSaveUser();
        return Play.StartAtHome(dir);
    }

    /// <summary>
    /// Whether the runner goes on during two seconds.
    /// </summary>
    private static bool RunsOn(Session session)
    {
        float distance = TerrainManagerV3.CurRunDistance;
        session.Wait(2);
        return TerrainManagerV3.CurRunDistance > distance;
    }

    [Fact]
    public void TheBackKeyPausesARunAndAsksOnScreensWithNoWayBack()
    {
        Session session = StartAtHome();
        session.Key("back");
        Assert.Contains("dialog: 现在要离开我吗？", session.Screen());
        BXSDK.AnswerDialog(0);

        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(3);
        session.Key("back");
        Assert.NotNull(UIDriver.Find("GamePauseUI"));
        Assert.False(RunsOn(session));
        session.Tap("GamePauseUI/tanchaung/Btn_back");
        Assert.Null(UIDriver.Find("GamePauseUI"));
        Assert.True(RunsOn(session));

        session.Key("back");
        session.Tap("GamePauseUI/tanchaung/Btn_exit");
        session.Wait(2);
        Assert.Null(UIDriver.Find("GameUI"));
        Assert.NotNull(UIDriver.Find("ResultUI"));
        session.Key("back");
        Assert.NotNull(UIDriver.Find("GameExitUI"));
        session.Tap("GameExitUI/tanchaung/Btn_back");
        Assert.Null(UIDriver.Find("GameExitUI"));
        Assert.NotNull(UIDriver.Find("ResultUI"));
        session.Key("back");
        Assert.NotNull(UIDriver.Find("GameExitUI"));
    }

    [Fact]
    public void LosingFocusInARunShowsTheRefocusPopup()
    {
        Session session = StartAtHome();
        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(3);
        session.Focus(false);
        Assert.NotNull(UIDriver.Find("GameRefocusUI"));
        session.Focus(true);
        Assert.False(RunsOn(session));
        session.Tap("GameRefocusUI/dialog/Btn_C");
        Assert.Null(UIDriver.Find("GameRefocusUI"));
        Assert.True(RunsOn(session));
    }
}

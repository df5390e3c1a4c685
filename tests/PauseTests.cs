using System;
using System.Collections;
using System.IO;
using FairyGUI;
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 14: the back key and losing focus pause a run and ask; the back key on Home asks whether to
/// quit, and on the result, which has no screen to go back to, opens the exit popup.
/// </summary>
public class PauseTests
{
    /// <summary>
    /// A user past the tutorial, started and waiting on Home.
    /// </summary>
    private static Session StartAtHome()
    {
        string dir = Path.Combine(Path.GetTempPath(), "pause-" + Guid.NewGuid().ToString("N"));
        EngineHost.Reset(dir);
        IEnumerator load = PropertyManager.GetInstance().LoadProtoData();
        while (load.MoveNext())
        {
        }
        UserDataManager.GetInstance().GetTeach().teachType = (int)TeachId.Finish;
        UserDataManager.GetInstance().SoleSaveUser();
        Constant.isGameRelease = false;
        Session session = new Session();
        session.Start(dir);
        session.Wait(4);
        if (UIDriver.Find("AhuGift") != null)
        {
            session.Tap("AhuGift/content/Btn_iosGuanbi_2");
        }
        return session;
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

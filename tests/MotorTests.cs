using System;
using System.Collections.Generic;
using FairyGUI;
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// The motorbike (2201, bought as PAY_ID_12). Home's motorbike button is switched off by
/// the Home screen (set hidden after its rule), so a player reaches a motorbike through the run's
/// Button_Watch: an ad puts the runner on it for that run. The motorbike window (Gamemoto) is
/// opened here the way Home's button handler opens it.
/// </summary>
public class MotorTests : IDisposable
{
    private const int Motor = 2201;

    /// <summary>
    /// The program's statics outlive a session here: the next test's program has not ended a run.
    /// </summary>
    public void Dispose()
    {
        Constant.isGameRelease = false;
    }

    /// <summary>
    /// A user past the tutorial who owns every character (so no character trial follows a run),
    /// started and waiting on Home.
    /// </summary>
    private static Session StartAtHome()
    {
        string dir = Play.NewDataDir("motor");
        UserDataManager user = Play.PastTutorial(dir);
        foreach (int id in PropertyManager.GetInstance().GetPrototypeDic<PlayerInfoPO>().Keys)
        {
            user.GetPlayer(id).isLock = false;
        }
        user.SoleSaveUser();

        Session session = Play.Start(dir);
        Assert.NotNull(UIDriver.Find("HomeUI/Btn_kaishi"));
        return session;
    }

    private static SUser SavedUser()
    {
        EngineHost.Reset(Application.persistentDataPath);
        return UserDataManager.GetInstance().GetUser();
    }

    /// <summary>
    /// From Home into a run, past the time the run's motorbike offer waits.
    /// </summary>
    private static void Run(Session session)
    {
        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(5);
        Assert.True(GameManager.IsRun());
    }

    private static FUIWindow_GamemotoVO OpenMotorbikes()
    {
        FUIWindow_GamemotoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.Gamemoto) as FUIWindow_GamemotoVO;
        window.SetupVisible(-1);
        EngineHost.Run(Session.SettleSeconds);
        return window;
    }

    /// <summary>
    /// In a run the watch button offers the motorbike; its ad puts the runner on it and hides the
    /// offer. The next run starts on foot, the motorbike no longer selected, and offers it again.
    /// </summary>
    [Fact]
    public void AMotorbikeTriedByTheRunsAdIsRiddenInThatRunOnly()
    {
        Session session = StartAtHome();
        Run(session);
        Assert.False(Play.Runner().isMotor);
        Assert.True(UIDriver.Find("GameUI/Button_Watch").visible);

        session.Tap("GameUI/Button_Watch");
        session.Wait(1);
        Assert.True(Play.Runner().isMotor);
        Assert.False(UIDriver.Find("GameUI/Button_Watch").visible);
        Assert.True(GameManager.IsRun());
        Assert.Equal(Motor, UserDataManager.GetInstance().GetUser().selectMotorId);

        Play.ExitRunToHome(session);
        Run(session);
        Assert.False(Play.Runner().isMotor);
        Assert.True(UIDriver.Find("GameUI/Button_Watch").visible);
        Assert.Equal(0, SavedUser().selectMotorId);
        Assert.True(UserDataManager.GetInstance().GetMotor(Motor).isLock);
    }

    /// <summary>
    /// The window's try (an ad) marks the trial for the next run, which gets the motorbike; riding
    /// it uses the trial up (the motorbike waits a day), and the run after has none.
    /// </summary>
    [Fact]
    public void AWindowTrialGoesToTheNextRunOnly()
    {
        Session session = StartAtHome();
        OpenMotorbikes();
        session.Tap("Gamemoto/tanchaung/giftList/0/Btn_iosMianfei_1");
        session.Wait(1);
        Assert.Null(UIDriver.Find("Gamemoto"));
        Assert.Equal(0, UserDataManager.GetInstance().GetUser().isMotorShiwan);

        Run(session);
        SUser user = UserDataManager.GetInstance().GetUser();
        // The motorbike pickup at the start of the track mounts the tried motorbike.
        Assert.True(Play.Runner().isMotor);
        Assert.Equal(0, user.isMotorShiwan);
        Assert.InRange(UserDataManager.GetInstance().GetMotor(Motor).cooldownStamp - BXDateUtil.CurrentMs(), 86390000L, 86400000L);

        Play.ExitRunToHome(session);
        Run(session);
        Assert.Equal(0, UserDataManager.GetInstance().GetUser().selectMotorId);
        Assert.False(Play.Runner().isMotor);
    }

    /// <summary>
    /// Buying goes to billing: unpaid, the window stays with the motorbike still locked; paid (the
    /// test's own answer), the motorbike is owned, saved and stays selected run after run. Close
    /// shuts the window.
    /// </summary>
    [Fact]
    public void ABoughtMotorbikeIsOwnedOnlyWhenPaid()
    {
        Session session = StartAtHome();
        OpenMotorbikes();
        session.Tap("Gamemoto/tanchaung/giftList/0/buyButton");
        session.Wait(1);
        Assert.Equal("支付失败", ((GTextField)UIDriver.Find("GlobalTextPopupMessage/shezhi/Text")).text);
        session.Tap("GlobalTextPopupMessage/shezhi/Btn_queding");
        Assert.NotNull(UIDriver.Find("Gamemoto"));
        Assert.True(UserDataManager.GetInstance().GetMotor(Motor).isLock);
        session.Tap("Gamemoto/tanchaung/giftList/0/Btn_guanbi");
        Assert.Null(UIDriver.Find("Gamemoto"));

        BXSDK.SetTestBilling(1, new List<string>());
        OpenMotorbikes();
        session.Tap("Gamemoto/tanchaung/giftList/0/buyButton");
        session.Wait(1);
        Assert.Null(UIDriver.Find("Gamemoto"));
        Assert.NotNull(UIDriver.Find("NewitemsUI"));
        session.Wait(2);
        session.Tap("NewitemsUI/AnyClick");
        Assert.Null(UIDriver.Find("NewitemsUI"));
        Assert.Empty(PlayerGiftManager.GetInstance().GetMotors());

        Run(session);
        Play.ExitRunToHome(session);
        Run(session);
        Assert.True(Play.Runner().isMotor);
        Assert.Equal(Motor, SavedUser().selectMotorId);
        Assert.False(UserDataManager.GetInstance().GetMotor(Motor).isLock);
    }
}

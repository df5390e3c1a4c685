using System;
using FairyGUI;
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// The tutorial, driven from the start through the host. The runner meets the teaching
/// points in its way; the test reaches each at a set moment by the call its trigger makes.
/// </summary>
public class TutorialTests
{
    private static int Step()
    {
        return UserDataManager.GetInstance().GetTeach().teachType;
    }

    private static bool Shown(string path)
    {
        GObject obj = UIDriver.Find(path);
        return obj != null && obj.visible;
    }

    /// <summary>
    /// What the runner's trigger does when it enters the first teaching point of that kind on the
    /// track.
    /// </summary>
    private static void Reach(GameTeachType type)
    {
        foreach (TerrainManagerV3.ShowTerrain showTerrain in TerrainManagerV3.GetInstance().ShowTerrains)
        {
            foreach (TerrainObject obj in showTerrain.terrain.ChildDic.Values)
            {
                if (obj.InfPo.objectType == (int)BIObjectTypeV2.Teach && obj.InfPo.typeParam == (int)type && obj.IsShowBoxCollider)
                {
                    Play.Touch(obj);
                    return;
                }
            }
        }
        throw new InvalidOperationException("no teaching point " + type + " on the track");
    }

    private static void ExitRun(Session session)
    {
        session.Tap("GameUI/Btn_zanting");
        session.Tap("GamePauseUI/tanchaung/Btn_exit");
        session.Wait(2);
        Assert.NotNull(UIDriver.Find("ResultUI"));
    }

    /// <summary>
    /// A new user's first run has no pause button; each teaching point stops the run and shows the
    /// hint of its swipe, another swipe changes nothing, the asked one runs on. After the last
    /// point the run can be left, and the result saves the running step as done: started again,
    /// the run teaches nothing.
    /// </summary>
    [Fact]
    public void ANewUsersFirstRunStopsForEachSwipeAndTheFinishedStepIsSaved()
    {
        string dir = Play.NewDataDir("teach");
        Session session = Play.Start(dir);
        Assert.Equal((int)TeachId.InRunning, Step());
        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(1);
        Assert.False(Shown("GameUI/Btn_zanting"));
        foreach ((GameTeachType point, string swipe, string hint) in new[] { (GameTeachType.Up, "up", "Com_shang"), (GameTeachType.Down, "down", "Com_xia"), (GameTeachType.Left, "left", "Com_zuo"), (GameTeachType.Right, "right", "Com_you") })
        {
            Reach(point);
            float distance = TerrainManagerV3.CurRunDistance;
            session.Wait(1);
            Assert.Equal(distance, TerrainManagerV3.CurRunDistance);
            Assert.True(Shown("GameUI/" + hint));
            session.Swipe(point == GameTeachType.Up ? "down" : "up");
            Assert.Equal(distance, TerrainManagerV3.CurRunDistance);
            Assert.Equal(1, session.Swipe(swipe));
            Assert.False(Shown("GameUI/" + hint));
            Assert.True(TerrainManagerV3.CurRunDistance > distance);
            session.Wait(1);
        }
        Assert.Equal(0f, PlayerManager.GetInstance().GetPlayerCtrl().NumberLaneNew);
        Reach(GameTeachType.Finish);
        session.Wait(1);
        Assert.Equal((int)TeachId.InRunning, Step());
        ExitRun(session);
        Assert.Equal((int)TeachId.InHomeUpgrade, Step());

        session = Play.Start(dir);
        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(1);
        Assert.True(Shown("GameUI/Btn_zanting"));
        Reach(GameTeachType.Up);
        session.Wait(1);
        Assert.False(Shown("GameUI/Com_shang"));
        Assert.True(GameManager.IsRun());
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// The back key at a teaching point, like the hidden pause button, leaves the run held there.
    /// </summary>
    [Fact]
    public void TheBackKeyDoesNotPauseATeachingRun()
    {
        Session session = Play.Start(Play.NewDataDir("teach"));
        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(1);
        Reach(GameTeachType.Up);
        session.Wait(1);
        float distance = TerrainManagerV3.CurRunDistance;
        session.Key("back");
        Assert.Null(UIDriver.Find("GamePauseUI"));
        session.Wait(1);
        Assert.Equal(distance, TerrainManagerV3.CurRunDistance);
        Assert.True(Shown("GameUI/Com_shang"));
    }

    /// <summary>
    /// After the teaching run, the screens lead on once each, every step saved: the building
    /// upgrade's teaching button, a second run whose result gives a colour egg, then on the egg
    /// machine activating, the free open and the machine's free egg; Home then ends the tutorial.
    /// </summary>
    [Fact]
    public void TheStepsOnTheOtherScreensShowOnceAndAreSaved()
    {
        string dir = Play.NewDataDir("teach");
        Play.Load(dir);
        UserDataManager.GetInstance().GetTeach().teachType = (int)TeachId.InHomeUpgrade;
        UserDataManager.GetInstance().SoleSaveTeach();
        Session session = Play.Start(dir);

        session.Tap("HomeUI/Btn_qianghua");
        session.Wait(1);
        session.Tap("HomeUpgrade/Btn_teach_sc_xiaohao");
        Assert.Equal((int)TeachId.UpgradeSc_Finish, Step());
        Assert.Equal(2, UserDataManager.GetInstance().GetHomeEntryLevel(UserDataManager.GetInstance().GetHome(1), 1));
        session.Wait(9);
        session.Tap("HomeUpgrade/ding/Btn_guanbi");
        session.Wait(3);

        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(3);
        ExitRun(session);
        Assert.Equal((int)TeachId.InTreasureBox, Step());
        Assert.Equal(new[] { (int)Currency.Egg_color }, UserDataManager.GetInstance().GetUser().addEggSort);
        session.Wait(3);
        session.Tap("ResultUI/Btn_guanbi");
        session.Wait(4);

        session.Tap("HomeUI/Btn_baoxianxiang");
        session.Wait(3);
        session.Tap("EggUI/com_down_panel/Btn_jihuo");
        Assert.Equal((int)TeachId.TreasureBoxOpenFinish, Step());
        session.Wait(2);
        session.Tap("EggUI/com_down_panel/Btn_mianfei");
        Assert.Equal((int)TeachId.TreasureBuyOpen, Step());
        session.Wait(4);
        for (int i = 0; i < 6 && UIDriver.Find("EggUI_Open") != null; i++)
        {
            session.Tap("EggUI_Open/Btn_continue");
            session.Wait(2);
        }
        session.Tap("EggUI/Btn_lijidakai1");
        Assert.Equal((int)TeachId.TreasureClickFreeFinish, Step());
        session.Wait(4);
        session.Tap("EggUI/Com_top/Btn_guanbi");
        session.Wait(3);
        Assert.True(Shown("HomeUI/zhu"));

        EngineHost.Reset(dir);
        Assert.Equal((int)TeachId.Finish, Step());
    }
}

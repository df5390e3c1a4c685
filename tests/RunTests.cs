using System;
using FairyGUI;
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// A run, driven from the start through the host: Home into a level, swipes, pause, the revive
/// offer and the result. The runner meets the coins and roadblocks in its way; a pickup or a hit
/// wanted at a set moment is made by the call the contact makes (the runner's trigger, or
/// ColBarrier for a head-on hit).
/// </summary>
public class RunTests
{
    /// <summary>
    /// A user past the tutorial with the given revive currency, started and waiting on Home.
    /// </summary>
    private static Session StartAtHome(long firecrackers)
    {
        string dir = Play.NewDataDir("run");
        UserDataManager user = Play.PastTutorial(dir);
        Play.SetCurrency(Currency.Firecracker, firecrackers);
        user.SoleSaveUser();

        Session session = Play.Start(dir);
        Assert.NotNull(UIDriver.Find("HomeUI/Btn_kaishi"));
        // The first Home of a session offers a gift; it is closed before the run.
        Play.CloseGift(session);
        return session;
    }

    /// <summary>
    /// The first object of the given kind on the laid track that can still be touched.
    /// </summary>
    private static TerrainObject FindOnTrack(BIObjectTypeV2 type)
    {
        foreach (TerrainManagerV3.ShowTerrain showTerrain in TerrainManagerV3.GetInstance().ShowTerrains)
        {
            foreach (TerrainObject obj in showTerrain.terrain.ChildDic.Values)
            {
                if (obj.InfPo.objectType == (int)type && obj.IsShowBoxCollider)
                {
                    return obj;
                }
            }
        }
        throw new InvalidOperationException("no " + type + " on the track");
    }


    /// <summary>
    /// Home's start button runs a level: swipes move, jump and slide the runner, the score counts
    /// up, picked coins count; pause stops time, back resumes, exit ends the run at the result,
    /// which adds the run's coins to the saved user and goes back Home.
    /// </summary>
    [Fact]
    public void ARunFromHomePausesAndEndsAtTheResultWithItsCoinsSaved()
    {
        Session session = StartAtHome(5);
        long gold = UserDataManager.GetInstance().GetCurrency(Currency.Gold);

        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(3);
        Assert.True(GameManager.IsRun());
        Assert.Same(PlayerEntityRun.Instance, Play.Runner().mStateMachine.CurrentState);
        PlayerInfoPO hero = PropertyManager.GetInstance().GetPrototypeValue<PlayerInfoPO>(Constant.runRolePlayerId);

        Assert.Equal(1, session.Swipe("right"));
        Assert.Equal(1f, Play.Runner().NumberLaneNew);
        Assert.InRange(Play.Runner().transform.position.x, 3.5f, 4.5f);
        session.Swipe("left");
        session.Swipe("left");
        Assert.Equal(-1f, Play.Runner().NumberLaneNew);
        session.Swipe("up");
        Assert.True(Play.Runner().transform.position.y > 1f);
        session.Wait(1);
        session.Swipe("down");
        Assert.Same(PlayerEntityShovel.Instance, Play.Runner().mStateMachine.CurrentState);

        long score = long.Parse(Play.Text("GameUI/BJ_defen/Text_defen"));
        session.Wait(2);
        Assert.True(long.Parse(Play.Text("GameUI/BJ_defen/Text_defen")) > score);
        // The score counts the multiplier times the way run, to the point.
        float runScore = UserDataManager.GetInstance().GetUser().scoreMultiple * GameManager.GetScoreMultiple() * TerrainManagerV3.CurRunDistance;
        Assert.InRange(GameManager.GetInstance().CurGameScore, runScore - 2, runScore);
        // The run distance is the way the runner went from z = -1, where the run starts.
        Assert.InRange(TerrainManagerV3.CurRunDistance - Play.Runner().transform.position.z, 0.5f, 1.5f);
        // The coins the runner ran through have counted; the two picked up count on top.
        long coins = GameManager.GetInstance().GetGameCurrency(Currency.Gold) + 2;
        Play.Touch(FindOnTrack(BIObjectTypeV2.Currency));
        Play.Touch(FindOnTrack(BIObjectTypeV2.Currency));
        session.Wait(0.5f);
        Assert.Equal(coins, GameManager.GetInstance().GetGameCurrency(Currency.Gold));
        Assert.Equal(coins.ToString(), Play.Text("GameUI/BJ_daojushuliang/Text_shuliang"));

        session.Tap("GameUI/Btn_zanting");
        Assert.NotNull(UIDriver.Find("GamePauseUI"));
        float distance = TerrainManagerV3.CurRunDistance;
        session.Wait(2);
        Assert.Equal(distance, TerrainManagerV3.CurRunDistance);
        session.Tap("GamePauseUI/tanchaung/Btn_back");
        session.Wait(2);
        Assert.True(TerrainManagerV3.CurRunDistance > distance);

        session.Tap("GameUI/Btn_zanting");
        session.Tap("GamePauseUI/tanchaung/Btn_exit");
        session.Wait(2);
        Assert.Null(UIDriver.Find("GameUI"));
        Assert.NotNull(UIDriver.Find("ResultUI"));
        long earned = GameManager.GetInstance().GetGameCurrency(Currency.Gold) * (hero.specialEffect == 1 ? 2 : 1);
        Assert.Equal(gold + earned, UserDataManager.GetInstance().GetCurrency(Currency.Gold));

        session.Tap("ResultUI/Btn_guanbi");
        session.Wait(3);
        Assert.NotNull(UIDriver.Find("HomeUI/Btn_kaishi"));
        EngineHost.Reset(Application.persistentDataPath);
        Assert.Equal(gold + earned, UserDataManager.GetInstance().GetCurrency(Currency.Gold));
    }

    /// <summary>
    /// The result's building and egg machine buttons, hidden until its opening has played, lead
    /// to HomeUpgrade and to the egg machine.
    /// </summary>
    [Fact]
    public void TheResultLeadsToTheBuildingsAndTheEggMachine()
    {
        foreach ((string button, string screen) in new[] { ("Btn_qianghua", "HomeUpgrade"), ("Btn_baoxianxiang", "EggUI") })
        {
            Session session = StartAtHome(5);
            session.Tap("HomeUI/Btn_kaishi");
            session.Wait(3);
            session.Tap("GameUI/Btn_zanting");
            session.Tap("GamePauseUI/tanchaung/Btn_exit");
            session.Wait(2);
            session.Tap("ResultUI/" + button);
            session.Wait(3);
            Assert.Null(UIDriver.Find("ResultUI"));
            Assert.NotNull(UIDriver.Find(screen));
        }
    }

    /// <summary>
    /// Left alone, the runner collects the coins in its lane and runs into the first roadblock
    /// there, which ends the run into the revive offer.
    /// </summary>
    [Fact]
    public void TheRunnerCollectsTheCoinsInItsWayAndARoadblockEndsTheRun()
    {
        Session session = StartAtHome(5);
        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(3);
        long coins = GameManager.GetInstance().GetGameCurrency(Currency.Gold);
        Assert.True(coins > 0);
        Assert.Equal(coins.ToString(), Play.Text("GameUI/BJ_daojushuliang/Text_shuliang"));
        for (int i = 0; i < 60 && GameManager.IsRun(); i++)
        {
            session.Wait(0.5f);
        }
        Assert.True(GameManager.IsGameOver());
        session.Wait(4);
        Assert.NotNull(UIDriver.Find("HelpMeUI"));
    }

    /// <summary>
    /// The same run in the free lane, once with double gold from its button: two coins picked up
    /// in its 8 s count twice, the lane's coins after it once.
    /// </summary>
    [Fact]
    public void DoubleGoldCountsTheCoinsPickedUpWhileItRunsTwice()
    {
        long[,] gained = new long[2, 2];
        for (int run = 0; run < 2; run++)
        {
            Session session = StartAtHome(5);
            session.Tap("HomeUI/Btn_kaishi");
            session.Wait(3);
            // Both runs let the same half second pass, the tap's.
            if (run == 1)
            {
                session.Tap("GameUI/Btn_prop_Double");
            }
            else
            {
                session.Wait(0.5f);
            }
            Assert.Equal(run == 1, GameManager.IsDoubleGold());
            session.Swipe("left");
            long coins = GameManager.GetInstance().GetGameCurrency(Currency.Gold);
            Play.Touch(FindOnTrack(BIObjectTypeV2.Currency));
            Play.Touch(FindOnTrack(BIObjectTypeV2.Currency));
            session.Wait(3);
            gained[run, 0] = GameManager.GetInstance().GetGameCurrency(Currency.Gold) - coins;
            session.Wait(5);
            Assert.False(GameManager.IsDoubleGold());
            coins = GameManager.GetInstance().GetGameCurrency(Currency.Gold);
            session.Wait(3);
            gained[run, 1] = GameManager.GetInstance().GetGameCurrency(Currency.Gold) - coins;
        }
        Assert.Equal(new long[,] { { 2, 7 }, { 4, 7 } }, gained);
    }

    private static void HitHeadOn(Session session)
    {
        Play.Runner().ColBarrier(TypeCollider.front, FindOnTrack(BIObjectTypeV2.Roadblock));
        Assert.True(GameManager.IsGameOver());
        session.Wait(4);
        Assert.NotNull(UIDriver.Find("HelpMeUI"));
    }

    /// <summary>
    /// With a rewarded ad ready the revive offer shows the free button; the ad plays to the end
    /// and the runner runs on.
    /// </summary>
    [Fact]
    public void AnAdRevivesTheRunner()
    {
        Session session = StartAtHome(5);
        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(3);
        HitHeadOn(session);

        session.Tap("HelpMeUI/com/Btn_mianfei");
        session.Wait(1);
        Assert.Null(UIDriver.Find("HelpMeUI"));
        Assert.True(GameManager.IsRun());
        Assert.Equal(1, GameManager.GetInstance().ReviveGameCount);
        Assert.Same(PlayerEntityRun.Instance, Play.Runner().mStateMachine.CurrentState);
        Assert.Equal(5, UserDataManager.GetInstance().GetCurrency(Currency.Firecracker));
        // Only the runner counts the way run, also once the offer's model is gone.
        float gap = TerrainManagerV3.CurRunDistance - Play.Runner().transform.position.z;
        session.Wait(2);
        Assert.InRange(TerrainManagerV3.CurRunDistance - Play.Runner().transform.position.z - gap, -0.1f, 0.1f);
    }

    /// <summary>
    /// Without a rewarded ad the offer asks for the revive price; too little currency opens the
    /// shop and holds the countdown, which runs out once the shop is closed and leads on to the
    /// offer of a hero to try; turned down, the result.
    /// </summary>
    [Fact]
    public void TooLittleCurrencyHoldsTheOfferUntilItRunsOutToTheResult()
    {
        Session session = StartAtHome(0);
        TeldanexAdManagr.customNotAd = true;
        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(3);
        HitHeadOn(session);

        session.Tap("HelpMeUI/com/Btn_fuhuo");
        Assert.NotNull(UIDriver.Find("juesekubao"));
        session.Wait(6);
        Assert.NotNull(UIDriver.Find("HelpMeUI"));
        Assert.True(GameManager.IsGameOver());
        Assert.Equal(0, UserDataManager.GetInstance().GetCurrency(Currency.Firecracker));

        session.Tap("juesekubao/Com_haohualibao/Btn_guanbi");
        session.Wait(6);
        Assert.Null(UIDriver.Find("HelpMeUI"));
        session.Tap("Mianfeituijian/mianfeituijian/Btn_guanbi");
        session.Wait(2);
        Assert.Null(UIDriver.Find("Mianfeituijian"));
        Assert.NotNull(UIDriver.Find("ResultUI"));
    }

    /// <summary>
    /// A run given up without a revive offers a locked hero to try; the ad plays, the hero's trial
    /// starts, the result shows and Home then has the hero selected.
    /// </summary>
    [Fact]
    public void ARunEndedWithoutAReviveOffersAHeroToTry()
    {
        Session session = StartAtHome(5);
        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(3);
        HitHeadOn(session);

        session.Tap("HelpMeUI/com/Btn_close");
        session.Tap("Mianfeituijian/mianfeituijian/Btn_dakai");
        session.Wait(2);
        Assert.Null(UIDriver.Find("Mianfeituijian"));
        Assert.NotNull(UIDriver.Find("ResultUI"));
        int hero = Constant.Select_TryHeroId;
        Assert.True(UserDataManager.GetInstance().GetPlayer(hero).isLock);
        Assert.True(Global.getPlayerDemoTimeSecondInfo(hero) > 0);

        session.Tap("ResultUI/Btn_guanbi");
        session.Wait(3);
        Assert.Equal(hero, UserDataManager.GetInstance().GetUser().selectHeroId);
    }
}

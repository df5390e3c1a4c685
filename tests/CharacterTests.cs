using System;
using FairyGUI;
using Host;
using Xunit;

/// <summary>
/// The characters: Home's hero (zhu) opens JueSeShengJi; browse, buy, upgrade a prop with its
/// cards, select, and back to Home. Character 2004 is bought with 2000 gold; the props' upgrade
/// cards are currencies 4 to 7, costing 1 to 5 cards a level up to level 5.
/// </summary>
public class CharacterTests
{
    private const string Screen = "JueSeShengJi/";

    /// <summary>
    /// A user past the tutorial with the given gold and double-gold cards, on the characters screen.
    /// </summary>
    private static Session StartAtCharacters(string dir, long gold, long doubleCards)
    {
        UserDataManager user = Play.PastTutorial(dir);
        Play.SetCurrency(Currency.Gold, gold);
        user.AddCurrency(Currency.PropDouble, doubleCards, false);
        user.SoleSaveUser();

        Session session = Play.StartAtHome(dir);
        session.Tap("HomeUI/zhu");
        Assert.Equal("小跑", Play.Text(Screen + "roleName"));
        return session;
    }

    private static SPlayer Player(int id)
    {
        return UserDataManager.GetInstance().GetPlayer(id);
    }

    [Fact]
    public void BuyUpgradeAndSelectCarryIntoTheNextStart()
    {
        string dir = Play.NewDataDir("characters");
        Session session = StartAtCharacters(dir, 5000, 3);
        session.Tap(Screen + "com_changeRole/Btn_you");
        Assert.Equal("第一场景建造满级解锁阿海", Play.Text(Screen + "roleName"));
        session.Tap(Screen + "com_changeRole/Btn_you");
        Assert.Equal("小金", Play.Text(Screen + "roleName"));
        Assert.Equal("2000", Play.Text(Screen + "Btn_BuyPlayer/Btn_HS/Com/title"));

        session.Tap(Screen + "Btn_BuyPlayer");
        Assert.False(Player(2004).isLock);
        Assert.Equal("3000", Play.Text(Screen + "ding/BJ_daojushuru/Text_shuliang"));
        session.Tap(Screen + "List/0/Btn_xiaohao");
        Assert.Equal("你有2", Play.Text(Screen + "List/0/Text_yongyoushuliang"));
        session.Tap(Screen + "Btn_Select");
        Assert.Equal("已出场", Play.Text(Screen + "Btn_HaveSelelct/title"));
        session.Tap(Screen + "ding/Btn_guanbi");
        Assert.NotNull(UIDriver.Find("HomeUI/Btn_kaishi"));
        Assert.Equal(2004, Constant.runRolePlayerId);

        session = Play.StartAtHome(dir);
        UserDataManager user = UserDataManager.GetInstance();
        Assert.Equal(2004, user.GetUser().selectHeroId);
        Assert.False(Player(2004).isLock);
        Assert.Equal(3000, user.GetCurrency(Currency.Gold));
        Assert.Equal(2, user.GetCurrency(Currency.PropDouble));
        // The next run takes the selected character with its upgraded prop.
        session.Tap("HomeUI/Btn_kaishi");
        Assert.Equal(2004, PlayerManager.GetInstance().GetPlayerCtrl().CurPlayerInf.id);
        Assert.Equal(1, PlayerManager.GetInstance().GetBufferPropLevel(BufferType.Prop_Double));
    }

    [Fact]
    public void AnUpgradePaysItsCardsSavesItsLevelAndStopsAtTheMax()
    {
        string dir = Play.NewDataDir("characters");
        Session session = StartAtCharacters(dir, 500, 15);
        // Browsing away and back takes off the free-by-ad offer that one random prop may show.
        session.Tap(Screen + "com_changeRole/Btn_you");
        session.Tap(Screen + "com_changeRole/Btn_zuo");
        // No helmet cards: the popup opens and nothing is paid.
        session.Tap(Screen + "List/1/Btn_xiaohao");
        Assert.NotNull(UIDriver.Find("Jianzhushengji"));
        Assert.Equal(0, Player(2001).helmetLv);
        session.Tap("Jianzhushengji/Btn_guanbi");

        for (int level = 1; level <= 5; level++)
        {
            Assert.Equal(level.ToString(), Play.Text(Screen + "List/0/Btn_xiaohao/Btn_HS/Com/title"));
            session.Tap(Screen + "List/0/Btn_xiaohao");
        }
        Assert.NotNull(UIDriver.Find(Screen + "List/0/duihao"));
        Assert.Throws<InvalidOperationException>(() => UIDriver.Tap(Screen + "List/0/Btn_xiaohao"));

        Play.StartAtHome(dir);
        Assert.Equal(5, Player(2001).doubleGoldLv);
        Assert.Equal(0, UserDataManager.GetInstance().GetCurrency(Currency.PropDouble));
    }

    [Fact]
    public void ABuyWithoutEnoughGoldOrUnpaidLeavesTheCharacterLocked()
    {
        Session session = StartAtCharacters(Play.NewDataDir("characters"), 500, 0);
        session.Tap(Screen + "com_changeRole/Btn_you");
        session.Tap(Screen + "com_changeRole/Btn_you");
        session.Tap(Screen + "Btn_BuyPlayer");
        Assert.Equal("1500", Play.Text("Tishiwenzi/com/Com_qian/title"));
        Assert.True(Player(2004).isLock);
        Assert.Equal(500, UserDataManager.GetInstance().GetCurrency(Currency.Gold));
        session.Tap("Tishiwenzi/com/Btn_guanbi");

        // 2014 is sold for money: the billing answers unpaid.
        session.Tap(Screen + "com_changeRole/Btn_zuo");
        session.Tap(Screen + "com_changeRole/Btn_zuo");
        session.Tap(Screen + "com_changeRole/Btn_zuo");
        Assert.Equal("菲菲", Play.Text(Screen + "roleName"));
        session.Tap(Screen + "Btn_BuyPlayer");
        session.Wait(1);
        Assert.Equal("支付失败", Play.Text("GlobalTextPopupMessage/shezhi/Text"));
        Assert.True(Player(2014).isLock);

        // Paid, the gift's character award unlocks her.
        session.Tap("GlobalTextPopupMessage/shezhi/Btn_queding");
        BXSDK.SetTestBilling(1, new System.Collections.Generic.List<string>());
        session.Tap(Screen + "Btn_BuyPlayer");
        session.Wait(1);
        Assert.False(Player(2014).isLock);
    }

    /// <summary>
    /// A locked hero offers a try: the ad plays, the hero is selected and its trial counts down
    /// (Android's 3 minutes), another hero can't be tried meanwhile, its tries come back a day
    /// later, and the next run takes it.
    /// </summary>
    [Fact]
    public void ATryByAdSelectsTheLockedHeroForItsMinutesAndItRuns()
    {
        Session session = StartAtCharacters(Play.NewDataDir("characters"), 500, 0);
        session.Tap(Screen + "com_changeRole/Btn_zuo");
        session.Tap(Screen + "com_changeRole/Btn_zuo");
        session.Tap(Screen + "com_changeRole/Btn_zuo");
        Assert.Equal("恐龙", Play.Text(Screen + "roleName"));
        session.Tap(Screen + "btnTry");
        Assert.True(UIDriver.Find(Screen + "btnTried").visible);
        Assert.False(UIDriver.Find(Screen + "btnTry").visible);
        Assert.Equal("00:02:59", Play.Text(Screen + "btnTried/cooldown"));
        Assert.Equal(2012, UserDataManager.GetInstance().GetUser().selectHeroId);
        Assert.Equal(0, Player(2012).tryCount);
        session.Tap(Screen + "com_changeRole/Btn_you");
        Assert.Throws<InvalidOperationException>(() => UIDriver.Tap(Screen + "btnTry"));

        // A day later the tries are counted anew.
        Player(2012).tryTime = 0;
        Player(2012).tryStemp = 0;
        session.Tap(Screen + "com_changeRole/Btn_zuo");
        session.Tap(Screen + "btnTry");
        Assert.Equal(8, Player(2012).tryCount);
        Assert.True(UIDriver.Find(Screen + "btnTried").visible);

        session.Tap(Screen + "ding/Btn_guanbi");
        session.Tap("HomeUI/Btn_kaishi");
        Assert.Equal(2012, PlayerManager.GetInstance().GetPlayerCtrl().CurPlayerInf.id);

        // The hero doubles the run's coins, also each copy that the result's gold video adds.
        long gold = UserDataManager.GetInstance().GetCurrency(Currency.Gold);
        session.Wait(3);
        session.Tap("GameUI/Btn_zanting");
        session.Tap("GamePauseUI/tanchaung/Btn_exit");
        session.Wait(2);
        long coins = GameManager.GetInstance().GetGameCurrency(Currency.Gold);
        Assert.True(coins > 0);
        float goldMul = Constant.GoldMul;
        session.Tap("ResultUI/Btn_video");
        session.Wait(3);
        Assert.Equal(gold + (long)(coins * 2f) + (long)(coins * (goldMul - 1) * 2f), UserDataManager.GetInstance().GetCurrency(Currency.Gold));
    }
}

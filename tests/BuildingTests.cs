using FairyGUI;
using Host;
using Xunit;

/// <summary>
/// The home buildings: Home Btn_qianghua opens HomeUpgrade, a building is upgraded with
/// currency or by ad, and the next home unlocks once the current one is done; Home Btn_zuoyou
/// switches homes.
/// </summary>
public class BuildingTests
{
    private const string List = "HomeUpgrade/listCom/List/";

    /// <summary>
    /// A user past the tutorial with this much gold, these building levels of home 1 (home 2 open
    /// when home2Open) and this home selected, started and waiting on Home.
    /// </summary>
    private static Session StartAtHome(string dir, long gold, int[] home1Levels, bool home2Open = false, int homeId = 1)
    {
        UserDataManager user = Play.PastTutorial(dir);
        Play.SetCurrency(Currency.Gold, gold);
        for (int i = 0; i < home1Levels.Length; i++)
        {
            user.SetHomeData(1, i + 1, home1Levels[i]);
        }
        user.GetHome(2).isLock = !home2Open;
        user.GetUser().selectHomeId = homeId;
        user.SoleSaveUser();
        return Play.StartAtHome(dir);
    }

    private static string Gold()
    {
        return Play.Text("HomeUpgrade/ding/BJ_daojushuru/Text_shuliang");
    }

    /// <summary>
    /// The slot of a building that is upgraded next: building typeId at its current level.
    /// </summary>
    private static string Slot(int typeId, int level)
    {
        return List + (typeId - 1) + "/List/" + level + "/";
    }

    /// <summary>
    /// The first building from typeId on whose first level is not the one the free ad offer sits on.
    /// </summary>
    private static int WithoutAdOffer(int typeId)
    {
        while (UIDriver.Find(Slot(typeId, 0) + "Btn_mianfei").visible)
        {
            typeId++;
        }
        return typeId;
    }

    [Fact]
    public void AnUpgradePaysAndSaves()
    {
        string dir = Play.NewDataDir("building");
        Session session = StartAtHome(dir, 1000, new[] { 1 });
        session.Tap("HomeUI/Btn_qianghua");
        Assert.Contains("HomeUpgrade : UI_HomeUpgrade", session.Screen());
        Assert.Equal("1000", Gold());
        int typeId = WithoutAdOffer(2);
        int price = int.Parse(((GTextField)UIDriver.Find(Slot(typeId, 0) + "Com_build/title")).text);

        session.Tap(Slot(typeId, 0) + "Btn_buidl");
        session.Wait(10);
        Assert.Equal((1000 - price).ToString(), Gold());
        Assert.True(UIDriver.Find(Slot(typeId, 0) + "BJ_duihao").visible);
        // Two of the twenty levels of home 1 are built.
        Assert.Equal(10.0, ((GProgressBar)UIDriver.Find("HomeUpgrade/Com_lock/progress")).value, 3);
        session.Tap("HomeUpgrade/ding/Btn_guanbi");
        Assert.Contains("HomeUI : UI_HomeUI", session.Screen());

        Play.Load(dir);
        UserDataManager data = UserDataManager.GetInstance();
        Assert.Equal(1000 - price, data.GetCurrency(Currency.Gold));
        Assert.Equal(1, data.GetHomeEntryLevel(data.GetHome(1), typeId));
        Assert.Equal(2, data.GetUser().scoreMultiple);
    }

    [Fact]
    public void TheNextHomeUnlocksOnlyWhenTheCurrentIsAtItsMax()
    {
        string dir = Play.NewDataDir("building");
        Session session = StartAtHome(dir, 5000, new[] { 5, 5, 4, 4 });
        session.Tap("HomeUI/Btn_qianghua");
        session.Tap(Slot(3, 4) + "Btn_buidl");
        session.Wait(12);
        Assert.True(UserDataManager.GetInstance().GetHome(2).isLock);
        Assert.Contains("HomeUpgrade : UI_HomeUpgrade", session.Screen());

        session.Tap(Slot(4, 4) + "Btn_buidl");
        session.Wait(12);
        Assert.False(UserDataManager.GetInstance().GetHome(2).isLock);
        string screen = session.Screen();
        Assert.DoesNotContain("HomeUpgrade :", screen);
        Assert.Contains("HomeUI : UI_HomeUI", screen);
        Assert.Equal(2, Constant.Select_HomeId);
        // Home's left arrow goes back to the first home, which is open.
        session.Wait(5);
        session.Tap("HomeUI/Btn_zuoyou/Btn_zuo");
        session.Wait(3);
        Assert.Equal(1, Constant.Select_HomeId);
        Assert.DoesNotContain("Jiesuojianzhu :", session.Screen());

        Play.Load(dir);
        Assert.False(UserDataManager.GetInstance().GetHome(2).isLock);
    }

    /// <summary>
    /// Too little gold on home 1: the paid finish-all is offered, and the billing stand-in leaves
    /// it unpaid; paid, it builds every level and the screen closes again.
    /// </summary>
    [Fact]
    public void HomeOneWithTooLittleGoldOffersThePaidFinishAll()
    {
        Session session = StartAtHome(Play.NewDataDir("building"), 10, new[] { 1 }, true);
        session.Tap("HomeUI/Btn_qianghua");
        int typeId = WithoutAdOffer(2);
        session.Tap(Slot(typeId, 0) + "Btn_buidl");
        Assert.Contains("Jianzhushengji : UI_Jianzhushengji", session.Screen());
        session.Tap("Jianzhushengji/Btn_shengji2");
        Assert.Contains("text=\"支付失败\"", session.Screen());
        Assert.Equal("10", Gold());
        Assert.Equal(0, UserDataManager.GetInstance().GetHomeEntryLevel(UserDataManager.GetInstance().GetHome(1), typeId));

        BXSDK.SetTestBilling(1, new System.Collections.Generic.List<string>());
        session.Tap(Slot(typeId, 0) + "Btn_buidl");
        session.Tap("Jianzhushengji/Btn_shengji2");
        session.Wait(40);
        Assert.Equal(100.0, Global.GetHomeProgress(1), 3);
        session.Tap("HomeUpgrade/ding/Btn_guanbi");
        Assert.Contains("HomeUI : UI_HomeUI", session.Screen());
    }

    /// <summary>
    /// Too little gold on a later home: a free build by ad while the day's count lasts, then a
    /// notice.
    /// </summary>
    [Fact]
    public void LaterHomesOfferTheFreeBuildByAdWhileTheDayCountLasts()
    {
        Session session = StartAtHome(Play.NewDataDir("building"), 10, new[] { 5, 5, 5, 5 }, true, 2);
        session.Tap("HomeUI/Btn_qianghua");
        UserDataManager data = UserDataManager.GetInstance();
        data.GetUser().videoBuildCount = 1;
        int typeId = WithoutAdOffer(2);
        session.Tap(Slot(typeId, 0) + "Btn_buidl");
        Assert.Contains("Text : GTextField text=\"剩余1次\"", session.Screen());
        session.Tap("Mianfeijianzao/Kanshipin/Btn_dakai");
        session.Wait(10);
        Assert.Equal("10", Gold());
        Assert.Equal(1, data.GetHomeEntryLevel(data.GetHome(2), typeId));
        Assert.Equal(0, data.GetUser().videoBuildCount);

        session.Tap(Slot(typeId + 1, 0) + "Btn_buidl");
        Assert.Contains("NotUI : UI_NotUI", session.Screen());
        Assert.Equal(0, data.GetHomeEntryLevel(data.GetHome(2), typeId + 1));
    }

    /// <summary>
    /// Home's right arrow onto a locked home offers to go back to the current one and build.
    /// </summary>
    [Fact]
    public void ALockedHomeSendsBackToBuild()
    {
        Session session = StartAtHome(Play.NewDataDir("building"), 1000, new[] { 1 });
        session.Tap("HomeUI/Btn_zuoyou/Btn_you");
        session.Wait(2);
        Assert.Equal(2, Constant.Select_HomeId);
        Assert.Contains("Txt_name : GTextField text=\"海滩\"", session.Screen());
        session.Tap("Jiesuojianzhu/Com_jianzhujiesuo/Btn_bulid");
        session.Wait(3);
        Assert.Equal(1, Constant.Select_HomeId);
        Assert.Contains("HomeUpgrade : UI_HomeUpgrade", session.Screen());
    }
}

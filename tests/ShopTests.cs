using System.Collections.Generic;
using FairyGUI;
using Host;
using Xunit;

/// <summary>
/// Shop and gifts, driven from the start through the host: Home Btn_gouwu opens the shop
/// (PayTheMall) listing the pay rows; a purchase goes to the billing stand-in, which answers unpaid
/// unless the test says otherwise; the gift popups offer their contents for pay, free or by ad.
/// </summary>
public class ShopTests
{
    /// <summary>
    /// A user past the tutorial, started and on Home with the first gift offer (once a process)
    /// closed.
    /// </summary>
    private static Session StartAtHome(string dir)
    {
        Play.PastTutorial(dir).SoleSaveTeach();
        return Play.StartAtHome(dir);
    }

    [Fact]
    public void AShopPurchaseComesBackUnpaidAndGrantsNothing()
    {
        string dir = Play.NewDataDir("shop");
        Session session = Play.Start(dir, 3);
        long[] before = Play.Currencies();

        session.Tap("HomeUI/Btn_gouwu");
        Assert.Equal("钻石x60", Play.Text("GouMai/List/2/Btn_shangpin/Text"));
        UIDriver.Tap("GouMai/List/2/Btn_shangpin/Btn_shangpin");
        Assert.NotNull(UIDriver.Find("WaitUI"));
        session.Wait(0.5f);

        Assert.Null(UIDriver.Find("WaitUI"));
        Assert.Equal("支付失败", Play.Text("GlobalTextPopupMessage/shezhi/Text"));
        Assert.Equal(before[(int)Currency.Diamond].ToString(), Play.Text("GouMai/ding/BJ_xinhuobi/Text_shuliang"));
        session.Tap("GlobalTextPopupMessage/shezhi/Btn_queding");
        session.Tap("GouMai/ding/Btn_guanbi");
        Assert.NotNull(UIDriver.Find("HomeUI/Btn_gouwu"));
        Assert.Null(UIDriver.Find("GameExitUI"));
        Assert.Equal(before, Play.Saved(dir));
    }

    /// <summary>
    /// Only when billing answers paid does the row's award land, once, and the shop say so.
    /// </summary>
    [Fact]
    public void APaidShopPurchaseGrantsItsRowsAward()
    {
        string dir = Play.NewDataDir("shop");
        Session session = Play.Start(dir, 3);
        long diamonds = UserDataManager.GetInstance().GetCurrency(Currency.Diamond);
        BXSDK.SetTestBilling(1, new List<string>());

        session.Tap("HomeUI/Btn_gouwu");
        session.Tap("GouMai/List/2/Btn_shangpin/Btn_shangpin");
        session.Tap("GouMai/List/2/Btn_shangpin/Btn_shangpin");

        Assert.Equal("购买成功", Play.Text("GlobalTextPopupMessage/shezhi/Text"));
        Assert.Equal((diamonds + 60).ToString(), Play.Text("GouMai/ding/BJ_xinhuobi/Text_shuliang"));
        Assert.Equal(diamonds + 60, Play.Saved(dir)[(int)Currency.Diamond]);
    }

    /// <summary>
    /// The day's free chest gift, by ad: its fixed award and the pack's awards are shown and saved,
    /// and the chest is gone, so it cannot be taken twice.
    /// </summary>
    [Fact]
    public void TheFreeGiftGrantsItsRewardsOnce()
    {
        string dir = Play.NewDataDir("shop");
        Session session = StartAtHome(dir);
        long[] before = Play.Currencies();

        session.Tap("HomeUI/libao");
        Assert.Equal(" x 300", Play.Text("mianfeilibaoCom/content/Com_icon1/Text_jiage"));
        session.Tap("mianfeilibaoCom/content/Btn_dakai");
        session.Wait(1);
        Assert.Null(UIDriver.Find("mianfeilibaoCom"));
        Assert.Equal("x 5", Play.Text("RewardTips/com/List_daoju/0/Text_shu"));
        session.Tap("RewardTips/com/Btn_guanbi");
        session.Tap("HomeUI/libao");
        Assert.Null(UIDriver.Find("mianfeilibaoCom"));

        before[(int)Currency.Gold] += 300;
        before[(int)Currency.Diamond] += 5;
        before[(int)Currency.Firecracker] += 2;
        Assert.Equal(before, Play.Saved(dir));
        session.Wait(3);
        session.Tap("HomeUI/libao");
        Assert.Null(UIDriver.Find("mianfeilibaoCom"));
        Assert.Null(UIDriver.Find("juesekubao"));
    }

    /// <summary>
    /// Once the day's try of its character is spent, a character gift's paid choice goes through
    /// the same unpaid purchase: nothing granted, the character stays locked, the offer stays
    /// until closed.
    /// </summary>
    [Fact]
    public void AGiftsPaidChoiceComesBackUnpaid()
    {
        string dir = Play.NewDataDir("shop");
        UserDataManager user = Play.PastTutorial(dir);
        user.GetPlayer(2014).tryStemp = BXDateUtil.CurrentUnixMs() + 3600000;
        user.SoleSavePlayer();
        Session session = StartAtHome(dir);
        long[] before = Play.Currencies();

        session.Tap("HomeUI/Btn_feifei");
        Assert.Equal("立即购买", Play.Text("haohualibao/JueSeLiBao/giftList/0/Btn_dakai/title"));
        session.Tap("haohualibao/JueSeLiBao/giftList/0/Btn_dakai");

        Assert.Equal("支付失败", Play.Text("GlobalTextPopupMessage/shezhi/Text"));
        session.Tap("GlobalTextPopupMessage/shezhi/Btn_queding");
        session.Tap("haohualibao/JueSeLiBao/giftList/0/Btn_guanbi");
        Assert.Null(UIDriver.Find("haohualibao"));
        Assert.Equal(before, Play.Saved(dir));
        Assert.True(UserDataManager.GetInstance().GetPlayer(2014).isLock);
    }
}

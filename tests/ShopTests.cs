using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using FairyGUI;
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 8, shop and gifts, driven from the start through the host: Home Btn_gouwu opens the shop
/// (PayTheMall) listing the pay rows; a purchase goes to the billing stand-in, which answers unpaid
/// unless the test says otherwise; the gift popups offer their contents for pay, free or by ad.
/// </summary>
public class ShopTests
{
    private static string NewDataDir()
    {
        return Path.Combine(Path.GetTempPath(), "shop-" + Guid.NewGuid().ToString("N"));
    }

    /// <summary>
    /// A user past the tutorial, started and on Home with the first gift offer (once a process)
    /// closed.
    /// </summary>
    private static Session StartAtHome(string dir)
    {
        EngineHost.Reset(dir);
        IEnumerator load = PropertyManager.GetInstance().LoadProtoData();
        while (load.MoveNext())
        {
        }
        UserDataManager.GetInstance().GetTeach().teachType = (int)TeachId.Finish;
        UserDataManager.GetInstance().SoleSaveTeach();

        Session session = new Session();
        session.Start(dir);
        session.Wait(4);
        if (UIDriver.Find("AhuGift") != null)
        {
            session.Tap("AhuGift/content/Btn_iosGuanbi_2");
        }
        return session;
    }

    private static long[] Currencies()
    {
        long[] counts = new long[14];
        for (int i = 1; i < counts.Length; i++)
        {
            counts[i] = UserDataManager.GetInstance().GetCurrency((Currency)i);
        }
        return counts;
    }

    /// <summary>
    /// Starts the program again on the same data and answers the saved currencies.
    /// </summary>
    private static long[] Saved(string dir)
    {
        new Session().Start(dir);
        return Currencies();
    }

    private static string Text(string path)
    {
        return ((GTextField)UIDriver.Find(path)).text;
    }

    [Fact]
    public void AShopPurchaseComesBackUnpaidAndGrantsNothing()
    {
        string dir = NewDataDir();
        Session session = new Session();
        session.Start(dir);
        session.Wait(3);
        long[] before = Currencies();

        session.Tap("HomeUI/Btn_gouwu");
        Assert.Equal("钻石x60", Text("GouMai/List/2/Btn_shangpin/Text"));
        UIDriver.Tap("GouMai/List/2/Btn_shangpin/Btn_shangpin");
        Assert.NotNull(UIDriver.Find("WaitUI"));
        session.Wait(0.5f);

        Assert.Null(UIDriver.Find("WaitUI"));
        Assert.Equal("支付失败", Text("GlobalTextPopupMessage/shezhi/Text"));
        Assert.Equal(before[(int)Currency.Diamond].ToString(), Text("GouMai/ding/BJ_xinhuobi/Text_shuliang"));
        session.Tap("GlobalTextPopupMessage/shezhi/Btn_queding");
        session.Tap("GouMai/ding/Btn_guanbi");
        Assert.NotNull(UIDriver.Find("HomeUI/Btn_gouwu"));
        Assert.Null(UIDriver.Find("GameExitUI"));
        Assert.Equal(before, Saved(dir));
    }

    /// <summary>
    /// Only when billing answers paid does the row's award land, once, and the shop say so.
    /// </summary>
    [Fact]
    public void APaidShopPurchaseGrantsItsRowsAward()
    {
        string dir = NewDataDir();
        Session session = new Session();
        session.Start(dir);
        session.Wait(3);
        long diamonds = UserDataManager.GetInstance().GetCurrency(Currency.Diamond);
        BXSDK.SetTestBilling(1, new List<string>());

        session.Tap("HomeUI/Btn_gouwu");
        session.Tap("GouMai/List/2/Btn_shangpin/Btn_shangpin");
        session.Tap("GouMai/List/2/Btn_shangpin/Btn_shangpin");

        Assert.Equal("购买成功", Text("GlobalTextPopupMessage/shezhi/Text"));
        Assert.Equal((diamonds + 60).ToString(), Text("GouMai/ding/BJ_xinhuobi/Text_shuliang"));
        Assert.Equal(diamonds + 60, Saved(dir)[(int)Currency.Diamond]);
    }

    /// <summary>
    /// The day's free chest gift, by ad: its fixed award and the pack's awards are shown and saved,
    /// and the chest is gone, so it cannot be taken twice.
    /// </summary>
    [Fact]
    public void TheFreeGiftGrantsItsRewardsOnce()
    {
        string dir = NewDataDir();
        Session session = StartAtHome(dir);
        long[] before = Currencies();

        session.Tap("HomeUI/libao");
        Assert.Equal(" x 300", Text("mianfeilibaoCom/content/Com_icon1/Text_jiage"));
        session.Tap("mianfeilibaoCom/content/Btn_dakai");
        session.Wait(1);
        Assert.Null(UIDriver.Find("mianfeilibaoCom"));
        Assert.Equal("x 5", Text("RewardTips/com/List_daoju/0/Text_shu"));
        session.Tap("RewardTips/com/Btn_guanbi");
        session.Tap("HomeUI/libao");
        Assert.Null(UIDriver.Find("mianfeilibaoCom"));

        before[(int)Currency.Gold] += 300;
        before[(int)Currency.Diamond] += 5;
        before[(int)Currency.Firecracker] += 2;
        Assert.Equal(before, Saved(dir));
        session.Wait(3);
        session.Tap("HomeUI/libao");
        Assert.Null(UIDriver.Find("mianfeilibaoCom"));
        Assert.Null(UIDriver.Find("juesekubao"));
    }

    /// <summary>
    /// A character gift's paid choice goes through the same unpaid purchase: nothing granted, the
    /// character stays locked, the offer stays until closed.
    /// </summary>
    [Fact]
    public void AGiftsPaidChoiceComesBackUnpaid()
    {
        string dir = NewDataDir();
        Session session = StartAtHome(dir);
        long[] before = Currencies();

        session.Tap("HomeUI/Btn_feifei");
        Assert.Equal("立即购买", Text("haohualibao/JueSeLiBao/giftList/0/Btn_dakai/title"));
        session.Tap("haohualibao/JueSeLiBao/giftList/0/Btn_dakai");

        Assert.Equal("支付失败", Text("GlobalTextPopupMessage/shezhi/Text"));
        session.Tap("GlobalTextPopupMessage/shezhi/Btn_queding");
        session.Tap("haohualibao/JueSeLiBao/giftList/0/Btn_guanbi");
        Assert.Null(UIDriver.Find("haohualibao"));
        Assert.Equal(before, Saved(dir));
        Assert.True(UserDataManager.GetInstance().GetPlayer(2014).isLock);
    }
}

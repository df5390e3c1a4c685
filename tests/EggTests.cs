using System.Collections.Generic;
using FairyGUI;
using Host;
using Xunit;

/// <summary>
/// The egg machine, driven from the start through the host: Home Btn_baoxianxiang opens
/// EggUI; the machine and the queued eggs open for currency, by ad or after their cooldown, and
/// EggUI_Open shows each drawn reward as it is granted and saved.
/// </summary>
public class EggTests
{
    /// <summary>
    /// A user past the tutorial with the given super cards and egg videos left, started and on the
    /// egg screen, from Home or, when the eggs are won, from the result of a run that won them.
    /// With free ads the machine is ready and the free-open ad can play; else the machine was used
    /// and that ad played an hour ago (so the paid buttons show).
    /// </summary>
    private static Session StartAtEggs(string dir, long firecrackers, int videoEggs, bool freeAds, bool winEggs = false)
    {
        UserDataManager user = Play.PastTutorial(dir);
        Play.SetCurrency(Currency.Firecracker, firecrackers);
        user.GetUser().videoEggCount = videoEggs;
        user.GetUser().videoEggStamp = BXDateUtil.CurrentToday();
        user.GetBox().freeboxStamp = freeAds ? 0 : BXDateUtil.CurrentUnixMs() + 3600000;
        user.SoleSaveUser();

        Session session = Play.Start(dir);
        // The ads' cooldowns are renewed at the start of a day, so this one is set once started.
        UserDataManager.GetInstance().GetAD((int)ADManager.ADID.free_open_egg).cdTime = freeAds ? 0 : BXDateUtil.CurrentMs() + 3600000;
        Play.CloseGift(session);
        if (winEggs)
        {
            WinEggsInARun(session);
        }
        else
        {
            session.Tap("HomeUI/Btn_baoxianxiang");
        }
        session.Wait(1);
        return session;
    }

    /// <summary>
    /// A run whose runner moves at once to the right lane, where the track's colour egg and
    /// treasure box lie: each is queued as it is picked up and the run shows it (+1 and its icon);
    /// then pause, exit, and the result's egg machine button.
    /// </summary>
    private static void WinEggsInARun(Session session)
    {
        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(1);
        session.Swipe("right");
        session.Wait(2);
        Assert.Equal(new List<Currency> { Currency.Egg_color, Currency.TreasureBox }, UserDataManager.GetInstance().GetEggList());
        Assert.Equal("+1", Play.Text("GameUI/AddCurrencyPropEvent/com/text_number"));
        Assert.Equal(UIPackage.GetItemURL("global", "icon_caidan"), ((GLoader)UIDriver.Find("GameUI/AddCurrencyPropEvent/com/load_iconl")).icon);
        session.Tap("GameUI/Btn_zanting");
        session.Tap("GamePauseUI/tanchaung/Btn_exit");
        session.Wait(2);
        session.Tap("ResultUI/Btn_baoxianxiang");
        session.Wait(2);
    }

    /// <summary>
    /// The object at the path and every parent of it are visible.
    /// </summary>
    private static bool Shown(string path)
    {
        for (GObject o = UIDriver.Find(path); o != null; o = o.parent)
        {
            if (!o.visible)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Taps through EggUI_Open until it closes; answers the amount shown of each currency.
    /// </summary>
    private static long[] RevealAll(Session session)
    {
        long[] shown = new long[14];
        session.Wait(2);
        for (int i = 0; UIDriver.Find("EggUI_Open") != null; i++)
        {
            Assert.True(i < 5, "the reveal does not end");
            string icon = ((GLoader)UIDriver.Find("EggUI_Open/xiaotanchuang/icon_tubiao")).icon;
            int currency = 1;
            while (UIPackage.GetItemURL("global", PropertyManager.GetInstance().GetPrototypeValue<CurrencyInfoPO>(currency).btnIconName[1]) != icon)
            {
                currency++;
            }
            shown[currency] += long.Parse(((GTextField)UIDriver.Find("EggUI_Open/xiaotanchuang/Text_shuliang")).text);
            session.Tap("EggUI_Open/Btn_continue");
            session.Wait(1);
        }
        return shown;
    }

    /// <summary>
    /// The machine shows its price, takes it, and every reward the open window shows is saved.
    /// </summary>
    [Fact]
    public void AnEggFromTheMachinePaysItsPriceAndSavesTheDrawnReward()
    {
        string dir = Play.NewDataDir("eggs");
        Session session = StartAtEggs(dir, 5, 0, false);
        long[] before = Play.Currencies();
        Assert.Equal("2", ((GTextField)UIDriver.Find("EggUI/Btn_daojishi/Com/title")).text);

        session.Tap("EggUI/Btn_daojishi");
        long[] shown = RevealAll(session);

        Assert.True(shown[(int)Currency.Diamond] > 0);
        before[(int)Currency.Firecracker] -= 2;
        long[] saved = Play.Saved(dir);
        for (int i = 1; i < saved.Length; i++)
        {
            Assert.Equal(before[i] + shown[i], saved[i]);
        }
    }

    /// <summary>
    /// One super card is short of the machine's two: nothing is taken or drawn and the card gift
    /// offer shows; the top bar's buy button leads to the shop.
    /// </summary>
    [Fact]
    public void ShortOfCurrencyTakesNothingAndLeadsToTheShop()
    {
        string dir = Play.NewDataDir("eggs");
        Session session = StartAtEggs(dir, 1, 0, false);

        session.Tap("EggUI/Btn_daojishi");
        session.Wait(2);
        Assert.Null(UIDriver.Find("EggUI_Open"));
        Assert.NotNull(UIDriver.Find("juesekubao"));
        Assert.Equal(1, UserDataManager.GetInstance().GetCurrency(Currency.Firecracker));

        session.Tap("juesekubao/Com_haohualibao/Btn_guanbi");
        session.Tap("EggUI/Com_top/BJ_daojushuru1/Btn_goumai");
        session.Wait(1);
        Assert.NotNull(UIDriver.Find("GouMai"));
        Assert.Equal(1, Play.Saved(dir)[(int)Currency.Firecracker]);
    }

    /// <summary>
    /// The eggs a run won wait on the machine, first in first out: the colour egg opens by the
    /// free-open ad; activating the treasure box starts its 30 minute countdown, and once that has
    /// run out it opens free. Close goes back Home.
    /// </summary>
    [Fact]
    public void QueuedEggsOpenByAdOrAfterTheirCountdown()
    {
        string dir = Play.NewDataDir("eggs");
        Session session = StartAtEggs(dir, 6, 0, true, true);

        session.Tap("EggUI/com_down_panel/Btn_mianfei");
        RevealAll(session);
        Assert.Equal(new List<Currency> { Currency.TreasureBox }, UserDataManager.GetInstance().GetEggList());

        session.Tap("EggUI/com_down_panel/Btn_jihuo");
        session.Wait(1);
        Assert.Contains("倒计时: 00:29:5", Play.Text("EggUI/com_down_panel/Text_normalTime"));
        session.Wait(30 * 60);
        long cards = UserDataManager.GetInstance().GetCurrency(Currency.Firecracker);
        session.Tap("EggUI/com_down_panel/Btn_dakaianniu");
        long[] shown = RevealAll(session);
        Assert.Empty(UserDataManager.GetInstance().GetEggList());
        Assert.Equal(cards + shown[(int)Currency.Firecracker], UserDataManager.GetInstance().GetCurrency(Currency.Firecracker));

        session.Tap("EggUI/Com_top/Btn_guanbi");
        Assert.NotNull(UIDriver.Find("HomeUI/Btn_baoxianxiang"));
        Play.Saved(dir);
        Assert.Empty(UserDataManager.GetInstance().GetEggList());
    }

    /// <summary>
    /// A free-open ad that is not had opens nothing and leaves the other free button working once
    /// the ad is back: after the machine's, the queued egg's opens; after the queued egg's, the
    /// machine's.
    /// </summary>
    [Fact]
    public void AFailedFreeAdLeavesTheOtherFreeButtonWorking()
    {
        string[] first = { "EggUI/Btn_lijidakai1", "EggUI/com_down_panel/Btn_mianfei" };
        for (int i = 0; i < 2; i++)
        {
            Session session = StartAtEggs(Play.NewDataDir("eggs"), 6, 0, true, true);
            SAD ad = UserDataManager.GetInstance().GetAD((int)ADManager.ADID.free_open_egg);
            ad.cdTime = BXDateUtil.CurrentMs() + 3600000;
            session.Tap(first[i]);
            session.Wait(2);
            Assert.Null(UIDriver.Find("EggUI_Open"));

            ad.cdTime = 0;
            session.Tap(first[1 - i]);
            RevealAll(session);
            Assert.Equal(i == 0 ? 1 : 2, UserDataManager.GetInstance().GetEggList().Count);
            Assert.Equal(i == 1, UserDataManager.GetInstance().GetBox().freeboxStamp > BXDateUtil.CurrentUnixMs());
        }
    }

    /// <summary>
    /// While egg videos are left for the day the locked egg offers a video instead of the price;
    /// watching one opens the egg won in a run and uses up a video. With none left the next egg's
    /// countdown shows the price, and paying takes the price shown (one super card per started 6
    /// minutes left, plus one). What both open windows showed is saved.
    /// </summary>
    [Fact]
    public void EggVideosOfTheDayReplaceThePriceUntilUsed()
    {
        string dir = Play.NewDataDir("eggs");
        Session session = StartAtEggs(dir, 6, 1, false, true);
        long[] before = Play.Currencies();

        session.Tap("EggUI/com_down_panel/Btn_jihuo");
        Assert.False(Shown("EggUI/com_down_panel/Btn_shoufei"));
        session.Tap("EggUI/com_down_panel/Btn_video");
        long[] shown = RevealAll(session);
        Assert.Equal(0, UserDataManager.GetInstance().GetUser().videoEggCount);
        Assert.Equal(new List<Currency> { Currency.TreasureBox }, UserDataManager.GetInstance().GetEggList());

        session.Tap("EggUI/com_down_panel/Btn_jihuo");
        Assert.True(Shown("EggUI/com_down_panel/Btn_shoufei"));
        Assert.False(Shown("EggUI/com_down_panel/Btn_video"));
        // A second into the countdown (at its very start the price still counts the full 30 minutes).
        session.Wait(1);
        Assert.Equal("5", ((GTextField)UIDriver.Find("EggUI/com_down_panel/Btn_shoufei/Btn_HS/Com/title")).text);
        session.Tap("EggUI/com_down_panel/Btn_shoufei");
        long[] paid = RevealAll(session);
        before[(int)Currency.Firecracker] -= 5;
        long[] saved = Play.Saved(dir);
        for (int i = 1; i < saved.Length; i++)
        {
            Assert.Equal(before[i] + shown[i] + paid[i], saved[i]);
        }
        Assert.Empty(UserDataManager.GetInstance().GetEggList());
    }

    /// <summary>
    /// The machine's free egg, by ad: it is granted, the 240 minute cooldown is saved and counts
    /// down on the screen with the paid button in its place; once the saved time has passed the
    /// screen offers the free egg again.
    /// </summary>
    [Fact]
    public void TheFreeMachineEggComesBackAfterItsCooldown()
    {
        string dir = Play.NewDataDir("eggs");
        Session session = StartAtEggs(dir, 5, 0, true);

        long start = BXDateUtil.CurrentUnixMs();
        session.Tap("EggUI/Btn_lijidakai1");
        long[] shown = RevealAll(session);
        Assert.True(shown[(int)Currency.Diamond] > 0);
        long stamp = UserDataManager.GetInstance().GetBox().freeboxStamp;
        Assert.InRange(stamp - start, 240 * 60000L - 10000, 240 * 60000L + 10000);
        Assert.Contains("免费倒计时: 03:5", ((GTextField)UIDriver.Find("EggUI/Text_freeTime")).text);
        Assert.True(Shown("EggUI/Btn_daojishi"));

        UserDataManager.GetInstance().GetBox().freeboxStamp = BXDateUtil.CurrentUnixMs() - 1;
        UserDataManager.GetInstance().GetAD((int)ADManager.ADID.free_open_egg).cdTime = 0;
        session.Tap("EggUI/Com_top/Btn_guanbi");
        session.Tap("HomeUI/Btn_baoxianxiang");
        Assert.True(Shown("EggUI/Btn_lijidakai1"));
        Assert.False(Shown("EggUI/Btn_daojishi"));
    }
}

/*
 * Drives the settings window through the host. It checks that the music switch and the help window
 * work and that the music choice is reloaded when the program starts again on the same data
 * directory. It also checks that a redeem code grants its reward once, with the reward still there
 * after a restart, and that an unknown code is answered with a message and no rewards.
 */
using System.Collections.Generic;
using FairyGUI;
using Host;
using Xunit;

/// <summary>
/// The settings window from Home (switches, help) and the code window against the
/// redeem server's replacement.
/// </summary>
public class SettingsTests
{
    /// <summary>
    /// Reads whether row N of the settings list shows its tick; the tests treat row 0 as music and
    /// row 1 as sound.
    /// </summary>
    private static bool Ticked(int row)
    {
        return UIDriver.Find("GameSettingUI/shezhi/list/" + row + "/duihao").visible;
    }

    [Fact]
    public void MusicSwitchStaysOffAfterRestartAndHelpOpensAndCloses()
    {
        string dir = Play.NewDataDir("settings");
        Session session = Play.Start(dir, 3);
        session.Tap("HomeUI/Btn_shezhi");
        Assert.True(Ticked(0));
        session.Tap("GameSettingUI/shezhi/list/0");
        Assert.False(Ticked(0));
        Assert.False(Constant.IsBGMOn);

        session.Tap("GameSettingUI/shezhi/Btn_bangzhuxinxi");
        Assert.Contains("Text : GRichTextField text=\"帮助\"", session.Screen());
        session.Tap("Bangzhuxinxi/shezhi/Btn_guanbi");
        Assert.DoesNotContain("Bangzhuxinxi :", session.Screen());

        // A program started afresh has its music on until the saved setting is applied.
        Constant.IsBGMOn = true;
        session = Play.Start(dir, 3);
        Assert.False(Constant.IsBGMOn);
        Assert.True(Constant.IsSoundOn);
        session.Tap("HomeUI/Btn_shezhi");
        Assert.False(Ticked(0));
        Assert.True(Ticked(1));
    }

    [Fact]
    public void GoodCodeGrantsItsRewardOnceThenReadsUsed()
    {
        string dir = Play.NewDataDir("settings");
        Session session = Play.Start(dir, 3);
        // Gold is read before any redeeming, so the final check proves 500 was added exactly once
        // although the code was entered twice.
        long gold = UserDataManager.GetInstance().GetCurrency(Currency.Gold);
        session.Tap("HomeUI/Btn_shezhi");
        session.Tap("GameSettingUI/shezhi/Btn_DuiHuan");
        session.Type("CodeUI/DuiHuanMa/Com_shurukuang/Input", "RUNNER500");
        session.Tap("CodeUI/DuiHuanMa/Btn_exchange");
        string screen = session.Screen();
        Assert.Contains("desc : GTextField text=\"金币 x500\"", screen);
        // The reward popup replaces the code window, and the wait window is already gone.
        Assert.DoesNotContain("CodeUI :", screen);
        Assert.DoesNotContain("WaitUI :", screen);

        session.Tap("RewardTips/com/Btn_guanbi");
        session.Tap("GameSettingUI/shezhi/Btn_DuiHuan");
        session.Type("CodeUI/DuiHuanMa/Com_shurukuang/Input", "RUNNER500");
        session.Tap("CodeUI/DuiHuanMa/Btn_exchange");
        Assert.Contains("Text : GTextField text=\"激活码已使用!\"", session.Screen());

        // Starting again on the same directory reloads the saved gold.
        Play.Start(dir, 3);
        Assert.Equal(gold + 500, UserDataManager.GetInstance().GetCurrency(Currency.Gold));
    }

    [Fact]
    public void RedeemReadsEveryRewardPairAndTellsAnUnknownCode()
    {
        Session session = Play.Start(Play.NewDataDir("settings"), 3);
        RedeemManager redeem = RedeemManager.GetInstance();
        List<string> answers = new List<string>();
        // The callback's result and description are joined, so a success reads "1Finished".
        redeem.Redeem("GOLDRUSH", (result, desc) => answers.Add(result + desc));
        // The answer comes back asynchronously, so the session must run before the list is
        // checked.
        session.Wait(0.1f);
        Assert.Equal(new[] { "1Finished" }, answers);
        List<RedeemManager.Reward> rewards = redeem.GetRewards();
        // Rewards keep their order as (type, count) pairs.
        Assert.Equal(new[] { (1, 1000), (2, 20) }, rewards.ConvertAll(r => (r.type, r.count)));

        redeem.Redeem("NOSUCH", (result, desc) => answers.Add(result + desc));
        session.Wait(0.1f);
        Assert.Equal("0没有此激活码!", answers[1]);
        // An unknown code leaves no rewards, not an empty list.
        Assert.Null(redeem.GetRewards());
    }
}

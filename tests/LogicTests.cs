using UnityEngine;
using Xunit;

/// <summary>
/// The rules of the user's data that the jobs rest on: prices, rewards, saving.
/// </summary>
public class LogicTests
{
    private static string NewDataDir()
    {
        string dir = Play.NewDataDir("logic");
        EngineHost.Reset(dir);
        return dir;
    }

    /// <summary>
    /// A price (consume row 21, a character bought with gold) is refused with one coin too few and
    /// nothing is taken; with enough, asking only leaves the coins, and paying takes exactly the
    /// price.
    /// </summary>
    [Fact]
    public void AConsumeIsPaidOnlyWithEnough()
    {
        NewDataDir();
        UserDataManager user = UserDataManager.GetInstance();
        ConsumeManager consume = ConsumeManager.GetInstance();
        ConsumeInfoPO price = consume.GetConsume(21);
        Assert.Equal(Currency.Gold, (Currency)price.value1);
        user.AddCurrency(Currency.Gold, price.value2 - 1 - user.GetCurrency(Currency.Gold), false);

        Assert.False(consume.Consume(21));
        Assert.Equal(price.value2 - 1, user.GetCurrency(Currency.Gold));

        user.AddCurrency(Currency.Gold, 11, false);
        Assert.True(consume.Consume(21, false, false));
        Assert.Equal(price.value2 + 10, user.GetCurrency(Currency.Gold));
        Assert.True(consume.Consume(21));
        Assert.Equal(10, user.GetCurrency(Currency.Gold));
    }

    /// <summary>
    /// Rewards granted and saved are there after the program starts again on the same data.
    /// </summary>
    [Fact]
    public void AwardsLandInTheSavedUser()
    {
        string dir = NewDataDir();
        long gold = UserDataManager.GetInstance().GetCurrency(Currency.Gold);
        long cards = UserDataManager.GetInstance().GetCurrency(Currency.Firecracker);
        AwardManager.GetInstance().Award(new System.Collections.Generic.List<int> { 1, 3 });
        UserDataManager.GetInstance().SoleSaveCurrency();

        EngineHost.Reset(dir);
        Assert.Equal(gold + 100, UserDataManager.GetInstance().GetCurrency(Currency.Gold));
        Assert.Equal(cards + 2, UserDataManager.GetInstance().GetCurrency(Currency.Firecracker));
    }

    /// <summary>
    /// A new user starts in the tutorial with the first character and home; what is changed and
    /// saved reads back the same after a restart.
    /// </summary>
    [Fact]
    public void ASaveSurvivesAReload()
    {
        string dir = NewDataDir();
        Play.LoadProtoData();
        UserDataManager data = UserDataManager.GetInstance();
        Assert.Equal(TeachId.InRunning, (TeachId)data.GetTeach().teachType);
        Assert.False(data.GetPlayer(data.GetUser().selectHeroId).isLock);
        Assert.False(data.GetHome(data.DefHomeId).isLock);
        Assert.True(data.GetHome(2).isLock);

        data.GetUser().selectHeroId = 2004;
        data.GetPlayer(2004).isLock = false;
        data.GetUser().highScores = 123456789012L;
        data.SetHomeData(1, 3, 4);
        data.AddBoxCurrency(Currency.Egg_blue);
        data.SetGameSetting(SettingType.music, 0);
        data.GetTeach().teachType = (int)TeachId.Finish;
        data.SoleSaveUser();

        EngineHost.Reset(dir);
        Play.LoadProtoData();
        data = UserDataManager.GetInstance();
        Assert.Equal(2004, data.GetUser().selectHeroId);
        Assert.False(data.GetPlayer(2004).isLock);
        Assert.Equal(123456789012L, data.GetUser().highScores);
        Assert.Equal(4, data.GetHomeEntryLevel(data.GetHome(1), 3));
        Assert.Equal(new[] { Currency.Egg_blue }, data.GetEggList());
        Assert.Equal(0, data.GetGameSetting(SettingType.music));
        Assert.Equal(TeachId.Finish, (TeachId)data.GetTeach().teachType);
    }
}

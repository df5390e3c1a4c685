using System;
using System.IO;
using Host;
using Xunit;

/// <summary>
/// Job 1, the start: Inlet loads the data and the views, Cover shows while loading, then Home.
/// </summary>
public class StartTests
{
    private static string NewDataDir()
    {
        return Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
    }

    [Fact]
    public void StartShowsCoverThenHome()
    {
        Session session = new Session();
        session.Start(NewDataDir());
        session.Wait(0.2f);
        Assert.Contains("CoverUI : UI_CoverUI", session.Screen());

        session.Wait(3);
        string screen = session.Screen();
        Assert.DoesNotContain("CoverUI :", screen);
        Assert.Contains("HomeUI : UI_HomeUI", screen);
        Assert.Contains("Btn_kaishi :", screen);
        Assert.Contains("Text_defen : GTextField text=\"0\"", screen);
    }

    [Fact]
    public void SavedUserDataStaysAcrossRestart()
    {
        string dataDir = NewDataDir();
        Session session = new Session();
        session.Start(dataDir);
        session.Wait(3);
        SingletonManagerBase<UserDataManager>.GetInstance().GetUser().highScores = 4321;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();

        session = new Session();
        session.Start(dataDir);
        session.Wait(3);
        Assert.Contains("Text_defen : GTextField text=\"4321\"", session.Screen());
    }
}

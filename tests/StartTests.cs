using Host;
using Xunit;

/// <summary>
/// The start: Inlet loads the data and the views, Cover shows while loading, then Home.
/// </summary>
public class StartTests
{
    [Fact]
    public void StartShowsCoverThenHome()
    {
        Session session = new Session();
        session.Start(Play.NewDataDir("start"));
        session.Wait(0.2f);
        Assert.Contains("CoverUI : UI_CoverUI", session.Screen());

        session.Wait(3);
        string screen = session.Screen();
        Assert.DoesNotContain("CoverUI :", screen);
        Assert.Contains("HomeUI : UI_HomeUI", screen);
        Assert.Contains("Btn_kaishi :", screen);
        Assert.Contains("Text_defen : GTextField text=\"0\"", screen);
    }
}

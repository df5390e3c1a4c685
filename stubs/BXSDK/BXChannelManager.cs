// Stand-in for the maker's SDK channel manager: the channel config from settings.json.
public static class BXChannelManager
{
    public static readonly BXChannelConfig Config = StubSettings.Read<BXChannelConfig>("channel");
}

public class BXChannelConfig
{
    public string channel;
    public string gameId;
    public string unKey;
    /// <summary>The channel shows its own exit dialog.</summary>
    public bool sdkExit;
}

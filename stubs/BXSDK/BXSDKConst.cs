// Stand-in for the maker's SDK constants. Statistics go to the log here, to no host.
public static class BXSDKConst
{
    public const string GM_STATISTICS_EVENT_HOST = "";
}

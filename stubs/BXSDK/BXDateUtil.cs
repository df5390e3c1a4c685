// Stand-in for the maker's SDK date helper: the real clock, in milliseconds since 1970 (UTC).
using System;

public static class BXDateUtil
{
    public static long CurrentMs()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public static long CurrentUnixMs()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    /// <summary>The start of today, local time.</summary>
    public static long CurrentToday()
    {
        return new DateTimeOffset(DateTime.Today).ToUnixTimeMilliseconds();
    }
}

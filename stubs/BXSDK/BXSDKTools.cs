// Stand-in for the maker's SDK tools: reading config tables, and observing the notifications that
// native plugins send (none here).
using System;
using System.Collections.Generic;

public static class BXSDKTools
{
    /// <summary>The value, or "" when the table or the key is missing.</summary>
    public static string GetDicString(Dictionary<string, string> dic, string key)
    {
        string value;
        return dic != null && dic.TryGetValue(key, out value) && value != null ? value : string.Empty;
    }

    public static bool GetDicBool(Dictionary<string, string> dic, string key)
    {
        return GetDicString(dic, key).Equals("true", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Nothing is kept: no native plugin here sends a notification.</summary>
    public static void AddObserver(object observer, Delegate handler, string name)
    {
    }
}

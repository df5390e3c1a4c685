// Stand-in for the maker's SDK log helper.
using UnityEngine;

public static class BXSDKLogUtil
{
    public static void DebugLog(string message)
    {
        Debug.Log(message);
    }
}

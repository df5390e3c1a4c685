// Stand-in for the maker's SDK helper of the 360 channel: entering the game server is reported
// to the log.
using UnityEngine;

public static class ChannelQihooUtils
{
    public static void EnterServer()
    {
        Debug.Log("BXSDK channel enter server");
    }
}

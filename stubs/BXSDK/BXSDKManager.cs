// Stand-in for the maker's SDK manager object (created by Inlet): on waking it brings the game's
// config and the pay manager. Calls meant for native SDK plugins are written to the log.
using System.Collections.Generic;
using UnityEngine;

public class BXSDKManager : MonoBehaviour
{
    private void Awake()
    {
        BXGameConfigManager.Config.param = StubSettings.Read<Dictionary<string, string>>("gameConfig");
        gameObject.AddComponent<BXSDKPayManager>();
    }

    public static void NotifySdkUnified(string sdkName, string methodName, string json)
    {
        Debug.Log("BXSDK " + sdkName + "." + methodName + "(" + json + ")");
    }

    public static void NotifyChannelSdk(string methodName, string json)
    {
        Debug.Log("BXSDK channel." + methodName + "(" + json + ")");
    }
}

// Stand-in for the maker's SDK game config: param comes when the SDK manager wakes (from
// settings.json), null before; the SDK plugins built in, with their parameters, likewise.
using System.Collections.Generic;
using UnityEngine;

public static class BXGameConfigManager
{
    public static readonly BXGameConfig Config = new BXGameConfig();
    private static readonly Dictionary<string, Dictionary<string, int>> Plugins = StubSettings.Read<Dictionary<string, Dictionary<string, int>>>("plugins");

    static BXGameConfigManager()
    {
        EngineHost.Resetting += () => Config.param = null;
    }

    public static bool IsBePlugin(string pluginName)
    {
        return Plugins.ContainsKey(pluginName);
    }

    public static int GetPluginParamInt(string pluginName, string key)
    {
        return Plugins[pluginName][key];
    }
}

public class BXGameConfig
{
    public Dictionary<string, string> param;
}

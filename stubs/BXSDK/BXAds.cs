// Stand-in for the maker's SDK ad mediation: a video handler is ready while it has a weight and
// plays left today (counts kept in PlayerPrefs); each video is reported as played to the end.
// Banners and interstitials show nothing. Callbacks come on the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public class BXAds
{
    public static BXAds Instance { get; private set; } = new BXAds();

    private readonly Dictionary<string, int> _weights = new Dictionary<string, int>();
    private readonly Dictionary<string, int> _maxPlays = new Dictionary<string, int>();
    private Action<int, string> _resultAction;

    static BXAds()
    {
        EngineHost.Resetting += () => Instance = new BXAds();
    }

    public static void showSplashAd()
    {
        Debug.Log("BXAds splash ad");
    }

    public void SetHandlerWeight(string handlerName, int weight)
    {
        _weights[handlerName] = weight;
    }

    /// <summary>Plays a day for the handler; below 0, no limit.</summary>
    public void SetADPlayMax(string handlerName, int max)
    {
        _maxPlays[handlerName] = max;
    }

    public void SetAdPlayCount(string handlerName, int count)
    {
        PlayerPrefs.SetString("bxads_count_" + handlerName, count.ToString());
    }

    private static int Played(string handlerName)
    {
        return int.Parse(PlayerPrefs.GetString("bxads_count_" + handlerName, "0"));
    }

    private bool HasPlaysLeft(string handlerName)
    {
        int max;
        return !_maxPlays.TryGetValue(handlerName, out max) || max < 0 || Played(handlerName) < max;
    }

    /// <summary>True when no weighted handler has plays left today.</summary>
    public bool IsVideoCountMax()
    {
        foreach (KeyValuePair<string, int> weight in _weights)
        {
            if (weight.Value > 0 && HasPlaysLeft(weight.Key))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>The action gets a ready handler, picked by weight, or "" when none; force ignores the day's limit.</summary>
    public void GetReadyAD(Action<string> action, bool force, string param)
    {
        List<string> names = new List<string>();
        List<int> weights = new List<int>();
        int total = 0;
        foreach (KeyValuePair<string, int> weight in _weights)
        {
            if (weight.Value > 0 && (force || HasPlaysLeft(weight.Key)))
            {
                names.Add(weight.Key);
                weights.Add(weight.Value);
                total += weight.Value;
            }
        }
        string ready = string.Empty;
        int roll = total > 0 ? UnityEngine.Random.Range(0, total) : 0;
        for (int i = 0; i < names.Count; i++)
        {
            if (roll < weights[i])
            {
                ready = names[i];
                break;
            }
            roll -= weights[i];
        }
        FrameLoop.Later(() => action(ready));
    }

    public void PlayAwardVideo(string handlerName, Action<int, string> callback, string param)
    {
        PlayVideo(handlerName, callback, param);
    }

    public void PlayVideo(string handlerName, Action<int, string> callback, string param)
    {
        SetAdPlayCount(handlerName, Played(handlerName) + 1);
        Debug.Log("BXAds video by " + handlerName + " played to the end");
        FrameLoop.Later(() => callback(1, "success"));
    }

    public void setResultAction(Action<int, string> action)
    {
        _resultAction = action;
    }

    public void PlayBannerOrInterstitial(string handlerName, string param)
    {
        Debug.Log("BXAds banner or interstitial by " + handlerName);
        Action<int, string> action = _resultAction;
        if (action != null)
        {
            FrameLoop.Later(() => action(1, "close"));
        }
    }

    public void DestroyBanner()
    {
        Debug.Log("BXAds banner removed");
    }
}

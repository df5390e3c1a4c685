// Stand-in for the maker's promotion platform's online parameters: the online parameters of
// settings.json, the same as BXSDK's.
using System;
using UnityEngine;

public class TeldanexOLParameter : MonoBehaviour
{
    public void GetOlParameter(Action<int, string> callback)
    {
        BXSDK.RequestOLParameter(callback);
    }

    public int GetIntParameter(string key)
    {
        return BXSDK.GetOLIntParameter(key);
    }

    public string GetStringParameter(string key)
    {
        return BXSDK.GetOLIntParameter(key).ToString();
    }
}

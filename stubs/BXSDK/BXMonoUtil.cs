// Stand-in for the maker's SDK component helper.
using UnityEngine;

public static class BXMonoUtil
{
    public static T GetOrAddComponent<T>(GameObject gameObject) where T : Component
    {
        T component = gameObject.GetComponent<T>();
        return component != null ? component : gameObject.AddComponent<T>();
    }
}

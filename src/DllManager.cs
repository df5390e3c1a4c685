/*
 * Resolves bound objects by index: paths[index] is found under root, an empty entry means root
 * itself, and the result is that Transform, its GameObject or its component of type T.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 绑定表: paths[i] 是相对本对象的路径 ("" 为自身), 按下标取出 Transform/GameObject 或其上的组件.
/// </summary>
public class DllManager : MonoBehaviour
{
    public List<string> paths = new List<string>();

    public void BindingCompent<T>(Transform root, int index, out T result) where T : class
    {
        // When Find misses a path, target is null, so the GameObject and component branches fail
        // on it while the Transform branch gives null.
        Transform target = paths[index] == string.Empty ? root : root.Find(paths[index]);
        if (typeof(T) == typeof(Transform))
        {
            result = target as T;
        }
        else if (typeof(T) == typeof(GameObject))
        {
            result = target.gameObject as T;
        }
        else
        {
            result = target.GetComponent(typeof(T)) as T;
        }
    }
}

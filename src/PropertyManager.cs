/*
 * Files are read through ResourceManagerCenter and deserialized by BXExcelUtil, and each row
 * type's dictionary is cached in _tables on its first lookup. LoadProtoData must finish before
 * lookups; otherwise the holders are not asked, the row type is read from its own file, and that
 * result stays cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 原型数据表. 数据在 Data/Proto/ 下: 有汇总类 (带 GetPrototypeDic 的类) 的表按汇总类名一个文件,
/// 在 LoadProtoData 时读入; 其他行类型按行类型名一个文件, 第一次用到时读入. 缺少的文件当作空表.
/// </summary>
public class PropertyManager : SingletonManagerBase<PropertyManager>
{
    private const string PROTO_PATH = "Data/Proto/";
    private const string BUNDLE_NAME = "prototype";

    private List<object> _holders = new List<object>();
    private Dictionary<Type, IDictionary> _tables = new Dictionary<Type, IDictionary>();

    public IEnumerator LoadProtoData()
    {
        foreach (Type type in GetType().Assembly.GetTypes())
        {
            // Excluding its own type matters because PropertyManager itself has a GetPrototypeDic
            // method.
            if (type != GetType() && type.IsClass && !type.IsGenericType && type.GetMethod("GetPrototypeDic") != null)
            {
                MethodInfo load = typeof(PropertyManager).GetMethod("LoadTable", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(type);
                // A missing holder file is replaced by a default instance from its parameterless
                // constructor, so the holder can still be asked later.
                _holders.Add(load.Invoke(this, new object[] { type.Name }) ?? Activator.CreateInstance(type));
                yield return null;
            }
        }
    }

    private D LoadTable<D>(string name) where D : class
    {
        TextAsset ta = SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<TextAsset>(PROTO_PATH + name, BUNDLE_NAME, ResourceScope.All);
        if (ta == null)
        {
            Debug.LogWarning("缺少数据表:" + name);
            return null;
        }
        return BXExcelUtil.DeserializeClass<D>(ta.bytes);
    }

    public IDictionary GetPrototypeDic<T>()
    {
        IDictionary dic;
        if (_tables.TryGetValue(typeof(T), out dic))
        {
            return dic;
        }
        // Holders are asked in load order, and the first non-null dictionary wins.
        for (int i = 0; i < _holders.Count && dic == null; i++)
        {
            dic = (IDictionary)_holders[i].GetType().GetMethod("GetPrototypeDic").MakeGenericMethod(typeof(T)).Invoke(_holders[i], null);
        }
        if (dic == null)
        {
            // For example, ResPrefabeInfoPO with no holder returning it reads
            // Data/Proto/ResPrefabeInfoPO; if that file is missing, an empty Dictionary<int,
            // ResPrefabeInfoPO> is used.
            dic = LoadTable<Dictionary<int, T>>(typeof(T).Name) ?? new Dictionary<int, T>();
        }
        // Empty tables are cached too, so a missing file is not looked up again.
        _tables.Add(typeof(T), dic);
        return dic;
    }

    /// <summary>
    /// 没有该 id 时返回 null.
    /// </summary>
    public T GetPrototypeValue<T>(int id) where T : class
    {
        // The non-generic IDictionary indexer returns null for an absent key instead of throwing,
        // and "as" also yields null for a row of another type.
        return GetPrototypeDic<T>()[id] as T;
    }
}

/*
 * Each instance gets a serial number from a static counter shared by every resId, so uuids start
 * at 1 and keep rising across all prefabs.
 */
using UnityEngine;

/// <summary>
/// 按 ResPrefabeInfoPO 的 id 取预制体: GetToMemory 只加载, GetPrefab 实例化并挂上 ResPrefabId, Dispose 销毁实例.
/// 资源路径为 path + prefabName.
/// </summary>
public class ResPrefabManager : SingletonManagerBase<ResPrefabManager>
{
    private static int _uuid;

    public GameObject GetToMemory(int resId)
    {
        ResPrefabeInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ResPrefabeInfoPO>(resId);
        // The asset name joins the row's path and prefabName; the bundle name is passed on, but
        // the Resources loader only uses the name.
        return SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<GameObject>(po.path + po.prefabName, po.bundleName, ResourceScope.All);
    }

    public ResPrefabId GetPrefab(int resId)
    {
        return GetPrefab(resId, Vector3.zero);
    }

    public ResPrefabId GetPrefab(int resId, Vector3 position)
    {
        GameObject obj = Object.Instantiate(GetToMemory(resId), position, Quaternion.identity);
        ResPrefabId id = obj.GetComponent<ResPrefabId>();
        // A ResPrefabId already on the prefab root is reused, and its fields are overwritten
        // below.
        if (id == null)
        {
            id = obj.AddComponent<ResPrefabId>();
        }
        id.resId = resId;
        id.uuid = ++_uuid;
        id.obj = obj;
        return id;
    }

    public void Dispose(GameObject obj)
    {
        Object.Destroy(obj);
    }
}

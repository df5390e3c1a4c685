/*
 * Singleton built on PathologicalGames pools. The Create coroutine pairs every TerrainObjectPO
 * with its prefab from ResPrefabManager in objectList, keyed by id. After yielding one frame, it
 * builds a SpawnPool with a preloaded PrefabPool for each entry whose use is 1. Spawn maps an
 * object id to an instance from that pool. Despawn and RemoveCurParent move an instance back under
 * its pool's transform. pools is indexed directly, so spawning or despawning an id that got no
 * pool throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class TerrainObjectPool : SingletonManagerBase<TerrainObjectPool>
{
    struct TerrainObjMemory
    {
        public TerrainObjectPO inf;
        public GameObject memory;
    }
    private Dictionary<int, TerrainObjMemory> objectList = new Dictionary<int, TerrainObjMemory>();
    private Dictionary<int, SpawnPool> pools = new Dictionary<int, SpawnPool>();

    public IEnumerator Create()
    {
        //1.加载配置
        IDictionary dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<TerrainObjectPO>();
        // A repeated po.id makes Dictionary.Add throw. A missing prefab is logged but still
        // stored, and AddPool later skips it.
        foreach (TerrainObjectPO po in dic.Values)
        {
            GameObject memory = SingletonManagerBase<ResPrefabManager>.GetInstance().GetToMemory(po.resId);
            if (memory == null)
            {
                Debug.LogError("未找到地形物品表资源:" + po.resId);
            }
            TerrainObjMemory temp;
            temp.inf = po;
            temp.memory = memory;
            objectList.Add(po.id, temp);
        }

        yield return 0;

        //2.创建对象池
        foreach (TerrainObjMemory t in objectList.Values)
        {
            if (t.inf.use == 1)
            {
                CreatePool(t.inf);
                AddPool(t.inf, t.memory, t.inf.poolsize);
            }
        }
    }

    public TerrainObjectPO GetObjectInf(int objId)
    {
        TerrainObjMemory temp;
        if (!objectList.TryGetValue(objId, out temp))
        {
            Debug.LogError("未找到OBJ ID:" + objId + "的物品");
            return null;
        }
        return temp.inf;
    }

    /// <summary>
    /// Returns null and leaves infPo unchanged when the id is unknown. On success it fills infPo
    /// and spawns at the origin with no rotation.
    /// </summary>
    public Transform Spawn(int objId, ref TerrainObjectPO infPo)
    {
        TerrainObjMemory temp;
        if (!objectList.TryGetValue(objId, out temp))
        {
            Debug.LogError("未找到OBJ ID:" + objId + "的物品");
            return null;
        }

        infPo = temp.inf;
        return Spawn(temp.inf, temp.memory, Vector3.zero);
    }

    //皮肤对象池指定
    public TerrainObjectPO GetObjPoFromId(int objId)
    {
        TerrainObjMemory temp;
        if (!objectList.TryGetValue(objId, out temp))
        {
            Debug.LogError("未找到OBJ ID:" + objId + "的物品");
            return null;
        }
        return temp.inf;
    }

    /// <summary>
    /// 创建一个对象池
    /// </summary>
    /// <param name="po"></param>
    private void CreatePool(TerrainObjectPO po)
    {
        string poolName = "TerainObejct_id_" + po.id;
        SpawnPool pool = PoolManager.Pools.Create(poolName);
        pool.group.localPosition = new Vector3(0, 0, 0);
        pool.group.localRotation = Quaternion.identity;
        // The pool group sits at local zero with identity rotation and persists across scene
        // loads.
        pool.dontDestroyOnLoad = true;

        pools.Add(po.id, pool);
    }

    private void AddPool(TerrainObjectPO po, GameObject memory, int count = 1)
    {
        if (memory == null)
        {
            Debug.LogError("创建 地形物品错误，未找到:" + po.id + "的物品");
            return;
        }

        PrefabPool prefabPool = new PrefabPool(memory.transform);
        prefabPool.preloadTime = true;
        prefabPool.preloadFrames = 1;
        // At least one instance is preloaded. For counts above 1, preloadFrames equals count,
        // spreading the preload over that many frames: count 5 loads 5 instances over 5 frames,
        // and count 0 loads 1 instance.
        prefabPool.preloadAmount = (count < 1) ? 1 : count;
        // cullDespawned is false, so despawned instances are never culled, and cullAbove,
        // cullDelay and cullMaxPerPass have no effect.
        prefabPool.cullDespawned = false;
        prefabPool.cullAbove = prefabPool.preloadAmount;
        prefabPool.cullDelay = 5;
        prefabPool.cullMaxPerPass = 1;
        if (count > 1)
        {
            prefabPool.preloadFrames = count;
        }
        prefabPool.limitInstances = false;
        prefabPool.limitFIFO = false;

        pools[po.id].CreatePrefabPool(prefabPool);
    }

    private Transform Spawn(TerrainObjectPO po, GameObject memory, Vector3 pos)
    {
        Transform a = pools[po.id].Spawn(memory, pos, Quaternion.identity);
        return a;
    }

    public void RemoveCurParent(TerrainObject obj)
    {
        TerrainObjectPO po = obj.InfPo;
        // Moves the instance under its pool's transform without despawning it.
        obj.transform.SetParent(pools[po.id].transform);
    }

    public void Despawn(TerrainObject obj)
    {
        TerrainObjectPO po = obj.InfPo;
        obj.transform.SetParent(pools[po.id].transform);
        pools[po.id].Despawn(obj.transform);
    }

    public void DespawnAll()
    {
        foreach (SpawnPool pool in pools.Values)
        {
            pool.DespawnAll();
        }
    }

    /// <summary>
    /// Only despawns. The pools and objectList entries remain, so Spawn still works afterward.
    /// </summary>
    public void DestroyPool()
    {
        DespawnAll();
    }
}

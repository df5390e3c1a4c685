/*
 * Builds one SpawnPool named gameEffect, adds a prefab pool for every EffectInfoPO record, and
 * spawns or despawns effects by id. Create is a coroutine: it loads each effect's resource, waits
 * 0.1 seconds, then creates the pool and registers the prefab pools, so spawning needs it finished
 * first. Spawning by an unknown id returns null and null info. SpawnEffectBase passes the record
 * to the effect so its lifetime logic works.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
/// <summary>
///特效对象池
/// </summary>
public class EffectPoolManager : SingletonManagerBase<EffectPoolManager>
{
	struct EffectObjMemory
	{
		public EffectInfoPO inf;
		public GameObject memory;
	}
	
	private SpawnPool pool;
	private string poolName;
	private Dictionary<int, EffectObjMemory> effectGroup = new Dictionary<int, EffectObjMemory> ();
	
	public IEnumerator Create()
	{
		IDictionary dic = SingletonManagerBase<PropertyManager>.GetInstance ().GetPrototypeDic <EffectInfoPO>();
		foreach(EffectInfoPO inf in dic.Values)
		{
			GameObject memory = SingletonManagerBase<ResPrefabManager>.GetInstance().GetToMemory(inf.resId);
			EffectObjMemory effMemory;
			effMemory.inf = inf;
			effMemory.memory = memory;
			// Dictionary.Add throws if two records share an id.
			effectGroup.Add(inf.id, effMemory);
		}
		yield return new WaitForSeconds (0.1f);
		CreatePool ();
		foreach(EffectObjMemory inf in effectGroup.Values)
		{
			AddPool(inf.memory, inf.inf.poolsize);
		}
	}

	/// <summary>
	/// 获取特效ED
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public EffectBase SpawnEffectBase(EffectId id, Vector3 pos)
	{
		EffectInfoPO po;
		// The id must be registered; otherwise obj is null here.
		Transform obj = Spawn ((int)id, pos, out po);
		EffectBase eff = obj.GetComponent<EffectBase> ();
		eff.Inf = po;
		return eff;
	}

	public EffectBase SpawnEffectBase(EffectId id)
	{
		return  SpawnEffectBase (id, Vector3.zero);
	}

	public Transform Spawn(EffectId id, out EffectInfoPO po)
	{
		return Spawn ((int)id, out po);
	}

	public Transform Spawn(EffectId id, Vector3 pos, out EffectInfoPO po)
	{
		return Spawn ((int)id, pos, out po);
	}

	public Transform Spawn(int id, out EffectInfoPO po)
	{
		return Spawn (id, Vector3.zero, out po);
	}

	public Transform Spawn(int id, Vector3 pos, out EffectInfoPO po)
	{
		EffectObjMemory ed;
		if (effectGroup.TryGetValue (id, out ed)) {
			po = ed.inf;
			return Spawn (ed.memory, pos);
		}
		po = null;
		return null;
	}
	// Create a SpawnPool instance
	void CreatePool ()
	{
		poolName = "gameEffect";
		pool = PoolManager.Pools.Create (poolName);
		pool.group.localPosition = Vector3.zero;	// Position of all Pool Group
		pool.group.localRotation = Quaternion.identity;	// Rotation of all Pool Group
		// The pool survives scene loads.
		pool.dontDestroyOnLoad = true;
	}
    /// <summary>
    /// 创建对象池
    /// </summary>
    /// <param name="memory"></param>
    /// <param name="count"></param>
	void AddPool(GameObject memory, int count = 1)
	{
		PrefabPool po = new PrefabPool (memory.transform);
		// A count below 1 still preloads one instance, so a poolsize of 0 becomes 1.
		po.preloadAmount = count < 1 ? 1 : count;
		po.cullDespawned = true;
		// Despawned instances beyond the preload amount get culled, with a cull delay of 1.
		po.cullAbove = po.preloadAmount;
		po.cullDelay = 1;
		if (count > 1) {
			// Spreads preloading across frames, for example 8 instances over 8 frames.
			po.preloadFrames = count;
		}
		// No cap, so spawning past the preload amount creates new instances.
		po.limitInstances = false;
		
		
		pool.CreatePrefabPool (po);
	}
    /// <summary>
    /// 获取对象
    /// </summary>
    /// <param name="memory"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
	Transform Spawn(GameObject memory, Vector3 pos)
	{
		Transform obj = pool.Spawn (memory, pos, Quaternion.identity);
		return obj;
	}

	public void DesParent(Transform obj)
	{
		obj.SetParent (pool.transform);
	}

	public void Despawn(Transform obj)
	{
		// Reparenting first brings an effect that was attached elsewhere back under the pool
		// before it is despawned.
		DesParent (obj);
		pool.Despawn (obj);
	}

	public void DespawnAll()
	{
		pool.DespawnAll ();
	}

	public void DestroyPool()
	{
		DespawnAll ();
		PoolManager.Pools.Destroy (string.Empty + poolName);
	}
}

// Stand-in for the PoolManager library: pools of instances of a prefab under the pool's group.
// Spawn takes a despawned instance back (or makes a new one), Despawn deactivates and keeps it.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        private readonly Dictionary<string, SpawnPool> _pools = new Dictionary<string, SpawnPool>();

        public SpawnPoolsDict()
        {
            EngineHost.Resetting += _pools.Clear;
        }

        public SpawnPool Create(string poolName)
        {
            SpawnPool pool = new GameObject(poolName + "Pool").AddComponent<SpawnPool>();
            _pools[poolName] = pool;
            return pool;
        }

        public bool Destroy(string poolName)
        {
            SpawnPool pool;
            if (!_pools.TryGetValue(poolName, out pool))
            {
                return false;
            }
            _pools.Remove(poolName);
            Object.Destroy(pool.gameObject);
            return true;
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        /// <summary>
        /// Never read in this stub. In PoolManager, setting it keeps the pool's object alive across
        /// scene loads.
        /// </summary>
        public bool dontDestroyOnLoad;
        private readonly List<PrefabPool> _prefabPools = new List<PrefabPool>();

        /// <summary>The parent of the pool's instances.</summary>
        public Transform group
        {
            get { return transform; }
        }

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            prefabPool.spawnPool = this;
            _prefabPools.Add(prefabPool);
            prefabPool.Preload();
        }

        public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
        {
            PrefabPool prefabPool = _prefabPools.Find(p => p.prefab == prefab.transform);
            if (prefabPool == null)
            {
                prefabPool = new PrefabPool(prefab.transform);
                CreatePrefabPool(prefabPool);
            }
            return prefabPool.Spawn(pos, rot);
        }

        public void Despawn(Transform instance)
        {
            foreach (PrefabPool prefabPool in _prefabPools)
            {
                if (prefabPool.Despawn(instance))
                {
                    return;
                }
            }
        }

        public void DespawnAll()
        {
            foreach (PrefabPool prefabPool in _prefabPools)
            {
                prefabPool.DespawnAll();
            }
        }
    }

    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        // Settings of the library's timed preloading, culling and limits: kept, this stand-in
        // preloads at once and neither culls nor limits.
        public bool preloadTime;
        public int preloadFrames = 2;
        public bool cullDespawned;
        public int cullAbove = 50;
        public int cullDelay = 60;
        public int cullMaxPerPass = 5;
        public bool limitInstances;
        public bool limitFIFO;

        internal SpawnPool spawnPool;
        private readonly List<Transform> _spawned = new List<Transform>();
        private readonly List<Transform> _despawned = new List<Transform>();

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        internal void Preload()
        {
            while (_spawned.Count + _despawned.Count < preloadAmount)
            {
                Transform instance = NewInstance();
                instance.gameObject.SetActive(false);
                _despawned.Add(instance);
            }
        }

        private Transform NewInstance()
        {
            Transform instance = Object.Instantiate(prefab.gameObject).transform;
            instance.SetParent(spawnPool.group);
            return instance;
        }

        internal Transform Spawn(Vector3 pos, Quaternion rot)
        {
            Transform instance;
            if (_despawned.Count > 0)
            {
                instance = _despawned[_despawned.Count - 1];
                _despawned.RemoveAt(_despawned.Count - 1);
            }
            else
            {
                instance = NewInstance();
            }
            instance.SetParent(spawnPool.group);
            instance.position = pos;
            instance.rotation = rot;
            instance.gameObject.SetActive(true);
            _spawned.Add(instance);
            return instance;
        }

        internal bool Despawn(Transform instance)
        {
            if (!_spawned.Remove(instance))
            {
                return false;
            }
            instance.gameObject.SetActive(false);
            _despawned.Add(instance);
            return true;
        }

        internal void DespawnAll()
        {
            foreach (Transform instance in _spawned.ToArray())
            {
                Despawn(instance);
            }
        }
    }
}

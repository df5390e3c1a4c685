using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays the track of a run: terrains one after another along z, each filled with the objects of its
/// TerrainData, and releases them once the runner has passed. Which terrain comes next follows the
/// level: the current level group (first the home's communal facility group, switched by
/// DifficultyManager for tunnels and facility changes) gives the terrain groups for the current
/// difficulty; one is picked by weight, its terrains are laid in order, and it is then locked for
/// its lockNum picks. TerrainGameV3 (TGM) decides when to lay and release.
/// </summary>
public class TerrainManagerV3 : SingletonManagerBase<TerrainManagerV3>
{
    public class ShowTerrain
    {
        public TerrainObj terrain;
        /// <summary>
        /// Number of the terrain in the run, from 0.
        /// </summary>
        public int tIndex;
    }

    public static TerrainGameV3 TGM;
    /// <summary>
    /// Distance the runner moved this step, set by the runner.
    /// </summary>
    public static float GameSpeedTimeNow;
    public static float CurRunDistance;
    public static bool IsNotRoll;
    /// <summary>
    /// Set while a special level is built. No special level is laid here, so it stays false.
    /// </summary>
    public static bool IsCreateSpecial;
    /// <summary>
    /// A terrain is released once its start is this far behind the runner.
    /// </summary>
    public static float releaseTerrainDistance = -80f;
    /// <summary>
    /// New terrains keep the track laid to about this far ahead of the runner.
    /// </summary>
    public static float newTerrainDistance = 200f;

    private const int OBJECT_ID_FLY_GOLD = 5;
    private const float FLY_GOLD_Y = 22f;
    /// <summary>
    /// Objects a terrain laid during the run gets per frame.
    /// </summary>
    private const int SPAWN_PER_FRAME = 4;

    public float MoveSpeed;
    /// <summary>
    /// GoalAwardInfoPO row of the prizes of a shot at the goal.
    /// </summary>
    public int footballRewardType = 1;
    /// <summary>
    /// The enemy-hit event the runner is in, if any.
    /// </summary>
    public TerrainObject EnemyHitEvent;

    private Queue<ShowTerrain> showTerrains = new Queue<ShowTerrain>();
    private List<TerrainObj> releaseTerrains = new List<TerrainObj>();
    private Queue<TerrainObj> freeTerrains = new Queue<TerrainObj>();
    private Queue<TerrainObject> releaseObjects = new Queue<TerrainObject>();
    private Queue<long> nextTerrainIds = new Queue<long>();
    private HomeInfoPO originalHomeInf;
    private HomeInfoPO curHomeInf;
    private TerrainLevelData terrainLevelData;
    private LDLevelData levelData;
    private LDLevelGroupData levelGroup;
    private int terrainGroupId;
    private int curDifficulty;
    private int tIndex;
    private int communalCount;
    private float nextTerrainZ;

    public Queue<ShowTerrain> ShowTerrains
    {
        get { return showTerrains; }
    }

    public int CurDifficulty
    {
        get { return curDifficulty; }
    }

    /// <summary>
    /// Number of terrains laid in this run.
    /// </summary>
    public int TIndex
    {
        get { return tIndex; }
    }

    /// <summary>
    /// Speed of the current difficulty; the runner eases its MoveSpeed toward it.
    /// </summary>
    public float TargetSpeed
    {
        get { return Global.GetConstants().gameDifficultys[curDifficulty - 1]; }
    }

    public HomeInfoPO OriginalHomeInf()
    {
        return originalHomeInf;
    }

    public HomeInfoPO GetCurHomeInf()
    {
        return curHomeInf;
    }

    public IEnumerator Create()
    {
        TGM = gameObject.AddComponent<TerrainGameV3>();
        yield break;
    }

    public void StartGame(int homeId)
    {
        originalHomeInf = curHomeInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<HomeInfoPO>(homeId);
        curDifficulty = Mathf.Max(1, curHomeInf.defDifficulty);
        MoveSpeed = 0f;
        CurRunDistance = 0f;
        GameSpeedTimeNow = 0f;
        IsNotRoll = false;
        tIndex = 0;
        nextTerrainZ = 0f;
        TGM.CreateNewGame(curHomeInf.rootLevelId);
    }

    /// <summary>
    /// Takes the terrains of the current home and the groups of the level, starting at the home's
    /// communal facility group (or the level's first group).
    /// </summary>
    public void CreateTerrainData(int levelId)
    {
        terrainLevelData = SingletonManagerBase<GameManager>.GetInstance().GetTerrainLevelData(curHomeInf.levelDataId);
        levelData = SingletonManagerBase<LevelDataManager>.GetInstance().GetLevelData(levelId);
        levelGroup = levelData.levelGroupDatas[0];
        communalCount = 0;
        ChangeLevelGroup(curHomeInf.communalFacilityId);
    }

    private void ChangeLevelGroup(int groupId)
    {
        for (int i = 0; i < levelData.levelGroupDatas.Count; i++)
        {
            if (levelData.levelGroupDatas[i].groupId == groupId)
            {
                levelGroup = levelData.levelGroupDatas[i];
            }
        }
        nextTerrainIds.Clear();
    }

    /// <summary>
    /// Lays the next terrain at the end of the track. The first terrains of a run are filled at
    /// once (isPromptly); later ones a few objects per frame.
    /// </summary>
    public void AddNewTerrain(bool isPromptly = false)
    {
        ShowTerrain showTerrain = new ShowTerrain();
        showTerrain.tIndex = tIndex++;
        DifficultyManager difficulty = SingletonManagerBase<DifficultyManager>.GetInstance();
        difficulty.SetTerrainDifficulty(curHomeInf, showTerrain);
        int groupId = 0;
        if (difficulty.SetTerrainTunnel(curHomeInf, showTerrain.tIndex + 1, ref groupId))
        {
            ChangeLevelGroup(groupId);
        }
        else if (difficulty.ChangeCommunalFacilityGroup(curHomeInf, curDifficulty, ++communalCount))
        {
            ChangeLevelGroup(curHomeInf.changeCommunalFacilityGroupIds[curDifficulty]);
            communalCount = 0;
        }
        if (nextTerrainIds.Count == 0)
        {
            PickTerrainGroup();
        }
        showTerrain.terrain = CreateTerrain(nextTerrainIds.Dequeue(), isPromptly);
        showTerrains.Enqueue(showTerrain);
    }

    /// <summary>
    /// Picks a terrain group of the current difficulty by weight; locked groups weigh 0, and when all
    /// are locked the first is laid again.
    /// </summary>
    private void PickTerrainGroup()
    {
        List<LDTerrainGroupData> groups = null;
        for (int d = curDifficulty; d >= 0 && groups == null; d--)
        {
            levelGroup.finalGroupIds.TryGetValue(d, out groups);
        }
        if (groups == null)
        {
            groups = new List<List<LDTerrainGroupData>>(levelGroup.finalGroupIds.Values)[0];
        }
        int total = 0;
        for (int i = 0; i < groups.Count; i++)
        {
            total += groups[i].weight;
        }
        int roll = Random.Range(0, total);
        LDTerrainGroupData pick = groups[0];
        for (int i = 0; i < groups.Count; i++)
        {
            if (roll < groups[i].weight)
            {
                pick = groups[i];
                break;
            }
            roll -= groups[i].weight;
        }
        for (int i = 0; i < levelGroup.terrainGroupsInfos.Count; i++)
        {
            for (int j = 0; j < levelGroup.terrainGroupsInfos[i].Count; j++)
            {
                levelGroup.terrainGroupsInfos[i][j].Update();
            }
        }
        pick.Create();
        terrainGroupId = pick.groupInf.id;
        for (int i = 0; i < pick.groupInf.terrainIds.Count; i++)
        {
            nextTerrainIds.Enqueue(pick.groupInf.terrainIds[i]);
        }
    }

    private TerrainObj CreateTerrain(long terrainId, bool isPromptly)
    {
        TerrainObj terrain = freeTerrains.Count > 0 ? freeTerrains.Dequeue() : new GameObject("Terrain").AddComponent<TerrainObj>();
        terrain.TerrainId = terrainId;
        terrain.groupId = terrainGroupId;
        terrain.transform.position = new Vector3(0f, 0f, nextTerrainZ);
        nextTerrainZ += Global.GetConstants().terrainLength;
        TerrainData data = terrainLevelData.terrains[terrainId];
        if (isPromptly)
        {
            for (int i = 0; i < data.elements.Count; i++)
            {
                SpawnElement(terrain, data.elements[i]);
            }
        }
        else
        {
            StartCoroutine(SpawnElements(terrain, data));
        }
        return terrain;
    }

    private IEnumerator SpawnElements(TerrainObj terrain, TerrainData data)
    {
        for (int i = 0; i < data.elements.Count; i++)
        {
            SpawnElement(terrain, data.elements[i]);
            if ((i + 1) % SPAWN_PER_FRAME == 0)
            {
                yield return null;
            }
        }
    }

    private TerrainObject SpawnElement(TerrainObj terrain, TerrainElementDataPrefab element)
    {
        TerrainObjectPO po = null;
        Transform t = SingletonManagerBase<TerrainObjectPool>.GetInstance().Spawn(element.objectId, ref po);
        TerrainObject obj = t.GetComponent<TerrainObject>();
        obj.SetPo(po);
        element.CopyTo(obj.Data);
        t.SetParent(terrain.transform, false);
        t.localPosition = new Vector3(element.x, element.y, element.z);
        t.localRotation = Quaternion.identity;
        obj.SaveOriginPos();
        obj.uid = ++TerrainObject.UID_COUNT;
        obj.RootObj = terrain;
        if (obj is TerrainAIRoot)
        {
            terrain.SetTerrainAIRoot((TerrainAIRoot)obj);
        }
        else if (obj is TerrainAIPoint && terrain.FindAIRoot() != null)
        {
            terrain.FindAIRoot().AddPoint(obj);
        }
        obj.CallThisStartDelegate();
        return obj;
    }

    /// <summary>
    /// Releases a passed terrain one object per frame, then keeps its root for reuse.
    /// </summary>
    public void AddReleaseTerrainList(ShowTerrain showTerrain)
    {
        releaseTerrains.Add(showTerrain.terrain);
        StartCoroutine(ReleaseTerrain(showTerrain.terrain));
    }

    private IEnumerator ReleaseTerrain(TerrainObj terrain)
    {
        yield return StartCoroutine(terrain.CallAllReleaseDelegate());
        if (releaseTerrains.Remove(terrain))
        {
            freeTerrains.Enqueue(terrain);
        }
    }

    /// <summary>
    /// A released object goes back to its pool on the next update, after the release walks are done.
    /// </summary>
    public void AddReleaseObjectPool(TerrainObject obj)
    {
        releaseObjects.Enqueue(obj);
    }

    /// <summary>
    /// At the end of a run: releases every object of every terrain at once.
    /// </summary>
    public IEnumerator PromptlyReleaseShowTerrains()
    {
        StopAllCoroutines();
        foreach (ShowTerrain showTerrain in showTerrains)
        {
            releaseTerrains.Add(showTerrain.terrain);
        }
        showTerrains.Clear();
        for (int i = 0; i < releaseTerrains.Count; i++)
        {
            foreach (TerrainObject obj in new List<TerrainObject>(releaseTerrains[i].ChildDic.Values))
            {
                obj.CallAllReleaseDelegate();
            }
            freeTerrains.Enqueue(releaseTerrains[i]);
        }
        releaseTerrains.Clear();
        yield return 0;
    }

    protected override void Update()
    {
        while (releaseObjects.Count > 0)
        {
            SingletonManagerBase<TerrainObjectPool>.GetInstance().Despawn(releaseObjects.Dequeue());
        }
    }

    public void AddDifficulty()
    {
        if (curDifficulty < Global.GetConstants().gameDifficultys.Count)
        {
            curDifficulty++;
        }
    }

    /// <summary>
    /// The gold strip for a flight, starting at z at flight height; the caller starts it.
    /// </summary>
    public TerrainFlyCurrencyGroup CreateFlyGold(int count, float z)
    {
        TerrainObjectPO po = null;
        Transform t = SingletonManagerBase<TerrainObjectPool>.GetInstance().Spawn(OBJECT_ID_FLY_GOLD, ref po);
        TerrainFlyCurrencyGroup group = t.GetComponent<TerrainFlyCurrencyGroup>();
        group.SetPo(po);
        group.count = count;
        t.position = new Vector3(0f, FLY_GOLD_Y, z);
        return group;
    }

    /// <summary>
    /// A map change: rolls the next level from the TunnelRandomPO row by its odds and goes on with
    /// the home whose root level it is.
    /// </summary>
    public void ChangeTunnelTerrain(int dataId)
    {
        TunnelRandomPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<TunnelRandomPO>(dataId);
        float total = 0f;
        for (int i = 0; i < po.odds.Count; i++)
        {
            total += po.odds[i];
        }
        float roll = Random.Range(0f, total);
        int levelId = po.levelIds[po.levelIds.Count - 1];
        for (int i = 0; i < po.odds.Count; i++)
        {
            if (roll < po.odds[i])
            {
                levelId = po.levelIds[i];
                break;
            }
            roll -= po.odds[i];
        }
        foreach (HomeInfoPO home in SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<HomeInfoPO>().Values)
        {
            if (home.rootLevelId == levelId)
            {
                curHomeInf = home;
            }
        }
        CreateTerrainData(levelId);
    }

    /// <summary>
    /// On a revive after falling into a burrow: the burrow events are removed and a ground piece of
    /// the home is laid under the runner.
    /// </summary>
    public void PolishingBurrow(bool isforceRepairGround)
    {
        if (!isforceRepairGround)
        {
            return;
        }
        float playerZ = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        foreach (ShowTerrain showTerrain in showTerrains)
        {
            showTerrain.terrain.CallDieBurrow();
            float startZ = showTerrain.terrain.transform.position.z;
            if (playerZ >= startZ && playerZ < startZ + Global.GetConstants().terrainLength)
            {
                TerrainElementDataPrefab ground = new TerrainElementDataPrefab();
                ground.objectId = curHomeInf.groundObjectId;
                ground.z = playerZ - startZ;
                SpawnElement(showTerrain.terrain, ground);
            }
        }
    }

    public void DieTerrainObjectsFromAmongPlayer(float min, float max)
    {
        foreach (ShowTerrain showTerrain in showTerrains)
        {
            showTerrain.terrain.CallDieFromAmongDelegate(min, max);
        }
    }

    public void DieTerrainTunnelFromAmongPlayer(float min, float max)
    {
        foreach (ShowTerrain showTerrain in showTerrains)
        {
            showTerrain.terrain.CallDieTunnelAllFromAmongDelegate(min, max);
        }
    }
}

/*
 * Turns the terrain group and level group prototype tables into runtime structures for choosing
 * terrain. Each LDTerrainGroupData adds lock and weight state to a TerrainGroupInfoPO. One
 * instance is shared by every level group that lists its id, so that state is shared across
 * levels. LDLevelData collects a level's groups and the set of terrain ids they use.
 * LevelDataManager.Create builds all of this once, and ReleaseGroupData resets the locks between
 * runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class LDTerrainGroupData
{
    public TerrainGroupInfoPO groupInf;
    public int lockCount;
    public bool isCreate;
    /// <summary>
    /// Weight is 50 while the group is available and 0 while it is locked after Create.
    /// </summary>
    public int weight = 50;

    public LDTerrainGroupData()
    {
    }

    public void ResetLock()
    {
        isCreate = false;
        lockCount = groupInf.lockNum;
        weight = 50;
    }

    /// <summary>
    /// Only counts down after Create. With lockNum 2, the count goes 2 → 1 → 0 → -1, so the third
    /// Update resets the lock and restores weight 50.
    /// </summary>
    public void Update()
    {
        if (isCreate)
        {
            lockCount -= 1;
            if (lockCount < 0)
            {
                ResetLock();
            }
        }
    }

    /// <summary>
    /// A repeat call while the group is locked does nothing, so the countdown is not restarted.
    /// </summary>
    public void Create()
    {
        if (isCreate)
        {
            return;
        }
        isCreate = true;
        weight = 0;
        lockCount = groupInf.lockNum;
    }
}

public class LDLevelGroupData
{
    public int groupId;
    public List<List<LDTerrainGroupData>> terrainGroupsInfos; // 按index顺序放地形组 可能会指定有index没有放东西
    public Dictionary<int, List<LDTerrainGroupData>> finalGroupIds; // 真正使用的 已经没有编号index 中间的空格子了

}

public class LDLevelTunnelData
{
    public int specialLevelId; //如果是大于0是特殊关卡  必须把1 2 3都填满了
    public Dictionary<int, List<LevelGroupInfoPO>> finalGroupIds = new Dictionary<int, List<LevelGroupInfoPO>>();
}

public class LDLevelData
{
    public int levelId;
    public List<LDLevelGroupData> levelGroupDatas;
    /// <summary>
    /// Used as a set: each terrain id maps to itself and is stored once, even when several groups
    /// list it.
    /// </summary>
    public Dictionary<long, long> poolTerrainIds;

    public LDLevelData()
    {

    }

    public void AddTerrainIdToPoolId(TerrainGroupInfoPO tg)
    {
        for (int i = 0; i < tg.terrainIds.Count; i++)
        {
            long key = tg.terrainIds[i];
            long temp = -1;
            if (poolTerrainIds.TryGetValue(key, out temp))
            {
                continue;
            }
            poolTerrainIds.Add(key, key);
        }
    }
}

/// <summary>
/// The levels' terrain groups, built once from LevelGroupInfoPO and TerrainGroupInfoPO. In each
/// level group the terrain groups are put by difficulty type (1 easy, 2 medium, 3 hard) in
/// terrainGroupsInfos; finalGroupIds gives every difficulty from the lowest type up the list of the
/// nearest type at or below it.
/// </summary>
public class LevelDataManager : SingletonManagerBase<LevelDataManager>
{
    private Dictionary<int, LDLevelData> _levelDatas = new Dictionary<int, LDLevelData>();
    private Dictionary<int, LDTerrainGroupData> _terrainGroups = new Dictionary<int, LDTerrainGroupData>();

    /// <summary>
    /// Adding a terrain group id that is already present throws, so Create can run only once per
    /// instance.
    /// </summary>
    public void Create()
    {
        PropertyManager property = SingletonManagerBase<PropertyManager>.GetInstance();
        foreach (TerrainGroupInfoPO po in property.GetPrototypeDic<TerrainGroupInfoPO>().Values)
        {
            LDTerrainGroupData data = new LDTerrainGroupData();
            data.groupInf = po;
            data.ResetLock();
            _terrainGroups.Add(po.id, data);
        }
        foreach (LevelGroupInfoPO po in property.GetPrototypeDic<LevelGroupInfoPO>().Values)
        {
            LDLevelData level = GetLevelData(po.levelId);
            if (level == null)
            {
                level = new LDLevelData();
                level.levelId = po.levelId;
                level.levelGroupDatas = new List<LDLevelGroupData>();
                level.poolTerrainIds = new Dictionary<long, long>();
                _levelDatas.Add(po.levelId, level);
            }
            LDLevelGroupData group = new LDLevelGroupData();
            group.groupId = po.groupId;
            group.terrainGroupsInfos = new List<List<LDTerrainGroupData>>();
            group.finalGroupIds = new Dictionary<int, List<LDTerrainGroupData>>();
            for (int i = 0; i < po.terrainGroupIds.Count; i++)
            {
                // The indexer throws KeyNotFoundException if a level group names a terrain group
                // id that is not in the table.
                LDTerrainGroupData tg = _terrainGroups[po.terrainGroupIds[i]];
                // The list grows so that index difficultyType exists. A first group of type 3 adds
                // lists 0 to 3, and the lower ones stay empty unless groups of those types follow.
                while (group.terrainGroupsInfos.Count <= tg.groupInf.difficultyType)
                {
                    group.terrainGroupsInfos.Add(new List<LDTerrainGroupData>());
                }
                group.terrainGroupsInfos[tg.groupInf.difficultyType].Add(tg);
                level.AddTerrainIdToPoolId(tg.groupInf);
            }
            // For example, lists [empty, A, empty, C] give keys 1→A, 2→A and 3→C. Key 0 is missing
            // because no list has been filled yet.
            List<LDTerrainGroupData> last = null;
            for (int i = 0; i < group.terrainGroupsInfos.Count; i++)
            {
                if (group.terrainGroupsInfos[i].Count > 0)
                {
                    last = group.terrainGroupsInfos[i];
                }
                if (last != null)
                {
                    group.finalGroupIds.Add(i, last);
                }
            }
            level.levelGroupDatas.Add(group);
        }
    }

    /// <summary>
    /// Returns null when the level has no entry.
    /// </summary>
    public LDLevelData GetLevelData(int levelId)
    {
        LDLevelData level;
        _levelDatas.TryGetValue(levelId, out level);
        return level;
    }

    /// <summary>
    /// Unlocks every terrain group again for the next run.
    /// </summary>
    public void ReleaseGroupData()
    {
        // This also sets every weight back to 50 and clears isCreate.
        foreach (LDTerrainGroupData data in _terrainGroups.Values)
        {
            data.ResetLock();
        }
    }
}

using System.Collections.Generic;
using FUtility;
using UnityEngine;

public class LDTerrainGroupData
{
    public TerrainGroupInfoPO groupInf;
    public int lockCount;
    public bool isCreate;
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

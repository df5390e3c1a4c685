using System.Collections.Generic;
using System.Collections;


/// <summary>
/// 类型规则
/// 静态
///        名称    type(类型)               arr(颜色)                    pet(坐标方式)              appenparam（索引）
///      左传送带     1               dragon_speedup_trap           dragon_arrow_dir            10
///      右传送带     1               dragon_speedup_trap           dragon_arrow_dir            11
///        陷阱      1                  dragon_trap_model            dragon_trap_model           0
///       钻石(1)     1                  dragon_coin_rot1              centralpos                0,1,2,3,4...
///       钻石(2)     1                  dragon_coin_rot2              centralpos                0,1,2,3,4...
///       钻石(3)     1                  dragon_coin_rot3              centralpos                0,1,2,3,4...
///       地形         1                 dragon_floor_model            centralpos                0,1,2
///       目标物       1                 dragon_task_model		      centralpos                0,1,2
///      墙体(大)      3                    dragon_block              centralpos                12
///      墙体(小)      3                    dragon_block              centralpos                13
///      磁场效果      1                 dragon_trap_model            centralpos                0,1,2,3,4...
// =================定制动态=================
///      磁场向左       2             dragon_magnet_usemovedirx        centralpos                30
///      磁场向右       2             dragon_magnet_usemovedirx        centralpos                31
// ======================================
///      点加载        2                 idle_effect_point            centralpos                0,1,2 
///        坑1        2                  falltrap_model            movedistance+急促+持续时间+急促   50
///        坑2        2                  falltrap_model            movedistance+急促+持续时间+急促   51
///        坑3        2                  falltrap_model            movedistance+急促+持续时间+急促   52
///        坑4        2                  falltrap_model            movedistance+急促+持续时间+急促   53
///        坑5        2                  falltrap_model            movedistance+急促+持续时间+急促   54
/// 动态
///        名称    type(类型)               arr(颜色)                    pet(坐标方式)              appenparam（索引）
///     火焰内部-1      2                dragon_fire_trap              dragon_dir_forward             10
///     火焰内部-2      2                dragon_fire_trap              dragon_dir_forward             11
///     火焰内部-3      2                dragon_fire_trap              dragon_dir_forward             12
///     火焰内部-4      2                dragon_fire_trap              dragon_dir_forward             13
///     火焰外部-1      2                dragon_fire_trap              dragon_dir_forward             20
///     火焰外部-2      2                dragon_fire_trap              dragon_dir_forward             21
///             向前      2               dragon_dir_forward              dragon_dir_forward            0
///             向后      2               dragon_dir_forward              dragon_dir_forward            1
///             向左      2               dragon_dir_forward              dragon_dir_forward            2
///             向右      2               dragon_dir_forward              dragon_dir_forward            3
///             向上      2               dragon_dir_forward              dragon_dir_forward            4
///             向下      2               dragon_dir_forward              dragon_dir_forward            5
///          旋转1X       2               dragon_rot_axisx                dragon_rot_axisx              12
///         旋转1X反      2               dragon_rot_axisx                dragon_rot_axisx              13
///           旋转1Z       2               dragon_rot_axisz                dragon_rot_axisz              14
///         旋转1Z反      2               dragon_rot_axisz                dragon_rot_axisz              15
///           旋转1Z      2               dragon_rot_axisz                dragon_rot_axisz              16
///         旋转1Z反      2               dragon_rot_axisz                dragon_rot_axisz              17
///          火柱X范围    2               dragon_fire_trap_x              dragon_fire_trap_x              25
///          火柱Z范围    2               dragon_fire_trap_z              dragon_fire_trap_z              26

/// <summary>
/// 游戏地形对象
/// </summary>

public class TerrainObj : DynamicScriptBase
{
    public long terrainId;
    public int groupId;
    private Dictionary<long, TerrainObject> _childDic = new Dictionary<long, TerrainObject>();
    public Dictionary<long, TerrainObject> ChildDic
    {
        get
        {
            return _childDic;
        }
    }

    /// <summary>
    /// Keyed by TerrainObject.uid; Add throws on a duplicate key.
    /// </summary>
    public void AddChild(long key,TerrainObject obj)
    {
        _childDic.Add(key, obj); 
    }

    public void RemoveChild(long key)
    {
        _childDic.Remove(key);
    }

    public long TerrainId
    {
        get
        {
            return terrainId;
        }

        set
        {
            terrainId = value;
        }
    }
    protected override void BindingCompent(DllManager dllManager)
    {
        base.BindingCompent(dllManager);
    }
    protected override void AwakeBase()
    {
       
    }

    /// <summary>
    /// Snapshot list, because the handlers below remove children from _childDic through RootObj =
    /// null while being iterated. The list is shared, so two of these coroutines must not run at
    /// once.
    /// </summary>
    private List<TerrainObject> releaseTemp = new List<TerrainObject>();
    /// <summary>
    /// Handles one child per frame to spread release cost. Children added after the snapshot are
    /// not visited.
    /// </summary>
    public IEnumerator CallReleaseModel()
    {
        foreach (TerrainObject element in _childDic.Values)
        {
            releaseTemp.Add(element);
        }

        for (int i = 0; i < releaseTemp.Count; i++)
        {
            releaseTemp[i].CallAllReleaseModelDelegate();
            yield return 0;
        }
        releaseTemp.Clear();
    }

    public IEnumerator CallAllReleaseDelegate()
    {
        foreach (TerrainObject element in _childDic.Values)
        {
            releaseTemp.Add(element);
        }

        for (int i = 0; i < releaseTemp.Count; i++)
        {
            releaseTemp[i].CallAllReleaseDelegate();
            yield return 0;
        }
        releaseTemp.Clear();
    }


    /// <summary>
    /// Runs synchronously, unlike the release coroutines, and the snapshot is cleared before
    /// returning.
    /// </summary>
    public void CallDieFromAmongDelegate(float min, float max)
    {
        foreach (TerrainObject element in _childDic.Values)
        {
            releaseTemp.Add(element);
        }

        for (int i = 0; i < releaseTemp.Count; i++)
        {
            releaseTemp[i].CallDieFromAmongDelegate(min, max);
        }
        releaseTemp.Clear();
    }

    /// <summary>
    /// 根据出入口方向删除指定范围
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    public void CallDieTunnelAllFromAmongDelegate(float min, float max)
    {

        foreach (TerrainObject element in _childDic.Values)
        {
            releaseTemp.Add(element);
        }

        for (int i = 0; i < releaseTemp.Count; i++)
        {
            releaseTemp[i].CallDieAllFromAmongDelegate(min, max);
        }
        releaseTemp.Clear();
    }

    /// <summary>
    /// 在钻洞之前，删除所有指定物品
    /// </summary>
    public void CallDieBurrow()
    {
        foreach (TerrainObject element in _childDic.Values)
        {
            releaseTemp.Add(element);
        }

        for (int i = 0; i < releaseTemp.Count; i++)
        {
            releaseTemp[i].CallAllDieBurrowDelegate();
        }
        releaseTemp.Clear();
    }

    private TerrainAIRoot aiRoot;
    public void SetTerrainAIRoot(TerrainAIRoot ai)
    {
        aiRoot = ai;
    }

    public TerrainAIRoot FindAIRoot()
    {
        return aiRoot;
    }
}

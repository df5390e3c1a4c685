/*
 * TerrainManagerV3 looks it up by terrain id in the level's terrains and spawns every element
 * under the laid terrain.
 */
using System.Collections.Generic;
using ProtoBuf;

/*
 * 一块地形的数据: 地形上的物件, 位置相对地形的起点
 */

[ProtoContract]
public class TerrainData
{
    [ProtoMember(1)]
    public long id;
    /// <summary>
    /// Spawned in list order, either all at once or four per frame.
    /// </summary>
    [ProtoMember(2)]
    public List<TerrainElementDataPrefab> elements = new List<TerrainElementDataPrefab>();
}

/*
 * A protobuf-net contract for one level: a dictionary of TerrainData keyed by long (member 1) and
 * the level id (member 2).
 */
using System.Collections.Generic;
using UnityEngine;

using ProtoBuf;
/*
 * 每一关卡的数据
 */

[ProtoContract]
public class TerrainLevelData
{
    [ProtoMember(1)]
    public Dictionary<long, TerrainData> terrains = new Dictionary<long, TerrainData>();
    [ProtoMember(2)]
    public int id;
}

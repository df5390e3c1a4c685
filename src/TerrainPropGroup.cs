using UnityEngine;

/// <summary>
/// 道具组资源
/// </summary>
public class TerrainPropGroup : TerrainObject
{

}

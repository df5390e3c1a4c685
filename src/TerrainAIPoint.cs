/*
 * Terrain object type used as a marker, adding nothing to TerrainObject.
 */
using UnityEngine;
using PathologicalGames;

/// <summary>
/// 标志点 1
/// </summary>
public class TerrainAIPoint : TerrainObject {
    
    public TerrainAIPoint()
    {
    }
}

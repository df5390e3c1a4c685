/*
 * Terrain object that collects other terrain objects through AddPoint and hands out the live list
 * through GetChild.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;

/// <summary>
/// 判断AI规则
/// </summary>
public class TerrainAIRoot : TerrainObject
{
    public List<TerrainObject> _points = new List<TerrainObject>();

    public TerrainAIRoot() { 
    }

    public override void CallThisReleaseDelegate()
    {
        // The list is emptied before the base release, so a reused instance starts without old
        // points.
        _points.Clear();
        base.CallThisReleaseDelegate();
    }

    public void AddPoint(TerrainObject obj)
    {
        _points.Add(obj);
    }

    public List<TerrainObject> GetChild()
    {
        return _points;
    }
}

using System.Collections;
using UnityEngine;

/// <summary>
/// The enemy that chases the runner. No enemy prefab ships with the levels here, so none is
/// spawned: the enemy stays at the origin and the calls that would move it do nothing.
/// </summary>
public class EnemyManager : SingletonManagerBase<EnemyManager>
{
    private Vector3 _enemyPos = Vector3.zero;

    public IEnumerator CreateToMemory()
    {
        yield break;
    }

    public void CreateGameNPC()
    {
    }

    public Vector3 GetEnemyPos()
    {
        return _enemyPos;
    }

    public void SetInHitEnemyMoveCenter()
    {
    }

    public void SetOutHitEnemy()
    {
    }

    public void ReleaseGame()
    {
    }
}

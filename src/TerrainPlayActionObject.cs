/*
 * An Animator-driven terrain object: it plays defaultStateName on reset and activityStateName on
 * activation, and an empty name skips that Play call. The empty UpdateMove override means it never
 * moves.
 */
using UnityEngine;

/// <summary>
/// 播放动画的地形对象
/// </summary>
public class TerrainPlayActionObject : TerrainObject
{
    public Animator _animator;
    private float delayTime;
    public string defaultStateName = string.Empty;
    public string activityStateName = string.Empty;

    public override void InitData()
    {
        base.InitData();
        if(!defaultStateName.Equals(string.Empty))
        {
            _animator.Play(defaultStateName);
        }
    }

    public override void CallActivity()
    {
        base.CallActivity();
        if (!activityStateName.Equals(string.Empty))
        {
            _animator.Play(activityStateName);
        }
    }

    /// <summary>
    /// Empty, so activation changes only the animation state and never the transform.
    /// </summary>
    protected override void UpdateMove()
    {
        
    }
}

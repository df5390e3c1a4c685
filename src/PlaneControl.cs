using UnityEngine;

/// <summary>
/// The plane effect the runner flies on: one animator clip per phase of the flight.
/// </summary>
public class PlaneControl : MonoBehaviour
{
    private Animator _animator;

    void Awake()
    {
        _animator = GetComponentInChildren<Animator>();
    }

    public void StartPlane()
    {
        _animator.Play("plane_start");
    }

    public void FlyPlane()
    {
        _animator.Play("plane_fly");
    }

    public void DamagePlane()
    {
        _animator.Play("plane_damage");
    }

    public void DamageMove()
    {
        _animator.Play("plane_damage_move");
    }

    /// <summary>
    /// Returns the plane to the effect pool.
    /// </summary>
    public void DespawnAll()
    {
        SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(transform);
    }
}

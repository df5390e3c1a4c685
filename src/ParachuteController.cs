using UnityEngine;

/// <summary>
/// The parachute effect: it opens, is let go on landing and then rises away.
/// </summary>
public class ParachuteController : MonoBehaviour
{
    private Animator _animator;

    void Awake()
    {
        _animator = GetComponentInChildren<Animator>();
    }

    public void Init()
    {
        _animator.Play("parachute_open");
    }

    public void Discard()
    {
        _animator.Play("parachute_discard");
    }

    public void Move()
    {
        _animator.Play("parachute_move");
    }
}

/*
 * Moves an object toward a target along a path that begins above the target and sinks onto it,
 * then runs a completion callback once. StartMove sets the start position, travel time and arc
 * height and clears _guard; Update then calls ArcMove each frame until the object comes within
 * ballRadius of the moving aim point. PlayAnimation drives the child Animator with triggers, bools
 * or direct state playback.
 */
using UnityEngine;
using System;

public class FootBall : MonoBehaviour
{
    public const string FOLLOW_RUN = "FollowRun";
    public const string SLIDE_RUN = "SlideRun";
    public const string STAND_JUMP = "StandJump";
    public const string ROLL_JUMP = "RollJump";
    public const string BACK_JUMP = "BackJump";
    public const string LEFT_LANE = "LeftLane";
    public const string RIGHT_LANE = "RightLane";
    public const string TO_SHOOT = "ToShoot";

    private float _shootTime;
    private Vector3 _targetPos;
    private Action _action;
    public float ballRadius = 5.0f;
    public float speed = 5.0f;
    public float elevation = 2.0f;
    // [the distance over which the trajectory changes]
    public float falloffRange = 1.0f;
    float _eta = 1.0f;
    float _effElevation = 1.0f;
    Vector3 _offsetPos = Vector3.zero;
    public bool _guard = true;
    protected Animator _animator;
    protected PlayerController _player;
    protected Transform _thisT;
    private void Awake()
    {
        _animator = GetComponentInChildren<Animator>();
        _player= SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
        _thisT= transform;
    }
    // Update is called once per frame
    void Update()
    {
        if (_guard) return;
        ArcMove();
    }

    public void PlayAnimation(string p, bool isTrigger = true, bool value = true)
    {
        if (!isTrigger)
        {
            _animator.SetBool(p, value);
        }
        else
        {
            _animator.SetTrigger(p);
        }
    }

    public void PlayAnimation(string name)
    {
        _animator.Play(name);
    }

    public void StartMove(Vector3 original,Vector3 targetPos,Action action)
    {
        _action = action;
        _targetPos = targetPos;
        _thisT.position = original;
        _shootTime = Time.time;
        float dist = Vector3.Distance(original, targetPos);
        _eta = dist / speed;
        // Example: dist 10 and speed 5 give _eta 2 seconds; with falloffRange 1 the clamp is 1 and
        // the arc height is the full elevation 2, while dist 1 halves it and dist 0.5 or less
        // removes it.
        _effElevation = elevation * Mathf.Clamp((dist - falloffRange * 0.5f) / falloffRange, 0.0f, 1.0f);
        _guard = false;
    }

    private void ArcMove()
    {
        float t = Mathf.Min((Time.time - _shootTime) / _eta, 1f);
        // The aim point starts _effElevation above the target and reaches it when t hits 1 after
        // _eta seconds.
        _offsetPos = new Vector3(0f,1 - t, 0f) * _effElevation;
        Vector3 dir = (_targetPos + _offsetPos - _thisT.position).normalized;
        _thisT.LookAt(_thisT.position + dir);
        float dist = Vector3.Distance(_targetPos + _offsetPos, _thisT.position);
        if (dist > ballRadius)
        {
            _thisT.Translate(dir * Mathf.Min(Time.deltaTime * speed, dist), Space.World);
        }
        else
        {
            Action done = _action;
            // The callback is cleared and _guard set before it runs, so a callback that calls
            // StartMove again keeps its new action and movement.
            _action = null;
            _guard = true;
            if (done != null)
            {
                done();
            }
        }
    }
}

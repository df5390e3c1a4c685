/// <summary>
/// Holds the current state of one entity and forwards updates and messages to it.
/// </summary>
public class StateMachine<T>
{
    private T mOwner;
    private State<T> mCurrentState;

    public StateMachine(T owner)
    {
        mOwner = owner;
    }

    public State<T> CurrentState
    {
        get
        {
            return mCurrentState;
        }
    }

    /// <summary>
    /// Enters the state without running the old state's Exit, so a forced state (a hit, a reset)
    /// cuts the current one short.
    /// </summary>
    public void SetCurrentState(State<T> state)
    {
        mCurrentState = state;
        mCurrentState.Enter(mOwner);
    }

    public void ChangeState(State<T> newState)
    {
        if (mCurrentState != null)
        {
            mCurrentState.Exit(mOwner);
        }
        mCurrentState = newState;
        mCurrentState.Enter(mOwner);
    }

    public void Update()
    {
        if (mCurrentState != null)
        {
            mCurrentState.Execute(mOwner);
        }
    }

    public void FixedUpdate()
    {
        if (mCurrentState != null)
        {
            mCurrentState.ExecuteFixed(mOwner);
        }
    }

    public bool HandleMessage(Telegram msg)
    {
        return mCurrentState != null && mCurrentState.OnMessage(mOwner, msg);
    }
}

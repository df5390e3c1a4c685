/// <summary>
/// One state of an entity's state machine. The states are singletons shared by every entity, so
/// per-entity data lives on the entity.
/// </summary>
public abstract class State<T>
{
    public abstract void Enter(T entity);

    public abstract void Execute(T entity);

    /// <summary>
    /// Runs from the entity's FixedUpdate; most states have nothing to do there.
    /// </summary>
    public virtual void ExecuteFixed(T entity)
    {
    }

    public abstract void Exit(T entity);

    /// <summary>
    /// Returns true when the state handled the message.
    /// </summary>
    public virtual bool OnMessage(T entity, Telegram msg)
    {
        return false;
    }
}

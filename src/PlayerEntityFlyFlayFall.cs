using UnityEngine;


/// <summary>
/// The plane buffer has ended: the plane is damaged and drops away, and once the fall is finished
/// the parachute carries the runner down.
/// </summary>
public class PlayerEntityFlyFlayFall : State<PlayerController>
{
    static PlayerEntityFlyFlayFall msInstance;

    public static PlayerEntityFlyFlayFall Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityFlyFlayFall();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName(PlayerController.ACTION_HERO_FLAY_FALL, true);
        entity.FlyFallStart();
    }

    public override void Execute(PlayerController entity)
    {
        if (entity.IsFlyFallFinish())
        {
            entity.ChangeState(PlayerEntityFlyFlayParachute.Instance);
        }
    }

    public override void Exit(PlayerController entity)
    {
    }

    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        return FlyMove(entity, msg);
    }

    /// <summary>
    /// Lane change in the air, shared by the flying states.
    /// </summary>
    public static bool FlyMove(PlayerController entity, Telegram msg)
    {
        switch ((SwipeDirection)msg.mMsg)
        {
            case SwipeDirection.Left:
                if (entity.IsMoveLeft())
                {
                    entity.MoveLeft();
                    entity.SetAniActionName(PlayerController.ACTION_HERO_FLAY_LEFT, true);
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                    entity.SetAniActionName(PlayerController.ACTION_HERO_FLAY_RIGHT, true);
                }
                break;
            default:
                break;
        }
        return false;
    }
}

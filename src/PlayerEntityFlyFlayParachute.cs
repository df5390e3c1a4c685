using UnityEngine;


/// <summary>
/// Parachute descent: gravity applies again and the state ends on landing. A left or right swipe
/// changes lane and lands with the matching side clip.
/// </summary>
public class PlayerEntityFlyFlayParachute : State<PlayerController>
{
    static PlayerEntityFlyFlayParachute msInstance;

    public static PlayerEntityFlyFlayParachute Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityFlyFlayParachute();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName(PlayerController.ACTION_HERO_PARACHUTE, true);
        entity.DropStart();
        entity.ParachuteStart();
    }

    public override void Execute(PlayerController entity)
    {
        Land(entity);
    }

    public override void Exit(PlayerController entity)
    {
    }

    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        switch ((SwipeDirection)msg.mMsg)
        {
            case SwipeDirection.Left:
                if (entity.IsMoveLeft())
                {
                    entity.MoveLeft();
                    entity.ChangeState(PlayerEntityFlyFlayLandLeft.Instance);
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                    entity.ChangeState(PlayerEntityFlyFlayLandRight.Instance);
                }
                break;
            default:
                break;
        }
        return false;
    }

    /// <summary>
    /// Once grounded the parachute is dropped, the flight ends and the runner runs again.
    /// </summary>
    public static void Land(PlayerController entity)
    {
        if (entity.IsDropOver())
        {
            entity.ParachuteExit();
            entity.FlyExit();
            entity.SetAniActionName(entity.isMotor ? PlayerController.motorRun : PlayerController.ACTION_HERO_RUN, true);
            entity.ChangeState(PlayerEntityRun.Instance);
        }
    }
}

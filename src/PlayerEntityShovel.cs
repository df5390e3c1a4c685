/*
 * Runs a ground slide. Enter notifies the pet, chooses the shovel animation (clearing
 * hero_shovel_to_run for non-motor players), calls ShovelStart, zeroes the lock timer and calls
 * ObstructLockAction with 1. Execute adds frame time to the timer, calls ShovelUpdate and returns
 * to PlayerEntityRun once IsShovelOver is true. Exit sets the run transition flag, calls
 * ShovelOver and zeroes the timer again.
 */
using UnityEngine;


public class PlayerEntityShovel : State<PlayerController>
{
    static PlayerEntityShovel msInstance;

    /// <summary>
    /// Seconds spent in the current slide. It is kept on the shared instance and zeroed on both
    /// Enter and Exit.
    /// </summary>
    float lockTimeCount = 0;
    float lockTime = 0.15f;

    public static PlayerEntityShovel Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityShovel();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", Pet.slideAnimation);
        if (entity.isMotor)
        {
            entity.SetAniActionName("hero_motor_shovel", true);
        } else
        {
            entity.SetAniBoolParam("hero_shovel_to_run", false);
            entity.SetAniActionName("hero_shovel", true);
        }
        entity.ShovelStart();
        lockTimeCount = 0;

        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(1);
    }

    /// <summary>
    /// True only once strictly more than lockTime has passed. With 0.04-second frames, three frames
    /// give 0.12 (false) and four give 0.16 (true).
    /// </summary>
    public bool IsUnLock()
    {
        return lockTimeCount > lockTime;
    }
    
    public override void Execute(PlayerController entity)
    {
        // The timer advances only here; this state has no ExecuteFixed override.
        lockTimeCount += Time.deltaTime;
        entity.ShovelUpdate();
        if (entity.IsShovelOver())
        {
            entity.ChangeState(PlayerEntityRun.Instance);
        }
    }

    public override void Exit(PlayerController entity)
    {
        entity.SetAniBoolParam("hero_shovel_to_run", true);
        entity.ShovelOver();
        lockTimeCount = 0;
    }

    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        switch ((SwipeDirection)msg.mMsg)
        {
            case SwipeDirection.Left:
                if (entity.IsMoveLeft())
                {
                    entity.MoveLeft();
                    entity.ChangeState(PlayerEntityMoveLeft.Instance);
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                    entity.ChangeState(PlayerEntityMoveRight.Instance);
                }
                break;
            case SwipeDirection.Up:
                if (entity.IsJump())
                {
                    entity.ChangeState(PlayerEntityJump.Instance);
                }
                break;
            case SwipeDirection.Down:
                if (entity.IsShovel())
                {
                    // A down swipe mid-slide asks for this same state again when IsShovel allows
                    // it.
                    entity.ChangeState(Instance);
                }
                break;
            default:
                break;
        }
        
        return false;
    }
}

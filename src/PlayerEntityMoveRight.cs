/*
 * Shifts the player one lane to the right on the ground. Enter notifies the pet, picks an
 * animation by isMotor, calls TMoveStart and calls ObstructLockAction with 4. TMoveUpdate then
 * advances the shift from the hook chosen by Constant.isUseFixedUpdate. Once IsMoveEnd(0.3f) is
 * true, the player goes to PlayerEntityRun if grounded and to PlayerEntityDown if not. Exit always
 * calls TMoveEnd.
 */
using UnityEngine;


public class PlayerEntityMoveRight : State<PlayerController>
{
    static PlayerEntityMoveRight msInstance;

    public static PlayerEntityMoveRight Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityMoveRight();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", Pet.toRightAnimation);

        if (entity.isMotor)
        {
            entity.SetAniActionName("hero_motor_left", true);
        }
        else
        {
            entity.SetAniActionName("hero_run_right", true);
        }
        entity.TMoveStart();

        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(4);
    }

    public override void ExecuteFixed(PlayerController entity)
    {
        if (Constant.isUseFixedUpdate)
            entity.TMoveUpdate();
    }

    public override void Execute(PlayerController entity)
    {
		if (!Constant.isUseFixedUpdate)
			entity.TMoveUpdate();

        if (entity.IsMoveEnd(0.3f))
        {
            // A shift that ends off the ground routes through PlayerEntityDown, whose Enter starts
            // a drop; a grounded player returns straight to Run.
            if (!entity.IsGrounded())
            {
                entity.ChangeState(PlayerEntityDown.Instance);
            }
            else
            {
                entity.ChangeState(PlayerEntityRun.Instance);
            }
        }
    }

    public override void Exit(PlayerController entity)
    {
        entity.TMoveEnd();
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
                // Another right swipe mid-shift moves one more lane and asks for this same state
                // again rather than waiting for the current shift to end.
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                    entity.ChangeState(PlayerEntityMoveRight.Instance);
                }
                break;
            case SwipeDirection.Up:
                entity.SaveJumpSwipe();
                break;
            case SwipeDirection.Down:
                // A down swipe cuts the shift short into a shovel when IsShovel allows it; an up
                // swipe above is only stored for PlayerEntityRun.Enter.
                if (entity.IsShovel())
                {
                    entity.ChangeState(PlayerEntityShovel.Instance);
                }
                break;
            default:
                break;
        }

        return false;
    }
}

/*
 * Shifts the player one lane to the left on the ground. Enter notifies the pet, picks an animation
 * by isMotor, calls TMoveStart and calls ObstructLockAction with 3. TMoveUpdate then advances the
 * shift from the hook chosen by Constant.isUseFixedUpdate. Once IsMoveEnd(0.4f) is true, the
 * player goes to PlayerEntityRun if grounded and to PlayerEntityDown if not. Exit always calls
 * TMoveEnd.
 */
using UnityEngine;



public class PlayerEntityMoveLeft : State<PlayerController>
{
    static PlayerEntityMoveLeft msInstance;

    public static PlayerEntityMoveLeft Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityMoveLeft();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", Pet.toLeftAnimation);

        if (entity.isMotor)
        {
            entity.SetAniActionName("hero_motor_right", true);
        }
        else
        {
            entity.SetAniActionName("hero_run_left", true);
        }
        entity.TMoveStart();

        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(3);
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

        if (entity.IsMoveEnd(0.4f))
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
                // Another left swipe mid-shift moves one more lane and asks for this same state
                // again rather than waiting for the current shift to end.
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

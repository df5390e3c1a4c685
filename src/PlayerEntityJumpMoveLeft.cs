/*
 * Moves the player one lane to the left while airborne. Enter notifies the pet, sets the left jump
 * animation for non-motor players, calls JumpMoveStart and calls ObstructLockAction with 3.
 * JumpMoveUpdate advances the move from whichever update hook Constant.isUseFixedUpdate selects.
 * When IsJumpOver is true, the player goes to PlayerEntityRun if the drop is also over, and to
 * PlayerEntityDown otherwise. A right swipe hands over to PlayerEntityJumpMoveRight, while another
 * left swipe shifts again without changing state.
 */
using UnityEngine;

public class PlayerEntityJumpMoveLeft : State<PlayerController>
{
    static PlayerEntityJumpMoveLeft msInstance;

    public static PlayerEntityJumpMoveLeft Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityJumpMoveLeft();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", Pet.toLeftAnimation);

        if (entity.isMotor)
        {
        }
        else
        {
            entity.SetAniActionName("hero_jump_left", false);
        }
        entity.JumpMoveStart();

        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(3);
    }

    public override void ExecuteFixed(PlayerController entity)
    {
        if (Constant.isUseFixedUpdate)
            entity.JumpMoveUpdate();
    }

    public override void Execute(PlayerController entity)
    {
		if (!Constant.isUseFixedUpdate)
			entity.JumpMoveUpdate();

        if (entity.IsJumpOver())
        {
            // Jump and drop both finished: the run animation matching isMotor is set here before
            // switching to Run.
            if (entity.IsDropOver())
            {
                if (entity.isMotor)
                {
                    entity.SetAniActionName("hero_motor_run", false);
                } else
                {
                    entity.SetAniActionName("hero_run", false);
                }
                entity.ChangeState(PlayerEntityRun.Instance);
            }
            else
            {
                entity.ChangeState(PlayerEntityDown.Instance);
            }
        }
    }

    public override void Exit(PlayerController entity)
    {
        // Only a completed jump sets the landing flag; a swipe-driven switch to another state
        // leaves it unset before JumpMoveEnd runs.
        if (entity.IsJumpOver())
        {
            entity.SetAniBoolParam("hero_jump_to_over", true);
        }
        entity.JumpMoveEnd();
    }

    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        switch ((SwipeDirection)msg.mMsg)
        {
            case SwipeDirection.Left:
                if (entity.IsMoveLeft())
                {
                    entity.MoveLeft();
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
                    entity.ChangeState(PlayerEntityJumpMoveRight.Instance);
                }
                break;
            case SwipeDirection.Down:
                if (entity.IsSetDown())
                {
                    entity.ChangeState(PlayerEntitySetDown.Instance);
                }
                break;
            case SwipeDirection.Up:
                // An up swipe cannot start a new jump in mid-air; it is stored for
                // PlayerEntityRun.Enter to replay.
                entity.SaveJumpSwipe();
                break;
            default:
                break;
        }

        return false;
    }
}

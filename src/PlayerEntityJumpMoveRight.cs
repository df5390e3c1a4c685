/*
 * Moves the player one lane to the right while airborne. Enter notifies the pet, sets the right
 * jump animation for non-motor players, calls JumpMoveStart and calls ObstructLockAction with 4.
 * JumpMoveUpdate advances the move from whichever update hook Constant.isUseFixedUpdate selects.
 * When IsJumpOver is true, the player goes to PlayerEntityRun if the drop is also over, and to
 * PlayerEntityDown otherwise. A left swipe hands over to PlayerEntityJumpMoveLeft, while another
 * right swipe shifts again without changing state.
 */
using UnityEngine;

public class PlayerEntityJumpMoveRight : State<PlayerController>
{
    static PlayerEntityJumpMoveRight msInstance;

    public static PlayerEntityJumpMoveRight Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityJumpMoveRight();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", Pet.toRightAnimation);

        if (entity.isMotor)
        {
        }
        else
        {
            entity.SetAniActionName("hero_jump_right", false);
        }
        entity.JumpMoveStart();

        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(4);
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
                }
                else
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
                    entity.ChangeState(PlayerEntityJumpMoveLeft.Instance);
                }
                break;
            case SwipeDirection.Right:
                if (entity.IsMoveRight())
                {
                    entity.MoveRight();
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

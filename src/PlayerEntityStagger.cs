/*
 * Reacts to a collision described by TypeCol. Enter shakes the camera, raises the static isStageer
 * flag, starts a drop, ends any jump move and, when IsChangeLane is set, sends the player back to
 * the last lane. It then picks a left, right or trip animation from TypeCol. Execute waits for
 * IsDropOver before returning to PlayerEntityRun, and Exit sets hero_stagger_to_run, calls DropEnd
 * and clears isStageer. Swipes are handled as in PlayerEntityDown.
 */
using UnityEngine;


public class PlayerEntityStagger : State<PlayerController>
{
    static PlayerEntityStagger msInstance;
    /// <summary>
    /// TypeCol and IsChangeLane are read only in Enter and never reset here, so other code must set
    /// them before each switch to this state or the previous values are reused.
    /// </summary>
    public TypeCollider TypeCol;
    public bool IsChangeLane = false;
    /// <summary>
    /// Static, and true from Enter until Exit, so other code can check whether this state is
    /// active.
    /// </summary>
    public static bool isStageer;

    public static PlayerEntityStagger Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityStagger();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        CameraShakeController.Instance.ShakeStagger();

		isStageer = true;
        entity.DropStart();
        entity.JumpMoveEnd();
        if (IsChangeLane)
        {
            entity.GotoLastLane();
        }

        entity.SetAniBoolParam("hero_stagger_to_run", false);
        // Left-side types (left, left_CornerA, left_CornerC) get the left animation and right-side
        // types (right, right_CornerB, right_CornerD) get the right one. Any other type falls to
        // the trip branch.
        if (TypeCol == TypeCollider.left || TypeCol == TypeCollider.left_CornerA || TypeCol == TypeCollider.left_CornerC)
        {
            if (entity.isMotor)
            {
                entity.SetAniActionName("hero_motor_stagger_l", false);
            } else
            {
                entity.SetAniActionName("hero_stagger_l", false);
            }
            
        }
        else if (TypeCol == TypeCollider.right || TypeCol == TypeCollider.right_CornerB || TypeCol == TypeCollider.right_CornerD)
        {
            if (entity.isMotor)
            {
                entity.SetAniActionName("hero_motor_stagger_r", false);
            }
            else
            {
                entity.SetAniActionName("hero_stagger_r", false);
            }
        }
        else
        {
			if (entity.isMotor) {
				
			}
			else {
				entity.SetAniActionName("hero_trip", false);
			}
        }
    }

    public override void Execute(PlayerController entity)
    {
        if (entity.IsDropOver())
        {
            entity.ChangeState(PlayerEntityRun.Instance);
        }
    }

    public override void Exit(PlayerController entity)
    {
        entity.SetAniBoolParam("hero_stagger_to_run", true);
        entity.DropEnd();
		isStageer = false;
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
                }
                break;
            case SwipeDirection.Down:
                if (entity.IsSetDown())
                {
                    entity.ChangeState(PlayerEntitySetDown.Instance);
                }
                break;
            case SwipeDirection.Up:
                entity.SaveJumpSwipe();
                break;
            default:
                break;
        }

        return false;
    }
}

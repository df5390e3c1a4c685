/*
 * Handles a player who has left the ground. On Enter, a grounded player gets the hero_down_to_run
 * flag set and is switched straight to PlayerEntityRun. An airborne player starts a drop instead,
 * and Execute polls that drop until IsDropOver sends the player to Run. Exit always sets
 * hero_down_to_run and calls DropEnd. While falling, left and right swipes shift lanes without
 * leaving this state, a down swipe can cut to PlayerEntitySetDown, and an up swipe is only stored
 * for PlayerEntityRun.Enter to replay.
 */
using UnityEngine;

public class PlayerEntityDown : State<PlayerController>
{
    /// <summary>
    /// Created on first Instance access; every state change that goes through Instance reuses this
    /// one object.
    /// </summary>
    static PlayerEntityDown msInstance;

    public static PlayerEntityDown Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityDown();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        // Already on the ground: no drop is started here, and the state is left from inside Enter
        // itself.
        if (entity.IsGrounded())
        {
            if (entity.isMotor)
            {
                entity.SetAniBoolParam("hero_motor_down", true);
            }
            else
            {
                entity.SetAniBoolParam("hero_down_to_run", true);
            }
            entity.ChangeState(PlayerEntityRun.Instance);
        }
        else
        {
            entity.DropStart();

            // A falling animation is only requested when the player's y position is above 3; lower
            // drops keep whatever animation is already playing.
            if (entity.GetPlayerPos().y > 3.0f)
            {
                if (entity.isMotor)
                {
                    entity.SetAniBoolParam("hero_motor_down", true);
                }
                else
                {
                    entity.SetAniActionName("hero_down", false);
                    entity.SetAniBoolParam("hero_down_to_run", false);
                }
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
        entity.SetAniBoolParam("hero_down_to_run", true);
        entity.DropEnd();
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

/*
 * Runs a jump for the player. Enter calls JumpStart, picks one of four animation variants in
 * rotation, clears hero_jump_to_over, records the run distance and calls ObstructLockAction with
 * 2. Each tick JumpUpdate advances the jump until IsJumpOver sends the player to PlayerEntityRun,
 * and Exit sets the landing flag only when the jump actually finished before calling JumpOver.
 * Swipes can turn the jump into a sideways jump move or a set-down. An up swipe starts
 * PlayerEntityJumpUpper when talent is 1, and is otherwise stored.
 */
using UnityEngine;


public class PlayerEntityJump : State<PlayerController>
{
    static PlayerEntityJump msInstance;
    float jumpDistance;
    /// <summary>
    /// Rotates 0, 1, 2, 3, 0 across successive Enter calls. It lives on the shared instance, so the
    /// rotation carries over between jumps and is not reset when a jump is interrupted.
    /// </summary>
    int jumpActionIndex;

    public static PlayerEntityJump Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityJump();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        entity.JumpStart();

        // Each index picks one motor and one non-motor animation plus an AirDribbling variant.
        // Indices 0 and 3 both pass 0 to AirDribbling, index 1 passes 1 and index 2 passes 2.
        switch (jumpActionIndex)
        {
            case 0:
                {
                    if (entity.isMotor)
                    {
                        entity.SetAniActionName("hero_motor_jump", true);
                    } else
                    {
                        entity.SetAniActionName("hero_jump", true);
                    }
                    
                    entity.AirDribbling(true, 0);
                    break;
                }
            case 1:
                {
                    if (entity.isMotor)
                    {
                        entity.SetAniActionName("hero_motor_jump01", true);
                    }
                    else
                    {
                        entity.SetAniActionName("hero_jump_hello", true);
                    }
                    entity.AirDribbling(true, 1);
                    break;
                }
            case 2:
                {
                    if (entity.isMotor)
                    {
                        entity.SetAniActionName("hero_motor_jump", true);
                    }
                    else
                    {
                        entity.SetAniActionName("hero_jump_roll1", true);
                    }
                    entity.AirDribbling(true, 2);
                    break;
                }
            case 3:
                {
                    if (entity.isMotor)
                    {
                        entity.SetAniActionName("hero_motor_jump01", true);
                    }
                    else
                    {
                        entity.SetAniActionName("hero_jump_roll2", true);
                    }
                    entity.AirDribbling(true, 0);
                    break;
                }
        }
        // Wraps after the fourth variant: an index of 3 becomes 4 here and is reset to 0, so the
        // next jump uses case 0 again.
        jumpActionIndex++;
        if (jumpActionIndex > 3)
            jumpActionIndex = 0;

        entity.SetAniBoolParam("hero_jump_to_over", false);
        jumpDistance = TerrainManagerV3.CurRunDistance;

        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(2);
    }

    public override void ExecuteFixed(PlayerController entity)
    {
        // Constant.isUseFixedUpdate selects exactly one of ExecuteFixed or Execute to call
        // JumpUpdate, so the jump is advanced from only one of the two hooks.
        if (Constant.isUseFixedUpdate)
            entity.JumpUpdate();
    }

    public override void Execute(PlayerController entity)
    {
		if (!Constant.isUseFixedUpdate)
			entity.JumpUpdate();

        if (entity.IsJumpOver())
        {
            entity.ChangeState(PlayerEntityRun.Instance);
        }
    }

    public override void Exit(PlayerController entity)
    {
        jumpDistance = TerrainManagerV3.CurRunDistance - jumpDistance;
        // Leaving through a swipe-driven switch (sideways jump move, set-down, upper jump) does
        // not set the flag; only a finished jump does. The check comes before JumpOver is called.
        if (entity.IsJumpOver())
        {
            entity.SetAniBoolParam("hero_jump_to_over", true);
        }
        entity.JumpOver();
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
                if(entity.CurPlayerInf.talent == 1)
                {
                    entity.ChangeState(PlayerEntityJumpUpper.Instance);
                }
                else
                {
                    entity.SaveJumpSwipe();
                }
                break;
            default:
                break;
        }

        return false;
    }
}

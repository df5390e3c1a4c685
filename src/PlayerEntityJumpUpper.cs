/*
 * Runs the jump that PlayerEntityJump switches to on an up swipe when talent is 1. Enter repeats
 * the Jump setup: JumpStart, a rotating animation variant, a cleared hero_jump_to_over flag, the
 * recorded run distance and ObstructLockAction with 2. Both update hooks also pass the player's
 * height to GameManager.SetCameraTargetY. The player goes to PlayerEntityRun once IsJumpOver is
 * true, and Exit mirrors PlayerEntityJump.Exit. A further up swipe is only stored, so upper jumps
 * do not chain from here.
 */
using UnityEngine;


public class PlayerEntityJumpUpper : State<PlayerController>
{
    static PlayerEntityJumpUpper msInstance;
    float jumpDistance;
    /// <summary>
    /// This counter is separate from PlayerEntityJump's. The two rotations through variants 0 to 3
    /// advance independently, each kept on its own shared instance.
    /// </summary>
    int jumpActionIndex;
    

    public static PlayerEntityJumpUpper Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityJumpUpper();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        entity.JumpStart();

        // Same mapping as PlayerEntityJump: index 0 or 3 passes 0 to AirDribbling, 1 passes 1 and
        // 2 passes 2, and motor players get the motor jump animations.
        switch (jumpActionIndex)
        {
            case 0:
                {
                    if (entity.isMotor)
                    {
                        entity.SetAniActionName("hero_motor_jump", true);
                    }
                    else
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
        // After variant 3 the index reaches 4 and is reset, so the rotation restarts at 0.
        jumpActionIndex++;
        if (jumpActionIndex > 3)
            jumpActionIndex = 0;

        entity.SetAniBoolParam("hero_jump_to_over", false);
        jumpDistance = TerrainManagerV3.CurRunDistance;

        SingletonManagerBase<TaskManager>.GetInstance().ObstructLockAction(2);
    }

    public override void ExecuteFixed(PlayerController entity)
    {
        // The camera target is set whenever ExecuteFixed runs, whatever isUseFixedUpdate says.
        // This hook passes the raw height, while Execute subtracts 2.5 from it.
        GameManager.SetCameraTargetY(entity.transform.position.y);
        
        if (Constant.isUseFixedUpdate)
            entity.JumpUpdate();
    }

    public override void Execute(PlayerController entity)
    {
        // Here the camera target sits 2.5 below the player's height; for a player at y = 6 the
        // target passed is 3.5.
        GameManager.SetCameraTargetY(entity.transform.position.y - 2.5f);
       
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
        // Only a finished jump sets the landing flag. A swipe into a sideways jump move or a
        // set-down leaves it unset, and the check runs before JumpOver.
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
                entity.SaveJumpSwipe();
                break;
            default:
                break;
        }

        return false;
    }
}

/*
 * Follows PlayerEntitySetDown with a slide. Enter notifies the pet, then either sets the motor
 * shovel animation or, for non-motor players, sets the hero_setdown_to_run flag that SetDown
 * cleared. It then calls SetDownShovelStart followed by ShovelStart and starts a fresh Stopwatch.
 * Execute waits for IsSetDownShovelTimeOver and returns to PlayerEntityRun, while Exit stops the
 * watch and calls ShovelOver. Left, right and up swipes can end the slide early through lane moves
 * or a jump.
 */
using System.Diagnostics;

using UnityEngine;


public class PlayerEntitySetDownShovel : State<PlayerController>
{
    static PlayerEntitySetDownShovel msInstance;
    /// <summary>
    /// A new Stopwatch is created on every Enter, so Exit relies on Enter having run first to set
    /// it.
    /// </summary>
    Stopwatch downStart;
    public static PlayerEntitySetDownShovel Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntitySetDownShovel();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", Pet.slideAnimation);
        if (entity.isMotor)
        {
            entity.SetAniActionName("hero_motor_shovel", false);
        } else
        {
            entity.SetAniBoolParam("hero_setdown_to_run", true);
        }

        entity.SetDownShovelStart();
        entity.ShovelStart();

        downStart = new Stopwatch();
        downStart.Start();
    }

    public override void Execute(PlayerController entity)
    {
        if (entity.IsSetDownShovelTimeOver())
        {
            entity.ChangeState(PlayerEntityRun.Instance);
        }
    }

    public override void Exit(PlayerController entity)
    {
        downStart.Stop();
        entity.ShovelOver();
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
                // A down swipe is ignored during this slide rather than restarting it.
                break;
            default:
                break;
        }

        return false;
    }
}

/*
 * Handles a down swipe made in the air (from PlayerEntityDown, the jump states or
 * PlayerEntityStagger). Enter notifies the pet, sets the set-down animation and clears
 * hero_setdown_to_run for non-motor players, then calls SetDownStart. Once IsSetDownOver is true
 * the player moves on to PlayerEntitySetDownShovel, and Exit calls SetDownEnd.
 */
using UnityEngine;


public class PlayerEntitySetDown : State<PlayerController>
{
    static PlayerEntitySetDown msInstance;

    public static PlayerEntitySetDown Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntitySetDown();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour",Pet.immDownAnimation);
		if (entity.isMotor) {
		} else {
			entity.SetAniActionName("hero_jump_setdown", false);
			entity.SetAniBoolParam("hero_setdown_to_run", false);
		}
        entity.SetDownStart();
    }

    public override void Execute(PlayerController entity)
    {
        if (entity.IsSetDownOver())
        {
            entity.ChangeState(PlayerEntitySetDownShovel.Instance);
        }
    }

    public override void Exit(PlayerController entity)
    {
        entity.SetDownEnd();
    }

    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        // Only an up swipe is acted on, and only by storing it; lane changes are ignored until the
        // set-down ends.
        switch ((SwipeDirection)msg.mMsg)
        {
            case SwipeDirection.Up:
                entity.SaveJumpSwipe();
                break;
            default:
                break;
        }

        return false;
    }
}

/*
 * Acts as the hub most player states return to. Enter notifies the pet and replays an up swipe
 * that another state stored, switching to PlayerEntityJump when IsJump allows. Execute and Exit do
 * nothing, so the player leaves Run only through a swipe handled in OnMessage or a state change
 * made by other code.
 */
using UnityEngine;



/// <summary>
/// 跑步状态
/// </summary>
public class PlayerEntityRun : State<PlayerController>
{
    static PlayerEntityRun msInstance;

    public static PlayerEntityRun Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityRun();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", Pet.runAnimation);

        // When IsJump refuses the stored swipe, the player simply stays in Run.
        if (entity.IsSaveJumpSwipe())
        {
            if (entity.IsJump())
            {
                entity.ChangeState(PlayerEntityJump.Instance);
            }
            return;
        }
    }

    public override void Execute(PlayerController entity)
    {
    }

    public override void Exit(PlayerController entity)
    {
    }

    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        // Each swipe maps to one action state behind its own check: left or right to a lane move,
        // up to a jump, down to a shovel. A refused swipe keeps the player running.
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

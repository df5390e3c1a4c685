/*
 * On Enter, plays an action animation and calls ChangeHomeHeroMove. Execute then polls
 * isChangeHomeHeroMove each frame and hands the player to PlayerEntityFree as soon as it returns
 * false. Exit does nothing.
 */
using UnityEngine;


public class PlayerEntityHomeMoveL : State<PlayerController>
{
    static PlayerEntityHomeMoveL msInstance;

    public static PlayerEntityHomeMoveL Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityHomeMoveL();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_mover", true);
        entity.ChangeHomeHeroMove();
    }

    public override void Execute(PlayerController entity)
    {
        if (!entity.isChangeHomeHeroMove())
        {
            entity.ChangeState(PlayerEntityFree.Instance);
        }
    }

    public override void Exit(PlayerController entity)
    {
        
    }
}

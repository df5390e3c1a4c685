/*
 * Mirrors PlayerEntityHomeMoveL with the other action animation. Enter calls ChangeHomeHeroMove,
 * and Execute polls isChangeHomeHeroMove each frame, moving the player to PlayerEntityFree once it
 * returns false. Exit does nothing.
 */
using UnityEngine;


public class PlayerEntityHomeMoveR : State<PlayerController>
{
    static PlayerEntityHomeMoveR msInstance;

    public static PlayerEntityHomeMoveR Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityHomeMoveR();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName("hero_movel", true);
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

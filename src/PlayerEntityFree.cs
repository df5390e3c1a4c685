using UnityEngine;


/// <summary>
/// Idle pose on the home screen. Swipes are not handled; HomeManager moves the runner from here.
/// </summary>
public class PlayerEntityFree : State<PlayerController>
{
    static PlayerEntityFree msInstance;

    public static PlayerEntityFree Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityFree();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        entity.FreeStart();
        entity.SetAniActionName(PlayerController.ACTION_HERO_FREE, true);
    }

    public override void Execute(PlayerController entity)
    {

    }

    public override void Exit(PlayerController entity)
    {

    }
}

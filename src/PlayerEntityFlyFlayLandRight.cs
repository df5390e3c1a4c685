using UnityEngine;


/// <summary>
/// Parachute descent after a right swipe: plays the side landing clip and runs again on landing.
/// </summary>
public class PlayerEntityFlyFlayLandRight : State<PlayerController>
{
    static PlayerEntityFlyFlayLandRight msInstance;

    public static PlayerEntityFlyFlayLandRight Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityFlyFlayLandRight();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName(PlayerController.ACTION_HERO_PARACHUTE_RIGHT, true);
    }

    public override void Execute(PlayerController entity)
    {
        PlayerEntityFlyFlayParachute.Land(entity);
    }

    public override void Exit(PlayerController entity)
    {
    }
}

using UnityEngine;


/// <summary>
/// Parachute descent after a left swipe: plays the side landing clip and runs again on landing.
/// </summary>
public class PlayerEntityFlyFlayLandLeft : State<PlayerController>
{
    static PlayerEntityFlyFlayLandLeft msInstance;

    public static PlayerEntityFlyFlayLandLeft Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityFlyFlayLandLeft();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName(PlayerController.ACTION_HERO_PARACHUTE_LEFT, true);
    }

    public override void Execute(PlayerController entity)
    {
        PlayerEntityFlyFlayParachute.Land(entity);
    }

    public override void Exit(PlayerController entity)
    {
    }
}

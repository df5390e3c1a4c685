using UnityEngine;


/// <summary>
/// Take-off and flight on the plane. The runner climbs for the take-off time, then flies until the
/// plane buffer ends and CallFlyFinish moves it to FlyFlayFall. Left and right swipes change lanes in
/// the air.
/// </summary>
public class PlayerEntityFlyTakeoff : State<PlayerController>
{
    static PlayerEntityFlyTakeoff msInstance;
    /// <summary>
    /// Set once FlyTakeoffEnd has run for this flight.
    /// </summary>
    bool isTakeoffEnd;

    public static PlayerEntityFlyTakeoff Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityFlyTakeoff();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        isTakeoffEnd = false;
        entity.SetAniActionName(PlayerController.ACTION_HERO_DRIVE_TAKEOFF, true);
        entity.FlyTakeoffStart();
    }

    public override void Execute(PlayerController entity)
    {
        if (!isTakeoffEnd && !entity.IsFlyTakeOff())
        {
            isTakeoffEnd = true;
            entity.FlyTakeoffEnd();
        }
    }

    public override void Exit(PlayerController entity)
    {
    }

    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        return PlayerEntityFlyFlayFall.FlyMove(entity, msg);
    }
}

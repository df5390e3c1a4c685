/*
 * Enter sends the pet a lose animation name, sets the matching hero lose animation and calls
 * Lose3Start. Execute and Exit are empty, so no transition out starts from within this state.
 */
using UnityEngine;


public class PlayerEntityLose3 : State<PlayerController>
{
    static PlayerEntityLose3 msInstance;

    public static PlayerEntityLose3 Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityLose3();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", "pets_lost3");
        entity.SetAniActionName("hero_lost3", false);
        entity.Lose3Start();
    }

    public override void Execute(PlayerController entity)
    {
    }

    public override void Exit(PlayerController entity)
    {
    }
}

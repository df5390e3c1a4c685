/*
 * Enter sends the pet a lose animation name, sets the matching hero lose animation and calls
 * Lose2Start. Execute and Exit are empty, so no transition out starts from within this state.
 */
using UnityEngine;


public class PlayerEntityLose2 : State<PlayerController>
{
    static PlayerEntityLose2 msInstance;

    public static PlayerEntityLose2 Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityLose2();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", "pets_lost2");
        entity.SetAniActionName("hero_lost2", false);
        entity.Lose2Start();
    }

    public override void Execute(PlayerController entity)
    {
    }

    public override void Exit(PlayerController entity)
    {
    }
}

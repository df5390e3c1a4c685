/*
 * Enter sends the pet a lose animation name, sets the matching hero lose animation and calls
 * Lose1Start. Execute and Exit are empty and OnMessage ignores every swipe, so nothing inside this
 * state moves the player out of it.
 */
using UnityEngine;


public class PlayerEntityLose1 : State<PlayerController>
{
    static PlayerEntityLose1 msInstance;

    public static PlayerEntityLose1 Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityLose1();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", "pets_lost1_01");
        entity.SetAniActionName("hero_lost1_01", false);
        entity.Lose1Start();
    }

    public override void Execute(PlayerController entity)
    {
    }

    public override void Exit(PlayerController entity)
    {
    }

    public override bool OnMessage(PlayerController entity, Telegram msg)
    {
        return false;
    }
}

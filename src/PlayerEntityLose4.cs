/*
 * Enter sends the pet a lose animation name, sets the matching hero lose animation and calls
 * Lose4Start. Execute and Exit are empty and OnMessage ignores every swipe, so nothing inside this
 * state moves the player out of it.
 */
using UnityEngine;


public class PlayerEntityLose4 : State<PlayerController>
{
    static PlayerEntityLose4 msInstance;

    public static PlayerEntityLose4 Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityLose4();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", "pets_lost4");
        entity.SetAniActionName("hero_lost4", false);
        entity.Lose4Start();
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

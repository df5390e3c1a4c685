using UnityEngine;


/// <summary>
/// One of the three special idle clips, picked at random. The animator returns to the idle clip by
/// itself, so the state hands back to Free at once.
/// </summary>
public class PlayerEntitySpecialFree : State<PlayerController>
{
    static PlayerEntitySpecialFree msInstance;

    public static PlayerEntitySpecialFree Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntitySpecialFree();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        string[] triggers = { PlayerController.TRIGGER_SPECIAL_FREE_1, PlayerController.TRIGGER_SPECIAL_FREE_2, PlayerController.TRIGGER_SPECIAL_FREE_3 };
        entity.SetTrigger(triggers[Random.Range(0, triggers.Length)]);
    }

    public override void Execute(PlayerController entity)
    {
        entity.ChangeState(PlayerEntityFree.Instance);
    }

    public override void Exit(PlayerController entity)
    {

    }
}

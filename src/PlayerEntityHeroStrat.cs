using UnityEngine;


/// <summary>
/// Start of a run: plays the start clip and lets HomeManager walk the runner from the home onto the
/// track. Once it is free to run and the game is running, the run clip starts and Run takes over.
/// </summary>
public class PlayerEntityHeroStrat : State<PlayerController>
{
    static PlayerEntityHeroStrat msInstance;

    public static PlayerEntityHeroStrat Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new PlayerEntityHeroStrat();
            }
            return msInstance;
        }
    }

    public override void Enter(PlayerController entity)
    {
        entity.SetAniActionName(PlayerController.ACTION_HERO_START, true);
        SingletonManagerBase<HomeManager>.GetInstance().StartToRun();
    }

    public override void Execute(PlayerController entity)
    {
        if (entity.IsFreeToRun() && GameManager.IsRun())
        {
            entity.SetAniActionName(entity.isMotor ? PlayerController.motorRun : PlayerController.ACTION_HERO_RUN, true);
            entity.ChangeState(PlayerEntityRun.Instance);
        }
    }

    public override void Exit(PlayerController entity)
    {
        entity.FreeStart();
    }
}

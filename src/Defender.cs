/*
 * Obstacle that reacts once the player comes within a per-difficulty distance ahead of it,
 * choosing its reaction by its data origin id. OnStart loads the distance table for that id. Each
 * Update pauses the animator while the game is not running and, once the player is in range, runs
 * the bump or shove behavior. The bump first slides the object toward the player's lane and then
 * fires its animation and effect, while the shove fires at once. Two guard flags make each step
 * happen once per use; they and the spawned effects are reset on enable, release and hide, so a
 * pooled instance can react again.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 防守者 - 不能直接使用个类 必须继承他完成功能
/// 防守者改变角色跑道功能
/// </summary>
public class Defender : TerrainObject
{
    [Header("改变跑道")]
    // Protected fields
    protected const int SHOVER = 104501;
    protected const int BUMPER = 104502;
    protected const int FLUTTER = 104503;

    protected const string LEFT_ON = "LeftOn";
    protected const string RIGHT_ON = "RightOn";
    protected const string BUMP = "Bump";
    protected const string AFLUTTER = "Flutter";
    protected const string SHOVE = "Shove";

    /// <summary>
    /// actGuard marks that the action animation and effect have fired. posGuard marks that the
    /// bump's target lane has been chosen. Both stay set until OnEnable, release or hide.
    /// </summary>
    protected bool actGuard = false;
    protected bool posGuard = false;
    private float targetX;

    // Private fields 
    protected Animator _animator;
    private Transform thisT;
    private PlayerController player;
    /// <summary>
    /// Distances indexed by difficulty minus one, read from the constants record with id 1. It is
    /// only assigned for the three origin ids handled in OnStart.
    /// </summary>
    private List<float> actionDistance;

    private EffectBase bumpEffect;
    private EffectBase shoveEffect;



    // Awake is called when the script instance is being loaded
    protected override void OnAwakeThis()
    {
        base.OnAwakeThis();
        thisT = _thisTransform;
        _animator = GetComponentInChildren<Animator>();
    }

    // Use this for initialization
    protected override void OnStart()
    {
        base.OnStart();
        player = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
        ConstantsInfoPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConstantsInfoPO>(1);
        if (Data.dataOriginId == FLUTTER)
        {
            actionDistance = info.flutterDistance;
        }
        else if (Data.dataOriginId == BUMPER)
        {
            actionDistance = info.bumpDistance;
        }
        else if (Data.dataOriginId == SHOVER)
        {
            actionDistance = info.shoveDistance;
        }
    }

    void OnEnable()
    {
        posGuard = false;
        actGuard = false;
        targetX = 0;
    }
    protected override void Update()
    {
        base.Update();
        // Speed 0 freezes the animation in place while the game is not running.
        _animator.speed = GameManager.IsRun() ? 1 : 0;
        // Difficulty 1 reads index 0. Example: with the player at z 100 and a distance of 30, the
        // reaction starts once this object's z drops below 130.
        float distance = actionDistance[SingletonManagerBase<TerrainManagerV3>.GetInstance().CurDifficulty - 1];
        float playerZIndex = (SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ());
        if (_thisTransform.position.z < playerZIndex + distance)
        {
            if (Data.dataOriginId == FLUTTER)//飞丸
            {

                Flutter();

            }
            else if (Data.dataOriginId == BUMPER)//保险杠
            {
                Bump();
            }
            else if (Data.dataOriginId == SHOVER)//铲
            {
                Shove();
            }
        }
    }
    protected void Bump()
    {
        BumpChangeLane();
    }
    protected void Flutter()
    {
    }
    
    protected void Shove()
    {
        // After the first run this returns early, so the trigger and the effect fire once per use.
        if (actGuard)
        {
            return;
        }
        _animator.SetTrigger(SHOVE);
        if (shoveEffect == null)
        {
            // The effect is parented to this object at zero local offset and rotation so it
            // follows the obstacle. It is kept so it can be returned to the pool on release or
            // hide.
            shoveEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.chanqiu_effect);
            shoveEffect.transform.parent = _thisTransform;
            shoveEffect.transform.localPosition = Vector3.zero;
            shoveEffect.transform.localRotation = Quaternion.identity;
        }
        actGuard = true;
    }

    /// <summary>
    /// Resets the guards and the lane target and returns both effects to the effect pool, so a
    /// reused instance reacts again.
    /// </summary>
    public override void CallThisReleaseDelegate()
    {
        base.CallThisReleaseDelegate();
        posGuard = false;
        actGuard = false;
        targetX = 0;
        if (shoveEffect != null)
        {
            SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(shoveEffect.transform);
            shoveEffect = null;
        }
        if (bumpEffect != null)
        {
            SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(bumpEffect.transform);
            bumpEffect = null;
        }
    }

    /// <summary>
    /// Hiding also returns any spawned effects to the pool and clears the references, so a later
    /// shove or bump spawns fresh ones.
    /// </summary>
    protected override void HideRenderer(bool isShow = false)
    {
        base.HideRenderer(isShow);
        if (shoveEffect != null)
        {
            SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(shoveEffect.transform);
            shoveEffect = null;
        }
        if (bumpEffect != null)
        {
            SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(bumpEffect.transform);
            bumpEffect = null;
        }
    }

    private void BumpChangeLane()
    {
        // The player controller is fetched again if OnStart found none. With no player, the bump
        // does nothing this frame.
        if(player == null)
        {
            player = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
        }
        if (player == null)
        {
            return;
        }
        if (!posGuard)
        {
            // Lane targets are 4 units apart: lane index 1 gives x 4 and -1 gives x -4. The side
            // trigger is chosen once, from where the object stands relative to that x.
            targetX = 4 * player.NumberLaneNew;
            _animator.SetTrigger((thisT.position.x < targetX) ? LEFT_ON : RIGHT_ON);
            posGuard = true;
        }
        if (Mathf.Abs(thisT.position.x - targetX) > 0.5f)
        {
            // Each frame covers a fraction deltaTime*5 of the remaining gap, about 8% at 60 fps,
            // so moving from x 0 toward 4 the first step reaches about 0.33. Sliding ends within
            // 0.5 of the target, where the bump fires.
            float x = Mathf.Lerp(thisT.position.x, targetX, Time.deltaTime * 5);
            thisT.position = new Vector3(x, thisT.position.y, thisT.position.z);
        }
        else
        {
            // Once bumped, later frames inside the target zone stop here.
            if (actGuard)
            {
                return;
            }
            _animator.SetTrigger(BUMP);
            if (bumpEffect == null)
            {
                bumpEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.chanqiu_effect);
                bumpEffect.transform.parent = _thisTransform;
                bumpEffect.transform.localPosition = Vector3.zero;
                bumpEffect.transform.localRotation = Quaternion.identity;
            }
            actGuard = true;
        }
    }
}

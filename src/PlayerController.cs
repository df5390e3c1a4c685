/*
 * Runs the player character of a lane runner on a Unity CharacterController. Its behaviour is
 * split between a StateMachine of PlayerEntity states and the Start/Update/End helpers here that
 * those states call. Each frame, Update or FixedUpdate (chosen by Constant.isUseFixedUpdate)
 * combines the lane target numberLaneNew, jumpVector, gravity and the terrain speed into the one
 * character.Move call in MoveTo. Swipes reach the state machine as Telegrams. Barrier contacts
 * pass through GetTypeCollider into ColBarrier, and trigger contacts pass through ColItem into the
 * currency, event and teaching handlers. Death, revive, flight, parachute, football, motorbike and
 * pet code all share the lane, jump and flag fields below, so the paired Start/End calls must stay
 * in order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;


/// <summary>
/// Contact category for a barrier hit, picked by GetTypeCollider from the contact point in the
/// hero's local space. ColBarrier turns a front hit into a crash and a plain side hit into a
/// lane-changing stagger. A corner hit becomes either a stagger without a lane change or a crash,
/// depending on the last swipe direction.
/// </summary>
public enum TypeCollider
{
    left = 0x0,
    right = 0x1,
    front = 0x10,
    bottom = 0x100,
    top = 0x1000,

    /// <summary>
    /// Corners A and B are contacts in front of the hero's centre (local z above zero), on the left
    /// and the right. C and D are the matching contacts at or behind the centre.
    /// </summary>
    left_CornerA = 0x10000000,
    left_CornerB = 0x10000010,
    left_CornerC = 0x10000001,
    right_CornerA = 0x1000000,
    right_CornerB = 0x1000010,
    right_CornerD = 0x1000001,

    /// <summary>
    /// Bitwise OR of the two rear corners; ColBarrier handles it like them, as a stagger without a
    /// lane change.
    /// </summary>
    bottom_Corner = left_CornerC | right_CornerD,
}
public class PlayerController : DynamicBaseGameEntity
{
    // 动画参数
    public const string ACTION_HERO_RUN = "hero_run";
    /// <summary>
    /// These strings go to Animator.Play, IsName or SetTrigger, so each value must match a state or
    /// parameter name in the hero's Animator controller exactly. The string value is what the
    /// Animator sees, not the constant's name.
    /// </summary>
    public const string ACTION_HERO_MOVE_LEFT = "hero_run_left";
    public const string ACTION_HERO_MOVE_RIGHT = "hero_run_right";
    public const string ACTION_HERO_JUMP = "hero_jump";
    public const string ACTION_JUMP_LEFT = "hero_jump_left";
    public const string ACTION_JUMP_RIGHT = "hero_jump_right";
    public const string ACTION_HERO_JUMP_HELLO = "hero_jump_hello";
    public const string ACTION_HERO_JUMP_ROLL1 = "hero_jump_roll1";
    public const string ACTION_HERO_JUMP_ROLL2 = "hero_jump_roll2";
    public const string ACTION_HERO_JUMP_SETDOWN = "hero_jump_setdown";
    public const string hero_jump_to_over = "hero_jump_to_over";

    public const string ACTION_HERO_DOWN = "hero_down";
    public const string ACTION_HERO_SHOVEL = "hero_shovel";

    public const string hero_shovel_to_run = "hero_shovel_to_run";
    public const string hero_setdown_to_run = "hero_setdown_to_run";
    public const string hero_down_to_run = "hero_down_to_run";

    public const string ACTION_HERO_TRIP = "hero_trip";
    public const string ACTION_HERO_STAGGER_L = "hero_stagger_l";
    public const string ACTION_HERO_STAGGER_R = "hero_stagger_r";
    public const string hero_stagger_to_run = "hero_stagger_to_run";

    public const string ACTION_HERO_LOSE1_01 = "hero_lost1_01";
    public const string ACTION_HERO_LOSE1_02 = "hero_lost1_02";
    public const string ACTION_HERO_LOSE2 = "hero_lost2";
    public const string ACTION_HERO_LOSE3 = "hero_lost3";
    public const string ACTION_HERO_LOSE4 = "hero_lost4";

    public const string ACTION_HERO_DRIVE_TAKEOFF = "hero_drive";

    public const string ACTION_HERO_FLAY_LEFT = "hero_flay_left";
    public const string ACTION_HERO_FLAY_RIGHT = "hero_flay_right";
    public const string ACTION_HERO_FLAY_FALL = "hero_flay_fall";
    public const string ACTION_HERO_PARACHUTE = "hero_parachute";
    public const string ACTION_HERO_PARACHUTE_LEFT = "hero_flay_land_l";
    public const string ACTION_HERO_PARACHUTE_RIGHT = "hero_flay_land_r";
    public const string hero_fly_to_run = "hero_fly_to_run";

    public const string ACTION_HERO_FREE = "hero_free";
    public const string hero_free_to_run = "hero_free_to_run";

    public const string ACTION_HERO_START = "hero_strat";
    public const string hero_start_to_run = "hero_start_to_run";

    public const string HERO_ACTION_HERO_BUILD3 = "hero_build3";

    public const string ACTION_HERO_MOVEL = "hero_mover";
    public const string ACTION_HERO_MOVER = "hero_movel";
    public const string ACTINO_HERO_DETERMINE = "hero_determine";

    public const string TRIGGER_TO_RUN_LEFT = "hero_to_run_left";
    public const string TRIGGER_TO_RUN_RIGHT = "hero_to_run_right";

    public const string TRIGGER_RUN_TO_FLAUNT = "trigger_run_to_flaunt";

    // 特殊的触发器
    public const string TRIGGER_SPECIAL_FREE_1 = "free_to_free1";
    public const string TRIGGER_SPECIAL_FREE_2 = "free_to_free2";
    public const string TRIGGER_SPECIAL_FREE_3 = "free_to_free3";
    /// <summary>
    /// Trigger name that ToShootRoutine sends both to the hero's Animator and to the football's
    /// PlayAnimation.
    /// </summary>
    public const string TRIGGER_TO_SHOOT = "ToShoot";

    /// <summary>
    /// Read only by OnDrawGizmos; CheckCharacterCol declares its own local with the same name.
    /// </summary>
    private RaycastHit hit;  //射线
    /// <summary>
    /// Written by CheckGrounded from CharacterController.isGrounded on each physics step while
    /// running, and every frame after game over. All other code reads it through IsGrounded.
    /// </summary>
    private bool heroGrounded;

    /// <summary>
    /// Side-cast cooldowns. When a left or right capsule cast reports a hit, that side's timer is
    /// set to 0.1 s. CheckCharacterCol counts it down by fixedDeltaTime, and that side cannot
    /// report again until it reaches zero.
    /// </summary>
    private float delayColLeftTime;
    private float dealyColRightTime;

    #region 第37版魔托车动画
    /// <summary>
    /// Motorbike versions of the run, jump, slide, stagger and lane-change clips.
    /// CalculateMotorAction, revive and the tunnel event pick them when isMotor is set.
    /// </summary>
    public const string motorRun = "hero_motor_run";
    public const string motorJump = "hero_motor_jump";
    public const string motorJump01 = "hero_motor_jump01";
    public const string motorJump02 = "hero_motor_jump02";
    public const string motorJump03 = "hero_motor_jump03";
    public const string motorDown = "hero_motor_down";
    public const string motorShovel = "hero_motor_shovel";
    public const string motorStaggerL = "hero_motor_stagger_l";
    public const string motorStaggerR = "hero_motor_stagger_r";
    public const string motorLeft= "hero_motor_right";
    public const string motorRight = "hero_motor_left";
    #endregion

    /// <summary>
    /// 碰撞的类型
    /// </summary>
    private TypeCollider typeCollider = TypeCollider.top;

    /// <summary>
    /// 是否使用角色控制器碰撞类型
    /// true=角色控制器碰撞
    /// false=自己计算的碰撞
    /// </summary>
    private bool IsUseOnControllerColliderHit = true;

    public float checkGroundLimit = 0.7f;

    /// <summary>
    /// 用于判断盒子的尺寸
    /// </summary>
    public float checkGroupdBoxSize = 0.2f;

    /// <summary>
    /// Rotating index 0 to 3, passed with each gold pickup sound in UpdateColCurrency.
    /// </summary>
    private int soundGoldCount;

    /// <summary>
    /// 货币的碰撞队列
    /// </summary>
    private Queue<TerrainObject> _colCurrency = new Queue<TerrainObject>();
    /// <summary>
    /// Handles of the gold pickup sounds, kept so StopSound can release any that are still playing.
    /// </summary>
    private List<SoundNode> goldSoundList = new List<SoundNode>();

    // 目前获得金币的状态机
    private int state;
    /// <summary> 玩家数据 </summary>
    private PlayerInfoPO _curPlayerInf;

    /// <summary>  角色控制器 </summary>
    private CharacterController character;

    /// <summary>
    /// 表示理论上右脚的线
    /// </summary>
    private float numberLaneNew;

    /// <summary>
    /// Lane held before the latest MoveLeft or MoveRight. GotoLastLane restores it when a side hit
    /// turns fatal.
    /// </summary>
    private float lastnumberLane;

    ///<summary> 表示移动左右的速度 </summary>
    public float speedMove = 10f / 0.75f;
    
    ///<summary> 左右移动的值 </summary>
    public const float moveLeftRight = 4f;

    ///<summary> 移动的时间 </summary>
    private const float moveTime = 0.3f;

    ///<summary> 保存跳跃的时间 </summary>
    private float saveJumpSaveTimeMax = 0.5F;

    ///<summary> 跳跃的力量 </summary>
    private float jumpPower = 15f;

    /// <summary>
    /// 人物的弯曲 根部
    /// </summary>
    private Transform bipRoot;
    /// <summary>
    /// Mount point for the gold pickup effect in UpdateColCurrency; the public setter lets other
    /// code replace it.
    /// </summary>
    private Transform bipHead;
    /// <summary> 飞机数据 </summary>
    private PlayerPlaneInfoPO playerPlaneInf;

    /// <summary>  状态机 </summary>
    public StateMachine<PlayerController> mStateMachine;

    /// <summary>
    /// Bound in BindingCompent. Every SetAni*, SetTrigger and IsActionPlay call goes through it, so
    /// none of them can run before binding.
    /// </summary>
    private Animator _animator;

    /// <summary>
    /// Mount transforms found by BindingCompent: SpwanPlane parents the plane under planeParent,
    /// and CreateParachut targets parachuteParent.
    /// </summary>
    private Transform planeParent;
    private Transform parachuteParent;
    private Transform hatRoot; //帽子根节点
    private Transform handLeftRoot; //左手挂载点

    /// <summary>
    /// Container that CreateMotor parents the selected bike model into; SetMotorVisiable toggles
    /// its active flag.
    /// </summary>
    private Transform motorT;
    private Animator motorAnimator;

    #region 保存跳跃动作

    public void SetAniBoolParam(string name, bool value)
    {
        _animator.SetBool(name, value);
    }

    /// <summary> 设置动态状态名 </summary>
    /// <param name="name"></param>
    /// <param name="isRePlay">是否重播</param>
    public void SetAniActionName(string name, bool isRePlay = false)
    {
        // A normalizedTime of 0 forces the state to restart from its beginning.
        // float.NegativeInfinity is Unity's default and does not force a restart, so repeating the
        // call for a state that is already playing lets it run on.
        _animator.Play(name, -1, isRePlay ? 0.0f : float.NegativeInfinity);
    }

    /// <summary> 设置触发器状态名 </summary>
    /// <param name="name"></param>
    public void SetTrigger(string name)
    {
        _animator.SetTrigger(name);
    }

    /// <summary> 动作是否在播放 </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool IsActionPlay(string name)
    {
        // Looks only at base layer 0 and its current state, so it returns false while a transition
        // into the named state is still in progress.
        return _animator.GetCurrentAnimatorStateInfo(0).IsName(name);
    }


    #endregion

    /// <summary>
    /// Target lane, kept between -1 and 1 by IsMoveLeft and IsMoveRight. MoveTo's pull turns it
    /// into a world x of -4, 0 or 4.
    /// </summary>
    public float NumberLaneNew
    {
        get
        {
            return numberLaneNew;
        }
    }

    public Transform BipRoot
    {
        get
        {
            return bipRoot;
        }
    }

    public Transform BipHead
    {
        get
        {
            return bipHead;
        }

        set
        {
            bipHead = value;
        }
    }

    public Transform HandLeftRoot
    {
        get
        {
            return handLeftRoot;
        }
    }

    /// <summary>
    /// Looks up child transforms and the Animator through DllManager by PlayerComp index, then
    /// takes the CharacterController from the hero's own transform. Later code dereferences all of
    /// these without checks.
    /// </summary>
    protected override void BindingCompent(DllManager dllManager)
    {
        dllManager.BindingCompent(_thisTransform, (int)PlayerComp.BipRoot, out bipRoot);
        dllManager.BindingCompent(_thisTransform, (int)PlayerComp.Anicontroller, out _animator);
        dllManager.BindingCompent(_thisTransform, (int)PlayerComp.BipHead, out bipHead);

        dllManager.BindingCompent(_thisTransform, (int)PlayerComp.PlaneRoot, out planeParent);
        dllManager.BindingCompent(_thisTransform, (int)PlayerComp.ParachuteRoot, out parachuteParent);
        dllManager.BindingCompent(_thisTransform, (int)PlayerComp.HatRoot, out hatRoot);
        dllManager.BindingCompent(_thisTransform, (int)PlayerComp.HandLeft, out handLeftRoot);
        dllManager.BindingCompent(_thisTransform, (int)PlayerComp.Motor, out motorT);

        character = _thisTransform.GetComponent<CharacterController>();

    }

    #region 接管 MonoBehaviour


    /// <summary>
    /// Subscribed while enabled and removed in OnDisable, so a disabled hero receives no swipes
    /// from Global.gamePushSwipe.
    /// </summary>
    void OnEnable()
    {
        // 游戏里的滑动事件完成滑动
        Global.gamePushSwipe += this.GamePlayerSwipe;
    }

    void OnDisable()
    {
        Global.gamePushSwipe -= this.GamePlayerSwipe;
    }

    /// <summary>
    /// These notification observers are removed only in ReleaseGame, not in OnDisable.
    /// </summary>
    protected override void AwakeBase()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, NotifPlayerSwipe, "g_c_m_lr");
        NotificationCenter.DefaultCenter().AddObserver(this, NotifTeachGame, "u_teach_g");
    }

    void Start()
    {
        // Start builds the state machine and enters the free state before the first Update, which
        // uses mStateMachine every frame.
        mStateMachine = new StateMachine<PlayerController>(this);
        InitData();

        // Takes any Pet already in the scene. MoveTo spawns and tracks its own pet for the hero id
        // it checks.
        pet = GameObject.FindObjectOfType<Pet>();
    }

    /// <summary> 释放游戏中创建的资源 </summary>
    public void ReleaseGame()
    {
        // Undoes what gameplay created, in this order: observers, parachute, flight coins, plane
        // pool objects, the fly-sound coroutine, then the sound, ball and effect handles. Most
        // handles are set to null after release, so a second call skips them.
        NotificationCenter.DefaultCenter().RemoveObserver(this);
        RemoveParachute();
        DesFlyGold();
        if (_tempPlane)
        {
            _tempPlane.DespawnAll();
        }
        if (releaseFlySoundCoroutine != null)
        {
            StopCoroutine(releaseFlySoundCoroutine);
            releaseFlySoundCoroutine = null;
        }
        if (flySound != null && flySound.isRelease == false)
        {
            flySound.Release();
        }
        if (ball_bgm != null)
        {
            ball_bgm.Release();
            ball_bgm = null;
        }
        if (goalDestroyEffect != null)
        {
            SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(goalDestroyEffect.transform);
            goalDestroyEffect = null;
        }
        if (footballEffect != null)
        {
            SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(footballEffect.transform);
            footballEffect = null;
        }
        if (petRes != null)
        {
            // Returns the spawned pet to ResPrefabManager. Clearing petRes lets MoveTo spawn a
            // fresh pet on the next run.
            SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(petRes.obj);
            petRes = null;
            pet = null;
        }
    }

    public void InitData()
    {
        // Per-run reset: centre lane, no extra fall speed, the normal lateral factor 0.3 (same as
        // NORMAL_SPEED_MOVE_M), no teaching pause, and the PlayerEntityFree state.
        isSetDown = false;
        _isTeachPause = false;
        lastnumberLane = 0f;
        numberLaneNew = 0f;
        addGravity = 0f;
        flyMoveSpeed = 0.3f;
        mStateMachine.SetCurrentState(PlayerEntityFree.Instance);
    }

    /// <summary> 玩家回到中间跑道 </summary>
    public void SetPlayerMoveCenter()
    {
        // Sets the lane and snaps x to 0 directly instead of letting MoveTo ease toward it. y is
        // kept and z is set to rangeRunObj.
        numberLaneNew = 0f;
        _thisTransform.position = new Vector3(0f, _thisTransform.position.y, Global.GetConstants().rangeRunObj);
    }

    public void SetPlayerPlaneInf(PlayerPlaneInfoPO playerPlaneInf)
    {
        this.playerPlaneInf = playerPlaneInf;
    }

    public void ChangeState(State<PlayerController> newState)
    {
        mStateMachine.ChangeState(newState);
    }

    public Vector3 GetPlayerPos()
    {
        return _thisTransform.position;
    }

    void Update()
    {
        // Order each frame: state logic first. While running comes movement and boost timers
        // (Update mode only), then task lock checks. The pickup queue and the buffered-jump timer
        // run last, even when the game is not running.
        mStateMachine.Update();
        if (GameManager.IsRun())
        {
            // When Constant.isUseFixedUpdate is true, movement runs in FixedUpdate instead.
            // UpdateAccelerate is called only from here, in Update mode.
            if (Constant.isUseFixedUpdate == false)
            {
                PlayerLRMove();
                UpdateAccelerate();
            }
            SingletonManagerBase<TaskManager>.GetInstance().UpdateLockAction();
        }
        else if (GameManager.IsGameOver())
        {
            // After game over the ground flag keeps updating, so the fall loops in the lose
            // coroutines, which wait on IsGrounded, see the landing.
            CheckGrounded();
        }
        UpdateColCurrency();
        UpdateSaveJumpSwipe();

        // Keyboard shortcuts: J runs a speed field, U adds a helmet buff and M mounts the
        // motorbike.
        if (Input.GetKeyUp(KeyCode.J))
        {
            ThroughSpeedField();
        }
        if (Input.GetKeyUp(KeyCode.U))
        {
            SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Helmet);
        }
        if (Input.GetKeyUp(KeyCode.M))
        {
            SetMotorState(true);
        }
    }

    private void UpdateAnimatorSpeed()
    {
        if (IsActionPlay(ACTION_HERO_RUN) || IsActionPlay(motorRun))
        {
            // Run clips play at MoveSpeed divided by the first difficulty speed. For example,
            // MoveSpeed 30 with gameDifficultys[0] at 20 gives 1.5; any other clip is reset to
            // speed 1.
            _animator.speed = SingletonManagerBase<TerrainManagerV3>.GetInstance().MoveSpeed / Global.GetConstants().gameDifficultys[0];
        }
        else
        {
            _animator.speed = 1f;
        }
    }

    /// <summary>
    /// Drops swipes unless the game is running. The direction value becomes the telegram's message
    /// id, with this entity as sender and receiver and no delay, so the current state's
    /// HandleMessage decides what the swipe does.
    /// </summary>
    private void NotifPlayerSwipe(Notification callBack)
    {
        if (GameManager.IsRun() == false)
        {
            return;
        }
        SwipeDirection dir = (SwipeDirection)callBack.Object;
        Telegram telegram = new Telegram(0d, ID, ID, (int)dir, null);
        mStateMachine.HandleMessage(telegram);
    }

    private void GamePlayerSwipe(SwipeDirection dir)
    {
        // During a teaching pause only the taught direction gets through; see IsTeachNotDirction.
        if (IsTeachNotDirction(dir))
        {
            return;
        }
        Telegram telegram = new Telegram(0d, ID, ID, (int)dir, null);
        mStateMachine.HandleMessage(telegram);
    }

    private void CheckChangeDownState()
    {
        // Called when the hero is off the ground. Only the run state is switched to
        // PlayerEntityDown; any other state is left as it is.
        if (mStateMachine.CurrentState == PlayerEntityRun.Instance)
        {
            mStateMachine.ChangeState(PlayerEntityDown.Instance);
        }
    }

    /// <summary>
    /// 判断角色是否接触地面
    /// </summary>
    public bool IsGrounded()
    {
        return heroGrounded;
    }

    /// <summary>
    /// Returns exactly what IsGrounded returns.
    /// </summary>
    private bool CheckNearGround()
    {
        if (IsGrounded())
        {
            return true;
        }

        return false;
    }

    private void UpdateCol()
    {
        // Manual capsule-cast detection, used only when IsUseOnControllerColliderHit is false.
        // With its default of true, barrier hits come from OnControllerColliderHit instead.
        if (IsUseOnControllerColliderHit)
        {
            return;
        }
        TypeCollider colType = TypeCollider.bottom;
        TerrainObject element = null;
        if (CheckCharacterCol(ref colType, ref element))
        {
            ColBarrier(colType, element);
        }
    }

    /// <summary>
    /// Called by CharacterController.Move for each collider it touches. The contact point is
    /// converted to the hero's local space and classified. Bottom contacts are ignored, and the
    /// rest go to ColBarrier unless the filter below drops them.
    /// </summary>
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (IsUseOnControllerColliderHit == false)
        {
            return;
        }
        GameObject obj = hit.collider.gameObject;
        Transform goTemp = null;
        

        // Assumes every barrier collider sits two levels below its TerrainObject root. A collider
        // with fewer parents is skipped here.
        Transform parentT = hit.collider.transform.parent;
        if (parentT == null || parentT.parent == null)
        {
            return;
        }
        goTemp = parentT.parent;
        TerrainObject element = goTemp.GetComponent<TerrainObject>();
        if (element != null && element.InfPo != null)
        {
            Vector3 point = hit.point;
            Vector3 direction = base.transform.InverseTransformPoint(point);
            TypeCollider tc = GetTypeCollider(direction);
            TypeCollider type = tc;
            // 忽略碰撞的tag.
            string tag = hit.collider.tag;
            if (type != TypeCollider.bottom)
            {
                // Front and front-corner contacts are dropped when the object's colType is 1 (see
                // IgnoreColBarrier) or the collider is tagged IgnoreFrontCol.
                if ((type == TypeCollider.front || type == TypeCollider.right_CornerB || type == TypeCollider.left_CornerA) && IgnoreColBarrier(element.InfPo) || tag.Equals("IgnoreFrontCol"))
                {
                    return;
                }
                ColBarrier(type, element);
            }

        }
    }

    /// <summary> 检测地面状态 </summary>
    private void CheckGrounded()
    {
        int layerMask = 1 << LayerId.Barrier | 1 << LayerId.Terrain;

        bool result = false;
        float boxSize = checkGroupdBoxSize * TerrainManagerV3.GameSpeedTimeNow;
        boxSize = boxSize < checkGroupdBoxSize ? checkGroupdBoxSize : boxSize;

        if (!result)
        {
            // CharacterController.isGrounded reflects the last Move call, so the flag describes
            // the previous movement step, not the current position.
            result = character.isGrounded;
        }
        heroGrounded = result;

        //刷新摄像机高度
        if (heroGrounded && GameManager.IsRun())
        {
            // While running, each grounded step moves the camera's target height to the hero's y.
            // During a jump arc the target is not updated from here.
            GameManager.SetCameraTargetY(_thisTransform.position.y);
        }
    }

    /// <summary>胶囊碰撞检测</summary>
    private bool CheckCharacterCol(ref TypeCollider type, ref TerrainObject element)
    {
        // Casts capsules in a fixed priority order: forward, left, right, down, back. The first
        // cast that hits anything decides the outcome, even if its distance test then fails; the
        // later directions are not tried.
        bool isLeftRange = true;
        bool isRightRange = true;
        // The cooldowns count down by fixedDeltaTime because this runs from FixedUpdate through
        // UpdateCol.
        if (delayColLeftTime > 0)
        {
            delayColLeftTime -= Time.fixedDeltaTime;
            isLeftRange = false;
        }
        if (dealyColRightTime > 0)
        {
            dealyColRightTime -= Time.fixedDeltaTime;
            isRightRange = false;
        }

        float detectRange = 0.2f;
        RaycastHit hit;
        CharacterController cc = character;
        // 胶囊的底部中心点
        Vector3 point1 = base.transform.position + cc.center + Vector3.up * -cc.height * 0.5f;
        // 胶囊的顶部中心点
        Vector3 point2 = point1 + Vector3.up * cc.height;

        // The front capsule starts two radii behind the hero, so its forward sweep begins inside
        // the hero's own space. The side capsules are shifted one radius away from the direction
        // they are cast in.
        Vector3 point1Front = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - cc.radius * 2) + cc .center + Vector3.up * -cc .height * 0.5f;
        Vector3 point2Front = point1 + Vector3.up * cc .height;

        Vector3 point1Left = new Vector3(base.transform.position.x + cc.radius, base.transform.position.y, base.transform.position.z) + cc.center + Vector3.up * -cc.height * 0.5f;
        Vector3 point2Left = point1 + Vector3.up * cc.height;

        Vector3 point1Right = new Vector3(base.transform.position.x - cc.radius, base.transform.position.y, base.transform.position.z) + cc.center + Vector3.up * -cc.height * 0.5f;
        Vector3 point2Right = point1 + Vector3.up * cc.height;

        int layerMask = 1 << LayerId.Barrier;
        bool condition = false;
        if (Physics.CapsuleCast(point1Front, point2Front, cc.radius, Vector3.forward, out hit, 10f, layerMask))
        {
            // The front reach grows with speed. GameSpeedTimeNow is the z step of the last move,
            // so a step of 0.5 gives max(1, 1.2) = 1.2 units, while any step below about 0.42
            // keeps the limit at 1.
            if (hit.distance < Mathf.Max(1f, TerrainManagerV3.GameSpeedTimeNow * 2.4f))
            {
                condition = true;
            }
        }
        else if (Physics.CapsuleCast(point1Left, point2Left, cc.radius, Vector3.left, out hit, 10f, layerMask))
        {
            // A side contact counts only within 0.2 units and when that side's cooldown is over;
            // counting it starts a new 0.1 s cooldown.
            if (isLeftRange && hit.distance < detectRange)
            {
                delayColLeftTime = 0.1f;
                condition = true;
            }
        }
        else if (Physics.CapsuleCast(point1Right, point2Right, cc.radius, Vector3.right, out hit, 10f, layerMask))
        {
            if (isRightRange && hit.distance < detectRange)
            {
                dealyColRightTime = 0.1f;
                condition = true;
            }
        }
        else if (Physics.CapsuleCast(point1, point2, cc.radius, Vector3.down, out hit, detectRange, layerMask))
        {
            // The downward and backward casts reach only detectRange (0.2). A contact lower than
            // 0.2 in local y is classed as bottom, which ColBarrier ignores.
            condition = true;
        }
        else if (Physics.CapsuleCast(point1, point2, cc.radius, Vector3.back, out hit, detectRange, layerMask))
        {
            condition = true;
        }
        if (condition)
        {
            Vector3 point = hit.point;
            Vector3 direction = base.transform.InverseTransformPoint(point);
            TypeCollider tc = GetTypeCollider(direction);
            type = tc;
            // Expects the collider two levels below its TerrainObject, as OnControllerColliderHit
            // does. If there is no TerrainObject at that level, the method returns false.
            Transform goTemp = hit.collider.transform.parent.parent;
            // 碰撞tag 忽略碰撞
            string tag = hit.collider.tag;

            element = goTemp.GetComponent<TerrainObject>();

            if (element == null)
            {
                return false;
            }
            if (type != TypeCollider.bottom)
            {
                // Same front filter as OnControllerColliderHit: front and front-corner contacts
                // are dropped for colType 1 objects or colliders tagged IgnoreFrontCol.
                if (type == TypeCollider.front || type == TypeCollider.right_CornerB || type == TypeCollider.left_CornerA)
                {
                    if (IgnoreColBarrier(element.InfPo) || tag.Equals("IgnoreFrontCol"))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        return false;
    }

    private bool IgnoreColBarrier(TerrainObjectPO po)
    {
        // colType 1 marks objects whose front contact does not end the run; side and rear-corner
        // contacts with them still count.
        if (po.colType == 1)
            return true;
        return false;
    }

    /// <summary>
    /// Classifies a local-space contact point. Anything lower than 0.2 is bottom. Otherwise, x
    /// between -0.8 and -0.05 is a left corner and x between 0.05 and 0.8 a right corner, split by
    /// z above zero (A/B) or not (C/D). Beyond ±0.8 is a plain side, and |x| up to 0.05 is front.
    /// Examples: (0.3, 1, -0.2) gives right_CornerD; (-1, 1, 0.5) gives left.
    /// </summary>
    private TypeCollider GetTypeCollider(Vector3 direction)
    {
        // 忽略撞击
        TypeCollider type = TypeCollider.front;

        // 根据相对位置判断碰撞类型
        float heightOffset = 0.2f;
        // Both of the first two branches return bottom, so any y below 0.2, including negative
        // values, counts as bottom.
        if (direction.y < heightOffset && direction.y > 0f)
        {
            type = TypeCollider.bottom;
        }
        else if (direction.y < heightOffset)
        {
            type = TypeCollider.bottom;
        }
        else if (direction.x > (-0.5f - 0.3f) && direction.x < -0.05f)
        {
            if (direction.z > 0f)
            {
                type = TypeCollider.left_CornerA;
            }
            else
            {
                type = TypeCollider.left_CornerC;
            }
        }
        else if (direction.x < (0.5f + 0.3f) && direction.x > 0.05f)
        {
            if (direction.z > 0f)
            {
                type = TypeCollider.right_CornerB;
            }
            else
            {
                type = TypeCollider.right_CornerD;
            }
        }
        else if (direction.x < -0.05f)
        {
            type = TypeCollider.left;
        }
        else if (direction.x > 0.05f)
        {
            type = TypeCollider.right;
        }
        else
        {
            type = TypeCollider.front;
        }
        return type;
    }

    /// <summary>
    /// Editor-only debug drawing. It draws a green line from one unit above the hero to 0.2 below,
    /// a ray and a cube at the stored hit distance, and a red wire capsule of the controller 10
    /// units ahead in z.
    /// </summary>
    private void OnDrawGizmos()
    {
        Color color = Gizmos.color;
        Gizmos.color = Color.green;

        Vector3 pointF1 = new Vector3(base.transform.position.x, base.transform.position.y + 1f, base.transform.position.z);
        Vector3 pointF2 = new Vector3(pointF1.x, pointF1.y - 1.2f, pointF1.z);
        Gizmos.DrawLine(pointF1, pointF2); //调试线

        Gizmos.color = color;
        Gizmos.DrawRay(_thisTransform.position, Vector3.down * hit.distance);
        Gizmos.DrawWireCube(base.transform.position + Vector3.down * hit.distance, Vector3.one * checkGroupdBoxSize); //调试线

        Vector3 point1 = base.transform.position + character.center + Vector3.up * -character.height * 0.5f;

        Vector3 l = Vector3.forward  * 10f;
        DrawCapsuleImp(base.transform.position + l, character.center, Vector3.one, 2, character.radius, character.height, Color.red);
    }

    /// <summary>
    /// Draws a wire capsule with Gizmos. Direction 1, 2 or 3 makes x, y or z the long axis; scale
    /// stretches the height along that axis and the radius by the larger of the other two. d is the
    /// straight middle length: height 2 and radius 0.5 at unit scale give d = 1. Any other
    /// direction value keeps the y axis with unit scales.
    /// </summary>
    private void DrawCapsuleImp(Vector3 pos, Vector3 center, Vector3 scale, int direction, float radius, float height, Color color)
    {
        if (height < 0.0f)
        {
            Debug.LogWarning("Capsule height can not be negative!");
            return;
        }
        if (radius < 0.0f)
        {
            Debug.LogWarning("Capsule radius can not be negative!");
            return;
        }
        
        var up = Vector3.up;
        var radiusScale = 1f;
        var heightScale = 1f;
        switch (direction)
        {
            case 1:
                up = Vector3.right;
                heightScale = Mathf.Abs(scale.x);
                radiusScale = Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z));
                break;
            case 2:
                up = Vector3.up;
                heightScale = Mathf.Abs(scale.y);
                radiusScale = Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.z));
                break;
            case 3:
                up = Vector3.forward;
                heightScale = Mathf.Abs(scale.z);
                radiusScale = Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
                break;
        }
        float r = radiusScale * radius;
        height *= heightScale;
        float d = Mathf.Max(height - 2f * r, 0.0f);
        center = new Vector3(center.x * scale.x, center.y * scale.y, center.z * scale.z);
        // Moves pos to the capsule's bottom tip: half the straight length plus one radius below
        // the centre. That makes from1 and from2 the centres of the lower and upper hemispheres.
        pos = pos - up.normalized * (d * 0.5f + r) + center;
       
        Color col = Gizmos.color;
        Gizmos.color = color;

        up = up.normalized * r;
        // A slerp halfway from up to -up gives a vector perpendicular to up, and the cross product
        // gives the third axis. up, outwards and vector3_2 together form the frame for the rings
        // and arcs.
        Vector3 outwards = Vector3.Slerp(up, -up, 0.5f);
        Vector3 vector3_2 = Vector3.Cross(up, outwards).normalized * r;
        Vector3 from1 = pos + up;
        Vector3 from2 = pos + up.normalized * (d + r);

      
        DrawCircleImp(from1, up, color, r);
        DrawCircleImp(from2, up, color, r);
        Gizmos.DrawLine(from1 - outwards, from2 - outwards);
        Gizmos.DrawLine(from1 + vector3_2, from2 + vector3_2);
        Gizmos.DrawLine(from1 - vector3_2, from2 - vector3_2);
        Gizmos.DrawLine(from1 + outwards, from2 + outwards);
        Gizmos.DrawLine(from1 - outwards, from2 - outwards);
        // Each of the 25 steps draws one segment of four quarter-arcs per hemisphere. The arcs
        // bend from the side directions toward -up at the bottom and toward +up at the top.
        for (int i = 1; i < 26; ++i)
        {
                Gizmos.DrawLine(from1 + Vector3.Slerp(vector3_2, -up, (i - 1) /25f), from1 + Vector3.Slerp(vector3_2, -up, i / 25f));
                Gizmos.DrawLine(from1 + Vector3.Slerp(-vector3_2, -up, (i - 1) / 25f), from1 + Vector3.Slerp(-vector3_2, -up, i / 25f));
                Gizmos.DrawLine(from1 + Vector3.Slerp(outwards, -up, (i - 1) / 25f), from1 + Vector3.Slerp(outwards, -up, i / 25f));
                Gizmos.DrawLine(from1 + Vector3.Slerp(-outwards, -up, (i - 1) / 25f), from1 + Vector3.Slerp(-outwards, -up, i / 25f));
                Gizmos.DrawLine(from2 + Vector3.Slerp(outwards, up, (i - 1) / 25f), from2 + Vector3.Slerp(outwards, up, i / 25f));
                Gizmos.DrawLine(from2 + Vector3.Slerp(-outwards, up, (i - 1) / 25f), from2 + Vector3.Slerp(-outwards, up, i / 25f));
                Gizmos.DrawLine(from2 + Vector3.Slerp(vector3_2, up, (i - 1) / 25f), from2 + Vector3.Slerp(vector3_2, up, i / 25f));
                Gizmos.DrawLine(from2 + Vector3.Slerp(-vector3_2, up, (i - 1) / 25f), from2 + Vector3.Slerp(-vector3_2, up, i / 25f));
            
        }
        Gizmos.color = col;
    }
    /// <summary>
    /// Draws a circle of the given radius around center, in the plane perpendicular to up, as four
    /// quarter-arcs of 25 segments each. A zero up vector falls back to Vector3.up.
    /// </summary>
    private static void DrawCircleImp(Vector3 center, Vector3 up, Color color, float radius)
    {
        Color col = Gizmos.color;
        Gizmos.color = color;
        up = (up == Vector3.zero ? Vector3.up : up).normalized * radius;
        Vector3 outwards = Vector3.Slerp(up, -up, 0.5f);
        Vector3 sideways = Vector3.Cross(up, outwards).normalized * radius;
        for (int index = 1; index < 26; ++index)
        {
            Gizmos.DrawLine(center + Vector3.Slerp(outwards, sideways, (index - 1) / 25f), center + Vector3.Slerp(outwards, sideways, index / 25f));
            Gizmos.DrawLine(center + Vector3.Slerp(outwards, -sideways, (index - 1) / 25f), center + Vector3.Slerp(outwards, -sideways, index / 25f));
            Gizmos.DrawLine(center + Vector3.Slerp(sideways, -outwards, (index - 1) / 25f), center + Vector3.Slerp(sideways, -outwards, index / 25f));
            Gizmos.DrawLine(center + Vector3.Slerp(-sideways, -outwards, (index - 1) / 25f), center + Vector3.Slerp(-sideways, -outwards, index / 25f));
        }
        Gizmos.color = col;
    }
    #endregion

    /// <summary>
    /// Handles trigger contacts with pickups and events. Triggers on the Terrain layer are ignored.
    /// Others are expected two levels below a TerrainObject, which ColItem then dispatches by
    /// object type.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerId.Terrain)
        {
            // 地面碰撞
            return;
        }

        TerrainObject element = other.transform.parent.parent.GetComponent<TerrainObject>();
        if (element != null)
        {
            ColItem(element);
        }
    }

    /// <summary> 物理 </summary>
    void FixedUpdate()
    {
        // Physics step. The state's FixedUpdate always runs; the rest runs only while the game is
        // running. Order matters: movement (fixed mode only), then the ground check, then the
        // barrier check, then the landing logic that reads the fresh ground flag.
        mStateMachine.FixedUpdate();
        if (GameManager.IsRun() == false)
        {
            return;
        }
        if (Constant.isUseFixedUpdate)
        {
            PlayerLRMove();
        }

        CheckGrounded();
        UpdateCol();

        // Leaving the ground while in the run state starts the down state. Landing while a jump is
        // already descending clears animateJump, which the jump states see through IsJumpOver.
        if (CheckNearGround() == false)
        {
            CheckChangeDownState();        
        }
        else
        {
            if (mStateMachine.CurrentState == PlayerEntityJump.Instance || mStateMachine.CurrentState == PlayerEntityJumpMoveLeft.Instance || mStateMachine.CurrentState == PlayerEntityJumpMoveRight.Instance || mStateMachine.CurrentState == PlayerEntityJumpUpper.Instance)
            {
                if (isJumpDrop == true)
                {
                    animateJump = false;
                }
            }
            // Landing in any of these falling, staggering, parachute or jump-move states sets
            // isDropOver. IsDropOver, IsSetDownOver and IsCameraTargetY read it, and DropStart and
            // SetDownStart clear it.
            if (mStateMachine.CurrentState == PlayerEntityDown.Instance || mStateMachine.CurrentState == PlayerEntitySetDown.Instance || mStateMachine.CurrentState == PlayerEntityStagger.Instance
                || mStateMachine.CurrentState == PlayerEntityStagger.Instance || mStateMachine.CurrentState == PlayerEntityFlyFlayParachute.Instance || mStateMachine.CurrentState == PlayerEntityFlyFlayLandLeft.Instance || mStateMachine.CurrentState == PlayerEntityFlyFlayLandRight.Instance
                || mStateMachine.CurrentState == PlayerEntityJumpMoveLeft.Instance || mStateMachine.CurrentState == PlayerEntityJumpMoveRight.Instance)
            {
                isDropOver = true;
            }
        }
    }

    /// <summary>
    /// Currency, event and teach objects are hidden on contact before they are handled. Roadblocks
    /// stay visible and only count toward the pass-through task.
    /// </summary>
    private void ColItem(TerrainObject obj)
    {
        BIObjectTypeV2 bot = (BIObjectTypeV2)obj.InfPo.objectType;

        if (bot == BIObjectTypeV2.Currency)
        {
            // 货币药丸
            obj.Hide();
            ColCurrency(obj);
        }
        else if (bot == BIObjectTypeV2.Event)
        {
            obj.Hide();
            ColEvent(obj);
        }
        else if (bot == BIObjectTypeV2.Roadblock)
        {
            SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.through, obj.InfPo.id);
        }
        else if (bot == BIObjectTypeV2.Teach)
        {
            obj.Hide();
            ColTeach(obj);
        }
    }

    /// <summary> 刷新获得金币 </summary>
    private void UpdateColCurrency()
    {
        // Works on the head of the pickup queue over three frames: first the gold and its effect,
        // then the sound, then the task reports and the dequeue. Ten coins grabbed together
        // therefore finish 30 Update frames later. state returns to 0 only together with a
        // dequeue.
        if (_colCurrency.Count <= 0)
        {
            return;
        }

        TerrainObject obj = _colCurrency.Peek();

        // 增加货币
        if (state == 0)
        {
            Currency cy = Currency.Gold;
            SingletonManagerBase<GameManager>.GetInstance().AddGameCurrency(cy, obj.CurNumber);
            GameManager.PlayColGoldEffect(bipHead);
            state = 1;
        }
        else if (state == 1)
        {
            // 音频
            goldSoundList.Add(AudioManager.PlaySound(SoundId.get_gold, soundGoldCount));
            soundGoldCount++;
            // The index cycles 0, 1, 2, 3, then back to 0.
            if (soundGoldCount > 3)
            {
                soundGoldCount = 0;
            }
            state = 2;
        }
        else if (state == 2)
        {
            // 任务监听金币
            SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.getGold, obj.InfPo.id);
            // Gold collected while flying also counts toward the flying-gold task.
            if (isFly)
            {
                SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.flyGetGold, obj.InfPo.id);
            }
            _colCurrency.Dequeue();
            state = 0;
        }
    }

    /// <summary>   捕获货币 </summary>
    private void ColCurrency(TerrainObject obj)
    {
        _colCurrency.Enqueue(obj);
    }

    /// <summary>  
    /// 捕获教学物件
    /// </summary>
    private void ColTeach(TerrainObject obj)
    {
        // Acts only in a teaching game. The object's typeParam names the lesson, and the
        // notification comes back to NotifTeachGame on this same hero.
        if (SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame())
        {
            GameTeachType teachType = (GameTeachType)obj.InfPo.typeParam;
            NotificationCenter.DefaultCenter().PostNotification("u_teach_g", teachType);
        }
    }
    
    /// <summary>   捕获事件 </summary>
    private void ColEvent(TerrainObject obj)
    {
        // The origin id is read before CallThisDieDelegate runs on the object. The if-chain then
        // applies one effect per event type, and every event, handled here or not, ends in
        // ColTask.
        BIEventType ebi = (BIEventType)obj.InfPo.typeParam;
        int dataId = obj.Data.dataOriginId;
        obj.CallThisDieDelegate();

        // 难度 挥拳头
        if (ebi == BIEventType.difficulty)
        {
            AddDifficultyAction();
        }
        // 道具事件
        else if (ebi == BIEventType.Prop_Double)
        {
            SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Double);
            
        }
        else if (ebi == BIEventType.Prop_Helmet)
        {
            SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Helmet);
            
        }
        else if (ebi == BIEventType.Prop_Magnet)
        {
            SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Magnet);
            
        }
        else if (ebi == BIEventType.Prop_Plane)
        {
            SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_Plane);
            
        }
        else if (ebi == BIEventType.Prop_Double_Score)
        {
            AudioManager.PlaySound(SoundId.score_doubles, 0);
            SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Prop_DoubleScore);
        }
        else if (ebi == BIEventType.Prop_Add_Firecracker)
        {
            // 捕获爆竹
            int addCount = obj.CurNumber;
            SingletonManagerBase<UserDataManager>.GetInstance().AddCurrency(Currency.Firecracker, addCount, false);
            PushGameUIAddCurrencyEvent(Currency.Firecracker, addCount, false);
        }
        else if (ebi == BIEventType.Prop_Add_TreasureBox)
        {
            AddEggCurrency(Currency.TreasureBox);
        }
        // 地图事件
        else if (ebi == BIEventType.Event_ChangeMap)
        {
            // Uses the origin id read above to choose the tunnel terrain.
            SingletonManagerBase<TerrainManagerV3>.GetInstance().ChangeTunnelTerrain(dataId);
        }
        else if (ebi == BIEventType.Event_InTunnel)
        {
            // Entering a tunnel sets the lock that makes ColBarrier return early and drops any
            // buffered jump swipe. If the hero is mid-jump, it also forces the run clip and state
            // and puts the hero at y 0.1.
            Constant.isInTunnelLock = true;
            SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetInTunnel();
            EndJumpSwipe();
            if (animateJump)
            {
                if (isMotor)
                {
                    SetAniActionName(motorRun);
                }
                else
                {
                    SetAniActionName(ACTION_HERO_RUN);
                }
                ChangeState(PlayerEntityRun.Instance);
                _thisTransform.position = new Vector3(_thisTransform.position.x, 0.1f, _thisTransform.position.z);
            }
        }
        else if (ebi == BIEventType.Event_OutTunnel)
        {
            Constant.isInTunnelLock = false;
        }
        // 帽子buff
        else if (ebi == BIEventType.Event_Burrow)
        {
            // 遇到钻井开始
            // 有头盔解决,没头盔结束
            if (HelmetBuffer(obj))
            {
            }
            else
            {
                // Neither a helmet nor a motorbike absorbed the burrow, so GameManager ends the
                // run for this object.
                SingletonManagerBase<GameManager>.GetInstance().CallEventBurrowGameOver(obj);
            }
        }
        else if (ebi == BIEventType.Event_InHitEnemy)
        {
        }
        else if (ebi == BIEventType.Event_OutHitEnemy)
        {
            GameManager.SetOutHitEnemy();
        }
        else if (ebi == BIEventType.Event_ChangeCurve)
        {
            // The curve and the fog both use the home info that TerrainManagerV3 currently
            // reports.
            SingletonManagerBase<GameManager>.GetInstance().CurvedController.CallChange(SingletonManagerBase<TerrainManagerV3>.GetInstance().GetCurHomeInf());
            Global.ChangeHomeFogAni(SingletonManagerBase<TerrainManagerV3>.GetInstance().GetCurHomeInf().id);
        }
        else if (ebi == BIEventType.Event_Egg_color)
        {
            AddEggCurrency(Currency.Egg_color);
        }
        else if (ebi == BIEventType.Event_Egg_golden)
        {
            AddEggCurrency(Currency.Egg_golden);
        }
        else if (ebi == BIEventType.Event_Egg_blue)
        {
            AddEggCurrency(Currency.Egg_blue);
        }
        else if (ebi == BIEventType.Event_Egg_green)
        {
            AddEggCurrency(Currency.Egg_green);
        }
        else if (ebi == BIEventType.Event_KeepBall)
        {
            // Taking the ball stores the motorbike state and dismounts, then plays the plain run
            // clip. Event_OnMotor later remounts from that stored state.
            KeepBall();
            CacheMotorIfNeeded();
            SetAniActionName(ACTION_HERO_RUN);
        }
        else if (ebi == BIEventType.Event_OnMotor)
        {
            // A bike stored by the ball event is remounted directly. Otherwise, while trial
            // chances remain, an onMotor notification asks for the bike to be offered.
            if (isMotorCache)
            {
                SetMotorState(true);
                SetAniActionName(motorRun);
                isMotorCache = false;
            }
            else
            {
                if (GameManager.MotorTryChance > 0)
                {
                    NotificationCenter.DefaultCenter().PostNotification("onMotor", true);
                }
            }            
        }
        else if (ebi == BIEventType.Event_ShootBall)
        {
            // Finds the target by walking the shown terrains in order and taking the first object
            // whose origin id is 85. If none is found, the hero's own position is used.
            Vector3 targetPos = GetPlayerPos();
            Queue<TerrainManagerV3.ShowTerrain> terrainQeue = SingletonManagerBase<TerrainManagerV3>.GetInstance().ShowTerrains;
            foreach (TerrainManagerV3.ShowTerrain terrain in terrainQeue)
            {
                bool isFind = false;
                Dictionary<long, TerrainObject> dic = terrain.terrain.ChildDic;
                foreach (KeyValuePair<long, TerrainObject> kvp in dic)
                {
                    if (kvp.Value.Data.dataOriginId == 85)
                    {
                        targetPos = kvp.Value.transform.position;
                        isFind = true;
                        break;
                    }
                }
                if (isFind)
                {
                    break;
                }
            }
            // Aims into the hero's current lane: x of -4, 0 or 4, 3 below and 0.5 before the found
            // y and z. For example, lane 1 with a goal at (0, 5, 200) aims at (4, 2, 199.5).
            if (numberLaneNew == -1)
            {
                targetPos = new Vector3(-4f, targetPos.y - 3f, targetPos.z - 0.5f);
            }
            else if (numberLaneNew == 0)
            {
                targetPos = new Vector3(0f, targetPos.y - 3f, targetPos.z - 0.5f);
            }
            else if (numberLaneNew == 1)
            {
                targetPos = new Vector3(4f, targetPos.y - 3f, targetPos.z - 0.5f);
            }
            ShootAtTheGoal(targetPos);
        }
        else if (ebi == BIEventType.Event_GuangmenJin)
        {
            // Gold goes through GameManager's in-run currency, while diamonds go straight to
            // UserDataManager; both are shown in the UI.
            int addCount = obj.CurNumber;
            SingletonManagerBase<GameManager>.GetInstance().AddGameCurrency(Currency.Gold, obj.CurNumber);
            PushGameUIAddCurrencyEvent(Currency.Gold, addCount, false);
        }
        else if (ebi == BIEventType.Event_GuangmenZuan)
        {
            int addCount = obj.CurNumber;
            SingletonManagerBase<UserDataManager>.GetInstance().AddCurrency(Currency.Diamond, addCount, false);
            PushGameUIAddCurrencyEvent(Currency.Diamond, addCount, false);
        }
        else if (ebi == BIEventType.Event_MotorCollider)
        {
            if (!isMotor)
            {
                SetMotorState(true);
            }
        }
        else if (ebi == BIEventType.Event_Accelerate)
        {
        }
        else if (ebi == BIEventType.Event_MotorJump)
        {
        }
        else if (ebi == BIEventType.Event_MotorResult)
        {
        }

        ColTask(ebi, obj.InfPo.id);
    }

    /// <summary>
    /// Only a running hero plays the flaunt trigger; other states ignore the difficulty event.
    /// </summary>
    private void AddDifficultyAction()
    {
        if (mStateMachine.CurrentState == PlayerEntityRun.Instance)
        {
            SetTrigger(TRIGGER_RUN_TO_FLAUNT);
        }
    }

    //添加蛋货币
    private void AddEggCurrency(Currency currency)
    {
        // When AddBoxCurrency returns false, the UI is told the box is full.
        bool isFull = !(SingletonManagerBase<UserDataManager>.GetInstance().AddBoxCurrency(currency));
        PushGameUIAddCurrencyEvent(currency, 1, isFull);
    }

    /// <summary>
    /// Maps event types to task counters. Five prop pickups count as prop use, treasure boxes as
    /// treasure, and five collectible events as gather. Firecrackers and all other types add no
    /// task.
    /// </summary>
    private void ColTask(BIEventType eventType, int objectId)
    {
        switch (eventType)
        {
            case BIEventType.Prop_Double:
            case BIEventType.Prop_Helmet:
            case BIEventType.Prop_Magnet:
            case BIEventType.Prop_Plane:
            case BIEventType.Prop_Double_Score:
                SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.useProp, objectId);
                break;
            case BIEventType.Prop_Add_Firecracker:
                break;
            case BIEventType.Prop_Add_TreasureBox:
                SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.getTreasure, objectId);
                break;
            case BIEventType.Event_BangbangTang:
            case BIEventType.Event_PiQiu:
            case BIEventType.Event_WuLingSuo:
            case BIEventType.Event_NengLiangBaoShi:
            case BIEventType.Event_XiaoShouQiang:
                SingletonManagerBase<TaskManager>.GetInstance().AddTaskPlan(TaskType.gather, objectId);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// The event data is a struct filled field by field and posted to the game UI as
    /// u_g_event_add_cur.
    /// </summary>
    private void PushGameUIAddCurrencyEvent(Currency currency, int count, bool isFull=false)
    {
        AddCurrencyPropEventData gameuiData;

        gameuiData.addCount = count;
        gameuiData.currency = currency;
        gameuiData.isFull = isFull; 
        NotificationCenter.DefaultCenter().PostNotification("u_g_event_add_cur", gameuiData);
    }

    #region 瞬间移动位置


  

    #region 碰撞障碍物
    /// <summary> element 为不能碰撞的物件 </summary>
    public void ColBarrier(TypeCollider type, TerrainObject element)
    {
        // Barrier contacts do nothing while flying, in a teaching game, when not running, or
        // inside the tunnel lock.
        if (isFly)
        {
            return;
        }
        if (SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame())
        {
            // 教学关期间不触发
            return;
        }
        if (GameManager.IsRun() == false || Constant.isInTunnelLock)
        {
            // 不在奔跑状态和隧道中 不捕获
            return;
        }
        // Once the hero has reached its lane centre, the last swipe direction is cleared, so a
        // later corner hit counts as a crash rather than a stagger.
        if (IsMoveEnd())
        {
            moveDir = SwipeDirection.Non;
        }
        if (type == TypeCollider.bottom)
        {
            // 碰到地面了 什么都不做
        }
        else if (type == TypeCollider.front)
        {
            ColFront(element);
        }
        else if (type == TypeCollider.left || type == TypeCollider.right)
        {
            ColStagger(type, element, true);
        }
        else if (type == TypeCollider.left_CornerA)
        {
            // A left front-corner contact leads to a stagger without a lane change only if the
            // last swipe was Right, meaning the contact is on the side the hero is moving away
            // from. Any other case is a crash. right_CornerB mirrors this for Left.
            if (moveDir == SwipeDirection.Right)
            {
                ColStagger(type, element, false);
            }
            else
            {
                ColFront(element);
            }
        }
        else if (type == TypeCollider.right_CornerB)
        {
            if (moveDir == SwipeDirection.Left)
            {
                ColStagger(type, element, false);
            }
            else
            {
                ColFront(element);
            }
        }
        else if (type == TypeCollider.left_CornerC || type == TypeCollider.right_CornerD || type == TypeCollider.bottom_Corner)
        {
            // Rear-corner contacts always lead to a stagger without a lane change.
            Debug.Log("ColType:" + type);
            ColStagger(type, element, false);
        }


    }

    /// <summary> 捕获头盔buff </summary>
    private bool HelmetBuffer(TerrainObject obj)
    {
        // Absorbs a fatal hit. A helmet buff is used first, otherwise a mounted motorbike is lost.
        // In both cases the hero revives in place, nearby obstacles are cleared and the UI flashes
        // white; burrow objects also force the ground to be repaired. Returns false only when
        // neither applies.
        bool useHelmet = GameManager.IsHelmet();
        if (useHelmet)
        {
            bool isforceGrand = false;
            if (obj.InfPo.objectType == (int)BIObjectTypeV2.Burrow)
            {
                isforceGrand = true;
            }

            SingletonManagerBase<BufferManager>.GetInstance().RemoveBuffer(BufferType.Prop_Helmet);
            CallGameRevive(isforceGrand);
            // 给另外一个视频 头盔消除刺墙后 变白
            NotificationCenter.DefaultCenter().PostNotification("u_g_f_white");
        }
        else if (isMotor)
        {
            SetMotorState(false);

            bool isforceGrand = false;
            if (obj.InfPo.objectType == (int)BIObjectTypeV2.Burrow)
            {
                isforceGrand = true;
            }

            CallGameRevive(isforceGrand);
            NotificationCenter.DefaultCenter().PostNotification("u_g_f_white");
            return true;
        }
        return useHelmet;
    }

    /// <summary> 碰撞正面 </summary>
    private void ColFront(TerrainObject element)
    {
        // Picks the crash animation: dynamic objects give dynamicFront, an airborne hero gives
        // jumpFront, anything else normalFront. A helmet or motorbike cancels the crash first.
        PlayerDieAniType dieAni = PlayerDieAniType.normalFront;

        // 处理头盔buff
        if (HelmetBuffer(element))
        {
            return;
        }

        if (element.Data.type == BITypeV2.Dynamic)
        {
            dieAni = PlayerDieAniType.dynamicFront;
        }
        else if (IsGrounded() == false)
        {
            // 在空中
            dieAni = PlayerDieAniType.jumpFront;
        }
        SingletonManagerBase<GameManager>.GetInstance().CallGameOver(dieAni);
    }

    /// <summary>   敞开</summary>
    private void ColStagger(TypeCollider type, TerrainObject element, bool isChangeLane)
    {
        // 处理头盔buff
        if (HelmetBuffer(element))
        {
            return;
        }
        // A second side hit while the first hit's Dizziness buff is still active is fatal, and the
        // lane target goes back to the lane before the swipe. Otherwise the buff is added and the
        // stagger state is entered with the contact type and the lane-change choice.
        bool isDizziness = GameManager.IsDizziness();
        if (isDizziness)
        {
            // 带有眩晕道具撞击侧面 即死亡
            PlayerDieAniType dieAni = PlayerDieAniType.normalFront;
            SingletonManagerBase<GameManager>.GetInstance().CallGameOver(dieAni);
            GotoLastLane();
        }
        else
        {
            // 添加buff
            SingletonManagerBase<BufferManager>.GetInstance().AddBuffer(BufferType.Dizziness);
            
            // Written on the singleton state before it becomes current; CalculateMotorAction also
            // reads TypeCol.
            PlayerEntityStagger.Instance.TypeCol = type;
            PlayerEntityStagger.Instance.IsChangeLane = isChangeLane;
            mStateMachine.SetCurrentState(PlayerEntityStagger.Instance);
            AudioManager.PlaySound(SoundId.side_crash, 0);
        }
    }
    #endregion


    public PlayerInfoPO CurPlayerInf
    {
        get
        {
            return _curPlayerInf;
        }

        set
        {
            _curPlayerInf = value;
        }
    }

    #region 音效

    /// <summary>
    /// The jump sound depends on the hero type. Other types play none, and nothing plays when no
    /// player info is set.
    /// </summary>
    private void PlayJumpSound()
    {
        if (_curPlayerInf == null)
        {
            return;
        }
        if (_curPlayerInf.type == (int)HeroType.motorMen1 || _curPlayerInf.type == (int)HeroType.motorMen2)
        {
            AudioManager.PlaySound(SoundId.move_jump1, 0);
            AudioManager.PlaySound(SoundId.move_jump2, 0);
        }
        else if (_curPlayerInf.type == (int)HeroType.wolf)
        {
            AudioManager.PlaySound(SoundId.fifi_jump1, 0);
        }
        else if (_curPlayerInf.type == (int)HeroType.cat)
        {
            AudioManager.PlaySound(SoundId.dullman_jump1, 0);
        }
    }

    /// <summary>
    /// The wolf hero has its own slide-down sound; every other type shares move_down1.
    /// </summary>
    private void PlayDownSSound()
    {
        if (_curPlayerInf == null)
        {
            return;
        }
        if (_curPlayerInf.type == (int)HeroType.wolf)
        {
            AudioManager.PlaySound(SoundId.fifi_down1, 0);
        }
        else
        {
            AudioManager.PlaySound(SoundId.move_down1, 0);
        }
    }

    private void PlaySlideSound()
    {
        if (_curPlayerInf == null)
        {
            return;
        }

        if (_curPlayerInf.type == (int)HeroType.motorMen1 || _curPlayerInf.type == (int)HeroType.motorMen2)
        {
            AudioManager.PlaySound(SoundId.pigman_slide, 0);
        }
        else if (_curPlayerInf.type == (int)HeroType.wolf)
        {
            AudioManager.PlaySound(SoundId.fifi_slide, 0);
        }
        else if (_curPlayerInf.type == (int)HeroType.cat)
        {
            AudioManager.PlaySound(SoundId.dullman_slide, 0);
        }
    }
    #endregion

    #endregion
    #region 动作

    #region 跳

    /// <summary>
    /// Jump-swipe buffer. SaveJumpSwipe opens a 0.5 s window (saveJumpSaveTimeMax) that
    /// UpdateSaveJumpSwipe counts down each frame. States can poll IsSaveJumpSwipe, and
    /// EndJumpSwipe closes the window early.
    /// </summary>
    private bool isSaveJumpSwipe;
    private float saveJumpTime;
    /// <summary>
    /// Vertical displacement for the next MoveTo. Gravity is skipped while animateJump is set, so
    /// during a jump only this value moves the hero up and down.
    /// </summary>
    private Vector3 jumpVector;
    public bool animateJump;
    private float jumpTimeCount;
    public bool isJumpDrop;

    /// <summary>
    /// 保存跳时的滑动
    /// </summary>
    public void SaveJumpSwipe()
    {
        isSaveJumpSwipe = true;
        saveJumpTime = 0f;
    }

    public void EndJumpSwipe()
    {
        isSaveJumpSwipe = false;
    }

    private void UpdateSaveJumpSwipe()
    {
        if (isSaveJumpSwipe)
        {
            saveJumpTime += Time.deltaTime;
            if (saveJumpTime >= saveJumpSaveTimeMax)
            {
                isSaveJumpSwipe = false;
            }
        }
    }

    public bool IsSaveJumpSwipe()
    {
        return isSaveJumpSwipe;
    }

    /// <summary>
    /// 跳到过程
    /// </summary>
    public bool IsJump()
    {
        return true;
    }

    /// <summary>
    /// Resets the curve clock and the descent flag, plays the jump sound, and ends an Up teaching
    /// pause. It also records the take-off point for the pet to copy; jumpTimer holds the pet's
    /// live height tracking for 0.15 s after the landing.
    /// </summary>
    public void JumpStart()
    {
        jumpVector = Vector3.zero;
        animateJump = true;
        isJumpDrop = false;
        jumpTimeCount = 0f;
        PlayJumpSound();
        TeachUp();

        jumpTimer = 0.15f;
        CacheHerJumpPositionIfNeeded(this.transform.position);
    }

    public void JumpUpdate()
    {
        float deltaTime = Time.fixedDeltaTime;
        if (Constant.isUseFixedUpdate == false)
        {
            deltaTime = Time.deltaTime;
        }
        // The curve is read at the time before this step is added, and a negative value marks the
        // descent. For example, a curve value of 1.2 with jumpPower 15 and a 0.02 s step rises
        // 0.36 units this step.
        float y = JumpCurve.Instance.curve.Evaluate(jumpTimeCount);
        jumpTimeCount += deltaTime;
        if (y < 0)
        {
            isJumpDrop = true;
        }
        float offset = y * jumpPower * deltaTime;

        // In the upper-jump state the rise is scaled to 70 %; the descent is not scaled.
        if (mStateMachine.CurrentState == PlayerEntityJumpUpper.Instance && isJumpDrop == false)
        {
            jumpVector = Vector3.up * offset * 0.7F;
        }
        else
        {
            jumpVector = Vector3.up * offset;
        }
    }

    public void JumpOver()
    {
        jumpVector = Vector3.zero;
        animateJump = false;
        isJumpDrop = false;
    }

    public bool IsJumpOver()
    {
        return !animateJump;
    }
    #endregion

    #region 左右移动跳

    /// <summary>
    /// Unlike JumpStart, this keeps the curve time and the descent flag, so a lane-change jump
    /// continues the arc already in progress.
    /// </summary>
    public void JumpMoveStart()
    {
        animateJump = true;
    }

    public void JumpMoveUpdate()
    {
        JumpUpdate();
    }

    public void JumpMoveEnd()
    {
        jumpVector = Vector3.zero;
        animateJump = false;
    }

    #endregion

    #region 滑跪


    /// <summary>
    /// 滑跪过程
    /// </summary>
    public bool IsSetDown()
    {
        return true;
    }

    /// <summary>
    /// 或者下落的速度
    /// </summary>
    private float setDownSpeed = 14f;
    /// <summary>
    /// addGravity is added to GameManager.Gravity in MoveTo. SetDownStart sets it to setDownSpeed
    /// (14) for a fast drop, and SetDownEnd or DropEnd clear it again.
    /// </summary>
    private bool isSetDown;
    private float addGravity;


    public void SetDownStart()
    {
        isSetDown = true;
        isDropOver = false;
        addGravity = setDownSpeed;

        AudioManager.PlaySound(SoundId.move_down2, 0);

        TeachDown();
    }

    public void SetDownEnd()
    {
        addGravity = 0f;
        isSetDown = false;
    }

    public bool IsSetDownOver()
    {
        return isDropOver;
    }
    #endregion

    #region 铲地


    /// <summary> 铲地到落地的时间 </summary>
    private float setDownShovelTime = 0.28f;
    private float setDownShovelCount;
    public void SetDownShovelStart()
    {
        setDownShovelCount = 0f;
        PlayDownSSound();
    }

    /// <summary>
    /// Polling also advances the timer by deltaTime, so it must be called exactly once per frame.
    /// It turns true after 0.28 s.
    /// </summary>
    public bool IsSetDownShovelTimeOver()
    {
        setDownShovelCount += Time.deltaTime;
        return setDownShovelCount >= setDownShovelTime;
    }
    #endregion

    #region 落地shovel
    private bool isDropOver;

    public void DropStart()
    {
        isDropOver = false;
    }

    public bool IsDropOver()
    {
        return isDropOver;
    }

    public void DropEnd()
    {
        addGravity = 0f;
    }
    #endregion

    #region 铲子

    /// <summary> 铲地结束的时间 </summary>
    private float shovelTime = 0.6f;
    private float shovelTimeCount;
    private bool isShovelState;
    private float rigidBodyNormalLocalPosY = 0.87f;
    private float rigidBodyShovelLocalPosY = 0.09f;

    /// <summary>
    /// Sets the global Constant.isPlayerShovel flag, which ShovelOver clears through
    /// InitCharacterColSize. The slide lasts 0.6 s, counted by ShovelUpdate. It also resolves a
    /// Down teaching pause.
    /// </summary>
    public void ShovelStart()
    {
        shovelTimeCount = 0f;
        isShovelState = true;
        Constant.isPlayerShovel = true;
        PlaySlideSound();

        TeachDown();

        ShovelBall(true);
    }

    public bool IsShovel()
    {
        return true;
    }

    public bool IsShovelOver()
    {
        return shovelTimeCount >= shovelTime;
    }

    public void ShovelUpdate()
    {
        shovelTimeCount += Time.deltaTime;
    }

    public void ShovelOver()
    {
        InitCharacterColSize();
        ShovelBall(false);
    }
    #endregion

    #region 撞击障碍物
    /// <summary>
    /// 撞击障碍物之后
    /// </summary>
    public void InitCharacterColSize()
    {
        // Restores the Player layer (take-off sets Event) and clears both shovel flags. It runs at
        // the end of a shovel and on every revive.
        character.gameObject.layer = LayerId.Player;
        isShovelState = false;
        Constant.isPlayerShovel = false;
        
    }

    /// <summary> 回到最后的一排 </summary>
    public void GotoLastLane()
    {
        numberLaneNew = lastnumberLane;
    }

    public void ColBurrowSetLane(int lane)
    {
        numberLaneNew = lane;
    }

    #endregion
    #region 加速
    // 加速度跑
    private float accelerate = 15f;
    public int accelerateCount;
    private List<float> accelerateTimerAddCache = new List<float>();
    public List<float> accelerateTimers = new List<float>();

    /// <summary>
    /// Speed fields stack. accelerate is refreshed from the constants, the count goes up by one, a
    /// 3 s timer is queued, and the camera is pulled back in z.
    /// </summary>
    public void ThroughSpeedField()
    {
        accelerate = Global.GetConstants().accelerateSpeed;
        accelerateCount++;
        accelerateTimerAddCache.Add(3f);
        SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetupZValue(-5f, 0.25f, 1f);
    }
 

    /// <summary>
    /// 通过加速道具过了之后几秒
    /// </summary>
    public void UpdateAccelerate()
    {
        // New timers are merged first, so a field passed this frame starts counting down in the
        // same call. Timers are walked backward so RemoveAt keeps the remaining indices valid, and
        // each expiry removes one stack.
        if (accelerateTimerAddCache.Count > 0)
        {
            accelerateTimers.AddRange(accelerateTimerAddCache);
            accelerateTimerAddCache.Clear();
        }
        if (accelerateTimers.Count > 0)
        {
            for (int index = accelerateTimers.Count - 1; index > -1; index--)
            {
                accelerateTimers[index] -= Time.deltaTime;
                if (accelerateTimers[index] <= 0f)
                {
                    accelerateCount--;
                    accelerateTimers.RemoveAt(index);
                }
            }
        }
    }
    #endregion

    #region 跑

    public const float NORMAL_SPEED_MOVE_M = 0.3f;
    public const float FLY_SPEED_MOVE_M = 0.2f; //飞机飞行水平速度

    private SwipeDirection moveDir;

    /// <summary>
    /// Returns this frame's forward step and eases the shared terrain speed. With boosts active,
    /// the speed moves toward TargetSpeed + accelerate*count by at most 500*dt; otherwise it lerps
    /// toward TargetSpeed + flyAddSpeed by dt/speedUpMultiple. For example, target 20, accelerate
    /// 15 and two boosts aim at 50. A paused camera returns 0 and changes nothing.
    /// </summary>
    private float MoveZValue()
    {
        if (SingletonManagerBase < GameManager>.GetInstance().CameraContrl.isPause)
        {
            return 0f;
        }
        float temp = Time.deltaTime;

        if (Constant.isUseFixedUpdate == true)
        {
            temp = Time.fixedDeltaTime;
        }

        TerrainManagerV3 tm = SingletonManagerBase<TerrainManagerV3>.GetInstance();
        if (accelerateCount > 0)
        {
            tm.MoveSpeed = Mathf.MoveTowards(tm.MoveSpeed, tm.TargetSpeed + accelerate * accelerateCount, temp * 500f);
        }
        else
        {
            tm.MoveSpeed = Mathf.Lerp(tm.MoveSpeed, tm.TargetSpeed + TerrainManagerV3.TGM.flyAddSpeed, temp / TerrainManagerV3.TGM.speedUpMultiple);
        }
        float moveZ = tm.MoveSpeed * temp;
        // Run distance accumulates even in special or no-roll sections, where the hero itself is
        // not moved forward.
        TerrainManagerV3.CurRunDistance += moveZ;

        // 特殊关.
        if (TerrainManagerV3.IsCreateSpecial)
        {
            return 0f;
        }

        if (TerrainManagerV3.IsNotRoll)
        {
            return 0;
        }

        return moveZ;
    }

    /// <summary>
    /// 重写MoveTo 方法
    /// </summary>
    private void PlayerLRMove()
    {
        // Publishes the step as GameSpeedTimeNow, which CheckCharacterCol uses to lengthen its
        // front check.
        float moveZ = MoveZValue();
        TerrainManagerV3.GameSpeedTimeNow = moveZ;
        MoveTo(numberLaneNew, moveZ);
    }

    /// <summary>
    /// 移动目的地
    /// </summary>
    /// <param name="line"></param>
    /// <param name="moveZ"></param>
    private void MoveTo(float line, float moveZ)
    {
        // speed.x works out to (line*8 - 2x) times speedMove*flyMoveSpeed*dt. That is zero at x =
        // 4*line, so the hero eases toward -4, 0 or 4. Moving from x 0 to lane 1 with speedMove
        // 13.33, flyMoveSpeed 0.3 and dt 0.02, the first step is 8*13.33*0.3*0.02 = 0.64.
        Vector3 forward = new Vector3(line * 2 * 4, base.transform.position.y, Global.GetConstants().rangeRunObj * 2) - base.transform.position;

        CollisionFlags flags = CollisionFlags.None;

        Vector3 speed = forward - base.transform.position;

        float temp = Time.deltaTime;
        float tempSparrowMove = speedMove;

        if (Constant.isUseFixedUpdate == true)
        {
            temp = Time.fixedDeltaTime;
            tempSparrowMove *= flyMoveSpeed;
        }
        else
        {
            tempSparrowMove *= flyMoveSpeed;
        }
        // During take-off the DOTween x tween moves the hero sideways, so the controller adds no x
        // movement.
        speed.x = isFlyTakeOff ? 0f : speed.x * (tempSparrowMove * temp);
        speed.y = 0f;

        speed.y += jumpVector.y;

        speed.z = moveZ;

        // Gravity applies whenever the hero is neither jumping nor flying. It also applies while
        // the parachute is open, even though isFly is still true.
        if (animateJump == false && isFly == false || isFlyParachute == true)
        {
            // 计算重力使用
            speed.y -= (SingletonManagerBase<GameManager>.GetInstance().Gravity + addGravity) * temp;
        }
        flags = character.Move(speed);
        // Everything after the move is pet-follow logic and runs only for the hero whose
        // selectHeroId is 2006.
        if (SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId != 2006)
        {
            return;
        }
        CacheHeroPassedPositionIfNeeded(new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z));
        
        if (petRes == null)
        {
            // The first call spawns the pet hidden, 0.5 to the right of and 2 behind the hero, and
            // starts its run animation after 0.25 s. The pet appears once delayFollowTimer (0.15
            // s) runs out.
            petRes = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(ResPrefabId.Pet, new Vector3(base.transform.position.x + 0.5f, base.transform.position.y, base.transform.position.z - 2f));
            pet = petRes.obj.GetComponent<Pet>();
            delayFollowTimer = 0.15f;
            petRes.obj.SetActive(false);
            petThroughMove = true;
            petLeftMove = true;
            petRightMove = false;
            petOffsetX = 0f;
            petRandomTimer = 2.5f;

            StartCoroutine(DelayPetRunAnimation());
        }
        if (petRes == null || pet == null)
        {
            return;
        }
        
        delayFollowTimer -= Time.deltaTime;
        if (delayFollowTimer > 0f)
        {
            return;
        }
        if (!petRes.obj.activeSelf)
        {
            petRes.obj.SetActive(true);
        }
        // The hero's position is enqueued on every call but dequeued only after the delay ends.
        // The pet therefore replays the hero's path, lagging by the number of calls made during
        // that delay.
        Vector3 new_petpos = GetCachedPosition();
        new_petpos.z = base.transform.position.z - 2f;
        if (petThroughMove)
        {
            petRandomTimer -= Time.deltaTime;
        }
        // Sway: once petRandomTimer runs out, the x offset slides at 2 units/s toward +1 or -1. At
        // the end it flips direction and waits a random 0 to 3 s before the next slide.
        if (petRandomTimer < 0f)
        {
            petThroughMove = false; 
            if (petLeftMove)
            {
                petOffsetX += Time.deltaTime * 2f;
                if (petOffsetX > 1f)
                {
                    petOffsetX = 1f;
                    petLeftMove = false;
                    petRightMove = true;
                    petThroughMove = true;
                    petRandomTimer = UnityEngine.Random.Range(petRandomMin, petRandomMax);
                }
            }
            else if (petRightMove)
            {
                petOffsetX -= Time.deltaTime * 2f;
                if (petOffsetX < -1f)
                {
                    petOffsetX = -1f;
                    petRightMove = false;
                    petThroughMove = true;
                    petLeftMove = true;
                    petRandomTimer = UnityEngine.Random.Range(petRandomMin, petRandomMax);
                }                
            }
            
        }
        new_petpos.x = base.transform.position.x + petOffsetX;
        // The pet's height follows the recorded path until 0.15 s after a jump ends, then matches
        // the hero's live y.
        if (IsJumpOver() == true)
        {
            jumpTimer -= Time.deltaTime;
            if (jumpTimer < 0f)
            {
                new_petpos.y = base.transform.position.y;
            }
        }
        if (pet.thisT.parent != null)
        {
            pet.thisT.parent = null;
        }
        // In flight the pet is parented to bipRoot and placed 0.5 up and 1.2 behind it, or 1.2 up
        // under the parachute. In tunnels it keeps the hero's exact x and follows without the sway
        // offset.
        if (IsFly())
        {
            if (pet.thisT.parent != bipRoot)
            {
                pet.thisT.parent = this.bipRoot;
            }
            Vector3 localPos = new Vector3(0f, 0.5f, -1.2f);
            if (mStateMachine.CurrentState == PlayerEntityFlyFlayParachute.Instance)
            {
                localPos.y = 1.2f;
            }
            pet.thisT.position = this.bipRoot.position + localPos;
        }
        else if (Constant.isInTunnelLock)
        {
            new_petpos.x = base.transform.position.x;
            pet.Follow(new_petpos, false);
        }
        else
        {
            pet.Follow(new_petpos, true);
        }
        PetJumpIfNeeded();
    }

    IEnumerator DelayPetRunAnimation()
    {
        yield return new UnityEngine.WaitForSeconds(0.25f);
        pet.RunAnimation();
        yield break;
    }


    public List<Vector3> heroJumpPosition = new List<Vector3>();
    public Queue<Vector3> heroPassedPosition = new Queue<Vector3>();

    public void CacheHeroPassedPositionIfNeeded(Vector3 position)
    {
        heroPassedPosition.Enqueue(position);
    }

    public void CacheHerJumpPositionIfNeeded(Vector3 position)
    {
        heroJumpPosition.Add(position);
    }

    /// <summary>
    /// When the pet comes within 1 unit of a recorded take-off point, that point is removed and the
    /// pet is told to jump. At most one point is handled per call.
    /// </summary>
    public void PetJumpIfNeeded()
    {
        for (int i = 0; i < heroJumpPosition.Count; i++)
        {
            Vector3 jumpPos = heroJumpPosition[i];
            float dist = Vector3.Distance(jumpPos, pet.thisT.position);
            if (dist < 1f)
            {
                heroJumpPosition.RemoveAt(i);
                NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", Pet.jumpAnimation);
                break;
            }
        }
    }

    public bool petThroughMove = true;
    public bool petLeftMove = true;
    public float petRandomTimer = 2.5f;
    public bool petRightMove;
    public float petOffsetX;
    public const float petRandomMin = 0f;
    public const float petRandomMax = 3f;
    public const float petOffsetSpeed = 2f;
    public float delayFollowTimer = 0.1f;
    public Pet pet;
    public bool isFollow;
    private float jumpTimer;

    /// <summary>
    /// 获得半截位置方法
    /// </summary>
    /// <returns></returns>
    public Vector3 GetCachedPosition()
    {
      // Queue.Dequeue throws on an empty queue. MoveTo enqueues before it dequeues in the same
      // call, so the queue is never empty here.
      return this.heroPassedPosition.Dequeue();
    }

    /// <summary>
    /// 向左滑动
    /// </summary>
    public bool IsMoveLeft()
    {
        // Lanes run from -1 to 1. A left move is refused at -1, and IsMoveRight refuses a right
        // move at 1.
        if (numberLaneNew <= -1)
        {
            return false;
        }
        return true;
    }

    public void MoveLeft()
    {
        // Saves the lane for GotoLastLane and the direction for ColBarrier's corner rules.
        lastnumberLane = numberLaneNew;
        numberLaneNew--;
        moveDir = SwipeDirection.Left;

        AudioManager.PlaySound(SoundId.move_rl, 0);
        TeachLeft();
    }

    /// <summary>
    /// 向右滑动
    /// </summary>
    public bool IsMoveRight()
    {
        if (numberLaneNew >= 1)
        {
            return false;
        }
        return true;
    }

    public void MoveRight()
    {
        lastnumberLane = numberLaneNew;
        numberLaneNew++;
        moveDir = SwipeDirection.Right;

        AudioManager.PlaySound(SoundId.move_rl, 0);
        TeachRight();
    }
    #endregion


    #region 平移方法
    /// <summary>
    /// Vertical hop along TranslationCurve, using the jump clock and jumpPower but without the
    /// descent flag. animateJump keeps gravity off until TMoveEnd.
    /// </summary>
    public void TMoveStart()
    {
        jumpVector = Vector3.zero;
        animateJump = true;
        
        jumpTimeCount = 0f;
    }

    public void TMoveUpdate()
    {
        float deltaTime = Time.fixedDeltaTime;
        if (Constant.isUseFixedUpdate == false)
        {
            deltaTime = Time.deltaTime;
        }
        float y = TranslationCurve.Instance.curve.Evaluate(jumpTimeCount);
        jumpTimeCount += deltaTime;
        float offset = y * jumpPower * deltaTime;
        jumpVector = Vector3.up * offset;
    }

    public void TMoveEnd()
    {
        jumpVector = Vector3.zero;
        animateJump = false;
    }

    /// <summary> 判断是否到达 </summary>
    public bool IsMoveEnd()
    {
        // Rounds x to the nearest whole unit, so the hero counts as arrived within about half a
        // unit of -4, 0 or 4. For example, x 3.6 rounds to 4 for lane 1.
        float x = this._thisTransform.position.x;
        x = Mathf.Round(x);
        if (numberLaneNew == -1)
        {
            if (x == -4f)
            {
                return true;
            }
        }
        else if (numberLaneNew == 0)
        {
            if (x == numberLaneNew)
            {
                return true;
            }
        }
        else if (numberLaneNew == 1)
        {
            if (x == 4f)
            {
                return true;
            }
        }
        return false;
    }
    #endregion
    /// <summary> 判断是否到达 </summary>
    public bool IsMoveEnd(float limit)
    {
        // Open interval of ±limit around the lane centre. With limit 0.2, lane -1 accepts x
        // strictly between -4.2 and -3.8.
        float x = this._thisTransform.position.x;
        if (numberLaneNew == -1)
        {
            if (x > -(4 + limit) && x < -(4 - limit))
            {
                return true;
            }            
        }
        else if (numberLaneNew == 0)
        {
            if (x > 0 - limit && x < 0 + limit)
            {
                return true;
            }
        }
        else if (numberLaneNew == 1)
        {
            if (x > 4 - limit && x < 4 + limit)
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    #region 飞行

    private void SpwanPlane()
    {
        // AutoRelease is switched off because the fly states drive the plane through StartPlane,
        // FlyPlane, DamagePlane and DamageMove, and FlyFall despawns it itself.
        EffectBase tempEffectBase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase((EffectId)playerPlaneInf.effectId);
        tempEffectBase.AutoRelease = false;
        _tempPlane = tempEffectBase.GetComponent<PlaneControl>();
        Global.AddParentInitial(_tempPlane.transform, planeParent);
        _tempPlane.StartPlane();
    }

    private PlaneControl _tempPlane;

    /// <summary> 是否处于飞行状态 </summary>
    private bool isFly;
    #region 飞行常规部分
    public bool IsFly()
    {

        return isFly;
    }

    public void CallFlyStart()
    {
        ChangeState(PlayerEntityFlyTakeoff.Instance);
    }

    public void CallFlyFinish()
    {
        ChangeState(PlayerEntityFlyFlayFall.Instance);
    }
    #endregion
   
    #region 生成钞票部分
    private TerrainFlyCurrencyGroup flyCurrencyGroup;
    /// <summary>
    /// 判断是否飞行动作为飞行
    /// </summary>
    public bool IsFlaCreateGold { get { return isFlaCreateGold; } }
    private bool isFlaCreateGold;
    /// <summary>
    /// 创建飞行时金币
    /// </summary>
    private void CreateFlyGold()
    {
        // Places 250 coins starting three seconds of flight ahead: at a speed of 30 that is 90
        // units in front of the hero.
        float speed = SingletonManagerBase<TerrainManagerV3>.GetInstance().TargetSpeed + TerrainManagerV3.TGM.flyAddSpeed;
        float z = _thisTransform.position.z + 3* speed;
        int count = 250;
        flyCurrencyGroup = SingletonManagerBase<TerrainManagerV3>.GetInstance().CreateFlyGold(count, z);
        flyCurrencyGroup.CallThisStartDelegate();
    }

    private void DesFlyGold()
    {
        if (flyCurrencyGroup != null)
        {
            flyCurrencyGroup.CallThisReleaseDelegate();
            flyCurrencyGroup = null;
        }
    }
    #endregion

    #region 飞行起飞状态
    private bool isFlyTakeOff;
    private SoundNode flySound;
    public void FlyTakeoffStart()
    {
        // Take-off moves the hero to the Event layer, which InitCharacterColSize and FlyTakeoffEnd
        // set back to Player. The lane is set to the centre, and x is tweened to 0 and y to 21
        // over 1.4 s while the camera follows. isFlyTakeOff stays true until the coroutine ends
        // after the same 1.4 s.
        character.gameObject.layer = LayerId.Event;
        isFly = true;
        isFlyTakeOff = true;

        float tweenDuration = 1.4F;

        //X向 0轨道
        numberLaneNew = 0;
        _thisTransform.DOMoveX(numberLaneNew * 4, tweenDuration, false).SetEase(Ease.Linear);

        //Y向
        float targetY = 21F;
        _thisTransform.DOMoveY(targetY, tweenDuration, false).SetEase(Ease.InCubic).OnUpdate(() =>
        {
            GameManager.SetCameraTargetY(transform.position.y);
        });
        StartCoroutine(TakeoffFinish(tweenDuration));

        SpwanPlane();

        isFlaCreateGold = true;
        GameManager.isFlyRemoveObject = true;
        TerrainManagerV3.TGM.StartFlyAddSpeed();
        // The coins are created on a later frame by the coroutine, not here. Any fly sound still
        // playing is released before the new one starts.
        StartCoroutine(CreateFlyGoldDelay());

        if (flySound != null && flySound.isRelease == false)
        {
            flySound.Release();
        }
        flySound = AudioManager.PlaySound(SoundId.plane_sound, 0);
    }

    IEnumerator CreateFlyGoldDelay()
    {
        yield return 0;
        CreateFlyGold();
    }

    IEnumerator TakeoffFinish(float time)
    {
        yield return new WaitForSeconds(time);
        isFlyTakeOff = false;
    }

    public bool IsFlyTakeOff()
    {
        return isFlyTakeOff;
    }

    public void FlyTakeoffEnd()
    {
        // Back on the Player layer, the plane switches to flying mode and the lateral pull drops
        // to 0.2 for steering in the air.
        character.gameObject.layer = LayerId.Player;

        _tempPlane.FlyPlane();
        flyMoveSpeed = FLY_SPEED_MOVE_M;
    }
    #endregion

    #region 飞机飞行状态
    /// <summary>
    /// 飞行状态自身移动速度
    /// </summary>
    private float flyMoveSpeed;

    /// <summary>
    /// 飞行落地
    /// </summary>
    private bool isFlyFallFinish;

    public void FlyFallStart()
    {        
        // Restores the normal 0.3 lateral factor, damages the plane, stops the extra flight speed
        // and starts the FlyFall timeline.
        flyMoveSpeed = 0.3f;
        isFlyFallFinish = false;
        _tempPlane.DamagePlane();
        StartCoroutine(FlyFall());

        TerrainManagerV3.TGM.EndFlyAddSpeed();      
    }

    IEnumerator FlyFall()
    {
        isFlaCreateGold = false;

        //休眠 这些值来自Effect-Teach_Plane
        float delayTime = 3.20f;
        float removeObjectTime = 2.0f;

        // Timeline: after 1.2 s object removal stops. After 2 s more the plane drifts damaged and
        // the parachute spawns. After a further 1.2 s the plane is despawned and IsFlyFallFinish
        // turns true, 4.4 s in all.
        yield return new WaitForSeconds(delayTime - removeObjectTime);

        GameManager.isFlyRemoveObject = false;
        yield return new WaitForSeconds(removeObjectTime);
      
        //动效切换到飞行移动
        _tempPlane.DamageMove();
        
        //生成降落伞
        CreateParachut();

        //休眠
        yield return new WaitForSeconds(1.2f);
        _tempPlane.DespawnAll();
        _tempPlane = null;
        isFlyFallFinish = true;
    }

    /// <summary>
    /// 飞行落地是否完成
    /// </summary>
    public bool IsFlyFallFinish()
    {
        return isFlyFallFinish;
    }

    #endregion

    #region 降落伞
    private EffectBase parachuteEffect;
    private ParachuteController parachuteCtrl;
    private bool isFlyParachute;
    private Coroutine releaseFlySoundCoroutine;

    /// <summary>
    /// 降落伞落地
    /// </summary>
    public void ParachuteStart()
    {
        // isFlyParachute turns gravity back on in MoveTo while the hero is still flagged as
        // flying. The coroutine handle is kept so ReleaseGame can stop it.
        isFlyParachute = true;
        
        releaseFlySoundCoroutine = StartCoroutine(ReleaseRoutine());       
    }

    IEnumerator ReleaseRoutine()
    {
        // Waits one frame, halves the fly sound's volume, then releases the sound 0.5 s later.
        yield return null;
        if (flySound != null && flySound.isRelease == false)
        {
            flySound.VolumeSmall(0.5f);
        }

        yield return new WaitForSeconds(0.5f);

        flySound.Release();
    }

    public void ParachuteExit()
    {
        isFlyParachute = false;
        DesFlyGold();
        // Clears the flight coins and plays the parachute release: discard, then rise and detach
        // 0.2 s later, then despawn after 1.133 s more.
        StartCoroutine(DespawnParachute());       
    } 

    private void CreateParachut()
    {
        //生成降落伞资源
        parachuteEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.hero_Parachute);
        // Target ties the effect to the hero's parachute mount until DespawnParachute sets it to
        // null.
        parachuteEffect.ReStart(false);
        parachuteEffect.Target = parachuteParent;
        parachuteCtrl = parachuteEffect.GetComponent<ParachuteController>();
        parachuteCtrl.Init();
    }

    IEnumerator DespawnParachute()
    {
        parachuteCtrl.Discard();//展开
        yield return new WaitForSeconds(0.20f);
        parachuteCtrl.Move();//41帧开始上升
        parachuteEffect.Target = null;//脱离
        yield return new WaitForSeconds(1.133f);
        RemoveParachute();       
    }

    private void RemoveParachute()
    {
        if(parachuteEffect != null)
        {
            SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(parachuteEffect.transform);
            parachuteEffect = null;
            parachuteCtrl = null;
        }
    }
    #endregion

    /// <summary>
    /// 飞行结束
    /// </summary>
    public void FlyExit()
    {
        isFly = false;
    }

    #endregion

    #region 死亡动画

    /// <summary> 是否调用过游戏结束，Gameover不一定会马上结束 </summary>
    private bool isCallGameOver;

    /// <summary>
    /// 游戏结束之后
    /// </summary>
    public void CallGameOver(PlayerDieAniType dieAniType)
    {
        // Runs once per life; only CallGameRevive clears isCallGameOver. The die type chooses one
        // of four lose states, and the ball is stopped either way.
        if (isCallGameOver)
        {
            // 如果复活，需要重置
            return;
        }
        isCallGameOver = true;
        if (dieAniType == PlayerDieAniType.jumpFront)
        {
            mStateMachine.ChangeState(PlayerEntityLose1.Instance);
        }
        else if (dieAniType == PlayerDieAniType.normalFront)
        {
            mStateMachine.ChangeState(PlayerEntityLose2.Instance);
        }
        else if (dieAniType == PlayerDieAniType.dynamicFront)
        {
            mStateMachine.ChangeState(PlayerEntityLose3.Instance);
        }
        else if (dieAniType == PlayerDieAniType.fallDownButtom)
        {
            mStateMachine.ChangeState(PlayerEntityLose4.Instance);
        }
        StopBall();
    }

    /// <summary> 落地死亡 </summary>
    public void Lose1Start()
    {
        base.StartCoroutine(Lose1());
    }

    /// <summary>
    /// Jump crash: a 1 s pause, then a fall at 5 units/s until grounded or 3 s pass, with the pet
    /// kept at the same height. Then the second lose clip plays, and 1 s later the help UI opens.
    /// </summary>
    private IEnumerator Lose1()
    {
        // 暂停一小段时间
        yield return new WaitForSeconds(1f);
        // 1秒下落
        float downSpeed = 5f;

        float time = 0f;
        if (IsGrounded() == false)
        {
            AudioManager.PlaySound(SoundId.slipping_sound, 0);
        }
        while (IsGrounded() == false)
        {
            Vector3 offset = Vector3.down * downSpeed * Time.deltaTime;
            character.Move(offset);
            time += Time.deltaTime;
            if (time > 3f)
            {
                break;
            }
            if (pet != null)
            {
                pet.thisT.position = new Vector3(pet.thisT.position.x, transform.position.y, pet.thisT.position.z);
            }
            yield return 0;
        }
        GameManager.SetCameraTargetY(_thisTransform.position.y);
        NotificationCenter.DefaultCenter().PostNotification("PetBehaviour", "pets_lost1_02");
        SetAniActionName(ACTION_HERO_LOSE1_02);
        yield return new WaitForSeconds(1f);
        OpenHelpmeUI();
    }

    /// <summary> 撞击化成灰 </summary>
    public void Lose2Start()
    {
        base.StartCoroutine(Lose2());
    }

    /// <summary>
    /// Shakes the camera, uses the same fall limited to 3 s, then waits 3.07 s before opening the
    /// help UI.
    /// </summary>
    private IEnumerator Lose2()
    {
        CameraShakeController.Instance.ShakeLose3();

        float downSpeed = 5f;

        float time = 0f;

        if (IsGrounded() == false)
        {
            AudioManager.PlaySound(SoundId.slipping_sound, 0);
        }
        while (IsGrounded() == false)
        {
            Vector3 offset = Vector3.down * downSpeed * Time.deltaTime;
            character.Move(offset);
            time += Time.deltaTime;
            if (time > 3f)
            {
                break;
            }
            if (pet != null)
            {
                pet.thisT.position = new Vector3(pet.thisT.position.x, transform.position.y, pet.thisT.position.z);
            }
            yield return 0;
        }
        // 掉落地
        GameManager.SetCameraTargetY(_thisTransform.position.y);

        yield return new WaitForSeconds(3.07f);
        OpenHelpmeUI();
    }

    /// <summary> 怪物吃了 </summary>
    public void Lose3Start()
    {
        base.StartCoroutine(Lose3());
    }

    /// <summary>
    /// Tweens the hero, not the camera, within 0.14 s to the camera's x at height 5.02, 10.7 behind
    /// the hero's starting z. It then snaps x to the camera's current x, shakes, and opens the help
    /// UI 2.5 s later.
    /// </summary>
    IEnumerator Lose3()
    {
        float moveCamera = 0.14f;

        Vector3 targetCameraPos = new Vector3(SingletonManagerBase<GameManager>.GetInstance().CameraContrl.transform.position.x, 5.02f, _thisTransform.position.z - 10.7f);
        DOTween.To(() => transform.position, (Vector3 r) => transform.position = r, targetCameraPos, moveCamera).OnUpdate(() =>
        {
            if (pet != null)
            {
                pet.thisT.position = new Vector3(pet.thisT.position.x, transform.position.y, transform.position.z);
            }
        });
        yield return new WaitForSeconds(moveCamera);

        targetCameraPos = new Vector3(SingletonManagerBase<GameManager>.GetInstance().CameraContrl.transform.position.x, targetCameraPos.y, targetCameraPos.z);
        transform.position = targetCameraPos;
        // 晃动
        CameraShakeController.Instance.ShakeLose3();
        yield return new WaitForSeconds(2.5f);
        // 跳转 游戏结束界面
        OpenHelpmeUI();
    }

    /// <summary> 落水 </summary>
    public void Lose4Start()
    {
        StartCoroutine(Lose4());
    }

    /// <summary>
    /// After a 2 s pause the hero drops to y -10 in 0.4 s with snapping. A splash effect spawns at
    /// y 0.1 and the drowning sound plays, then the help UI opens 0.7 s later.
    /// </summary>
    IEnumerator Lose4()
    {
        // 暂停一小段时间
        yield return new WaitForSeconds(2f);
        // 死亡下落
        _thisTransform.DOMoveY(-10f, 0.4f, true);

        yield return new WaitForSeconds(0.4f);

        // 滴水
        EffectBase effect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.splash, new Vector3(transform.position.x, 0.1f, transform.position.z));
        effect.ReStart(true);

        AudioManager.PlaySound(SoundId.drowning_sound, 0);

        yield return new WaitForSeconds(0.7f);
        Debug.Log("落水打开HelpUI");
        OpenHelpmeUI();
    }

    private void OpenHelpmeUI()
    {
        Debug.Log("OpenHelpmeUI");
        SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.HelpMeUI);
    }
    #endregion
    #region 复活

    /// <summary>
    /// 角色复活 
    /// </summary>
    /// <param name="isforceRepairGround">遇到钻井，强行修补地面</param>
    public void CallGameRevive(bool isforceRepairGround = false)
    {
        // Allows CallGameOver again and restores the collision layer. It repairs burrow ground
        // (forced for burrows) and puts the hero at its lane's x and y 0.2. It then clears terrain
        // in the range given by -32 and helmetRODistance: whole tunnels when forced, single
        // objects otherwise.
        isCallGameOver = false;
        InitCharacterColSize();
        SingletonManagerBase<TerrainManagerV3>.GetInstance().PolishingBurrow(isforceRepairGround);
        Vector3 newIp = new Vector3(numberLaneNew * moveLeftRight, 0.2f, _thisTransform.position.z);
        _thisTransform.position = newIp;

        // 角色周围的障碍物移除掉
        if (isforceRepairGround)
        {
            SingletonManagerBase<TerrainManagerV3>.GetInstance().DieTerrainTunnelFromAmongPlayer(-32f, Global.GetConstants().helmetRODistance);
        }
        else
        {
            SingletonManagerBase<TerrainManagerV3>.GetInstance().DieTerrainObjectsFromAmongPlayer(-32f, Global.GetConstants().helmetRODistance);
        }
        if (isMotor)
        {
            SetAniActionName(motorRun);
        }
        else
        {
            SetAniActionName(ACTION_HERO_RUN);
        }
        ChangeState(PlayerEntityRun.Instance);
        //把球重置 在跑步状态
        if (footballEffect != null)
        {
            FootBall football = footballEffect.GetComponent<FootBall>();
            if (football != null)
            {
                football.PlayAnimation("FollowRun",false,true);
            }
        }
        // Forces a full garbage collection after every revive.
        System.GC.Collect();
    }
    #endregion

    #region 指引玩家从起点跑到终点

    private bool isFreeToRun = false;

    /// <summary>
    /// FreeStart clears this flag and SetFreeToRun sets it; states poll IsFreeToRun.
    /// </summary>
    public void FreeStart()
    {
        isFreeToRun = false;
    }

    /// <summary>
    /// 是否处于从起点或者终点到跑步中
    /// </summary>
    public bool IsFreeToRun()
    {
        return isFreeToRun;
    }

    public void SetFreeToRun()
    {
        isFreeToRun = true;
    }

    #endregion




    /// <summary>
    /// 切换主场景角色移动
    /// </summary>
    private bool isChangeHomeHeroMoveValue = false;

    /// <summary>
    /// Flag pair set here and cleared by ChangeHomeHeroMoveEnd; other code reads it through
    /// isChangeHomeHeroMove.
    /// </summary>
    public void ChangeHomeHeroMove()
    {
        isChangeHomeHeroMoveValue = true;
    }

    public bool isChangeHomeHeroMove()
    {
        return isChangeHomeHeroMoveValue;
    }

    public void ChangeHomeHeroMoveEnd()
    {
        isChangeHomeHeroMoveValue = false;
    }

    public void CallAddBuffer(BufferState state)
    {
        if (state.type == BufferType.Prop_Helmet)
        {
            // 增加头盔buff后 替换成白色
        }
    }

    public void CallRemoveBuffer(BufferState state)
    {
        if (state.type == BufferType.Prop_Helmet)
        {
            // 去掉头盔buff后 从新替换
        }
    }

    /// <summary>
    /// Spawned pet resource, null until MoveTo's first pet frame and again after ReleaseGame.
    /// </summary>
    private ResPrefabId petRes;

    #region 教学

    /// <summary> 
    /// 在教学模式就停住游戏不动
    /// </summary>
    private void NotifTeachGame(Notification notif)
    {
        // Arrives through ColTeach's notification. A Finish lesson marks teaching as done and
        // restores the pause button. Any other lesson pauses the game until the matching action.
        GameTeachType teachType = (GameTeachType)notif.Object;
        if (!SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame())
        {
            return;
        }

        if (teachType == GameTeachType.Finish)
        {
            // 教学结束
            //准备恢复游戏
            SingletonManagerBase<TeachManager>.GetInstance().SetTeachGameFinish();
            FUIWindow_GameUIVO window = FUIManager.Instance.GetWindowById<FUIWindow_GameUIVO>(FUIWindowId.GameUI);
            window.SetPauseBtnVisible(true);
            window.PlayTeachFinishAni();
        }
        else
        {
            SetTeachPause(teachType);
        }
    }

    /// <summary> 判断方向不是当前需要 </summary>
    private bool IsTeachNotDirction(SwipeDirection dir)
    {
        // Outside teaching every direction passes. During teaching only the direction equal to the
        // current lesson passes, and with no lesson (Non) every direction is blocked.
        if (TeachManager.IsTeach() == false || SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame() == false)
        {
            return false;
        }

        if ((_teachType == GameTeachType.Up && dir == SwipeDirection.Up) ||
            (_teachType == GameTeachType.Down && dir == SwipeDirection.Down) ||
            (_teachType == GameTeachType.Left && dir == SwipeDirection.Left) ||
            (_teachType == GameTeachType.Right && dir == SwipeDirection.Right))
        {
            return false;
        }

        return true;
    }

    bool _isTeachPause = false;
    private GameTeachType _teachType = GameTeachType.Non;

    private void SetTeachPause(GameTeachType type)
    {
        _teachType = type;
        // 和道具碰撞
        // 开始暂停
        _isTeachPause = true;
        GameManager.GameToPause();
        Debug.Log("NotifTeachGame" + type);

        FUIWindow_GameUIVO window = FUIManager.Instance.GetWindowById<FUIWindow_GameUIVO>(FUIWindowId.GameUI);
        window.SetTeachPause(type);
    }

    private void SetTeachResume()
    {
        _isTeachPause = false;
        GameManager.TeachPauseToGame();

        FUIWindow_GameUIVO window = FUIManager.Instance.GetWindowById<FUIWindow_GameUIVO>(FUIWindowId.GameUI);
        window.SetTeachResume();
    
        _teachType = GameTeachType.Non;
    }

    /// <summary>
    /// Called from the matching action (MoveLeft, MoveRight, JumpStart, SetDownStart or
    /// ShovelStart). It resumes the game only if it is paused on that very lesson.
    /// </summary>
    private void TeachLeft()
    {
        if (!_isTeachPause)
        {
            return;
        }
        if (_teachType == GameTeachType.Left)
        {
            SetTeachResume();
        }
    }

    private void TeachRight()
    {
        if (!_isTeachPause)
        {
            return;
        }
        if (_teachType == GameTeachType.Right)
        {
            SetTeachResume();
        }
    }

    private void TeachUp()
    {
        if (!_isTeachPause)
        {
            return;
        }
        if (_teachType == GameTeachType.Up)
        {
            SetTeachResume();
        }
    }

    private void TeachDown()
    {
        if (!_isTeachPause)
        {
            return;
        }
        if (_teachType == GameTeachType.Down)
        {
            SetTeachResume();
        }
    }



    #endregion

    public void SetInHitEnemy()
    {
        numberLaneNew = 0f;
    }

    /// <summary>
    /// 根据Terrain的InitTerrainYInPlayerController中的LocalScale设定问题
    /// 需要通过被赋值的TerrainData激活的信息开启当玩家时.
    /// </summary>
    public bool IsCameraTargetY()
    {
        // Whether the camera may track the hero's y: never during a jump or set-down, always while
        // a drop has not finished, and otherwise only when grounded or flying.
        if (animateJump)
        {
            return false;
        }
        if (isSetDown)
        {
            return false;
        }
        if (IsDropOver() == false)
        {
            return true;
        }
        if (IsGrounded() || IsFly())
        {
            return true;
        }
        return false;
    }
    #region 飞机状态时会关闭飞行音效，恢复时通过条件判断该条音效是否继续播放

    /// <summary>
    /// Releases the fly sound and every gold sound. ResumeSound restarts only the fly sound, and
    /// only while flying.
    /// </summary>
    public void StopSound()
    {
        if (flySound != null && flySound.isRelease == false)
        {
            flySound.Release();
        }
        if (goldSoundList != null)
        {
            for (int i = 0; i < goldSoundList.Count; i++)
            {
                if (goldSoundList[i] != null && goldSoundList[i].isRelease == false)
                {
                    goldSoundList[i].Release();
                }
            }
            goldSoundList.Clear();
        }
    }

    public void ResumeSound()
    {
        if (IsFly())
        {
            flySound = AudioManager.PlaySound(SoundId.plane_sound, 0);
        }
    }
    #endregion

    #region 带特效的轨迹球
    private EffectBase footballEffect;
    private EffectBase goalDestroyEffect;
    private SoundNode ball_bgm;

    public void PassBallToMe(Vector3 original, Vector3 targetPos)
    {
        if (footballEffect == null)
        {
            footballEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.hero_Football);
        }

        FootBall ball = footballEffect.GetComponent<FootBall>();
        if (ball == null)
        {
            return;
        }
        ball.StartMove(original, targetPos, delegate
        {
            //不停留在球员身边，直接就开始射门
        });
    }

    /// <summary>
    /// Reuses or spawns the ball and attaches it at the hero's origin, then starts its follow-run
    /// animation. The ball music starts only if it is not already playing.
    /// </summary>
    public void KeepBall()
    {
        if (footballEffect == null)
        {
            footballEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.hero_Football);
        }
        footballEffect.transform.parent = _thisTransform;
        footballEffect.transform.localPosition = Vector3.zero;
        footballEffect.transform.localRotation = Quaternion.identity;

        FootBall ball = footballEffect.GetComponent<FootBall>();
        ball.PlayAnimation("FollowRun", false, true);

        AudioManager.PlaySound(SoundId.receive_ball, 0);

        if (ball_bgm == null)
        {
            ball_bgm = AudioManager.PlaySound(SoundId.ball_bgm, 0);
        }
    }

    public void ShootAtTheGoal(Vector3 targetPos)
    {
        if (footballEffect == null)
        {
            return;
        }
        FootBall ball = footballEffect.GetComponent<FootBall>();
        if (ball == null)
        {
            return;
        }
        StartCoroutine(ToShootRoutine(ball, targetPos));
    }

    /// <summary>
    /// The lane is read one frame after the shot starts and decides the prize: goalPrizeList index
    /// lane+1, so lane -1 uses entry 0, the centre 1 and the right lane 2. The ball is released
    /// 0.75 s after the trigger. When it arrives it is despawned, the goal is broken, and the award
    /// is added and shown.
    /// </summary>
    IEnumerator ToShootRoutine(FootBall ball, Vector3 targetPos)
    {
        StopBall();
        yield return null;
        int shootLane = (int)numberLaneNew;

        SetTrigger(TRIGGER_TO_SHOOT);
        ball.PlayAnimation(TRIGGER_TO_SHOOT);
        yield return new WaitForSeconds(0.75f);
        ball.transform.parent = null;
        Transform effect = ball.transform.Find("ball1");
        if (effect != null)
        {
            effect.gameObject.SetActive(true);
        }

        AudioManager.PlaySound(SoundId.shoot_ball, 0);

        ball.StartMove(GetPlayerPos(), targetPos, delegate
        {
            //回到跑步动画
            if (effect != null)
            {
                effect.gameObject.SetActive(false);
            }
            if (footballEffect != null)
            {
                SingletonManagerBase<EffectPoolManager>.GetInstance().Despawn(footballEffect.transform);
                footballEffect = null;
            }
            BreakGoal(targetPos);

            GoalAwardInfoPO goldAwardPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<GoalAwardInfoPO>(SingletonManagerBase<TerrainManagerV3>.GetInstance().footballRewardType);
            int itemId = goldAwardPO.goalPrizeList[shootLane + 1];
            AwardInfoPO temp = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(itemId);
            SingletonManagerBase<UserDataManager>.GetInstance().AddCurrency((Currency)temp.value1, temp.value2, false);

            PushGameUIAddCurrencyEvent((Currency)temp.value1, temp.value2);
        });
    }

    /// <summary>
    /// Sets Destroy on objects with origin id 104521 and kills those with id 85. The search stops
    /// after the first shown terrain where it counts two such objects. It also stops the ball music
    /// and spawns a destroy effect 3 units above the target if none exists yet.
    /// </summary>
    private void BreakGoal(Vector3 effectPos)
    {
        Queue<TerrainManagerV3.ShowTerrain> terrainQeue = SingletonManagerBase<TerrainManagerV3>.GetInstance().ShowTerrains;
        foreach (TerrainManagerV3.ShowTerrain terrain in terrainQeue)
        {
            int count = 0;
            Dictionary<long, TerrainObject> dic = terrain.terrain.ChildDic;
            foreach (KeyValuePair<long, TerrainObject> kvp in dic)
            {
                if (kvp.Value.Data.dataOriginId == 104521)
                {
                    Animator effect = kvp.Value.GetComponentInChildren<Animator>();
                    if (effect != null)
                    {
                        effect.SetBool("Destroy", true);
                    }
                    count++;
                }
                if (kvp.Value.Data.dataOriginId == 85)
                {
                    kvp.Value.CallThisDieDelegate();
                    count++;
                }
            }
            if (count == 2)
            {
                break;
            }
        }
        if (ball_bgm != null)
        {
            ball_bgm.Release();
            ball_bgm = null;
        }
        if (goalDestroyEffect == null)
        {
            goalDestroyEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.goal_destroy_effect);
            goalDestroyEffect.transform.localPosition = effectPos + new Vector3(0f, 3f, 0f);
            goalDestroyEffect.transform.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Switches the ball from following to idle; it runs on every game over and before each shot.
    /// </summary>
    public void StopBall()
    {
        if (footballEffect == null)
        {
            return;
        }
        FootBall ball = footballEffect.GetComponent<FootBall>();
        if (ball == null)
        {
            return;
        }
        ball.PlayAnimation("FollowRun", false, false);
        ball.PlayAnimation("Idle");
    }

    public void ShovelBall(bool shovel)
    {
        if (footballEffect == null)
        {
            return;
        }
    }

    /// <summary>
    /// Only an airborne call plays anything: type 1 plays BackJump, type 2 RollJump and any other
    /// type StandJump.
    /// </summary>
    public void AirDribbling(bool air, int type)
    {
        if (footballEffect == null)
        {
            return;
        }
        FootBall ball = footballEffect.GetComponent<FootBall>();
        if (ball == null)
        {
            return;
        }
        if (air)
        {
            if (type == 1)
            {
                ball.PlayAnimation("BackJump");
            }
            else if (type == 2)
            {
                ball.PlayAnimation("RollJump");
            }
            else
            {
                ball.PlayAnimation("StandJump");
            }
        }
    }

    public Transform GetT()
    {
        return _thisTransform;
    }
    #endregion
    #region 机车

    public bool isMotor;
    public bool isMotorCache;
    private Transform pMotorT;

    private void SetMotorVisiable(bool visiable)
    {
        motorT.gameObject.SetActive(visiable);
    }

    /// <summary>
    /// Needs a bike model already created (pMotorT) and an actual change of state. Mounting calls
    /// Global.UserMotor unless a stored bike is being restored, hides the offer with onMotor false,
    /// and switches the current state's clip to its motor version. Dismounting re-offers the bike
    /// while trial chances remain and no bike is stored.
    /// </summary>
    public void SetMotorState(bool isMotor)
    {
        if (!pMotorT || this.isMotor == isMotor)
        {
            return;
        }
        this.isMotor = isMotor;
        SetMotorVisiable(isMotor);

        if (isMotor)
        {
            //机车模式第一次改变之后
            if (!isMotorCache)
            {
                Global.UserMotor();
            }
        }
        if (!this.isMotor)
        {
            if (GameManager.MotorTryChance > 0)
            {
                if (!isMotorCache)
                {
                    NotificationCenter.DefaultCenter().PostNotification("onMotor", true);
                }
            }
            return;
        }
        NotificationCenter.DefaultCenter().PostNotification("onMotor", false);

        CalculateMotorAction();
    }

    /// <summary>
    /// Remembers whether the bike was mounted. If it was, the hero dismounts, and no offer is
    /// posted because isMotorCache is already true. If not, the offer is hidden.
    /// </summary>
    public void CacheMotorIfNeeded()
    {
        isMotorCache = isMotor;
        if (isMotorCache)
        {
            SetMotorState(false);
        }
        else
        {
            NotificationCenter.DefaultCenter().PostNotification("onMotor", false);
        }
    }

    /// <summary>
    /// Replaces any earlier model with the user's selected bike, parented under motorT, which is
    /// hidden here. Nothing is created when the bike id has no data.
    /// </summary>
    public void CreateMotor()
    {
        DestroyMotorIfNeeded();
        SetMotorVisiable(false);
        int motorId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectMotorId;
        MotorInfoPO motor = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<MotorInfoPO>(motorId);
        if (motor == null)
        {
            return;
        }

        pMotorT = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(motor.resId).obj.transform;
        pMotorT.parent = motorT;
        pMotorT.localScale = Vector3.one;
        pMotorT.localEulerAngles = Vector3.one;
        pMotorT.localPosition = Vector3.zero;
    }

    private void DestroyMotorIfNeeded()
    {
        if (pMotorT != null)
        {
            SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(pMotorT.gameObject);
            pMotorT = null;
        }
    }

    /// <summary>
    /// Maps the current state to a motor clip. The jump-move and set-down states keep their current
    /// clip, and the stagger state picks left or right from the stored contact type.
    /// </summary>
    private void CalculateMotorAction()
    {
        if (mStateMachine.CurrentState == PlayerEntityDown.Instance)
        {
            SetAniBoolParam(motorDown, true);
            return;
        }
        if (mStateMachine.CurrentState == PlayerEntityJump.Instance || mStateMachine.CurrentState == PlayerEntityJumpUpper.Instance)
        {
            SetAniActionName(motorJump, true);
            return;
        }
        if (mStateMachine.CurrentState == PlayerEntityJumpMoveLeft.Instance || mStateMachine.CurrentState == PlayerEntityJumpMoveRight.Instance)
        {
            return;
        }
        if (mStateMachine.CurrentState == PlayerEntityMoveLeft.Instance)
        {
            SetAniActionName(motorLeft, true);
            return;
        }
        if (mStateMachine.CurrentState == PlayerEntityMoveRight.Instance)
        {
            SetAniActionName(motorRight, true);
            return;
        }
        if (mStateMachine.CurrentState == PlayerEntityRun.Instance)
        {
            SetAniActionName(motorRun, true);
            return;
        }
        if (mStateMachine.CurrentState == PlayerEntitySetDown.Instance)
        {
            return;
        }
        if (mStateMachine.CurrentState == PlayerEntitySetDownShovel.Instance)
        {
            SetAniActionName(motorShovel);
            return;
        }
        if (mStateMachine.CurrentState == PlayerEntityShovel.Instance)
        {
            SetAniActionName(motorShovel, true);
            return;
        }
        if (mStateMachine.CurrentState == PlayerEntityStagger.Instance)
        {
            TypeCollider tc = PlayerEntityStagger.Instance.TypeCol;
            if (tc == TypeCollider.left || tc == TypeCollider.left_CornerA || tc == TypeCollider.left_CornerC)
            {
                SetAniActionName(motorStaggerL);
            }
            else if (tc == TypeCollider.right || tc == TypeCollider.right_CornerB || tc == TypeCollider.right_CornerD)
            {
                SetAniActionName(motorStaggerR);
            }
        }
    }
    #endregion
}

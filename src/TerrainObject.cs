/*
 * Base behaviour for every pooled terrain element. Awake caches its renderers, particle systems,
 * colliders and some named children, and leaves everything shown. While the game runs, Update
 * calls OnUpdate, may move the object, and turns off the named children once the object is well
 * behind the player. A separate timer of about 0.025 s runs MyFixedUpdate, which activates dynamic
 * objects as the player nears. Objects enter and leave their TerrainObj root's child dictionary
 * through RootObj, keyed by uid. On reuse, CallThisStartDelegate resets state. Die and Hide turn
 * off rendering and stop Update. Release parks the object, hands it to the manager's release pool
 * and detaches it from its root.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using EventType = BIEventType;

public class TerrainObject : DynamicScriptBase
{
    public static long UID_COUNT = 0;

    protected TerrainObj rootObj;
    public TerrainObj RootObj
    {
        // Setting null removes this uid from the old root. Setting a non-null value adds it to the
        // new root with Dictionary.Add, which throws if that uid is already there. So uid must be
        // assigned first, and a root is set once between releases.
        set
        {
            if (rootObj != null && value == null)
            {
                rootObj.RemoveChild(uid);
            }

            rootObj = value;

            if (rootObj != null)
            {
                rootObj.AddChild(uid, this);
            }
        }
        get
        {
            return rootObj;
        }
    }

    public TerrainObject parentObject;
    /// <summary>
    /// Starts as an empty instance, so data.type, moveSpeed and the other fields can be read before
    /// any values are filled in.
    /// </summary>
    protected TerrainElementDataPrefab data = new TerrainElementDataPrefab();
    public TerrainElementDataPrefab Data
    {
        get
        {
            return data;
        }
    }
    protected TerrainObjectPO infPo;
    public TerrainObjectPO InfPo
    {
        get
        {
            return infPo;
        }

        set
        {
            infPo = value;
        }
    }
    private int curNumber = 1;
    public int CurNumber
    {
        get
        {
            return curNumber;
        }

        set
        {
            curNumber = value;
        }
    }

    /// <summary>
    /// These flags record the current enabled state. UpdateShowRenderer and UpdateShowCollider act
    /// only while the matching flag is false.
    /// </summary>
    protected bool isShowRanderer = false;
    protected bool isShowBoxCollider = false;
    public bool IsShowBoxCollider
    {
        get
        {
            return this.isShowBoxCollider;
        }
    }

    protected override void AwakeBase()
    {
        OnAwakeThis();
        // The true argument includes inactive children, so the particle array still holds systems
        // whose GameObjects HideRenderer has deactivated.
        showMeshRenderers = _thisTransform.GetComponentsInChildren<MeshRenderer>(true);
        particlesSystem = _thisTransform.GetComponentsInChildren<ParticleSystem>(true);
        showSkinnedMeshRenderer = _thisTransform.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        showColliders = _thisTransform.GetComponentsInChildren<Collider>(true);

        //外层显示特效层级.
        Transform child = _thisTransform.Find("Offset");
        // Transform.Find with a plain name looks only at direct children. Any of these four names
        // that is absent is skipped, and the ones found are turned off by OnUpdateOutCamera.
        if (child)
        {
            _outSceneHideChild.Add(child.gameObject);
        }

        child = _thisTransform.Find("Colliders");
        if (child)
        {
            _outSceneHideChild.Add(child.gameObject);
        }

        child = _thisTransform.Find("TaskThrough");
        if (child)
        {
            _outSceneHideChild.Add(child.gameObject);
        }

        child = _thisTransform.Find("TerrainObjectShadow");
        if (child)
        {
            _outSceneHideChild.Add(child.gameObject);            
        }


        // Passing true enables, so a freshly awakened object has every renderer, particle system
        // and collider switched on.
        HideRenderer(true);
        HideCollider(true);
    }

    private UnityEngine.MeshRenderer[] showMeshRenderers;
    private SkinnedMeshRenderer[] showSkinnedMeshRenderer;
    private Collider[] showColliders;
    private ParticleSystem[] particlesSystem;
    public void SetPo(TerrainObjectPO infPo)
    {
        this.infPo = infPo;
    }

    /// <summary>
    /// With true, everything is turned on; the default false turns everything off. Particle systems
    /// are toggled through their GameObject's active state, and activeSelf is checked first so
    /// SetActive runs only on a change. Mesh and skinned renderers are toggled through enabled.
    /// </summary>
    protected virtual void HideRenderer(bool isShow = false)
    {
        isShowRanderer = isShow;

        for (int i = 0; i < particlesSystem.Length; ++i)
        {
            if (isShowRanderer)
            {
                if (!particlesSystem[i].gameObject.activeSelf)
                {
                    particlesSystem[i].gameObject.SetActive(true);
                }
            }
            else
            {
                if (particlesSystem[i].gameObject.activeSelf)
                {
                    particlesSystem[i].gameObject.SetActive(false);
                }
            }
        }

        for (int i = 0; i < showMeshRenderers.Length; i++)
        {
            showMeshRenderers[i].enabled = isShow;
        }
        for (int i = 0; i < showSkinnedMeshRenderer.Length; i++)
        {
            showSkinnedMeshRenderer[i].enabled = isShow;
        }
    }

    protected virtual void ShowRenderer()
    {
        HideRenderer(true);
    }

    /// <summary>
    /// Uses the same rule as HideRenderer: true enables every cached collider and the default false
    /// disables them. The result is stored in isShowBoxCollider.
    /// </summary>
    protected virtual void HideCollider(bool isShow = false)
    {
        isShowBoxCollider = isShow;

        for (int i = 0; i < showColliders.Length; i++)
        {
            Collider col = showColliders[i];
            col.enabled = isShow;
        }
    }

    protected virtual void ShowCollider()
    {
        HideCollider(true);
    }

    /// <summary>
    /// Acts only while renderers are off. It shows them when z lies strictly between playerZ -
    /// terrainLength and playerZ + distance. For example, player 100, terrainLength 50 and distance
    /// 141 show the object for z from 50 to 241, both exclusive.
    /// </summary>
    private void UpdateShowRenderer(Vector3 postion)
    {
        float gamePlayerPosZ = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();

        if (!isShowRanderer)
        {
            float distance = Constant.hideTerrainObjectDistance;
            if (infPo != null && Constant.isHigthQuality)
            {
                if (infPo.objectType == 2)
                {
                    // In high quality, objectType 2 uses a fixed look-ahead of 141 instead of
                    // Constant.hideTerrainObjectDistance.
                    distance = 141;
                }
            }

            float checkPos = gamePlayerPosZ - Global.GetConstants().terrainLength;
            if (postion.z > checkPos && postion.z < (gamePlayerPosZ + distance))
            {
                ShowRenderer();
            }
        }
    }

    /// <summary>
    /// Works like UpdateShowRenderer, except the forward bound is also terrainLength, so colliders
    /// use the window (playerZ - terrainLength, playerZ + terrainLength).
    /// </summary>
    private void UpdateShowCollider(Vector3 postion)
    {
        float gamePlayerPosZ = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();

        if (!isShowBoxCollider)
        {
            float checkPos = gamePlayerPosZ - Global.GetConstants().terrainLength;
            if (postion.z > checkPos && postion.z < (gamePlayerPosZ + Global.GetConstants().terrainLength))
            {
                ShowCollider();
            }
        }
    }

    protected Vector3 originPos;
    protected Quaternion originQuaternion;

    /// <summary>
    /// Stores local, not world, position and rotation in originPos and originQuaternion for
    /// subclasses to use.
    /// </summary>
    public void SaveOriginPos()
    {
        originPos = _thisTransform.localPosition;
        originQuaternion = _thisTransform.localRotation;
    }

    void Start()
    {
        OnStart();
    }

    protected bool isActivity = false;

    private float _customFixedTime;


    /// <summary>
    /// Once _isInitiativeDie is set by die, hide or release, this returns at once. objectType 9
    /// also skips everything, including the custom timer below.
    /// </summary>
    protected virtual void Update()
    {
        if (_isInitiativeDie)
        {
            return;
        }

        if(infPo != null && infPo.objectType == 9)
        {
            return;
        }

        if (GameManager.IsRun())
        {
            OnUpdate();
            // UpdateMove runs from here only when Constant.isUseFixedUpdate is false.
            if (!Constant.isUseFixedUpdate)
            {
                UpdateMove();
            }
            OnUpdateOutCamera();
        }

        //特殊处理.
        _customFixedTime += Time.deltaTime;
        // The timer counts even while the game is not running. It fires at most once per frame and
        // resets to 0, dropping the remainder. With 0.016 s frames it reaches 0.016 and then 0.032
        // > 0.025, so MyFixedUpdate runs every second frame.
        if (_customFixedTime > 0.025f)
        {
            MyFixedUpdate();
            _customFixedTime = 0;
        }
    }

    protected List<GameObject> _outSceneHideChild = new List<GameObject>();
    /// <summary>
    /// Makes the out-of-camera hiding run only once. CallThisStartDelegate sets it back to true.
    /// </summary>
    private bool isCheckChildActivity = true;
    private void OnUpdateOutCamera()
    {
        float len = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        if (isCheckChildActivity && infPo != null)
        {
            // For example, player z 500 and infPo.length 30 turn the children off once this
            // object's z is below 460.
            if (_thisTransform.position.z < (len - infPo.length - 10))
            {
                for (int i = 0; i < _outSceneHideChild.Count; i++)
                {
                    if (_outSceneHideChild[i].activeSelf)
                    {
                        _outSceneHideChild[i].SetActive(false);
                    }
                }

                isCheckChildActivity = false;
            }
        }
    }

    protected Vector3 _position;
    
    protected virtual void MyFixedUpdate()
    {
        // This cached position is also what CallDieAllFromAmongDelegate tests, so that method sees
        // the position from the last tick.
        _position = _thisTransform.position;

        // Only dynamic, not yet active objects are checked. An activityDistance of 0 means the
        // object never activates itself. For example, z 300 with activityDistance 80 activates
        // once the player's z passes 220.
        if (!isActivity && data.type == BITypeV2.Dynamic)
        {
            float _position_z = _position.z - data.activityDistance;
            if ((_position_z) < SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ()
                && data.activityDistance != 0)
            {
                CallActivity();
            }
        }
    }

    public virtual void CallActivity()
    {
        isActivity = true;
        // Resetting moveCount makes the lateral moveLimit count from the moment of activation.
        moveCount = 0;
    }

    /// <summary>
    /// Movement is per call, not per second, scaled by GameSpeedTimeNow, and uses local axes
    /// (Translate's default Space.Self). Back moves along -z with no limit. Every other direction
    /// moves along x until the accumulated distance reaches moveLimit.
    /// </summary>
    protected virtual void UpdateMove()
    {
        if (isActivity && data.type == BITypeV2.Dynamic)
        {
            if (data.moveDir == BIDirection.Back)
            {
                float localTimeScale = TerrainManagerV3.GameSpeedTimeNow;
                if (data.moveSpeed != 0)
                {
                    _thisTransform.Translate(0, 0, -data.moveSpeed * localTimeScale);
                }
            }
            else
            {
                float localTimeScale = TerrainManagerV3.GameSpeedTimeNow;
                if (data.moveSpeed != 0)
                {
                    // leftToRight字段效果：left时值为1方向向右（后退镜头视角，向右移动）
                    int leftToRight = data.moveDir == BIDirection.Left ? 1 : (-1);
                    // The count grows before the check. With speed 0.5, scale 1 and limit 2, calls
                    // 1 to 3 move (counts 0.5, 1, 1.5) and call 4 reaches 2 and stops, so the
                    // total move is 1.5.
                    moveCount += data.moveSpeed * localTimeScale;
                    if (moveCount < data.moveLimit)
                    {
                        _thisTransform.Translate(leftToRight * data.moveSpeed * localTimeScale, 0, 0);
                    }
                }
            }
        }
    }

    public float moveCount = 0;
    /// <summary>
    /// Key under which this object is stored in its root's ChildDic. It must be unique within that
    /// root.
    /// </summary>
    public long uid = 0;
    protected bool _isInitiativeDie = false;

    /// <summary>
    /// Called last from CallThisStartDelegate. Overrides call base first and then reset their own
    /// state.
    /// </summary>
    public  virtual void InitData()
    {
        isActivity = false;
        _isInitiativeDie = false;
    }

    /// <summary>
    /// Climbs parentObject links to the topmost ancestor. It returns this when there is no parent,
    /// so the result is never null.
    /// </summary>
    private TerrainObject GetRootObject()
    {
        TerrainObject parentObj = this;
        while (parentObj !=null)
        {
            if (parentObj.parentObject == null)
            {
                return parentObj;
            }
            else
            {
                parentObj = parentObj.parentObject;
            }
        }  
        return parentObj;
    }

    public virtual void Hide()
    {
        CallThisHideDelegate();
    }

    protected virtual void OnAwakeThis()
    {

    }

    protected virtual void OnStart()
    {

    }
    
    protected virtual void OnFixedUpdate()
    {

    }

    protected virtual void OnUpdate()
    {

    }

    /// <summary>
    /// Set on release and cleared on start. A second release without a start in between only logs
    /// an error.
    /// </summary>
    private bool _isRelease = false;

    public virtual void CallAllReleaseDelegate()
    {
        CallThisReleaseDelegate();
    }

   /**
    * 类型规则
    *    名字        type        typeparam           colltype             pettern          appendparam
    * 事件点（终点）   R            10             所有坐标方向             0                 flag[chest]
    * 事件点（左通道） R            11             所有坐标方向             0                 flag
    * 事件点（右通道） R            12             所有坐标方向             0                 flag
    * 事件点（入隧洞点）R           13             所有坐标方向             0                 flag
    * 事件点（出隧洞点）R           14             所有坐标方向             0                 flag
    * 事件点（入地洞点）R           15             所有坐标方向             0                 flag
    * 事件点（出地洞点）R           16             所有坐标方向             0                 flag
    * 事件点（神殿关闭点）R         17             所有坐标方向             0                 flag
    * 静帧动作         R            18             所有坐标方向             0,1,2            flag
    * 出入口         UR            20             所有坐标方向             0,1,2            flag
    * 目标物         UR            21             所有坐标方向             0,1,2            flag
    * 引导点          R            22             null                   3                flag
    * 隧道门          R            23             所有坐标方向             4                flag[endpos]
    * 替换点          R            24             所有坐标方向             5                flag[sceneid,replace,count]
    * 种族测试点       R            25             所有坐标方向             6                flag[race]
    * 强制引导点       R            26             null                   8                null
    * 飞行怪物点(左)   R            27             null                   7                max
    * 飞行怪物点(右)   R            28             null                   7                max
    * 钻洞            R            29             null                   0                null
    * 神殿开始点       R            30             所有方向实例化点           0                null
    * 神殿结束点       R            31             所有坐标方向             0                null
    * 圣殿特别点       R            32             null                   9                null
    * 诱导转向点(左)   R            34             null                 15(偏移量)          null
    * 诱导转向点(右)   R            35             null                 15(偏移量)          null
    * type g
            None=0, ground = 1, model = 2, roadblock = 3, currency = 4, Event = 5, StepEffect = 6, StepTask = 7,
            Check = 8, MyFlySpeed = 9, ChangeSpped = 10, Magnet = 11, TunnelDoor = 12, CurrencyPath = 13, Minimap = 14,
            LineMove = 15, TutorialArrow = 16, CurveBoss = 17, CurveFly = 18, Despawn = 19, Furnace = 20, AiPath = 21,
            BreakModel = 22, GroupPrefab = 23, UI = 24, CurrencyGroup = 25 , Respawn = 26, Copy = 27, Tunnel = 28, TouchLine = 29 
          表示静止还是动态 b: Static,Dynamic
          index： 活动距离 activityDistance
          page:   消失距离 removedDistance
          xoff： X坐标
          yoff： 高
          appen： 范围 scale
          fixed： 移动方向 moveDir
    */

    public void CallAllReleaseModelDelegate()
    {
        // infPo is read without a null check, so it must have been set through SetPo or InfPo.
        // Released types: Event, Ground, Model, Teach, Roadblock with typeParam 1, and any
        // non-CurrencyGroup whose data.type is 0. All others are left in place.
        BIObjectTypeV2 objectType = (BIObjectTypeV2)infPo.objectType;
        if ((objectType == BIObjectTypeV2.Event) ||
            (objectType == BIObjectTypeV2.Ground) ||
            (objectType == BIObjectTypeV2.Model) ||
            (objectType == BIObjectTypeV2.Teach)||
            (objectType == BIObjectTypeV2.Roadblock && infPo.typeParam == 1) ||
            (objectType != BIObjectTypeV2.CurrencyGroup && data.type == 0))
        {
            CallThisReleaseDelegate();
        }
    }

    public void CallAllDieBurrowDelegate()
    {
        BIObjectTypeV2 objectType = (BIObjectTypeV2)infPo.objectType;
        // Only Event objects whose typeParam equals Event_Burrow are released. Everything else
        // stays.
        if ((objectType == BIObjectTypeV2.Event) && (infPo.typeParam == (short)EventType.Event_Burrow))
        {
            CallThisReleaseDelegate();
        }
    }

    public virtual void CallThisStartDelegate()
    {
        // For objectType 5 the named children are left as they are, including any turned off
        // earlier. For other types they are turned back on.
        for (int i = 0; i < _outSceneHideChild.Count; i++)
        {
            if (this.infPo.objectType == 5)
                continue;
            if (!_outSceneHideChild[i].activeSelf)
            {
                _outSceneHideChild[i].SetActive(true);
            }
        }

        isCheckChildActivity = true;

        _isRelease = false;
        // Colliders and renderers are turned back on before InitData, so subclass resets run after
        // the object is visible again.
        HideCollider(true);
        HideRenderer(true);
        InitData();
    }

    public virtual void CallThisReleaseDelegate()
    {
        if (_isRelease)
        {
            Debug.LogError("_isInitiativeDie = true");
        }
        _isRelease = true;
        _isInitiativeDie = true;//成为潜在的释放对象

        // The object is moved far off along z before it goes to the manager's release pool.
        _thisTransform.position = new Vector3(0, 0, -1000);
        TerrainManagerV3 manager = SingletonManagerBase<TerrainManagerV3>.GetInstance();
        manager.AddReleaseObjectPool(this);
        // This removes the uid from the root's ChildDic. TerrainObj loops over a copied list, so
        // this removal does not break its loop.
        RootObj = null;
    }

    /// <summary>
    /// Hides the object through the overridable Hide and stops Update, but does not return it to
    /// any pool.
    /// </summary>
    public virtual void CallThisDieDelegate()
    {
        Hide();
        _isInitiativeDie = true;//成为潜在的释放对象
    }

    public virtual void CallThisHideDelegate()
    {
        HideCollider();
        HideRenderer();
        _isInitiativeDie = true;//成为潜在的释放对象
    }

    /// <summary>
    /// The test passes if either this object or its topmost ancestor lies strictly between playerZ
    /// + min and playerZ + max. For example, with player 100, min 0 and max 50, an object at 120
    /// dies. A child at 200 whose root is at 130 also dies.
    /// </summary>
    public virtual void CallDieFromAmongDelegate(float min, float max)
    {
        float len = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        TerrainObject rootObj = GetRootObject();
        bool isRound = false;

        if (rootObj != null)
        {
            if (rootObj._thisTransform.position.z > len + min)
            {
                if (rootObj._thisTransform.position.z < len + max)
                {
                    isRound = true;
                }
            }
        }

        if (isRound || ((this._thisTransform.position.z > len + min) &&
             (this._thisTransform.position.z < len + max)))
        {
            BIObjectTypeV2 objectType = (BIObjectTypeV2)infPo.objectType;
            EventType _typeParam = (EventType)infPo.typeParam;
            // Ground, Model, Tunnel, AiPath and Event objects other than Event_Burrow are never
            // killed by this call.
            if (objectType == BIObjectTypeV2.Ground ||
                 objectType == BIObjectTypeV2.Model ||
                 objectType == BIObjectTypeV2.Tunnel ||
                 objectType == BIObjectTypeV2.AiPath ||
                 (objectType == BIObjectTypeV2.Event && (_typeParam != EventType.Event_Burrow)))
            {
                return;
            }

            CallThisDieDelegate();
        }
    }

    public virtual void CallDieAllFromAmongDelegate(float min, float max)
    {
        float len = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        // Checks only this object's _position as cached by MyFixedUpdate, not the live transform
        // or any ancestor.
        if ((this._position.z > len + min) &&
             (this._position.z < len + max))
        {
            BIObjectTypeV2 objectType = (BIObjectTypeV2)infPo.objectType;
            EventType _typeParam = (EventType)infPo.typeParam;
            // Ground, Model, AiPath and Event objects other than InTunnel and OutTunnel are kept.
            // Unlike CallDieFromAmongDelegate, Tunnel objects are not kept here.
            if (objectType == BIObjectTypeV2.Ground ||
                 objectType == BIObjectTypeV2.Model ||
                 objectType == BIObjectTypeV2.AiPath ||
                 (objectType == BIObjectTypeV2.Event && (_typeParam != EventType.Event_InTunnel 
                 && _typeParam != EventType.Event_OutTunnel)))
            {
                return;
            }

            CallThisDieDelegate();
        }
    }
}

/*
 * Singleton that loads every playable character, runs the single in-game player and builds display
 * copies of characters for UI screens. Create loads the game and UI prefabs of each available
 * character, records them by resource id and registers each in a dedicated spawn pool.
 * CreatePlayer prepares the in-game controller and keeps it, with its prefab, shadow helper and
 * character record, in fields that StartGame, ReleaseGame, the getters and the forwarding calls
 * use, so CreatePlayer must come first and ReleaseGame clears them. UI copies are instantiated
 * from the recorded UI prefabs and destroyed directly. Other methods read save data and
 * configuration to pick roles, prop levels, upgrade costs and icons.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using System.Collections.Generic;
using System;

public class PlayerManager : SingletonManagerBase<PlayerManager>
{
    private SpawnPool pool;
    private string poolName;
    /// <summary>
    /// 用来记录对象与Memory关系
    /// </summary>
    Dictionary<int, PlayerObjMemory> _playerObjMemory = new Dictionary<int, PlayerObjMemory>();
    /// <summary>
    /// Characters kept by Create, in the order the configuration dictionary yields them.
    /// </summary>
    List<PlayerInfoPO> _allPlayerInf = new List<PlayerInfoPO>();
    public List<PlayerInfoPO> AllPlayerInf
    {
        get
        {
            return _allPlayerInf;
        }
    }
    /// <summary>
    /// Runs as a coroutine but does all its work synchronously and yields once at the end, so the
    /// caller resumes only after the pool is filled.
    /// </summary>
    public IEnumerator Create()
    {
        IDictionary dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PlayerInfoPO>();
        foreach (PlayerInfoPO inf in dic.Values)
        {
            // A disabled entry is dropped only when the save marks it locked. An enabled entry is
            // always kept.
            if (inf.enable == 0)
            {
                SPlayer p = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(inf.id);
                if (p.isLock) continue;
            }
            _allPlayerInf.Add(inf);
            GameObject prefab = SingletonManagerBase<ResPrefabManager>.GetInstance().GetToMemory(inf.resId);
            PlayerObjMemory s = new PlayerObjMemory();
            s.inf = inf;
            s.memory = prefab;
            _playerObjMemory.Add(inf.resId, s);
            GameObject uiPrefab = SingletonManagerBase<ResPrefabManager>.GetInstance().GetToMemory(inf.uiResId);
            PlayerObjMemory su = new PlayerObjMemory();
            su.inf = inf;
            su.memory = uiPrefab;
            _playerObjMemory.Add(inf.uiResId, su);
        }
        // The pool is created after all prefabs are loaded, and then gets one prefab pool for each
        // recorded prefab, game and UI alike.
        CreatePool();
        foreach (var v in _playerObjMemory.Values)
        {
            if(v.memory == null)
            {
                // A prefab that failed to load is logged by character id before it is handed to
                // AddPool.
                Debug.Log("id:" + v.inf.id);
            }
            AddPool(v.memory);
        }
        yield return 0;
    }
    ResPrefabId tempPlayerPerfab;
    ShadowFixed shadowFixed;
    PlayerController playerController;
    PlayerInfoPO playerInf;
    /// <summary>
    /// Takes the instance from ResPrefabManager rather than from the player pool. It keeps the
    /// character record, instance, controller and shadow helper in fields for the later calls.
    /// </summary>
    public PlayerController CreatePlayer(int playerId)
    {
        

        playerInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(playerId);
        tempPlayerPerfab = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(playerInf.resId);
        playerController = tempPlayerPerfab.obj.GetComponent<PlayerController>();
        playerController.CurPlayerInf = playerInf;
        PlayerPlaneInfoPO planeInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerPlaneInfoPO>(playerInf.planeId);
        playerController.SetPlayerPlaneInf(planeInf);



        shadowFixed = BXMonoUtil.GetOrAddComponent<ShadowFixed>(tempPlayerPerfab.obj);
        // Shadow raycasts hit only the Terrain and Barrier layers and are cast from the bone root.
        shadowFixed.colliderAllow = 1 << LayerId.Terrain | 1 << LayerId.Barrier;
        shadowFixed.pointRaycast = playerController.BipRoot.gameObject;
        return playerController;
    }

    /// <summary>
    /// Requires CreatePlayer first. When the trial button set its flag, the motor trial is recorded
    /// and saved once and the flag is cleared. Otherwise, when Global reports no motor, the
    /// selected motor is reset to 0 and saved. The motor is created after either branch.
    /// </summary>
    public void StartGame()
    {
        playerController.ChangeState(PlayerEntityHeroStrat.Instance);
        playerController.InitCharacterColSize();

        SUser u = SingletonManagerBase<UserDataManager>.GetInstance().GetUser();
        if (FUIWindow_GamemotoVO.isTryButtonClick)
        {
            u.isMotorShiwan = 1;
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
            FUIWindow_GamemotoVO.isTryButtonClick = false;
        }
        else if (!Global.IsMotored())
        {
            u.selectMotorId = 0;
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
        }

        playerController.CreateMotor();
    }

    public void ReleaseGame()
    {
        // Does nothing when no player was created. Afterwards the fields are null, so a second
        // call is a no-op and GetPlayerBipHead returns null.
        if (tempPlayerPerfab != null)
        {
            playerController.ReleaseGame();
            SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(tempPlayerPerfab.obj);
       
            shadowFixed.Dispose();
            shadowFixed = null;
            playerController = null;
            tempPlayerPerfab = null;
        }
    }

    /// <summary>
    /// 获取角色根节点
    /// </summary>
    /// <returns></returns>
    public Transform GetPlayerBoneRoot()
    {
        return playerController.BipRoot;
    }

    public Transform GetPlayerBipHead()
    {
        if(playerController == null)
        {
            return null;
        }
        return playerController.BipHead;
    }

    /// <summary>
    /// 角色节点
    /// </summary>
    /// <returns></returns>
    public GameObject GetPlayerObj()
    {
        return tempPlayerPerfab.obj;
    }

    /// <summary>
    /// 是否在地面上
    /// </summary>
    /// <returns></returns>
    public bool IsPlayerGrounded()
    {
        return playerController.IsGrounded();
    }
    public Vector3 GetGamePlayerPos()
    {
        // Returns Vector3.zero when no player exists, so GetGamePlayerPosZ then reports 0.
        if (GetPlayerCtrl() == null)
        {
            return Vector3.zero;
        }
        return GetPlayerCtrl().GetPlayerPos();
    }

    public float GetGamePlayerPosZ()
    {
        return GetGamePlayerPos().z;
    }
    /// <summary>
    /// 获取角色
    /// </summary>
    /// <returns></returns>
    public PlayerController GetPlayerCtrl()
    {
        return playerController;
    }

    /// <summary>
    /// 角色死亡
    /// </summary>
    public void CallGameOver(PlayerDieAniType dieAniType)
    {
        playerController.CallGameOver(dieAniType);
    }

    /// <summary>
    /// 角色死亡复活
    /// </summary>
    public void CallGameRevive()
    {
        playerController.CallGameRevive(false);
    }

    /// <summary>
    /// 道具使用
    /// </summary>
    /// <param name="state"></param>
    public void CallAddBuffer(BufferState state)
    {
        playerController.CallAddBuffer(state);
    }
    /// <summary>
    /// 道具效果结束
    /// </summary>
    /// <param name="state"></param>
    public void CallRemoveBuffer(BufferState state)
    {
        playerController.CallRemoveBuffer(state);
    }

    public int GetRunGiftRoleId()
    {
        // Returns -1 while the selected hero's trial end time is still ahead or when no candidate
        // exists. Otherwise it returns a character id.
        SPlayer saveHero = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId);
        long timeRemain = saveHero.tryTime - BXDateUtil.CurrentUnixMs();
        if(timeRemain >= 0 )
        {
            //正在试用中
            return -1;
        }
        List<PlayerInfoPO> hasRoles = new List<PlayerInfoPO>();
        for (int i = 0; i < _allPlayerInf.Count; i++)
        {
            PlayerInfoPO info = _allPlayerInf[i];
            // Candidates are enabled, locked characters that carry a gift id, excluding three
            // fixed ids.
            if(info.giftId != 0 && info.enable == 1)
            {
                SPlayer st = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(info.id);
                //排除小猫 大白 萌萌
                if (st.id == 2002 || st.id == 2003 || st.id == 2015)
                {
                    continue;
                }
                if (st.isLock)
                {
                    hasRoles.Add(info);
                }
            }
        }
        if(hasRoles.Count == 0)
        {
            return -1;
        }
        // The first candidate still locked whose demo time is not positive and that has trial uses
        // left is returned. If none qualifies, a random candidate is returned.
        for (int i = 0; i < hasRoles.Count; i++)
        {
            long time = Global.getPlayerDemoTimeSecondInfo(hasRoles[i].id);
            SPlayer p = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(hasRoles[i].id);
            if (p.isLock)
            {
                if (time > 0) 
                {
                    continue;
                }
                else
                {
                    if (p.tryCount > 0)
                    {
                        return p.id;
                    }
                }
            }
        }
        // Random.Range with ints excludes the upper bound, so with 3 candidates the index is 0, 1
        // or 2.
        int id =  UnityEngine.Random.Range(0, hasRoles.Count);
        return hasRoles[id].id;
    }

    /// <summary>
    /// Picks a random unlocked character from the kept list, or returns -1 when none is unlocked.
    /// </summary>
    public int GetRandomHasRoleId()
    {
        List<PlayerInfoPO> hasRoles = new List<PlayerInfoPO>();
        for (int i = 0; i < _allPlayerInf.Count; i++)
        {
            PlayerInfoPO info = _allPlayerInf[i];   
                SPlayer st = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(info.id);
                if (!st.isLock)
                {
                    hasRoles.Add(info);
                }
        }
        if (hasRoles.Count == 0)
        {
            return -1;
        }
        
        int id = UnityEngine.Random.Range(0, hasRoles.Count);
        return hasRoles[id].id;
    }

    /// <summary>
    /// 角色开始飞行
    /// </summary>
    public void CallFlyStart()
    {
        playerController.CallFlyStart();
    }
    /// <summary>
    /// 角色结束飞行
    /// </summary>
    public void CallFlyFinish()
    {
        playerController.CallFlyFinish();
    }

    /// <summary>
    /// Reads levels from the save of the character last created. Types other than the four props
    /// give 0.
    /// </summary>
    public int GetBufferPropLevel(BufferType type)
    {
        SPlayer p = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerInf.id);
        if (type == BufferType.Prop_Double)
        {
            return p.doubleGoldLv;
        }
        else if (type == BufferType.Prop_Helmet)
        {
            return p.helmetLv;
        }
        else if (type == BufferType.Prop_Magnet)
        {
            return p.magnetLv;
        }
        else if (type == BufferType.Prop_Plane)
        {
            return p.planeLv;
        }
        return 0;
    }

    UIPlayerController _homeUpgradePlayer;
    /// <summary>
    /// Both overloads place the model at a fixed local position and at 100x scale.
    /// </summary>
    public UIPlayerController UICreateDefPlayer()
    {
        int id = Constant.runRolePlayerId;
        PlayerInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(id);
        Vector3 initLocalPos = new Vector3(0, -244.74f, 1000f);
        Vector3 initLocalScale = new Vector3(100f, 100f, 100f);
        return UICreatePlayer(po.uiResId, initLocalPos, initLocalScale);
    }

    public UIPlayerController UICreateDefPlayer(int playerId)
    {
        int id = playerId;
        PlayerInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(id);
        Vector3 initLocalPos = new Vector3(0, -244.74f, 1000f);
        Vector3 initLocalScale = new Vector3(100f, 100f, 100f);
        return UICreatePlayer(po.uiResId, initLocalPos, initLocalScale);
    }

    /// <summary>
    /// uiResId must be one that Create loaded. The prefab is instantiated, not taken from the pool,
    /// which is why UIPlayerRelease destroys it. The model is turned 180 degrees about y, its
    /// offset rotation is reset and its floor is hidden.
    /// </summary>
    public UIPlayerController UICreatePlayer(int uiResId, Vector3 localPos, Vector3 localScale)
    {
        PlayerObjMemory mem;
        _playerObjMemory.TryGetValue(uiResId, out mem);
        Transform obj = GameObject.Instantiate( mem.memory).transform;
        obj.localPosition = localPos;
        obj.localScale = localScale;
        obj.localEulerAngles = new Vector3(0, 180f, 0);
        UIPlayerController control = obj.GetComponent<UIPlayerController>();
        control.ResetOffsetRotation();
        control.ShowMuchui(false);
        return control;
    }

    public void UIPlayerRelease(UIPlayerController control)
    {
        GameObject.Destroy(control.gameObject);
    }

    /// <summary>
    /// Builds the selected hero's UI model for the home upgrade view. Every child moves to the
    /// Player layer, the scale becomes 0.3, the offset is rotated and the build2 animation plays.
    /// The instance is remembered for HUDisposePlayer.
    /// </summary>
    public UIPlayerController HUCreatePlayer()
    {
        int id = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId;
        PlayerInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(id);
        UIPlayerController control = UICreatePlayer(po.uiResId, Vector3.zero, Vector3.one);
        Transform[] trans = control.GetComponentsInChildren<Transform>(true);
        foreach(Transform t in trans)
        {
            t.gameObject.layer = LayerId.Player;
        }
        _homeUpgradePlayer = control;
        _homeUpgradePlayer.transform.localScale = new Vector3(0.3f,0.3f,0.3f);
        control.SetOffsetRotation(new Vector3(0, -90, -90));
        control.SetAniActionName(UIPlayerController.HERO_ACTION_HERO_BUILD2);
        return control;
    }

    public void HUDisposePlayer()
    {
        // Logs an error instead of destroying anything when no model was built.
        if (_homeUpgradePlayer == null)
        {
            UnityEngine.Debug.LogError("Check 重复释放 家园升级 -> 角色");
            return;
        }
            
        UIPlayerRelease(_homeUpgradePlayer);
    }

    public bool IsPlayerUpgrade(Currency currency)
    {
        SPlayer save = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerInf.id);
        // Maps the currency to prop type 1 to 4. Any currency other than double, helmet and magnet
        // is treated as type 4.
        int type = 1;
        if (currency == Currency.PropDouble)
        {
            type = 1;
        }
        else if (currency == Currency.PropHelmet)
        {
            type = 2;
        }
        else if (currency == Currency.PropMagnet)
        {
            type = 3;
        }
        else
        {
            type = 4;
        }

        PropValueInfoPO propInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>(type);
        int curChangeId = Global.GetPlayerPropLevel(save, type);//当前时间期
        int curChangeMaxId = Global.GetPlayerPropLevelMax(playerInf, type);//当前时间期最大
        // Example: at level 2 of a maximum of 5, the cost at consumeIds[2] is checked; at level 5
        // the method returns false.
        if (curChangeId >= curChangeMaxId)
        {
            return false;
        }
        int consumeId = propInf.consumeIds[curChangeId];
        return SingletonManagerBase<ConsumeManager>.GetInstance().Consume(consumeId, false, false);
    }

    public List<string> GetUpgradeIconName(Currency currency)
    {
        // The four props take their icons from their prop record, by type 1 to 4. Any other
        // currency uses its own record, looked up by its enum value.
        if (currency == Currency.PropDouble || 
            currency == Currency.PropHelmet ||
            currency == Currency.PropMagnet || 
            currency == Currency.PropPlane)
        {
            int type = 1;
            if (currency == Currency.PropDouble)
            {
                type = 1;
            }
            else if (currency == Currency.PropHelmet)
            {
                type = 2;
            }
            else if (currency == Currency.PropMagnet)
            {
                type = 3;
            }
            else if (currency == Currency.PropPlane)
            {
                type = 4;
            }
            PropValueInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>(type);
            return po.upgradeIconName;
        } 
        else
        {
            CurrencyInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>((int)currency);
            return po.btnIconName;
        }
    }
    #region 内存池

    /// <summary>
    /// A named pool that is kept across scene loads, with its group at the origin. DestroyPool
    /// removes it by this name.
    /// </summary>
    void CreatePool()
    {
        poolName = "playerPool";
        pool = PoolManager.Pools.Create(poolName);
        pool.group.localPosition = new Vector3(0, 0, 0);
        pool.group.localRotation = Quaternion.identity;
        pool.dontDestroyOnLoad = true;
    }

    private void AddPool(GameObject memory, int count = 1)
    {
        // preloadAmount is at least 1, and instances above it are culled after a delay of 1.
        // Preloading is spread over count frames only when count exceeds 1. Example: count 3
        // preloads 3 instances over 3 frames and culls above 3.
        PrefabPool prefabPool = new PrefabPool(memory.transform);
        prefabPool.preloadAmount = count < 1 ? 1 : count;
        prefabPool.cullDespawned = true;
        prefabPool.cullAbove = prefabPool.preloadAmount;
        prefabPool.cullDelay = 1;
        if (count > 1)
            prefabPool.preloadFrames = count;
        prefabPool.limitInstances = false;
        pool.CreatePrefabPool(prefabPool);
    }

    private Transform Spawn(GameObject memory, Vector3 pos)
    {
        Transform obj = pool.Spawn(memory, pos, Quaternion.identity);
        return obj;
    }

    public void DesParent(Transform obj)
    {
        obj.SetParent(pool.transform);
    }

    public void Despawn(Transform obj)
    {
        // Reparents the instance under the pool before despawning it, so it leaves its current
        // hierarchy.
        DesParent(obj);
        pool.Despawn(obj);
    }


    public void DespawnAll()
    {
        pool.DespawnAll();
    }

    public void DestroyPool()
    {
        // Despawns all instances before destroying the pool by name.
        DespawnAll();
        PoolManager.Pools.Destroy(string.Empty + poolName);
    }
    #endregion

    /// <summary>
    /// Pairs a character record with one of its loaded prefabs.
    /// </summary>
    struct PlayerObjMemory
    {
        public PlayerInfoPO inf;
        public GameObject memory;
    }

}

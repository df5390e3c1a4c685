/*
 * Runs the game's session lifecycle as a singleton. Create is a coroutine that initializes the
 * other manager singletons in a fixed order, loads terrain level data and reports load progress.
 * StartGame, CallGameOver, CallGameRevive and the ReleaseGame coroutine then move every subsystem
 * through a run together. gameStage is written by SetState and copied each frame by Update into
 * static flags, so static checks such as IsRun need no instance. Prop buffers switch static flags
 * on and off in pairs, and currency earned during a run collects in an array until
 * CopyGameCurrencyToUser adds it to user data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class GameManager : SingletonManagerBase<GameManager>
{
    /// <summary>
    /// Update refreshes these from gameStage, so after SetState they stay stale until the next
    /// frame.
    /// </summary>
    private static bool isRuning = false;
    private static bool isStage = false;
    public static bool isFlyRemoveObject = false;
    /// <summary>
    /// Create sets this from BXSDK.CheckNextDate when it starts and clears it when it finishes.
    /// </summary>
    public static bool isNextDate = false;

    public int gameHomeId;

    /// <summary>
    /// StartGame sets HomeToRun, CallGameOver sets GameOver, CallGameRevive sets Run and
    /// GameToResultTor sets Stage.
    /// </summary>
    public GameState gameStage = GameState.Cover;
    float gravity = 18f;

    CameraController cameraContrl;
    CurvedController _curvedController;

    public Camera m_Camera;

    /// <summary>
    /// One effect instance is shared by every PlayColGoldEffect call, so Create must have spawned
    /// it before the first call.
    /// </summary>
    static EffectBase _colGoldEffect;

    /// <summary>
    /// StartGame calls this after the subsystems have started, to clear per-run state. It depends
    /// on CreateAddCurrency having already allocated the currency array.
    /// </summary>
    void ResetGameData()
    {
        isDouble = false;
        scoreMultiple = 1;
        isDizziness = false;
        isHelmet = false;
        isMagnet = false;
        reviveGameCount = 0;

        isShowHighScores = false;
        curGameScore = 0;

        InitAddCurrency();
    }

    #region

    /// <summary>
    /// Start reads this once, so changing it later has no effect on direction.
    /// </summary>
    public Vector3 Normal = new Vector3(0, 1, 0);

    Quaternion direction;

    private void Start()
    {
        // With the default Normal of (0,1,0) this is the identity rotation, so cameraQuaternion
        // ends up equal to the camera's own rotation.
        direction = Quaternion.FromToRotation(new Vector3(0, 1, 0), Normal);
    }

    //计算cameraQuaternion
    private void FixedUpdate()
    {
        if (m_Camera != null)
        {
            Vector3 playerPos = transform.position;
            float dis = Constant.hideTerrainObjectDistance;

            // This is only recomputed while a camera is assigned; otherwise the static keeps its
            // last value, which starts as identity.
            cameraQuaternion = m_Camera.transform.rotation * direction;
        }
    }

    public CameraController CameraContrl
    {
        get { return cameraContrl; }
        // FixedUpdate needs m_Camera, so setting the controller also takes its camera. Assigning
        // null keeps the previous m_Camera.
        set
        {
            cameraContrl = value;
            if (cameraContrl != null)
            {
                m_Camera = cameraContrl.Camera;
            }
        }
    }

    public CurvedController CurvedController
    {
        set
        {
            _curvedController = value;
        }
        get
        {
            return _curvedController;
        }
    }

    public static Quaternion cameraQuaternion = Quaternion.identity;

    public float Gravity
    {
        get { return gravity; }
        set { gravity = value; }
    }

    /// <summary>
    /// CallGameRevive increments this and ResetGameData sets it back to zero when a run starts.
    /// </summary>
    public int ReviveGameCount { get { return reviveGameCount; } }

    int reviveGameCount;

    bool isShowHighScores;
    public bool IsShowHighScores { get { return isShowHighScores; } set { isShowHighScores = value; } }

    long curGameScore;
    public long CurGameScore { get { return curGameScore; } set { curGameScore = value; } }

    #endregion

    /// <summary>
    /// Filled once by CreateHomeTerrainDatas and keyed by levelDataId. Homes that share a
    /// levelDataId share one entry.
    /// </summary>
    Dictionary<int, TerrainLevelData> homeTerrainDatas = new Dictionary<int, TerrainLevelData>();

    /// <summary>
    /// Each yield return StartCoroutine step finishes before the next one starts. Plain calls such
    /// as GetTeldanexWWWData return at once, and their callbacks arrive later. Progress is reported
    /// at 10, 30, 70 and 90.
    /// </summary>
    public IEnumerator Create()
    {
        isNextDate = BXSDK.CheckNextDate();
        int level = SingletonManagerBase<UserDataManager>.GetInstance().DefHomeId;
        Global.SetGameQuality(level);
        // This must run before any StartGame, because ResetGameData and AddGameCurrency index the
        // array it allocates.
        CreateAddCurrency();


        SingletonManagerBase<TeachManager>.GetInstance().Init();

        SingletonManagerBase<PlayerGiftManager>.GetInstance().Create();

        SingletonManagerBase<GrowGiftManager>.GetInstance().Create();

        SingletonManagerBase<ADManager>.GetInstance().Create();

        GetTeldanexWWWData();

        yield return StartCoroutine(SingletonManagerBase<HomeUpgradeManager>.GetInstance().CreateData());

        SingletonManagerBase<LevelDataManager>.GetInstance().Create();
        Global.SetProgress(10);

        // Terrain level data is loaded here, before the terrain pool and TerrainManagerV3 are
        // created.
        yield return StartCoroutine(CreateHomeTerrainDatas());

        yield return StartCoroutine(SingletonManagerBase<TerrainObjectPool>.GetInstance().Create());
        yield return StartCoroutine(SingletonManagerBase<TerrainManagerV3>.GetInstance().Create());
        Global.SetProgress(30);

        Global.SetProgress(70);
        yield return StartCoroutine(SingletonManagerBase<EffectPoolManager>.GetInstance().Create());

        yield return StartCoroutine(SingletonManagerBase<AudioManager>.GetInstance().Create());
        yield return StartCoroutine(SingletonManagerBase<TaskManager>.GetInstance().Create());

        yield return StartCoroutine(SingletonManagerBase<PlayerManager>.GetInstance().Create());
        yield return StartCoroutine(SingletonManagerBase<EnemyManager>.GetInstance().CreateToMemory());


        yield return StartCoroutine(SingletonManagerBase<HomeManager>.GetInstance().Create());


        // The effect is spawned far from the origin and has AutoRelease turned off, so the pool
        // keeps it until PlayColGoldEffect gives it a target.
        _colGoldEffect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.hero_cjb, new Vector3(1000, 1000, 1000));
        _colGoldEffect.AutoRelease = false;
        _colGoldEffect.isTargetRotation = false;

        AudioManager.SetBGMOff();
        AudioManager.SetSoundOff();

        Global.SetProgress(90);

        Global.InitAdTryCountAndroid();

        isNextDate = false;
    }

    /// <summary>
    /// The callback posts "bfu_wwwdata" only when type is 1; any other type is just logged. The
    /// splash ad is shown only if the online OL_AD_OPEN parameter is 1.
    /// </summary>
    public void GetTeldanexWWWData()
    {
        BXSDK.RequestOLParameter(delegate (int type, string desc)
        {
            Debug.Log("type:" + type + "|" + desc);

            if (type == 1)
            {
                NotificationCenter.DefaultCenter().PostNotification("bfu_wwwdata");

                if (BXSDK.GetOLIntParameter(TeldanexAdManagr.OL_AD_OPEN) == 1)
                {
                    BXAds.showSplashAd();
                }

            }
        });
    }

    /// <summary>
    /// The shared effect is stopped before being started on the new target, so the particles
    /// restart each time this is called.
    /// </summary>
    public static void PlayColGoldEffect(Transform parant)
    {
        _colGoldEffect.Target = parant;
        _colGoldEffect.ConstomStopParticles();
        _colGoldEffect.ConstomStartParticles();
    }

    void SetGameUIPauseVisible(bool isVisible)
    {
        // The GameUI window must already be open, because the lookup result is used without a null
        // check.
        FUIWindow_GameUIVO gameUI = FUIManager.Instance.GetWindowById<FUIWindow_GameUIVO>(FUIWindowId.GameUI);
        gameUI.SetPauseBtnVisible(isVisible);
    }

    #region 生成地形数据 以及获取指定地形数据
    /// <summary>
    /// For each HomeInfoPO it loads "Data/TerrainData/level_" plus the levelDataId from the
    /// "prototype" bundle, so id 3 reads "Data/TerrainData/level_3". It then deserializes and
    /// caches the file. A levelDataId that is already cached is skipped. One frame is yielded per
    /// newly loaded file, which spreads the work over several frames.
    /// </summary>
    IEnumerator CreateHomeTerrainDatas()
    {
        var dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<HomeInfoPO>();
        string bundleName = "prototype";
        string path = "Data/TerrainData/";
        foreach (HomeInfoPO inf in dic.Values)
        {
            int id = inf.levelDataId;
            if (!homeTerrainDatas.ContainsKey(id))
            {
                string fileName = "level_" + id;
                TextAsset ta = SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<TextAsset>(path + fileName, bundleName, ResourceScope.All);
                TerrainLevelData propertyData = BXExcelUtil.DeserializeClass<TerrainLevelData>(ta.bytes);
                homeTerrainDatas.Add(id, propertyData);
                yield return 0;
            }
        }

        // 获取特定对象所在的地形层数
        foreach (var levelId in homeTerrainDatas.Keys)
        {
            TerrainLevelData propertyData;
            homeTerrainDatas.TryGetValue(levelId, out propertyData);

            foreach (var terrainId in propertyData.terrains.Keys)
            {
                TerrainData td;
                propertyData.terrains.TryGetValue(terrainId, out td);
                foreach (var element in td.elements)
                {
                    // This only logs elements whose objectId is between 400 and 1000 inclusive,
                    // for every terrain of every cached level; no data is changed.
                    if (element.objectId >= 400 && element.objectId <= 1000)
                    {
                        Debug.Log("levelId:" + levelId + " 地形ID:" + terrainId + " elementId:" + element.objectId);
                    }
                }
            }


        }
    }

    /// <summary>
    /// Returns null after logging an error when the id was never cached.
    /// </summary>
    public TerrainLevelData GetTerrainLevelData(int levelDataId)
    {
        TerrainLevelData data = null;

        if (!homeTerrainDatas.TryGetValue(levelDataId, out data))
            Debug.LogError("获取关卡地形数据错误 未找到ID为:" + levelDataId + "的关卡数据");

        return data;
    }

    #endregion
    public void StartGame(int homeId)
    {
        // Stops a burrow game over that is still waiting from the previous run, so its delayed
        // CallGameOver cannot fire in the new run.
        if (_burrowGameOverCor != null)
        {
            StopCoroutine(_burrowGameOverCor);
            _burrowGameOverCor = null;
        }

        Global.SetGameQuality(homeId);
        // Puts the gold emission back to the normal color at once. SetGoldMaterial must have been
        // called before this.
        MeshRandererDoColor(false);
        Constant.isGameRelease = false;
        isFlyRemoveObject = false;

        // Kills every running DOTween tween, including an unfinished gold color fade.
        DOTween.KillAll();

        this.gameHomeId = homeId;
        this.homeInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<HomeInfoPO>(homeId);
        SingletonManagerBase<DifficultyManager>.GetInstance().StartGame(this.homeInf);
        SingletonManagerBase<TerrainManagerV3>.GetInstance().StartGame(homeId);
        SingletonManagerBase<PlayerManager>.GetInstance().StartGame();
        SingletonManagerBase<BufferManager>.GetInstance().StartGame();
        SingletonManagerBase<HomeManager>.GetInstance().StartGame();
        SingletonManagerBase<TeachManager>.GetInstance().StartGame();
        // _curvedController must already be assigned, because it is used without a null check.
        _curvedController.CallStart(homeInf);

        // This runs after the subsystems' StartGame calls, so per-run flags and currency counts
        // are cleared last.
        ResetGameData();
        SetState(GameState.HomeToRun);

        Constant.isInTunnelLock = false;
        Constant.isHitEnemyLock = false;

        BXStatisticsManage.Instance.StartLevel(this.homeInf.id + string.Empty);

        // MotorTryChance goes back to 2 on every start. showGiftCount is refilled to 4 only once
        // it has reached zero or less. inGameCount counts every StartGame.
        MotorTryChance = 2;
        if (showGiftCount <= 0)
        {
            showGiftCount = 4;
        }
        inGameCount++;
    }

    Coroutine _burrowGameOverCor;

    /// <summary>
    /// Tears the run down in order. The terrain release is yielded, so the player, camera and other
    /// managers are released only after it completes. isReleaseShowTerrains becomes true one frame
    /// after the rest.
    /// </summary>
    IEnumerator ReleaseGame()
    {
        // isGameRelease is changed here only for non-tutorial runs on the pay version: false when
        // a trial hero is selected (Select_TryHeroId > 0), otherwise true. In every other case it
        // keeps the false that StartGame set.
        if (!TeachManager.IsTeach() && Global.IsPayVersion())
        {
            if (Constant.Select_TryHeroId > 0)
            {
                Constant.isGameRelease = false;
            }
            else if (Global.IsPayVersion())
            {
                Constant.isGameRelease = true;
            }
        }

        Constant.isReleaseGamePopGift = true;
        SingletonManagerBase<BufferManager>.GetInstance().ReleaseGame();
        yield return SingletonManagerBase<TerrainManagerV3>.GetInstance().PromptlyReleaseShowTerrains();
        SingletonManagerBase<PlayerManager>.GetInstance().ReleaseGame();
        cameraContrl.CallRelease();
        _curvedController.CallRelease();
        SingletonManagerBase<HomeManager>.GetInstance().ReleaseGame();
        SingletonManagerBase<TaskManager>.GetInstance().ReleaseGame();
        SingletonManagerBase<LevelDataManager>.GetInstance().ReleaseGroupData();
        SingletonManagerBase<TeachManager>.GetInstance().ReleaseGame();
        yield return 0;
        Constant.isReleaseShowTerrains = true;
    }

    /// <summary>
    /// Only gameStage changes here; IsRun and IsStage follow on the next Update.
    /// </summary>
    public void SetState(GameState state)
    {
        gameStage = state;
    }

    public static bool IsStage()
    {
        return isStage;
    }

    public static bool IsRun()
    {
        return isRuning;
    }

    /// <summary>
    /// Unlike IsRun, this reads gameStage directly, so it reflects a SetState in the same frame.
    /// </summary>
    public static bool IsGameOver()
    {
        return SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.GameOver;
    }

    public static bool IsFly()
    {
        if (SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl() == null)
            return false;
        else
            return SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl().IsFly();
    }

    public void CallGameOver(PlayerDieAniType dieAniType)
    {
        // The state is set first, so a CallEventBurrowGameOver arriving afterwards sees the game
        // as over and does nothing. The player and camera then get the same dieAniType.
        SetState(GameState.GameOver);
        SingletonManagerBase<PlayerManager>.GetInstance().CallGameOver(dieAniType);
        cameraContrl.CallGameOver(dieAniType);
        SetGameUIPauseVisible(false);
        try
        {
            int curDifficulty = SingletonManagerBase<TerrainManagerV3>.GetInstance().CurDifficulty;
            int originalHomeId = SingletonManagerBase<TerrainManagerV3>.GetInstance().OriginalHomeInf().id;
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    /// <summary>
    /// The coroutine is stored so that StartGame can stop it. IsNotRoll is set to true here and
    /// cleared again by CallGameRevive.
    /// </summary>
    public void CallEventBurrowGameOver(TerrainObject obj)
    {
        if (!IsGameOver())
        {
            TerrainManagerV3.IsNotRoll = true;
            _burrowGameOverCor = StartCoroutine(DelayMove(PlayerDieAniType.fallDownButtom, obj.transform.position));
        }
    }

    /// <summary>
    /// Picks a lane from the object's x: below -2 gives -1, above 2 gives 1, and anything else
    /// (including exactly ±2) gives 0. For example, x = 2.5 moves to lane 1 unless the player is
    /// already there. The player's movement is then checked every frame with IsMoveEnd(0.6f) before
    /// the game over happens.
    /// </summary>
    IEnumerator DelayMove(PlayerDieAniType dieAniType, Vector3 pos)
    {
        PlayerController ctl = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
        if (pos.x < -2f)
        {
            if (ctl.NumberLaneNew != -1f)
                ctl.ColBurrowSetLane(-1);
        }
        else if (pos.x > 2f)
        {
            if (ctl.NumberLaneNew != 1f)
                ctl.ColBurrowSetLane(1);
        }
        else if (ctl.NumberLaneNew != 0f)
        {
            ctl.ColBurrowSetLane(0);
        }

        while (!ctl.IsMoveEnd(0.6f))
        {
            yield return 0;
        }
        CallGameOver(dieAniType);
    }

    /// <summary>
    /// Undoes the burrow stop by clearing IsNotRoll, counts the revive and sets Run.
    /// BufferManager.ReleaseGame is called here as it is in the run teardown, and the pause button
    /// is shown again.
    /// </summary>
    public void CallGameRevive()
    {
        TerrainManagerV3.IsNotRoll = false;
        reviveGameCount++;
        SetState(GameState.Run);
        SingletonManagerBase<BufferManager>.GetInstance().ReleaseGame();
        SingletonManagerBase<PlayerManager>.GetInstance().CallGameRevive();
        cameraContrl.CallGameRevive();
        SetGameUIPauseVisible(true);
    }

    #region 道具

    /// <summary>
    /// 1 normally and 2 while a Prop_DoubleScore buffer is active. As a static int it is 0 until
    /// the first ResetGameData.
    /// </summary>
    public static int scoreMultiple;    //积分倍数
    public static bool isDouble = false;    //双倍金币
    public static bool isDizziness = false;     //改变按键(头晕)
    public static bool isHelmet = false;
    public static bool isMagnet = false;

    public static int inGameCount = 0;
    public static int showGiftCount;
    public static int MotorTryChance = 2;

    public static int GetScoreMultiple()
    {
        return scoreMultiple;
    }

    public static bool IsDizziness()
    {
        return isDizziness;
    }

    public static bool IsHelmet()
    {
        return isHelmet;
    }

    public static bool IsMagnet()
    {
        return isMagnet;
    }

    /// <summary>
    /// MeshRandererDoColor chooses one of these greys as the gold material's emission color.
    /// </summary>
    static Color noramlGoldColor = new Color(0.1591176f, 0.1591176f, 0.1591176f);
    static Color doubleGoldColor = new Color(0.2291176f, 0.2291176f, 0.2291176f);

    /// <summary>
    /// Only the first material passed in is kept; later calls are ignored.
    /// </summary>
    public void SetGoldMaterial(Material material)
    {
        if (goldMaterial == null)
        {
            goldMaterial = material;
        }
    }

    /// <summary>
    /// With time 0 the color is set at once. Otherwise DOTween fades it over time seconds, for
    /// example 0.2 when a double-gold buffer is added or removed.
    /// </summary>
    void MeshRandererDoColor(bool toDouble, float time = 0f)
    {
        Color toColor = toDouble ? doubleGoldColor : noramlGoldColor;
        if (time == 0)
        {
            goldMaterial.SetColor("_EmissionColor", toColor);
        }
        else
        {
            goldMaterial.DOColor(toColor, "_EmissionColor", time);
        }
    }
    Material goldMaterial;

    public static bool IsDoubleGold()
    {
        return isDouble;
    }

    int releaseChangeRoleCount = 0;

    /// <summary>
    /// Each known type sets its own flag or player action. After that, every type, including ones
    /// without a branch, is forwarded to PlayerManager and posted as "ui_add_buffer".
    /// PostRemoveBuffer mirrors each branch.
    /// </summary>
    public void PostAddBuffer(BufferState state)
    {
        BufferType state_type = state.type;
        if (state_type == BufferType.Prop_Double)
        {
            isDouble = true;

            AudioManager.PlaySound(SoundId.gold_doble);
            MeshRandererDoColor(true, 0.2f);
        }
        else if (state_type == BufferType.Prop_DoubleScore)
        {
            scoreMultiple = 2;
            // The same notification name is posted with true here and with false when the buffer
            // is removed.
            NotificationCenter.DefaultCenter().PostNotification("g_u_b_d_s", true);
        }
        else if (state_type == BufferType.Prop_Helmet)
        {
            isHelmet = true;
        }
        else if (state_type == BufferType.Prop_Magnet)
        {
            isMagnet = true;
        }
        else if (state_type == BufferType.Prop_Plane)
        {
            SingletonManagerBase<PlayerManager>.GetInstance().CallFlyStart();
        }
        else if (state_type == BufferType.Dizziness)
        {
            isDizziness = true;
        }
        else if (state_type == (BufferType.Accelerate))
        {

        }
        SingletonManagerBase<PlayerManager>.GetInstance().CallAddBuffer(state);
        NotificationCenter.DefaultCenter().PostNotification("ui_add_buffer", state);
    }

    /// <summary>
    /// Reverses PostAddBuffer for each type, then always forwards to PlayerManager and posts
    /// "ui_remove_buffer".
    /// </summary>
    public void PostRemoveBuffer(BufferState state)
    {
        BufferType state_type = state.type;
        if (state_type == BufferType.Prop_Double)
        {
            isDouble = false;

            AudioManager.PlaySound(SoundId.gold_doble);
            MeshRandererDoColor(false, 0.2f);
        }
        else if (state_type == BufferType.Prop_DoubleScore)
        {
            scoreMultiple = 1;
            NotificationCenter.DefaultCenter().PostNotification("g_u_b_d_s", false);
        }
        else if (state_type == BufferType.Prop_Helmet)
        {
            isHelmet = false;
        }
        else if (state_type == BufferType.Prop_Magnet)
        {
            isMagnet = false;
        }
        else if (state_type == BufferType.Prop_Plane)
        {
            SingletonManagerBase<PlayerManager>.GetInstance().CallFlyFinish();
        }
        else if (state_type == BufferType.Dizziness)
        {
            isDizziness = false;
        }
        else if (state_type == (BufferType.Accelerate))
        {

        }

        SingletonManagerBase<PlayerManager>.GetInstance().CallRemoveBuffer(state);

        NotificationCenter.DefaultCenter().PostNotification("ui_remove_buffer", state);
    }


    #endregion

    #region 游戏内获取的货币数量
    /// <summary>
    /// Holds one slot per CurrencyInfoPO entry. A Currency with value n is stored at index n - 1,
    /// so currency values are expected to run from 1 without gaps.
    /// </summary>
    long[] gameAddCurrencys;
    private void CreateAddCurrency()
    {
        gameAddCurrencys = new long[SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<CurrencyInfoPO>().Count];
    }

    private void InitAddCurrency()
    {
        for (int i = 0; i < gameAddCurrencys.Length; i++)
        {
            gameAddCurrencys[i] = 0;
        }
    }

    /// <summary>
    /// A Currency with value 3 lands in index 2. A value of 0, or one above the array length,
    /// throws IndexOutOfRangeException. For Gold, the running total is posted as "g_u_add_g".
    /// </summary>
    public void AddGameCurrency(Currency type, int count = 1)
    {
        int index = ((int)type) - 1;
        gameAddCurrencys[index] += count;
        if (type == Currency.Gold)
        {
            NotificationCenter.DefaultCenter().PostNotification("g_u_add_g", gameAddCurrencys[index]);
        }
    }

    public long GetGameCurrency(Currency type)
    {
        int index = ((int)type) - 1;
        return gameAddCurrencys[index];
    }
    /// <summary>
    /// Only positive counts are added. Each is multiplied by mul and cast to long, which truncates:
    /// 15 with mul 1.5 adds 22. The counts are not cleared here, so calling it again adds them
    /// again until the next StartGame resets them.
    /// </summary>
    public void CopyGameCurrencyToUser(float mul = 1f)
    {
        for (int i = 0; i < gameAddCurrencys.Length; i++)
        {
            long count = gameAddCurrencys[i];
            Currency type = (Currency)(i + 1);
            if (count > 0)
            {
                SingletonManagerBase<UserDataManager>.GetInstance().AddCurrency(type, (long)(count * mul));
            }
        }
    }

    #endregion

    #region stage
    public static void ResultToHome()
    {
        // Unused assets are unloaded before the result screen is disposed and Home is opened.
        Resources.UnloadUnusedAssets();
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Result);
        Global.ChangeInterface(FUIInterfaceId.Home);
    }

    /// <summary>
    /// The last-interface history is cleared and Home is registered as the last interface before
    /// HomeUpgrade opens. ResultToTreasureChest does the same before opening EggUI.
    /// </summary>
    public static void ResultToHomeUpgrade()
    {
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Result);
        FUIManager.Instance.ClearLastInterface();
        FUIManager.Instance.AddCustomLastInterfaceId(FUIInterfaceId.Home);
        Global.ChangeInterface(FUIInterfaceId.HomeUpgrade);
    }

    public static void ResultToTreasureChest()
    {
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Result);
        FUIManager.Instance.ClearLastInterface();
        FUIManager.Instance.AddCustomLastInterfaceId(FUIInterfaceId.Home);
        Global.ChangeInterface(FUIInterfaceId.EggUI);
    }

    /// <summary>
    /// Only on Android, outside the tutorial, and when Global.GetTryPlayer returns a player is the
    /// Mianfeituijian popup shown. Every other case goes straight to GameToResult.
    /// </summary>
    public static void GameToTryPlay()
    {
        if (!Global.IsAndroidPlatform())
        {
            GameToResult();
        }
        else
        {
            if (TeachManager.IsTeach())
            {
                GameToResult();
            }
            else if (Global.GetTryPlayer() != null)
            {
                SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Mianfeituijian);
            }
            else
            {
                GameToResult();
            }
        }
    }

    public static void GameToResult()
    {
        // The flag is cleared here and set back to true at the end of ReleaseGame. Because this
        // method is static, the coroutine runs on the singleton instance.
        Constant.isReleaseShowTerrains = false;
        SingletonManagerBase<GameManager>.GetInstance().StartCoroutine(SingletonManagerBase<GameManager>.GetInstance().GameToResultTor());
    }

    IEnumerator GameToResultTor()
    {
        SetState(GameState.Stage);


        FUIManager.Instance.ClearLastInterface();
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Game);
        Constant.isInTunnelLock = false;
        Constant.isHitEnemyLock = false;

        // Waits one frame after disposing the game interface. The run's role id is then copied for
        // the result screen, and the game is released after the result interface has opened.
        yield return 1;

        Constant.curRunRoleResultPlayerId = Constant.runRolePlayerId;

        Global.ChangeInterface(FUIInterfaceId.Result);
        yield return SingletonManagerBase<GameManager>.GetInstance().ReleaseGame();
    }


    /// <summary>
    /// Switches to the game interface and disposes Home before StartGame sets up the run.
    /// </summary>
    public static void MenuToGame(int homeId)
    {
        Global.ChangeInterface(FUIInterfaceId.Game);
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Home);
        SingletonManagerBase<GameManager>.GetInstance().StartGame(homeId);
    }

    /// <summary>
    /// Pauses the camera and freezes time. The overload below freezes time only when timePause is
    /// true.
    /// </summary>
    public static void GameToPause()
    {
        SingletonManagerBase<GameManager>.GetInstance().cameraContrl.SetPause();
        SingletonManagerBase<TimeManager>.GetInstance().TimeScale = 0f;
    }

    public static void GameToPause(bool timePause)
    {
        SingletonManagerBase<GameManager>.GetInstance().cameraContrl.SetPause();
        if (timePause)
        {
            SingletonManagerBase<TimeManager>.GetInstance().TimeScale = 0f;
        }
    }

    /// <summary>
    /// Restores full time scale at once. PauseToGame instead passes the resume to
    /// TimeManager.DoTimeScale with 0.5, 1 and 1.5.
    /// </summary>
    public static void TeachPauseToGame()
    {
        SingletonManagerBase<TimeManager>.GetInstance().TimeScale = 1f;
        SingletonManagerBase<GameManager>.GetInstance().cameraContrl.SetResume();
    }

    public static void PauseToGame()
    {
        SingletonManagerBase<TimeManager>.GetInstance().DoTimeScale(0.5f, 1f, 1.5f);
        SingletonManagerBase<GameManager>.GetInstance().cameraContrl.SetResume();
    }

    /// <summary>
    /// The time scale is set back to 1 first, since a paused game has it at 0.
    /// </summary>
    public static void PauseToResult()
    {
        SingletonManagerBase<TimeManager>.GetInstance().TimeScale = 1f;
        GameToResult();
    }
    #endregion


    protected override void Update()
    {
        // Run once per frame, so the static checks and GetEnemyPos return values cached here
        // rather than live ones.
        isRuning = SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.Run;
        isStage = SingletonManagerBase<GameManager>.GetInstance().gameStage == GameState.Stage;
        _enemyPos = SingletonManagerBase<EnemyManager>.GetInstance().GetEnemyPos();
    }

    #region isTunnel isHitEnemy



    /// <summary>
    /// StartGame and GameToResultTor both clear this lock.
    /// </summary>
    public static bool IsInTunnel()
    {
        return Constant.isInTunnelLock;
    }

    //玩家碰撞到了怪物 true是才能吃道具
    public static bool IsHitEnemyLock()
    {
        return Constant.isHitEnemyLock;
    }

    //碰撞到怪物 用于吃道具
    public static void SetInHitEnemy()
    {
        // A player controller must exist, because it is used without a null check.
        Constant.isHitEnemyLock = true;
        SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl().SetInHitEnemy();
        SingletonManagerBase<EnemyManager>.GetInstance().SetInHitEnemyMoveCenter();
    }

    //碰撞怪物 结束
    public static void SetOutHitEnemy()
    {
        Constant.isHitEnemyLock = false;
        // Clearing the lock also removes the terrain manager's pending EnemyHitEvent.
        SingletonManagerBase<TerrainManagerV3>.GetInstance().EnemyHitEvent = null;
        SingletonManagerBase<EnemyManager>.GetInstance().SetOutHitEnemy();
    }

    #endregion

    public static void SetCameraTargetY(float targetY)
    {
        SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetTargetY(targetY);
    }

    private static Vector3 _enemyPos;

    public static Vector3 GetEnemyPos()
    {
        return _enemyPos;
    }

    /// <summary>
    /// StartGame sets this from the HomeInfoPO for the chosen home and passes it to
    /// DifficultyManager and the curved controller.
    /// </summary>
    private HomeInfoPO homeInf;

    #region 重聚
    void OnApplicationFocus(bool hasFocus)
    {
        // When focus is lost outside a tutorial game, the refocus popup is shown and time is
        // frozen. This happens only while running, not after a game over, not when the camera is
        // already paused, and not when the popup is already open, so the popup never stacks.
        if (!hasFocus)
        {
            if (!SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame())
            {
                if (IsRun())
                {
                    if (IsGameOver())
                        return;

                    if (SingletonManagerBase<GameManager>.GetInstance().gameStage != GameState.Run)
                        return;

                    if (SingletonManagerBase<GameManager>.GetInstance().cameraContrl.isPause)
                        return;

                    var ui = SingletonManagerBase<FUIPopupManager>.GetInstance().GetWindowById<FUIWindow_GameRefocusUIVO>(FUIWindowId.GameRefocusUI);
                    if (ui != null)
                        return;

                    SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.GameRefocusUI);
                    GameToPause();
                }
            }
        }
        else
        {
        }
    }
    void OnApplicationPause(bool pauseStatus)
    {
    }
    #endregion
}

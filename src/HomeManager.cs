/*
 * Runs the home scene: it swaps which home model is shown, with slide-in and slide-out tweens,
 * places and animates the player character, and starts the run that hands control to the game.
 * Create fills homeList from the prototypes and awaits the first home change without animation. It
 * then calls ReleaseGame, which needs curHomeCtrl to exist and which picks the hero and builds the
 * player through ChangeRole. _isReadyHome is cleared when a home change starts and set again when
 * its last animation ends. StartToRun launches PlayerHomeToRun, whose handle ReleaseGame later
 * stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class HomeManager : SingletonManagerBase<HomeManager>
{
    /// <summary>
    /// Home instance on screen. ChangeHome releases and destroys it before it builds the next one,
    /// and ReleaseGame, StartGame and FixedUpdate all use it without a null check.
    /// </summary>
    private HomeControl curHomeCtrl;
    private PlayerController playerController;
    /// <summary>
    /// Set by BuyUnLockHome. MoveRole reads it to choose the unlock celebration path over the plain
    /// walk-in.
    /// </summary>
    public static bool isFirstOpenScene = false;
    /// <summary>
    /// X of the player's rest spot. Its Z of -11 is also the target of every walk-in tween.
    /// </summary>
    private const float STAGE_PLAYER_X = -4.92f;
    /// <summary>
    /// Handle of the run-in coroutine, so ReleaseGame can stop a run-in still tweening the player.
    /// </summary>
    private Coroutine coroutine;
    private List<HomeInfoPO> homeList = new List<HomeInfoPO>();
    private bool _isReadyHome = true;
    /// <summary>
    /// Idle seconds needed before a special idle plays. It starts at 6, and each time a special
    /// idle fires it is re-rolled from changeSpecialFreeTime.
    /// </summary>
    private float _changeSpecial = 6f;

    /// <summary>
    /// Seconds spent so far in the free state toward _changeSpecial.
    /// </summary>
    public float _freeTime;

    public HomeControl CurHomeCtrl
    {
        get
        {
            return curHomeCtrl;
        }
    }

    public IEnumerator Create()
    {
        var dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<HomeInfoPO>();
        foreach (HomeInfoPO po in dic.Values)
        {
            homeList.Add(po);
        }

        var id = SingletonManagerBase<UserDataManager>.GetInstance().DefHomeId;
        yield return StartCoroutine(ChangeHomeCtrl(id, false));
        ReleaseGame();
    }

    public IEnumerator ChangeHomeCtrl(int homeId, bool isAction, bool isLeft = true)
    {
        yield return StartCoroutine(ChangeHome(homeId, isAction, isLeft));
    }

    /// <summary>
    /// Swaps homes along Z. Home rest Z is -43 and player rest Z is -11. With isLeft true the
    /// offset is -20: the old home moves to its Z minus 20 and the player to -11 + 20 = 9 over
    /// 0.1s. The new home then starts at -63 and slides to -43 over 0.5s, and MoveRole walks the
    /// player back to -11.
    /// </summary>
    private IEnumerator ChangeHome(int homeId, bool isAction, bool isLeft)
    {
        _isReadyHome = false;

        if (curHomeCtrl != null)
        {
            if (isAction)
            {
                float offsetZ = isLeft ? -20 : 20;
                float moveTime = 0.1f;

                curHomeCtrl.transform.DOMoveZ(curHomeCtrl.transform.position.z + offsetZ, moveTime); //小屋
                playerController.transform.DOMoveZ(-11f - offsetZ, moveTime); //角色

                yield return new WaitForSeconds(moveTime); //动画
            }

            // ReleaseHome runs before the GameObject is destroyed, so the home can release what it
            // holds while still alive.
            this.curHomeCtrl.ReleaseHome();
            GameObject.DestroyObject(curHomeCtrl.gameObject);
        }

        HomeInfoPO homeInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<HomeInfoPO>(homeId);

        // The prototype's homeTerrainId selects which prefab is fetched for this home.
        var prefab = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(homeInf.homeTerrainId);

        prefab.obj.transform.position = new Vector3(0, 0f, -43f);
        var ctrl = prefab.obj.GetComponent<HomeControl>();
        ctrl.InitHome(homeId);
        // The chest is hidden for every new home. ShowBaoXiang may show it again after its delay.
        NotificationCenter.DefaultCenter().PostNotification("baoXiangVisiable", false);
        this.curHomeCtrl = ctrl;


        SHome home = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(homeId);
        // A locked home is drawn grey, and BuyUnLockHome un-greys it after unlocking.
        this.curHomeCtrl.SetMeshRandererGray(home.isLock);


        if (isAction)
        {

            float offsetZ = isLeft ? -20 : 20;
            prefab.obj.transform.position = new Vector3(0, 0f, -43f + offsetZ);
            float moveTime = 0.5f;
            prefab.obj.transform.DOMoveZ(-43f, moveTime);


            yield return new WaitForSeconds(moveTime); //动画

            // For an unlocked home, either the upgrade interface opens once (the flag is consumed)
            // or the chest check starts. In both cases MoveRole walks the player in and sets
            // _isReadyHome at its end.
            if (home.isLock == false)
            {
                if (Constant.isAutoBacktoUpgrade)
                {
                    Global.ChangeInterface(FUIInterfaceId.HomeUpgrade);
                    Constant.isAutoBacktoUpgrade = false;
                }
                else
                {
                    StartCoroutine(ShowBaoXiang(homeId));
                }
                StartCoroutine(MoveRole(isLeft, homeId));

            }
            else
            {
                // A locked home is ready at once. The popup gets its home id before it is shown.
                _isReadyHome = true;
                FUIWindow_JiesuojianzhuVO.SetHomeId(homeId);
                SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Jiesuojianzhu);
                NotificationCenter.DefaultCenter().PostNotification("baoXiangVisiable", false);
            }



        }
        else
        {
            // Without animation the home is ready immediately, as on the first Create call.
            _isReadyHome = true;
        }


    }

    private IEnumerator ShowBaoXiang(int homeId)
    {
        // Waits 1.266s and then shows the chest only if Global reports the current home should
        // show one.
        yield return new WaitForSeconds(1.266f);
        if (Global.IsCurrentHomeShowBaoXiang())
        {
            NotificationCenter.DefaultCenter().PostNotification("baoXiangVisiable", true);
        }
    }

    /// <summary>
    /// Walks the player back to rest and ends by setting _isReadyHome. The plain path takes 0.533 +
    /// 0.733 = 1.266s. The first-open path adds 1.6 + 1 = 2.6s, plus another 1s when home 2 is
    /// shown while player 2002 is still locked.
    /// </summary>
    private IEnumerator MoveRole(bool isLeft, int homeId)
    {
        NotificationCenter.DefaultCenter().PostNotification("u_home_refreshbtn");

        // The left or right walk state is chosen only outside the first-open flow. That flow plays
        // "hero_determine" instead.
        if (isFirstOpenScene == false)
        {
            if (isLeft)
            {
                playerController.ChangeState(PlayerEntityHomeMoveL.Instance);
            }
            else
            {
                playerController.ChangeState(PlayerEntityHomeMoveR.Instance);
            }
        }

        float moveTime = 0.533f;
        playerController.transform.DOMoveZ(-11, moveTime);

        yield return new WaitForSeconds(moveTime);






        yield return new WaitForSeconds(0.733f);




        if (isFirstOpenScene)
        {
            playerController.SetAniActionName("hero_determine", false);
            EffectBase effect = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.scene_open, playerController.transform.position);
            effect.ReStart(true);

            yield return new WaitForSeconds(1.600f);

            yield return new WaitForSeconds(1f);
            SHome shome = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(homeId);
            // The home UI's unlock effect runs only after the celebration waits.
            SetHomeUIUnLockIn(shome);

            if (shome.id == 2)
            {
                int playerId = 2002;
                SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
                if (player.isLock)
                {
                    yield return new WaitForSeconds(1f);
                }
            }

            _isReadyHome = true;
        }
        else
        {
            // Ends the walk state on the plain path before the home is marked ready.
            playerController.ChangeHomeHeroMoveEnd();
            _isReadyHome = true;
        }


    }

    /// <summary>
    /// Unlocks and saves the home, un-greys it, and awaits the first-open walk with isLeft true, so
    /// the coroutine finishes when _isReadyHome is set again.
    /// </summary>
    public IEnumerator BuyUnLockHome(int homeId)
    {
        isFirstOpenScene = true;

        SHome shome = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(homeId);
        shome.isLock = false;
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveHome();
        this.curHomeCtrl.SetMeshRandererGray(shome.isLock);

        yield return StartCoroutine(MoveRole(true, homeId));
    }

    private void SetHomeUIUnLockIn(SHome shome)
    {
        FUIWindow_HomeUIVO window = FUIManager.Instance.GetWindowById<FUIWindow_HomeUIVO>(FUIWindowId.HomeUI);
        window.CustomHomeUIUnLockIn(shome);
    }

    /// <summary>
    /// Exposes _isReadyHome, which is false while ChangeHome or MoveRole is still animating.
    /// </summary>
    public bool isRandyHome()
    {
        return _isReadyHome;
    }

    /// <summary>
    /// Releases PlayerManager's current player, then creates the new one at (STAGE_PLAYER_X, 0,
    /// -11) turned 90 degrees about Y, and records it as the run role.
    /// </summary>
    public void ChangeRole(int roleId)
    {
        SingletonManagerBase<PlayerManager>.GetInstance().ReleaseGame();
        this.playerController = null;
        this.playerController = SingletonManagerBase<PlayerManager>.GetInstance().CreatePlayer(roleId);
        playerController.transform.position = new Vector3(STAGE_PLAYER_X, 0f, -11f);
        playerController.transform.eulerAngles = new Vector3(0f, 90f, 0f);

        Constant.runRolePlayerId = roleId;

    }

    public void StartGame()
    {
        curHomeCtrl.StartGame();


    }

    /// <summary>
    /// Resets enemies and the home, then settles on one hero id. A released game outside teaching
    /// swaps in a trial role, if one exists, and stores the selected hero as lastHeroId. Teaching
    /// with the upgrade script finished forces Player_FeiFeiId. On the first entry outside
    /// teaching, 2001 is used when the selected or last hero is locked. The id that results is
    /// written to Select_HeroId, resultPlayerId and the user's selectHeroId.
    /// </summary>
    public void ReleaseGame()
    {
        SingletonManagerBase<EnemyManager>.GetInstance().ReleaseGame();
        this.curHomeCtrl.ReleaseGame();

        int heroId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId;
        Constant.resultPlayerId = heroId;

        if (Constant.isGameRelease && !TeachManager.IsTeach())
        {
            int runRoleId = SingletonManagerBase<PlayerManager>.GetInstance().GetRunGiftRoleId();
            if (runRoleId != -1)//如果有试穿过的角色
            {
                SingletonManagerBase<UserDataManager>.GetInstance().GetUser().lastHeroId = heroId;
                heroId = runRoleId;
            }
        }
        else
        {
            if (TeachManager.IsTeach() && SingletonManagerBase<TeachManager>.GetInstance().IsCurUpgradeScFinish())
            {
                SingletonManagerBase<UserDataManager>.GetInstance().GetUser().lastHeroId = heroId;
                heroId = Constant.Player_FeiFeiId;
                Constant.resultPlayerId = heroId;
            }
            else if (HomeManager.firstInGame && !TeachManager.IsTeach())
            {
                // A lastHeroId of 0 is replaced by 2001 before its lock state is read.
                if (SingletonManagerBase<UserDataManager>.GetInstance().GetUser().lastHeroId == 0)
                {
                    SingletonManagerBase<UserDataManager>.GetInstance().GetUser().lastHeroId = 2001;
                }
                if (SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(heroId).isLock
                    || SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(SingletonManagerBase<UserDataManager>.GetInstance().GetUser().lastHeroId).isLock)
                {
                    SingletonManagerBase<UserDataManager>.GetInstance().GetUser().lastHeroId = 2001;
                    heroId = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().lastHeroId;
                }

                Constant.resultPlayerId = heroId;

                // firstInGame is static, so this branch runs at most once per process.
                firstInGame = false;
            }
        }


        Constant.Select_HeroId = heroId;
        Constant.resultPlayerId = heroId;
        SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId = heroId;

        ChangeRole(heroId);

        SingletonManagerBase<GameManager>.GetInstance().CameraContrl.CallCameraHome();

        // Stops a run-in that is still going, so it cannot tween the new player or switch to the
        // Run state afterwards.
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
    }

    /// <summary>
    /// NPCs are created before the run-in starts, and the handle is kept for ReleaseGame.
    /// </summary>
    public void StartToRun()
    {
        SingletonManagerBase<EnemyManager>.GetInstance().CreateGameNPC();
        coroutine = StartCoroutine(PlayerHomeToRun());

    }

    /// <summary>
    /// Run-in in three linear steps, 1.02s in all: a 0.02s turn to yaw 64; 0.4s to (-2.98, 0,
    /// -6.75) while turning to yaw 17.8; then 0.6s to x 0, z -1 and yaw 0. Only after that does the
    /// game state become Run.
    /// </summary>
    private IEnumerator PlayerHomeToRun()
    {
        SingletonManagerBase<GameManager>.GetInstance().CameraContrl.CallStart();

        float frame1Time = 0.4f;
        float frame2Time = 0.6f;

        playerController.SetFreeToRun();
        playerController.transform.DORotate(new Vector3(0, 64, 0), 0.02f).SetEase(Ease.Linear);


        yield return new WaitForSeconds(0.02f);

        playerController.transform.DOMove(new Vector3(-2.98f, 0f, -6.75f), frame1Time).SetEase(Ease.Linear);
        playerController.transform.DORotate(new Vector3(0, 17.8f, 0), frame1Time).SetEase(Ease.Linear);



        yield return new WaitForSeconds(frame1Time);

        playerController.transform.DORotate(new Vector3(0, 0f, 0), frame2Time).SetEase(Ease.Linear);
        playerController.transform.DOMoveX(0f, frame2Time).SetEase(Ease.Linear);
        playerController.transform.DOMoveZ(-1f, frame2Time).SetEase(Ease.Linear);


        yield return new WaitForSeconds(frame2Time);

        SingletonManagerBase<GameManager>.GetInstance().SetState(GameState.Run);
    }

    private static float changeSpecialFreeTime
    {
        get
        {
            // Each read gives a fresh random value, so the gap between special idles changes every
            // time.
            return Random.Range(4f, 8f);
        }
    }

    /// <summary>
    /// Counts only while the player is in the free state. Time in other states neither adds nor
    /// resets, so a player who leaves free after 3s resumes from 3 later. When the threshold is
    /// passed, the special idle plays and the count restarts against a new threshold.
    /// </summary>
    private void UpdateHomePlayer()
    {
        if (playerController != null)
        {
            if (playerController.mStateMachine.CurrentState == PlayerEntityFree.Instance)
            {
                if (_freeTime > _changeSpecial)
                {
                    playerController.ChangeState(PlayerEntitySpecialFree.Instance);
                    _freeTime = 0f;
                    _changeSpecial = changeSpecialFreeTime;
                }
                else
                {
                    _freeTime += Time.deltaTime;
                }
            }
        }

    }

    protected override void Update()
    {
        // Idle counting happens only on the stage while the home interface is shown.
        if (GameManager.IsStage())
        {
            if (FUIManager.Instance.IsShowInterface(FUIInterfaceId.Home))
            {
                UpdateHomePlayer();
            }
        }

    }

    /// <summary>
    /// When the fixed-update flag is on, pushes the home toward -Z by GameSpeedTimeNow each fixed
    /// step. It stops once the run distance passes five terrain lengths, so a terrainLength of 100
    /// stops it after 500.
    /// </summary>
    private void FixedUpdate()
    {
        if (Constant.isUseFixedUpdate == true)
        {
            float time = TerrainManagerV3.GameSpeedTimeNow;

            if (TerrainManagerV3.CurRunDistance > (Global.GetConstants().terrainLength * 5))
            {
                return;
            }
            curHomeCtrl.transform.Translate(Vector3.back * 1f * time);
        }

    }



    /// <summary>
    /// Linear search by id. When nothing matches it logs an error and returns null.
    /// </summary>
    public HomeInfoPO GetHomeInf(int homeId)
    {
        for (int i = 0; i < homeList.Count; i++)
        {
            if (homeId == homeList[i].id)
            {
                return homeList[i];
            }
        }
        Debug.LogError("未找到对应:" + homeId + ",HomeInfoPO");
        return null;
    }

    /// <summary>
    /// The player is scaled to 0 over 0.1s while the upgrade plays. HomeUpgradeRoleEnd restores the
    /// scale at once and plays "hero_build3".
    /// </summary>
    public void HomeUpgradeRoleStart()
    {
        playerController.ChangeState(PlayerEntityRun.Instance);
        playerController.transform.DOScale(0f, 0.1f);
    }

    public void HomeUpgradeRoleEnd()
    {
        playerController.ChangeState(PlayerEntityFree.Instance);
        playerController.transform.localScale = Vector3.one;
        playerController.SetAniActionName("hero_build3", false);
    }


    public static bool firstInGame = true;
}

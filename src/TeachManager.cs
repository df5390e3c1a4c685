/*
 * Drives a first-run tutorial as a chain of steps, with the current step kept in _teachId and
 * loaded from saved user data by Init. Each screen (home, result, home upgrade, egg, chest) calls
 * its ReStart method to show the highlights for the current step. The screen's action hooks
 * advance the step, persist it through SaveTeachData, and usually call ReStart again so the screen
 * redraws for the new step. Ads are suppressed while the tutorial is unfinished, and the
 * suppression is lifted when the home screen redraws at Finish. IsTeach reads a static copy that
 * Update refreshes every frame, while the other queries read _teachId directly.
 */
using game;
using System;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using DG.Tweening;
using DG.Tweening.Core;
using System.Collections;
using Object = UnityEngine.Object;

public class TeachManager : SingletonManagerBase<TeachManager>
{
    /// <summary>
    /// Saved tutorial record from user data; SaveTeachData writes _teachId back into its teachType
    /// before asking UserDataManager to save it.
    /// </summary>
    private STeach _teach;
    /// <summary>
    /// Current step, and every ReStart and action method switches on it. It is cast from the saved
    /// int, so whatever number was stored becomes the starting step.
    /// </summary>
    private TeachId _teachId;
    /// <summary>
    /// Set only by SetTeachGameFinish and never saved, so it lasts for this session only.
    /// ReStartResultUI needs it to move the tutorial from InRunning to InHomeUpgrade.
    /// </summary>
    private bool _isTeachGameFinish;
    /// <summary>
    /// Tutorial prompts already shown in the current game. StartGame and ReleaseGame empty it, and
    /// AddGameTeachState keeps it free of duplicates.
    /// </summary>
    private List<GameTeachType> _gameTeachState = new List<GameTeachType>();
    /// <summary>
    /// Must run before any query, because _teach and _teachId are filled only here. Any saved step
    /// other than Finish turns on TeldanexAdManagr.customNotAd.
    /// </summary>
    public void Init()
    {
        _teach = UserDataManager.GetInstance().GetTeach();
        _teachId = (TeachId)_teach.teachType;

        if (_teachId != TeachId.Finish)
        {
            TeldanexAdManagr.customNotAd = true;
        }
    }

    /// <summary>
    /// Event names that SaveTeachData sends when certain steps are saved.
    /// </summary>
    private static string Teach_running_finish = "Teach_running_finish";
    private static string Teach_homeUpgrade_finish = "Teach_homeUpgrade_finish";
    private static string Teach_open_egg = "Teach_open_egg";
    private static string Teach_open_freeEgg = "Teach_open_freeEgg";
    private static string Teach_finish = "Teach_finish";

    /// <summary>
    /// Static copy of _IsTeach, so the static IsTeach can answer without an instance. It stays
    /// false until the first Update runs.
    /// </summary>
    private static bool _isTeachNotFinish;

    /// <summary>
    /// The class uses StartCoroutine, so it is a MonoBehaviour, and Unity calls this every frame. A
    /// step change therefore reaches IsTeach only after the next Update.
    /// </summary>
    private void Update()
    {
        _isTeachNotFinish = _IsTeach();
    }

    /// <summary>
    /// 更改教学状态
    /// </summary>
    /// <param name="id"></param>
    public void SetTeachId(TeachId id)
    {
        // Changes only the in-memory step. Callers that need the step kept call SaveTeachData
        // afterwards.
        this._teachId = id;
    }

    /// <summary>
    /// 保存教学进度
    /// </summary>
    private void SaveTeachData()
    {
        // The step is stored as the enum's number, which Init later casts back.
        _teach.teachType = (int)_teachId;
        UserDataManager.GetInstance().SoleSaveTeach();

        // Sends an analytics event only for milestone steps. Steps without their own case send
        // nothing, but the save above happens either way.
        switch (_teachId)
        {
            case TeachId.InRunning:
                break;
            case TeachId.InHomeUpgrade:
                //表示跑完第一关
                BXStatisticsManage.Instance.Event(Teach_running_finish);
                break;
            case TeachId.UpgradeSc:
                break;
            case TeachId.UpgradeSc_Finish:
                //表示升级完提升
                BXStatisticsManage.Instance.Event(Teach_homeUpgrade_finish);
                break;
            case TeachId.InTreasureBox:
                //表示跑完第二关并开始开箱子教学
                BXStatisticsManage.Instance.Event(Teach_open_egg);
                break;
            case TeachId.TreasureBoxOpenFinish:
                //表示开完第一次免费的箱子
                BXStatisticsManage.Instance.Event(Teach_open_freeEgg);
                break;
            case TeachId.TreasureClickFreeFinish:
                break;
            case TeachId.Finish:
                //表示教学结束
                BXStatisticsManage.Instance.Event(Teach_finish);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StartGame()
    {
        this._gameTeachState.Clear();
    }

    /// <summary>
    /// 结束游戏
    /// </summary>
    public void ReleaseGame()
    {
        this._gameTeachState.Clear();
    }

    /// <summary>
    /// 添加教程状态
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public bool AddGameTeachState(GameTeachType state)
    {
        // Linear scan for duplicates. It returns false without adding when the state is already
        // recorded, so the result is true only the first time a state is added in a game.
        for (int i = 0; i < _gameTeachState.Count; i++)
        {
            if (_gameTeachState[i] == state)
            {
                return false;
            }
        }
        this._gameTeachState.Add(state);
        return true;
    }

    /// <summary>
    /// 判断未完成 local版本
    /// </summary>
    /// <returns></returns>
    public static bool IsTeach()
    {
        // Returns the value cached by the last Update, not the live step.
        return _isTeachNotFinish;
    }

    /// <summary>
    /// 判断是否完成教学
    /// </summary>
    /// <returns></returns>
    private bool _IsTeach()
    {
        // True for every step except Finish.
        if ( _teachId == TeachId.Finish)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 是否正在教学跑步
    /// </summary>
    /// <returns></returns>
    public bool IsTeachGame()
    {
        // True only during InRunning, and only before SetTeachGameFinish has been called this
        // session.
        if (!_isTeachGameFinish && _teachId == TeachId.InRunning)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否在跑步教学
    /// </summary>
    /// <returns></returns>
    public bool IsInRunning()
    {
        return _teachId == TeachId.InRunning;
    }

    /// <summary>
    /// 判断是不是打开宝箱
    /// </summary>
    /// <returns></returns>
    public bool IsNotInTreasureBox()
    {
        // Compares the step's raw enum number, so any step numbered below 5 returns true.
        return (int)_teachId < 5;
    }

    public void SetTeachGameFinish()
    {
        _isTeachGameFinish = true;
    }

    #region 生成箱子
    /// <summary>
    /// Chests spawn once the cached flag says the tutorial is over, or when the step's number is 4
    /// or more. Steps with lower numbers suppress them.
    /// </summary>
    public bool IsSpawnTreasureChest()
    {
        if (!IsTeach())
        {
            return true;
        }
        if ((int)_teachId >= 4)
        {
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// 判断当前教学是不是到升级教学结束
    /// </summary>
    /// <returns></returns>
    public bool IsCurUpgradeScFinish()
    {
        if (_teachId == TeachId.UpgradeSc_Finish)
        {
            return true;
        }
        return false;
    }

    #region HomeUI教学
    /// <summary>
    /// 重设homeUI ui
    /// </summary>
    /// <param name="window"></param>
    public void ReStartHomeUI(FUIWindow_HomeUIVO window)
    {
        // Requires the window to hold a UI_HomeUI, because the cast result is used without a
        // check.
        UI_HomeUI _fui = window.GetFuiWindow() as UI_HomeUI;
        // Hides the overlay and m_zhu and turns ad suppression back on first. Each call then
        // starts from the same state, and only the matching case below shows what it needs.
        _fui.m_teach_keep.visible = false;
        _fui.m_zhu.visible = false;
        TeldanexAdManagr.customNotAd = true;

        switch (_teachId)
        {
            case TeachId.InRunning:
                // Plays the intro transition, and its completion callback starts the shake looping
                // without end (-1 repeats) until a later step stops it.
                _fui.t_Teach_InRunning.Play(() =>
                {
                    _fui.t_Teach_InRun_shake.Play(-1, 1f, null);
                });
                break;
            case TeachId.InHomeUpgrade:
                _fui.t_Teach_InHomeUpgrade.Play(() =>
                {
                    _fui.t_Teach_Qianghua_shake.Play(-1, 1f, null);
                });

                // With the overlay at 99 and the target button at 100, the button is drawn above
                // the overlay.
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_Btn_qianghua.sortingOrder = 100;

                break;
            case TeachId.UpgradeSc_Finish:
                // Stops both looping shakes that earlier steps may have started in this window.
                _fui.t_Teach_InRun_shake.Stop();
                _fui.t_Teach_Qianghua_shake.Stop();
                _fui.t_Teach_HomeUpgradeFinish.Play();

                _fui.m_com_ripple.visible = true;
                break;
            // All three box steps share the same highlight on the box button.
            case TeachId.InTreasureBox:
            case TeachId.TreasureBoxOpenFinish:
            case TeachId.TreasureBuyOpen:
                _fui.t_Teach_InTreasureBox.Play(() =>
                {
                    _fui.t_Teach_baoxianxiang_shake.Play(-1, 1f, null);
                });

                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_Btn_baoxianxiang.sortingOrder = 100;

                break;
            case TeachId.TreasureClickFreeFinish:
                _fui.t_Teach_baoxianxiang_shake.Stop();
                _fui.t_Teach_TreasureClickFreeFinish.Play();
                window.RefreshGiftBtn();
                _fui.m_zhu.visible = true;

                //打开宝箱完成时，提示关闭
                SetTeachId(TeachId.Finish);
                SaveTeachData();

                if (Global.IsPayVersion())
                {
                }
                _fui.m_com_ripple.visible = true;
                NotificationCenter.DefaultCenter().PostNotification("baoXiangVisiable", true);
                break;
            case TeachId.Finish:
                _fui.m_zhu.visible = true;
                _fui.m_Btn_huodong.visible = false;
                window.RefreshGiftBtn();
                // Within this class, this is the only line that turns ad suppression off.
                TeldanexAdManagr.customNotAd = false;
                break;
            default:
                break;
        }
    }

    public bool IsPlayerUpgradeHint()
    {
        // Upgrade hints are allowed only at TreasureClickFreeFinish or Finish.
        if (_teachId == TeachId.Finish || _teachId == TeachId.TreasureClickFreeFinish)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region ResultUI教学
    /// <summary>
    /// 重设resultUI
    /// </summary>
    /// <param name="window"></param>
    public void ReStartResultUI(FUIWindow_ResultUIVO window)
    {
        UI_ResultUI _fui = window.GetFuiWindow() as UI_ResultUI;
        _fui.m_teach_keep.visible = false;

        switch (_teachId)
        {
            case TeachId.InRunning:
                //当前状态为运行教学，并且完成
                if (this._isTeachGameFinish)
                {
                    SetTeachId(TeachId.InHomeUpgrade);
                    SaveTeachData();
                    ReStartResultUI(window);
                }
                else
                {
                    // While the running lesson is not yet passed, the upgrade and box buttons stay
                    // hidden on the result screen.
                    _fui.m_Btn_qianghua.visible = false;
                    _fui.m_Btn_baoxianxiang.visible = false;
                }
                break;
            case TeachId.InHomeUpgrade:
                break;
            case TeachId.UpgradeSc_Finish:

                //判断玩家启动app是否是为了观看开箱，如果不是，将结束教学
                long count = UserDataManager.GetInstance().GetUser().addEggSort.Count;
                if (count == 0)
                {
                    //不管付费多少，都获取箱子
                    UserDataManager.GetInstance().AddBoxCurrency(Currency.Egg_color);
                }

                SetTeachId(TeachId.InTreasureBox);
                SaveTeachData();
                ReStartResultUI(window);
                break;
            case TeachId.InTreasureBox:
                break;
            default:
                break;
        }
    }
    #endregion

    #region HomeUpgrade教学
    public void ReStartHomeUpgrade(FUIWindow_HomeUpgradeVO window)
    {
        UI_HomeUpgrade _fui = window.GetFuiWindow() as UI_HomeUpgrade;
        _fui.m_teach_keep.visible = false;

        // The upgrade info supplies the icon name and buyConsumeId used to fill the teaching
        // button.
        UI_qianghuashengji _chtem = window.GetTeachType();
        HomeUpgradeInfoPO curHomIP = _chtem.GetUpgradeInfo();
        switch (_teachId)
        {
            case TeachId.InHomeUpgrade:
            case TeachId.UpgradeSc:
                // Hides the real build slot 1 while the teaching button stands in for it;
                // HomeUpgradeFinish shows the slot again.
                window.GetTeachType().GetTeachBuild(1).visible = false;
                _fui.m_Btn_teach_sc_xiaohao.visible = false;
                _fui.m_Btn_teach_sc_xiaohao.m_Btn_buidl.m_Img_build.icon = UIPackage.GetItemURL("game", curHomIP.colorizedIconName);

                // The cost takes two lookups. The consume id gives a ConsumeInfoPO whose value2 is
                // shown as the amount and whose value1 is a currency id. That currency's first two
                // btnIconName entries are the package and item names for the icon.
                int consume = curHomIP.buyConsumeId;
                ConsumeInfoPO com = PropertyManager.GetInstance().GetPrototypeValue<ConsumeInfoPO>(consume);
                _fui.m_Btn_teach_sc_xiaohao.m_Com_build.m_title.text = com.value2.ToString();
                CurrencyInfoPO cur = PropertyManager.GetInstance().GetPrototypeValue<CurrencyInfoPO>(com.value1);
                _fui.m_Btn_teach_sc_xiaohao.m_Com_build.m_icon.icon = UIPackage.GetItemURL(cur.btnIconName[0], cur.btnIconName[1]);
                _fui.m_Btn_teach_sc_xiaohao.m_BJ_duihao.visible = false;
                _fui.m_Btn_teach_sc_xiaohao.m_Com_build.visible = true;

                // The teaching button stays hidden here and appears only after the coroutine's
                // delay.
                this.StartCoroutine(delayShow(_fui, window));
                
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_Btn_teach_sc_xiaohao.sortingOrder = 100;

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the 0.7 s wait stretches or stops with Time.timeScale.
    /// </summary>
    private IEnumerator delayShow(UI_HomeUpgrade _fui, FUIWindow_HomeUpgradeVO window)
    {
        yield return new WaitForSeconds(0.7f);
        _fui.m_Btn_teach_sc_xiaohao.visible = true;
        // Loops the breathing transition without end (-1 repeats) with no delay.
        _fui.m_Btn_teach_sc_xiaohao.t_huxi.Play(-1, 0f, null);
        
        // Places the teaching button over build slot 1. The slot's origin is converted to global
        // screen coordinates, then into GRoot's local space, and the result is assigned as the
        // button's position.
        Vector2 screenPos = window.GetTeachType().GetTeachBuild(1).LocalToGlobal(Vector2.zero);
        //读取当前GUI系统的左下角位置坐标
        Vector2 logicScreenPos = GRoot.inst.GlobalToLocal(screenPos);
        _fui.m_Btn_teach_sc_xiaohao.xy = logicScreenPos;
        _fui.m_Btn_teach_sc_xiaohao.m_Btn_buidl.ShowSelect();

        _fui.t_teach_upgrade_sc.Play(() =>
        {
        });
    }

    public void HomeUpgradeFinish(FUIWindow_HomeUpgradeVO window)
    {
        // Shows slot 1 again, removes the teaching button and saves UpgradeSc_Finish.
        // ReStartResultUI later turns that step into InTreasureBox.
        UI_HomeUpgrade _fui = window.GetFuiWindow() as UI_HomeUpgrade;
        _fui.m_teach_keep.visible = false;
        _fui.m_Btn_teach_sc_xiaohao.visible = false;
        window.GetTeachType().GetTeachBuild(1).visible = true;
        SetTeachId(TeachId.UpgradeSc_Finish);
        SaveTeachData();
    }
    #endregion

    #region EggUI教学
    /// <summary>
    /// 重设baoxianggxiang ui
    /// </summary>
    /// <param name="window"></param>
    public void ReStartEggUI(FUIWindow_EggUIVO window)
    {
        UI_EggUI _fui = window.GetFuiWindow() as UI_EggUI;

        _fui.m_teach_keep.visible = false;
        // Each box step shows the instant-open button in place of the countdown button and moves
        // the highlight to the next control.
        switch (_teachId)
        {
            case TeachId.InTreasureBox:
                _fui.m_Btn_daojishi.visible = false;
                _fui.m_Btn_lijidakai1.visible = true;
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_com_down_panel.sortingOrder = 100;

                _fui.t_Teach_Instant_Open.Play(() =>
                {
                    _fui.m_com_down_panel.t_Teach_lijidakai_shake.Play(-1, 1f, null);
                });

                break;
            case TeachId.TreasureBoxOpenFinish:
                _fui.m_Btn_daojishi.visible = false;
                _fui.m_Btn_lijidakai1.visible = true;
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_com_down_panel.sortingOrder = 100;
                _fui.m_com_down_panel.t_Teach_lijidakai_shake.Stop();

                _fui.t_Teach_Instant_Open.Play(() =>
                {
                    _fui.m_com_down_panel.t_Teach_normal_free_shake.Play(-1, 1f, null);
                });

                window.SetNormalBoxStatus(false);
                break;
            // Puts the down panel back to order 0, so only m_Btn_lijidakai1 sits above the
            // overlay. It also sets freeboxstatus to 2 in the user's box data, but no save is
            // called here.
            case TeachId.TreasureBuyOpen:
                _fui.m_com_down_panel.sortingOrder = 0;
                SBox box = UserDataManager.GetInstance().GetBox();
                box.freeboxstatus = 2;
                _fui.m_Btn_daojishi.visible = false;
                _fui.m_Btn_lijidakai1.visible = true;
                _fui.m_teach_keep.sortingOrder = 99;
                _fui.m_Btn_lijidakai1.sortingOrder = 100;
                _fui.m_com_down_panel.t_Teach_normal_free_shake.Stop();

                _fui.t_Teach_Instant_Open.Play(() =>
                {
                    _fui.t_Teach_buy_Egg_shake.Play(-1, 1f, null);
                });
                break;
            case TeachId.TreasureClickFreeFinish:
                _fui.t_Teach_buy_Egg_shake.Stop();
                _fui.m_Btn_daojishi.visible = true;
                _fui.m_Btn_lijidakai1.visible = false;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each Egg hook advances only from the one step it expects, then saves and redraws:
    /// InTreasureBox, then TreasureBoxOpenFinish, then TreasureBuyOpen, then
    /// TreasureClickFreeFinish. At any other step the call does nothing, so repeated clicks do not
    /// skip steps.
    /// </summary>
    public void EggOpenBox(FUIWindow_EggUIVO window)
    {
        switch (_teachId)
        {
            case TeachId.InTreasureBox:
                SetTeachId(TeachId.TreasureBoxOpenFinish);
                SaveTeachData();
                ReStartEggUI(window);
                break;
        }
    }

    public void EggOpenFreeBtn(FUIWindow_EggUIVO window)
    {
        switch (_teachId)
        {
            case TeachId.TreasureBoxOpenFinish:
                SetTeachId(TeachId.TreasureBuyOpen);
                SaveTeachData();
                ReStartEggUI(window);
                break;
        }
    }

    public void EggOpenBuyFreeBtn(FUIWindow_EggUIVO window)
    {
        switch (_teachId)
        {
            case TeachId.TreasureBuyOpen:
                SetTeachId(TeachId.TreasureClickFreeFinish);
                SaveTeachData();
                ReStartEggUI(window);
                break;
        }
    }
    #endregion

    #region TreasureChest教学
    /// <summary>
    /// 重设TreasureChest ui
    /// </summary>
    /// <param name="window"></param>
    public void ReStartTreasureChestUI(FUIWindow_TreasureChestVO window)
    {
        UI_TreasureChest _fui = window.GetFuiWindow() as UI_TreasureChest;

        _fui.m_teach_keep.visible = false;
        switch (_teachId)
        {
            case TeachId.InTreasureBox:
                _fui.t_Teach_Instant_Open.Play(() =>
                {
                    _fui.t_Teach_lijidakai_shake.Play(-1, 1f, null);
                });
                break;
            case TeachId.TreasureBoxOpenFinish:
                _fui.t_Teach_lijidakai_shake.Stop();
                _fui.t_Teach_Instant_Open.Play(() =>
                {
                    _fui.t_Teach_normal_free_shake.Play(-1, 1f, null);
                });
                window.SetNormalBoxStatus(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Like EggOpenBox, this advances only from InTreasureBox, and then redraws the chest window.
    /// </summary>
    public void TreasureChestOpenBox(FUIWindow_TreasureChestVO window)
    {
        switch (_teachId)
        {
            case TeachId.InTreasureBox:
                SetTeachId(TeachId.TreasureBoxOpenFinish);
                SaveTeachData();
                ReStartTreasureChestUI(window);
                break;
        }
    }

    /// <summary>
    /// From TreasureBoxOpenFinish this jumps straight to TreasureClickFreeFinish, skipping the
    /// TreasureBuyOpen step that the egg path uses. Unlike the other hooks, it does not redraw the
    /// window.
    /// </summary>
    public void TreasureChestOpenFreeBtn(FUIWindow_TreasureChestVO window)
    {
        switch (_teachId)
        {
            case TeachId.TreasureBoxOpenFinish:
                SetTeachId(TeachId.TreasureClickFreeFinish);
                SaveTeachData();
                break;
        }
    }

    /// <summary>
    /// True only between opening the first box and the free-box click, which is the step in which
    /// the chest screen highlights the free button.
    /// </summary>
    public bool IsTeachChestOpenFree()
    {
        if (_teachId == TeachId.TreasureBoxOpenFinish)
        {
            return true;
        }
        return false;
    }

    #endregion
}

/*
 * Settings popup. ReStart builds one toggle row per entry of ITEM_NAMES, and each row's checkmark
 * reflects the stored value of its setting. Clicking a row flips that value, saves it, refreshes
 * every checkmark and applies the matching quality, sound or music side effect. The other buttons
 * close the popup, open the code popup, or open the shared info popup with help or developer text.
 * The list is emptied in InitOnAwake and DisposeWindow.
 */
using UnityEngine;
using FairyGUI;
using game;
using System.Collections.Generic;

public class FUIWindow_GameSettingUIVO : FUIWindowBase	
{
    protected game.UI_GameSettingUI _fui;

    /// <summary>
    /// Array order decides the setting: index i maps to SettingType value i + 1. The first name
    /// pairs with value 1, and the third with value 3.
    /// </summary>
    private static string[] ITEM_NAMES = new string[] { "音乐", "音效", "高画质体验", };

    /// <summary>
    /// Rows are kept in the same order as ITEM_NAMES. UpdateSettingItem relies on that index to
    /// find each row's setting.
    /// </summary>
    private List<game.UI_BJ_xuanxiang> itemList = new List<game.UI_BJ_xuanxiang>();

	public FUIWindow_GameSettingUIVO()
	{

	}


	public override void InitOnAwake()
	{

        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_shezhi.m_Btn_guanbi, CloseWindow);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_shezhi.m_Btn_bangzhuxinxi, ShowHelpInfo);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_shezhi.m_Btn_kaifashang, ShowDevelopersInfo);        
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_shezhi.m_Btn_DuiHuan, OnDuiHuanButtonClick);
        _fui.m_shezhi.m_list.RemoveChildren();
	}

	public override void ReAwake()
	{

	}

	public override void ReStart()
	{
        CreateSettingItem();
	}

    public override void DisposeWindow()
    {
        itemList.Clear();
        _fui.m_shezhi.m_list.RemoveChildren();
        base.DisposeWindow();
    }


    private void CreateSettingItem()
    {
        itemList.Clear();
        for (int i = 0; i < ITEM_NAMES.Length; i++)
        {
            UI_BJ_xuanxiang item = UI_BJ_xuanxiang.CreateInstance();
            item.m_title.text = ITEM_NAMES[i];
            // For example, i = 2 gives (SettingType)3. The same value is registered with
            // AddCustomEventArray below, so ClickSetting receives it as callback.data.
            SettingType setting = (SettingType)(i + 1);
            int state = SingletonManagerBase<UserDataManager>.GetInstance().GetGameSetting((SettingType)(i + 1));
            // Any nonzero stored value counts as on and shows the checkmark; zero hides it.
            item.m_duihao.visible = (state != 0);
            item.name = "Btn_Setting";
            _fui.m_shezhi.m_list.AddChild(item);
            itemList.Add(item);
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(item, i, ClickSetting, setting);
        }
    }

    private void UpdateSettingItem()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            UI_BJ_xuanxiang item = itemList[i];
            SettingType setting = (SettingType)(i + 1);
            int state = SingletonManagerBase<UserDataManager>.GetInstance().GetGameSetting((SettingType)(i + 1));
            item.m_duihao.visible = (state != 0);
        }
    }

    private void OnDuiHuanButtonClick(FUIEventCallBack callback)
    {
        SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.CodeUI);
    }
    private void CloseWindow(FUIEventCallBack callback)
    {
        SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
    }

    private void OppoJumpGameCenter(FUIEventCallBack callback)
    {
        BXSDKManager.NotifyChannelSdk("jumpLeisureSubject", string.Empty);
    }
    private void ShowDevelopersInfo(FUIEventCallBack callback)
    {
        // The shared info popup is reused for both buttons. SetViewData picks its text: kfs here,
        // help in ShowHelpInfo.
        FUIWindowBase win = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Bangzhuxinxi);
        FUIWindow_BangzhuxinxiVO vo = win as FUIWindow_BangzhuxinxiVO;
        vo.SetViewData(GameInfoStringId.kfs);
    }
    private void ShowHelpInfo(FUIEventCallBack callback)
    {
        FUIWindowBase win = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.Bangzhuxinxi);
        FUIWindow_BangzhuxinxiVO vo = win as FUIWindow_BangzhuxinxiVO;
        vo.SetViewData(GameInfoStringId.help);
    }

    private void ClickSetting(FUIEventCallBack callback)
    {
        SettingType setting = (SettingType)(callback.data);
        int state = SingletonManagerBase<UserDataManager>.GetInstance().GetGameSetting(setting);
        // The value is flipped: 0 becomes 1, and any nonzero value becomes 0.
        int temp = (state == 0) ? 1 : 0;
        SingletonManagerBase<UserDataManager>.GetInstance().SetGameSetting(setting, temp);
        // Every row is refreshed by re-reading its stored setting, not just the row that was
        // clicked.
        UpdateSettingItem();
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveGameSetting();
        // The side effects run only after the new value has been stored and saved. Quality is
        // applied using the user's default home id.
        if (setting == SettingType.quality)
        {
            int defHomeId = SingletonManagerBase<UserDataManager>.GetInstance().DefHomeId;
            Global.SetGameQuality(defHomeId);
        }
        else if (setting == SettingType.sound)
        {
            AudioManager.SetSoundOff();
        }
        else if (setting == SettingType.music)
        {
            AudioManager.SetBGMOff();
        }

    }

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
        game.UI_GameSettingUI window = game.UI_GameSettingUI.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_GameSettingUIVO vo = window.displayObject.gameObject.AddComponent<FUIWindow_GameSettingUIVO>();
		vo.SetWindow(window);
		return vo;
	}
	/// <summary>
	/// 除了调用基类。这里需要设置UI好的类
	/// </summary>
	/// <param name="window"></param>
	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
        _fui = (game.UI_GameSettingUI)window;

	}
}

/*
 * A popup for a locked home. SetHomeId must be called before the window is created, because Init
 * runs from InitOnAwake and reads the static _homeId. Its one button sets
 * Constant.isAutoBacktoUpgrade, makes the HomeUI window step left, calls its SetOutLockBuding and
 * closes.
 */
using FairyGUI;
using game;

public class FUIWindow_JiesuojianzhuVO : FUIWindowBase
{
    /// <summary>
    /// Static, so the value is shared by every instance and outlives the window.
    /// </summary>
    static int _homeId;
    FUIWindow_HomeUIVO _homeUI;
	public override void InitOnAwake()
	{
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Com_jianzhujiesuo.m_Btn_bulid,UnLockBuiding,null);
	    Init();
	}
	
	public override void ReAwake()
	{
		
	}

	public override void ReStart()
	{
		
	}

    public static void SetHomeId(int homeId)
    {
        _homeId = homeId;
    }

    void Init()
    {
        HomeInfoPO home = HomeManager.GetInstance().GetHomeInf(_homeId);
        // One lock marker is shown: home 2 shows m_Com_lock, 3 shows m_Com_lock_2, 4 shows
        // m_Com_lock_3. For home 3, m_Com_lock becomes false, lock_3 copies false and lock_2 takes
        // the negation, true. Other ids leave visibility as it was.
        if(home.id == 2){
            _fui.m_Com_jianzhujiesuo.m_Com_lock.visible = true;
            _fui.m_Com_jianzhujiesuo.m_Com_lock_2.visible = !_fui.m_Com_jianzhujiesuo.m_Com_lock.visible;
            _fui.m_Com_jianzhujiesuo.m_Com_lock_3.visible = _fui.m_Com_jianzhujiesuo.m_Com_lock_2.visible;
        }else if(home.id == 3){
            _fui.m_Com_jianzhujiesuo.m_Com_lock.visible = false;
            _fui.m_Com_jianzhujiesuo.m_Com_lock_3.visible = _fui.m_Com_jianzhujiesuo.m_Com_lock.visible;
            _fui.m_Com_jianzhujiesuo.m_Com_lock_2.visible = !_fui.m_Com_jianzhujiesuo.m_Com_lock.visible;
        }else if(home.id == 4){
            _fui.m_Com_jianzhujiesuo.m_Com_lock.visible = false;
            _fui.m_Com_jianzhujiesuo.m_Com_lock_2.visible = _fui.m_Com_jianzhujiesuo.m_Com_lock.visible;
            _fui.m_Com_jianzhujiesuo.m_Com_lock_3.visible = !_fui.m_Com_jianzhujiesuo.m_Com_lock.visible;
        }
        _fui.m_Com_jianzhujiesuo.m_Txt_name.text = home.name;
        // The progress bar shows the home before this one: home 3 reads GetHomeProgress(2).
        _fui.m_Com_jianzhujiesuo.m_Com_lock.m_progress.value = Global.GetHomeProgress(_homeId - 1) ;
        _homeUI = FUIManager.Instance.GetWindowById<FUIWindow_HomeUIVO>(FUIWindowId.HomeUI);
    }


    private void UnLockBuiding(FUIEventCallBack callback)
    {
        Constant.isAutoBacktoUpgrade = true;
        _homeUI.ClickLeft(null);
        nowClose();
    }
    void nowClose()
    {
        _homeUI.SetOutLockBuding();
        FUIPopupManager.GetInstance().ClosePopup(this, true);
    }

    public static FUIWindowBase CreateWindow( )
	{
	    UIPackage.AddPackage("UI/game");
	    UI_Jiesuojianzhu window = UI_Jiesuojianzhu.CreateInstance( );
	    GRoot.inst.AddChild(window);
	    FUIWindow_JiesuojianzhuVO name = window.displayObject.gameObject.AddComponent<FUIWindow_JiesuojianzhuVO>();
	    name.SetWindow(window);
	    return name;
	}
    
	protected UI_Jiesuojianzhu _fui;

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_Jiesuojianzhu)window;
	}
}

/*
 * A confirmation popup: SetContent stores the text and an action, and the confirm button runs that
 * action if one is set and then closes. The close button hides the banner ad and closes without
 * running it.
 */
using FairyGUI;
using game;

public class FUIWindow_Jixuguankan_1VO : FUIWindowBase
{
    System.Action action;
    
	public override void InitOnAwake()
	{
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Kanshipin.m_Btn_guanbi,Close,null);
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Kanshipin.m_Btn_guankashipin, Goon, null);
	}

    /// <summary>
    /// Call before the user can press confirm; the action stays set until the next SetContent.
    /// </summary>
    public void SetContent(string content, System.Action action)
    {
        this.action = action;
        _fui.m_Kanshipin.m_Desc.text = content;
    }
	
	public override void ReAwake()
	{
		
	}

	public override void ReStart()
	{
		
	}

    void Goon(FUIEventCallBack callBack)
    {
        if(action != null)
        {
            // The action runs before the popup is closed.
            action();
        }
        FUIPopupManager.GetInstance().ClosePopup(this, false);
    }

    void Close(FUIEventCallBack callBack)
    {
        ADManager.GetInstance().HideBanner();
        FUIPopupManager.GetInstance().ClosePopup(this, false);
    }

	public static FUIWindowBase CreateWindow( )
	{
	    UIPackage.AddPackage("UI/game");
	    UI_Jixuguankan_1 window = UI_Jixuguankan_1.CreateInstance( );
	    GRoot.inst.AddChild(window);
	    FUIWindow_Jixuguankan_1VO name = window.displayObject.gameObject.AddComponent<FUIWindow_Jixuguankan_1VO>();
	    name.SetWindow(window);
	    return name;
	}
    
	protected UI_Jixuguankan_1 _fui;

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_Jixuguankan_1)window;
	}
}

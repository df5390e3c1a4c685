/*
 * An upgrade popup offering two routes. m_Btn_shengji1 switches to the egg interface and posts
 * "onOpenEgg" with JueSeShengJi as its argument, while m_Btn_shengji2 starts the "PAY_ID_BUILD_1"
 * payment. Initialize picks the panel and sets the handler that runs after a successful purchase.
 */
using FairyGUI;
using game;

public class FUIWindow_JianzhushengjiVO : FUIWindowBase
{
	public override void InitOnAwake()
	{
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_guanbi,(callBack)=> {FUIPopupManager.GetInstance().ClosePopup(this, false);  },null);
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_shengji1,(callBack)=> {
            //跳转到扭蛋界面
            Global.ChangeInterface(FUIInterfaceId.EggUI);
            NotificationCenter.DefaultCenter().PostNotification("onOpenEgg", FUIInterfaceId.JueSeShengJi);
            FUIPopupManager.GetInstance().ClosePopup(this, false);
        },null);
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Btn_shengji2,(callBack)=> {
            SingletonManagerBase<PayManager>.GetInstance().Pay("PAY_ID_BUILD_1", (result) =>
            {
                // Result 1 closes the popup and runs the handler once, clearing it so it cannot
                // fire again; results 0 and 2 leave the popup open.
                switch(result){
                    case 1:
                        //购买成功
                        FUIPopupManager.GetInstance().ClosePopup(this, false);
                        if (handler != null)
                        {
                            handler();
                            handler = null;
                        }
                        
                        break;
                    case 0:
                        //购买失败
                        break;
                    case 2:
                        //购买取消
                        break;
                }
            });
        },null);
	}
    System.Action handler;
    /// <summary>
    /// Type 0 shows m_niudan and hides m_jianzhu; any other value does the reverse. The handler
    /// defaults to null, in which case a purchase only closes the popup.
    /// </summary>
    public void Initialize(int type, System.Action handler = null)
    {
        this.handler = handler;
        if (type == 0)
        {
            _fui.m_niudan.visible = true;
            _fui.m_jianzhu.visible = false;
        }
        else
        {
            _fui.m_niudan.visible = false;
            _fui.m_jianzhu.visible = true;
        }
    }

	public override void ReStart()
	{
		
	}

	

	public static FUIWindowBase CreateWindow( )
	{
	    UIPackage.AddPackage("UI/game");
	    UI_Jianzhushengji window = UI_Jianzhushengji.CreateInstance( );
	    GRoot.inst.AddChild(window);
	    FUIWindow_JianzhushengjiVO name = window.displayObject.gameObject.AddComponent<FUIWindow_JianzhushengjiVO>();
	    name.SetWindow(window);
	    return name;
	}
    
	protected UI_Jianzhushengji _fui;

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_Jianzhushengji)window;
	}
}

/*
 * Popup that shows a 3D character model inside a UI graph. One button closes the popup. The other
 * switches to the HomeUpgrade interface, posts "onOpenup" with JueSeShengJi, then closes. ReStart
 * loads the model of prototype 2002 into m_Graph_zz. Before loading, UnloadIfNeeded detaches and
 * disposes any previous model, and DisposeWindow runs it again so the prefab is released together
 * with the window.
 */
using UnityEngine;
using FairyGUI;
using game;
public class FUIWindow_GamejuesejiesuoVO : FUIWindowBase
{
    private ResPrefabId hero;
	private GoWrapper wrapper;
	protected game.UI_Gamejuesejiesuo _fui;

	public FUIWindow_GamejuesejiesuoVO()
	{

	}


	public override void InitOnAwake()
	{
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_juesejiesuo.m_Btn_guanbi, (FUIEventCallBack callback) =>
		{
            SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
		});

		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_juesejiesuo.m_goJianZao, (FUIEventCallBack callback) =>
		{
            Global.ChangeInterface(FUIInterfaceId.HomeUpgrade);
            NotificationCenter.DefaultCenter().PostNotification("onOpenup", FUIInterfaceId.JueSeShengJi);
            SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this, false);
		});
	}

	public override void ReStart()
	{
        base.ReStart();
        Load();
    }

    public void Load()
    {
        UnloadIfNeeded();
        PlayerInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(2002);
        hero = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(po.resId);
        // Before wrapping, the prefab is scaled by 130 on each axis, turned 180 degrees around Y
        // and placed 500 units along Z. It shows in the graph with that pose.
        hero.obj.transform.localScale = new Vector3(130, 130, 130);
        hero.obj.transform.localEulerAngles = new Vector3(0, 180, 0);
        hero.obj.transform.localPosition = new Vector3(0, 0, 500);
        wrapper = new GoWrapper(hero.obj);
        _fui.m_juesejiesuo.m_Graph_zz.SetNativeObject(wrapper);
    }

    private void UnloadIfNeeded()
    {
        // Clearing wrapTarget detaches the model from the GoWrapper before the prefab is handed
        // back to ResPrefabManager for disposal.
        if (wrapper != null && wrapper.wrapTarget != null)
        {
            wrapper.wrapTarget = null;
        }
        if (hero != null)
        {
            SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(hero.obj);
            // Setting hero to null makes a second call a no-op for the prefab. This covers, for
            // example, DisposeWindow running after ReStart has already unloaded it.
            hero = null;
        }
    }

    public override void DisposeWindow()
    {
        UnloadIfNeeded();
        base.DisposeWindow();
    }

    public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
        game.UI_Gamejuesejiesuo window = game.UI_Gamejuesejiesuo.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_GamejuesejiesuoVO vo = window.displayObject.gameObject.AddComponent<FUIWindow_GamejuesejiesuoVO>();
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
		_fui = (game.UI_Gamejuesejiesuo)window;

	}
}

/*
 * Builds a window in order: CreateWindow adds the UI package, instantiates the
 * UI_Gamechengzhanglibao component under GRoot, attaches this behaviour to its GameObject, then
 * hands the component to SetWindow.
 */
using FairyGUI;

public class FUIWindow_GamechengzhanglibaoVO : FUIWindowBase
{
	protected game.UI_Gamechengzhanglibao _fui;
	
    /// <summary>
    /// 创建窗口
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        FairyGUI.UIPackage.AddPackage("UI/game");
		var ui = game.UI_Gamechengzhanglibao.CreateInstance();
		GRoot.inst.AddChild(ui);

	    var window = ui.displayObject.gameObject.AddComponent<FUIWindow_GamechengzhanglibaoVO>();
	    window.SetWindow(ui);
	    return window;
    }
    
    /// <summary>
    /// 将指定的组件作为窗口UI
    /// </summary>
    public override void SetWindow(GComponent window)
    {
	    base.SetWindow(window);
		// The cast throws InvalidCastException if a different component type is passed in.
		_fui = (game.UI_Gamechengzhanglibao) window;
    }
}

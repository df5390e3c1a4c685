/*
 * Creates the mask view, attaches it to the UI root, and binds this window component to it.
 */
using FairyGUI;
using game;

public class FUIWindow_IPhoneXMaskVO : FUIWindowBase
{
    protected UI_IPhoneXMask _fui;

    public FUIWindow_IPhoneXMaskVO() { }

    public override void InitOnAwake()
    {

    }

    public override void ReAwake()
    {

    }

    public static FUIWindowBase CreateWindow()
    {
        // The package must be registered before CreateInstance can build its component.
        UIPackage.AddPackage("UI/game");
        var view = UI_IPhoneXMask.CreateInstance();
        GRoot.inst.AddChild(view);
        FUIWindow_IPhoneXMaskVO wnd = view.displayObject.gameObject.AddComponent<FUIWindow_IPhoneXMaskVO>();
        wnd.SetWindow(view);
        return wnd;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // The cast throws if a component of another type is passed.
        _fui = (UI_IPhoneXMask)window;
    }
}

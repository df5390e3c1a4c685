/*
 * CreateWindow loads the global package, adds the view to the UI root and attaches this component
 * bound to it. InitOnAwake then hooks the OK button. SetContent stores the text and a callback.
 * The OK handler closes the popup first and then runs the callback once.
 */
using System;
using FairyGUI;
using @global;

/// <summary>
/// Message box of Global.TextPopupBox: the text and an OK button, which closes it and then runs the
/// callback.
/// </summary>
public class FUIWindow_GlobalTextPopupMessageVO : FUIWindowBase
{
    private Action callback;

    public override void InitOnAwake()
    {
        FUIEventManager.GetInstance().AddCustomEvent(_fui.m_shezhi.m_Btn_queding, OnOkButtonClick, null);
    }

    public void SetContent(string desc, Action callback)
    {
        this.callback = callback;
        _fui.m_shezhi.m_Text.text = desc;
    }

    private void OnOkButtonClick(FUIEventCallBack callBack)
    {
        FUIPopupManager.GetInstance().ClosePopup(this, false);
        if (callback != null)
        {
            callback();
            // Clearing the callback stops a second click from running it again until SetContent
            // sets a new one.
            callback = null;
        }
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/global");
        UI_GlobalTextPopupMessage window = UI_GlobalTextPopupMessage.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_GlobalTextPopupMessageVO name = window.displayObject.gameObject.AddComponent<FUIWindow_GlobalTextPopupMessageVO>();
        name.SetWindow(window);
        return name;
    }

    protected UI_GlobalTextPopupMessage _fui;

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_GlobalTextPopupMessage)window;
    }
}

/*
 * A help-text popup. CreateWindow loads the "UI/game" package, creates the generated
 * UI_Bangzhuxinxi component, adds it to GRoot, attaches this MonoBehaviour to that component's
 * GameObject and binds it with SetWindow. Callers then fill the title and body fields with either
 * SetViewData overload. Both bound buttons close the popup through FUIPopupManager.
 */
using UnityEngine;
using FairyGUI;

public class FUIWindow_BangzhuxinxiVO : FUIWindowBase
{
    /// <summary>
    /// Typed view assigned in SetWindow; every other member here dereferences it, so it must be set
    /// first.
    /// </summary>
    protected game.UI_Bangzhuxinxi _fui;

    public FUIWindow_BangzhuxinxiVO()
    {
    }

    public override void InitOnAwake()
    {
        SingletonManagerBase<FUIEventManager>.GetInstance( ).AddCustomEvent( _fui.m_shezhi.m_Btn_guanbi, ClickClose );
        SingletonManagerBase<FUIEventManager>.GetInstance( ).AddCustomEvent( _fui.m_shezhi.m_Btn_kaifashang, ClickClose );
    }

    public override void ReAwake()
    {
    }

    public override void ReStart()
    {
    }

    public void SetViewData( string title, string value )
    {
        _fui.m_shezhi.m_Text.text = title;
        _fui.m_shezhi.m_Text_1.text = value;
    }

    public void SetViewData(GameInfoStringId id)
    {
        // The enum value, cast to int, is the GameInfoStringPO key; the entry's title and content
        // fill the same two fields as the string overload.
        var info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<GameInfoStringPO>((int)id);
        _fui.m_shezhi.m_Text.text = info.title;
        _fui.m_shezhi.m_Text_1.text = info.content;
    }

    private void ClickClose( FUIEventCallBack callBack )
    {
        SingletonManagerBase<FUIPopupManager>.GetInstance( ).ClosePopup( this, false );
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage( "UI/game" );

        game.UI_Bangzhuxinxi window = game.UI_Bangzhuxinxi.CreateInstance( );
        GRoot.inst.AddChild( window );

        FUIWindow_BangzhuxinxiVO component = window.displayObject.gameObject.AddComponent<FUIWindow_BangzhuxinxiVO>( );
        // SetWindow is called right after AddComponent so that _fui is bound before the caller
        // receives the component.
        component.SetWindow( window );

        return component;
    }

    public override void SetWindow( FairyGUI.GComponent window )
    {
        base.SetWindow( window );
        // A direct cast, so passing any other component type throws instead of leaving _fui null.
        _fui = ( game.UI_Bangzhuxinxi ) window;
    }
}

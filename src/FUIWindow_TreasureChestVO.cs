using FairyGUI;
using game;

/// <summary>
/// Treasure chest screen; the tutorial leads through it (TeachManager).
/// </summary>
public class FUIWindow_TreasureChestVO : FUIWindowBase
{
    public override void ReStart()
    {
        SingletonManagerBase<TeachManager>.GetInstance().ReStartTreasureChestUI(this);
    }

    /// <summary>
    /// Shows the free-open button when the normal chest can be opened, else its countdown and the
    /// buy button.
    /// </summary>
    public void SetNormalBoxStatus(bool flag)
    {
        _fui.m_Btn_normal_free.visible = flag;
        _fui.m_shijian_normal.visible = !flag;
        _fui.m_Btn_normal_buy.visible = !flag;
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_TreasureChest window = UI_TreasureChest.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_TreasureChestVO name = window.displayObject.gameObject.AddComponent<FUIWindow_TreasureChestVO>();
        name.SetWindow(window);
        return name;
    }

    protected UI_TreasureChest _fui;

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_TreasureChest)window;
    }
}

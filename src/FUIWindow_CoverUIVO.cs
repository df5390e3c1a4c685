/// <summary>
/// A cover screen window. CreateWindow builds the generated UI_CoverUI, attaches this component and
/// binds it through SetWindow. InitOnAwake hides the start button, resizes the cover image for the
/// screen's aspect, and starts a coroutine that polls every 0.02 s until
/// BXGameConfigManager.Config.param exists and then sets logo and cover visibility from its
/// IS_SUPER_HERO flag. ReStart starts a second coroutine that polls every 0.2 s for
/// Constant.isLoaderFinish, then disposes the cover, sets the game state to Stage and opens the
/// Home interface.
/// </summary>
public class FUIWindow_CoverUIVO : FUIWindowBase
{
    /// <summary>
    /// Design resolution; the ratio 1334 / 750 ≈ 1.779 is the reference aspect in
    /// SetupCoverImageSize.
    /// </summary>
    private const float SCREEN_WIDTH = 750;
    private const float SCREEN_HEIGHT = 1334;

    protected game.UI_CoverUI _fui;

    public FUIWindow_CoverUIVO()
    {
    }

    public override void InitOnAwake()
    {
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_kaishiyouxi, GotoHome);

        _fui.m_Btn_kaishiyouxi.visible = false;
        SetupCoverImageSize();

        StartCoroutine(SetSuperHeroVersion());
    }

    private System.Collections.IEnumerator SetSuperHeroVersion()
    {
        // Waiting here keeps the GetDicBool read below from seeing a null config dictionary.
        while (BXGameConfigManager.Config.param == null)
        {
            yield return new UnityEngine.WaitForSeconds(0.02f);
        }

        _fui.m_androidLogo.visible = true;
        _fui.m_iosLogo.visible = false;
        _fui.m_Text_banhao.visible = false;
        _fui.m_cover_image.visible = false;
        _fui.m_cover_android.visible = true;
        bool isSuperHeroVersion = BXSDKTools.GetDicBool(BXGameConfigManager.Config.param, "IS_SUPER_HERO");
        // With the flag set, both platform logos end up hidden; otherwise only the Android logo
        // stays visible.
        if (isSuperHeroVersion)
        {
            _fui.m_androidLogo.visible = false;
            _fui.m_iosLogo.visible = false;
        }
    }

    public override void ReStart()
    {
        StartCoroutine(ChangeHome());
    }

    private System.Collections.IEnumerator ChangeHome()
    {
        // The loop exits only through the break once loading has finished; until then it keeps
        // polling.
        while (true)
        {
            yield return new UnityEngine.WaitForSeconds(0.2f);
            if (Constant.isLoaderFinish)
            {
                // The cover is disposed before the state change and the switch to Home.
                FUIManager.Instance.DisposeInterface(FUIInterfaceId.Cover);
                SingletonManagerBase<GameManager>.GetInstance().SetState(GameState.Stage);
                Global.ChangeInterface(FUIInterfaceId.Home);
                break;
            }
        }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    private void GotoHome(FUIEventCallBack callBack)
    {
    }

    private void SetupCoverImageSize()
    {
        float ScreenWidth = UnityEngine.Screen.width;
        float ScreenHeight = UnityEngine.Screen.height;

        float desRatio = SCREEN_HEIGHT / SCREEN_WIDTH;
        float myRatio = ScreenHeight / ScreenWidth;
        // The image is scaled by 1.2 plus the aspect difference. On a 1080x2340 screen, myRatio ≈
        // 2.167, the difference ≈ 0.388 and offsetRatio ≈ 1.588, which gives about 1191x2118. On a
        // screen that matches the design aspect, the factor stays at 1.2 (900x1601).
        float offsetRatio = 1.2f + UnityEngine.Mathf.Abs(desRatio - myRatio);
        _fui.m_cover_image.SetSize(SCREEN_WIDTH * offsetRatio, SCREEN_HEIGHT * offsetRatio);
        // desRatio > myRatio means the screen is wider than 750x1334, as on a 4:3 screen with
        // ratio 1.333. In that case x is pinned to 0 and y and z are kept.
        if (desRatio > myRatio)
        {
            _fui.m_cover_image.SetPosition(0, _fui.m_cover_image.position.y, _fui.m_cover_image.position.z);
        }
    }

    public static FUIWindowBase CreateWindow()
    {
        FairyGUI.UIPackage.AddPackage("UI/game");

        game.UI_CoverUI window = game.UI_CoverUI.CreateInstance();
        FairyGUI.GRoot.inst.AddChild(window);

        FUIWindow_CoverUIVO component = window.displayObject.gameObject.AddComponent<FUIWindow_CoverUIVO>();
        component.SetWindow(window);

        return component;
    }

    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (game.UI_CoverUI)window;
    }
}

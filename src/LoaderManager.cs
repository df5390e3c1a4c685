/*
 * A game-specific loader built on LoaderManagerBase. It chooses the Resources loader at Awake,
 * runs one-time startup in FirstLoader, and maps UI interface ids to scenes through prototype
 * tables. FirstLoader instantiates the UI root, awaits prototype data, sets up FairyGUI fonts,
 * bindings and the global package, loads UI events and hooks FUIManager delegates. It then starts
 * a pay restore without waiting for it. AutoChangeScene decides whether opening an interface needs
 * a scene load, and the overrides give the base load cycle its scene name, loading UI and resource
 * steps.
 */
using UnityEngine;
using System.Collections;
using System;

public class LoaderManager : LoaderManagerBase<LoaderManager>
{
    protected override void AwakeInit()
    {
        SingletonManagerBase<ResourceManagerCenter>.GetInstance().Init(ResourceLoaderType.TypeResources);
    }


    /// <summary>
    /// Sets Global.IsCutoutScene from the payload type: 1 gives true and any other value false.
    /// ShowUI reads that flag to decide whether to show the screen mask.
    /// </summary>
    private void GetCutOutScene(Notification notif)
    {
        BXNotifyDataBean dataBean = (BXNotifyDataBean)notif.Object;
        if (dataBean.type == 1)
        {
            Global.IsCutoutScene = true;
            Debug.Log("Quatator cutoutScene true!");
        }
        else
        {
            Global.IsCutoutScene = false;
            Debug.Log("Quatator cutoutScene false!");
        }



    }




    /// <summary>
    /// Logs FUIManager's list of previous interface ids once a second, forever, and just waits
    /// while FUIManager does not exist yet.
    /// </summary>
    private IEnumerator Test()
    {
        while (true)
        {
            if (FUIManager.Instance == null)
            {
                yield return new WaitForSeconds(1f);
                continue;
            }

            Debug.Log("-------------------------");
            for (int i = 0; i < FUIManager.Instance._lastInterfaceId.Count; i++)
            {
                Debug.Log("Last InterfaceId:" + FUIManager.Instance._lastInterfaceId[i]);
            }
            Debug.Log("-------------------------");
            yield return new WaitForSeconds(1f);
        }
    }


    /// <summary>
    /// Prototype data is awaited before the UI setup, so later prototype lookups such as
    /// AutoChangeScene and GetSceneName find their tables.
    /// </summary>
    protected override IEnumerator FirstLoader()
    {
        var InterfaceObj = SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<GameObject>("UIInterfaceRoot", string.Empty, ResourceScope.All);
        GameObject.Instantiate(InterfaceObj);

        yield return StartCoroutine(SingletonManagerBase<PropertyManager>.GetInstance().LoadProtoData());

        //------------------明确游戏主界面开始微软雅黑替换方正粗圆较好---------------------
        FairyGUI.FontManager.RegisterFont(FairyGUI.FontManager.GetFont("FZYIHEI_M20S_0"), "方正粗圆简体");//注册名称
        // The font is registered under an alias name before the bindings and the global package
        // are added.
        FairyGUIBinders.bindAll();
        FairyGUI.UIPackage.AddPackage("UI/global");
        //------------------明确游戏主界面结束微软雅黑替换方正粗圆较好---------------------

        SingletonManagerBase<FUIEventManager>.GetInstance().LoadEvent();
        CreateDel();


        // Not awaited, so FirstLoader finishes while the restore is still waiting for the pay SDK.
        StartCoroutine(CheckPayRestore());
    }

    /// <summary>
    /// Polls every frame until the pay SDK manager instance exists, then requests one restore with
    /// an empty callback. The break means the outer loop never repeats.
    /// </summary>
    private IEnumerator CheckPayRestore()
    {
        while (true)
        {
            while (BXSDKPayManager.Instance == null)
            {
                yield return null;
            }

            SingletonManagerBase<PayManager>.GetInstance().AutoIosPayRestore((type, ids) =>
            {
            });

            break;
        }
    }

    /// <summary>
    /// Hooks FUIManager's scene-change check, its global back press and its custom events to this
    /// loader and to Global.
    /// </summary>
    private void CreateDel()
    {
        FUIManager.Instance.AutoChangeSceneDelegate += AutoChangeScene;
        FUIManager.Instance.GlobalPressB += AutoPressB;
        FUIManager.Instance.CallCustomEvent += Global.CallCustomEvent;
    }

    private void AutoPressB()
    {
        //这里所有Esc的返回事件,都要通过此方法执行
        SingletonManagerBase<FUIEventManager>.GetInstance().ForceEvent("BtnReturn", null);

    }

    /// <summary>
    /// Returns false, with nothing loaded, when the interface has no scene (sceneId 0) or when its
    /// scene is already the current one. Otherwise it starts a load and returns true, which tells
    /// FUIManager the loader will open the interface.
    /// </summary>
    private bool AutoChangeScene(FUIInterfaceId fid)
    {
        UIInterfacePO prototye = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIInterfacePO>((int)fid);
        int sceneId = prototye.sceneId;
        if (sceneId == 0)
        {
            return false;
        }
        SceneInfoPO sceneone = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<SceneInfoPO>(sceneId);
        if (_curSceneName.Equals(sceneone.sceneName))
        {
            return false;
        }
        Load(fid);
        return true;
    }

    protected override string GetSceneName(int type)
    {
        // The base passes the interface id as an int; this undoes the cast made in Load.
        FUIInterfaceId interfaceId = (FUIInterfaceId)type;
        UIInterfacePO prototye = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<UIInterfacePO>((int)interfaceId);
        int sceneId = prototye.sceneId;
        SceneInfoPO sceneone = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<SceneInfoPO>(sceneId);
        return sceneone.sceneName;
    }

    /// <summary>
    /// Opens the interface being loaded. Only the Cover interface also waits for
    /// GameManager.Create.
    /// </summary>
    protected override IEnumerator LoadRes()
    {
        FUIInterfaceId fid = (FUIInterfaceId)_ltype;

        FUIManager.Instance.AutoForceOpenInterface(fid);

        if (fid == FUIInterfaceId.Cover)
        {
            yield return StartCoroutine(SingletonManagerBase<GameManager>.GetInstance().Create());
        }
    }

    protected override IEnumerator ReleaseRes()
    {
        yield break;
    }

    private void DisposeInterface(FUIInterfaceId interfaceId)
    {
        FUIManager.Instance.DisposeInterface(interfaceId);
    }

    /// <summary>
    /// Fire-and-forget. FirstLoaderStart wraps the same LoadStart so a caller can yield on it.
    /// </summary>
    public void Load(FUIInterfaceId fid)
    {
        StartCoroutine(LoadStart((int)fid));
    }

    public IEnumerable FirstLoaderStart(FUIInterfaceId fid)
    {
        yield return StartCoroutine(LoadStart((int)fid));
    }

    /// <summary>
    /// Clears the finish flag for the duration of the load. The notch or full-screen mask is added
    /// only when the cutout flag is off and the mask is not already open, before the Loading
    /// interface.
    /// </summary>
    protected override void ShowUI()
    {
        Constant.isLoaderFinish = false;

        //------------------------适配-----------

        if (Global.IsCutoutScene == false)
        {
            if (Global.isLiuHai() || Global.isQuanMian())
            {
                UIInterface_IPhoneXMask maskVo = FUIManager.Instance.GetInterfaceById<UIInterface_IPhoneXMask>(FUIInterfaceId.IPhoneXMask);
                if (maskVo == null)
                {
                    FUIManager.Instance.ShowInterface(FUIInterfaceId.IPhoneXMask);
                }
            }
        }

        FUIManager.Instance.ShowInterface(FUIInterfaceId.Loading);
    }

    protected override void HideUI()
    {
        // Marks the load as finished and removes the Loading interface.
        Constant.isLoaderFinish = true;
        FUIManager.Instance.DisposeInterface(FUIInterfaceId.Loading);
    }

}

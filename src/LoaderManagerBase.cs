/*
 * A generic base for loader singletons that runs each load as a coroutine. Subclasses fill in the
 * virtual hooks and the scene name, and the base keeps the current scene name and the instantiated
 * scene root from one load to the next. LoadStart must be run with StartCoroutine, because it
 * waits on nested coroutines and for one frame after a new scene.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 加载流程: 第一次加载前执行一次 FirstLoader; 每次 LoadStart 依次 ShowUI, 释放资源,
/// 切换到 GetSceneName 给出的场景 (已在该场景则不切), LoadRes, HideUI.
/// 场景的内容保存为预制体 Scenes/场景名: 换场景时销毁旧场景的对象, 实例化新场景.
/// </summary>
public class LoaderManagerBase<T> : SingletonManagerBase<T> where T : LoaderManagerBase<T>
{
    /// <summary>
    /// Starts empty; with the default GetSceneName also empty, the names match and no scene prefab
    /// is ever instantiated.
    /// </summary>
    protected string _curSceneName = string.Empty;
    protected int _ltype;
    private bool _isFirstLoaded;
    private GameObject _sceneRoot;

    protected override void Awake()
    {
        base.Awake();
        // Runs after base.Awake, so GetInstance already returns this object inside AwakeInit.
        AwakeInit();
    }

    protected virtual void AwakeInit()
    {

    }

    protected IEnumerator LoadStart(int type)
    {
        if (!_isFirstLoaded)
        {
            // The flag is set before the yield, so a second LoadStart begun while FirstLoader is
            // running skips it.
            _isFirstLoaded = true;
            yield return StartCoroutine(FirstLoader());
        }
        // Set after FirstLoader, so FirstLoader still sees the previous type (0 on the first
        // load).
        _ltype = type;
        ShowUI();
        yield return StartCoroutine(ReleaseRes());
        string sceneName = GetSceneName(type);
        if (!_curSceneName.Equals(sceneName))
        {
            _curSceneName = sceneName;
            if (_sceneRoot != null)
            {
                Destroy(_sceneRoot);
            }
            _sceneRoot = Instantiate(SingletonManagerBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<GameObject>("Scenes/" + sceneName, string.Empty, ResourceScope.All));
            // Destroy only takes effect at the end of the frame, so after this wait the old scene
            // root is gone before LoadRes runs.
            yield return null;
        }
        yield return StartCoroutine(LoadRes());
        HideUI();
    }

    protected virtual IEnumerator FirstLoader()
    {
        yield break;
    }

    protected virtual string GetSceneName(int type)
    {
        return string.Empty;
    }

    protected virtual IEnumerator ReleaseRes()
    {
        yield break;
    }

    protected virtual IEnumerator LoadRes()
    {
        yield break;
    }

    protected virtual void ShowUI()
    {

    }

    protected virtual void HideUI()
    {

    }
}

using UnityEngine;

/// <summary>
/// 通过同一对象上的 DllManager 绑定组件的脚本基类: Awake 先绑定 (没有 DllManager 时跳过), 再 AwakeBase.
/// </summary>
public class DynamicScriptBase : MonoBehaviour
{
    protected Transform _thisTransform;

    protected void Awake()
    {
        _thisTransform = transform;
        DllManager dllManager = GetComponent<DllManager>();
        if (dllManager != null)
        {
            BindingCompent(dllManager);
        }
        AwakeBase();
    }

    protected virtual void BindingCompent(DllManager dllManager)
    {

    }

    protected virtual void AwakeBase()
    {

    }
}

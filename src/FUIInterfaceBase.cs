using UnityEngine;

/// <summary>
/// 界面基类: 一个界面由 UIInterfacePO 的一行描述, 打开时由 FUIManager 创建它的窗口.
/// Awake 调 ReAwake, Start 调 ReStart; InitOnAwake 由 FUIManager 在创建后调用, 子类在其中设置 _interFaceId.
/// </summary>
public class FUIInterfaceBase : MonoBehaviour
{
    protected FUIInterfaceId _interFaceId;

    public FUIInterfaceId InterFaceId
    {
        get
        {
            return _interFaceId;
        }
    }

    protected void Awake()
    {
        ReAwake();
    }

    private void Start()
    {
        ReStart();
    }

    public virtual void InitOnAwake()
    {

    }

    public virtual void ReStart()
    {

    }

    public virtual void ReAwake()
    {

    }
}

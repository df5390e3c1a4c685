/*
 * Keeps the curve index of the current home: Awake registers the component with GameManager,
 * CallStart and CallChange copy HomeInfoPO.curveIndex, and CallRelease sets it back to 0.
 */
using UnityEngine;

/// <summary>
/// 弯曲世界控制: 放在主相机上, 醒来时登记到 GameManager; 按家园的 curveIndex 设置当前弯曲.
/// </summary>
public class CurvedController : MonoBehaviour
{
    private int _curveIndex;

    void Awake()
    {
        SingletonManagerBase<GameManager>.GetInstance().CurvedController = this;
    }

    public void CallStart(HomeInfoPO homeInf)
    {
        _curveIndex = homeInf.curveIndex;
    }

    public void CallChange(HomeInfoPO homeInf)
    {
        _curveIndex = homeInf.curveIndex;
    }

    public void CallRelease()
    {
        _curveIndex = 0;
    }
}

using UnityEngine;

/// <summary>
/// prefab 的唯一标识,挂载在prefab上面，销毁的时候,通过统一销毁资源管理来消除引用
/// </summary>
public class ResPrefabId : MonoBehaviour {

    /// <summary>
    /// ResPrefabeInfoPO id of the pet.
    /// </summary>
    public const int Pet = 1151;

    /// <summary>
    /// 资源id
    /// </summary>
    public int resId;

    /// <summary>
    /// 静态uuid 作为唯一属性
    /// </summary>
    public int uuid;


    /// <summary>
    /// Object held next to resId and uuid. This component never assigns it.
    /// </summary>
    public GameObject obj;

}

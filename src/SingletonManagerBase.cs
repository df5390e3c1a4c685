using UnityEngine;

/// <summary>
/// 单例管理器基类: 第一次 GetInstance 时创建一个以类型命名的对象并挂上自己, Awake 只执行一次.
/// 对象被销毁后再次 GetInstance 会重新创建.
/// </summary>
public class SingletonManagerBase<T> : MonoBehaviour where T : SingletonManagerBase<T>
{
    private static T _instance;

    public static T GetInstance()
    {
        if (_instance == null)
        {
            GameObject obj = new GameObject(typeof(T).Name);
            DontDestroyOnLoad(obj);
            _instance = obj.AddComponent<T>();
        }
        return _instance;
    }

    /// <summary>
    /// 子类重写时先调用 base.Awake(), 之后在 Awake 里就可以用 GetInstance.
    /// </summary>
    protected virtual void Awake()
    {
        _instance = (T)this;
    }

    protected virtual void Update()
    {

    }
}

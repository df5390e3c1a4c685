using UnityEngine;

/// <summary>
/// 资源作用域: 资源随哪一段流程释放.
/// </summary>
public enum ResourceScope
{
    All,
}

/// <summary>
/// 资源的加载方式.
/// </summary>
public enum ResourceLoaderType
{
    TypeResources,
}

/// <summary>
/// 统一的资源加载入口; 这里只有 Resources 方式, 包名不起作用.
/// </summary>
public class ResourceManagerCenter : SingletonManagerBase<ResourceManagerCenter>
{
    /// <summary>
    /// 只有 Resources 一种加载方式, 没有要准备的.
    /// </summary>
    public void Init(ResourceLoaderType loaderType)
    {

    }

    public T LoadAssetToMemory<T>(string name, string bundleName, ResourceScope scope) where T : Object
    {
        return Resources.Load<T>(name);
    }
}

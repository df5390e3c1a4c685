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
    private ResourceLoaderType _loaderType;

    public void Init(ResourceLoaderType loaderType)
    {
        _loaderType = loaderType;
    }

    public T LoadAssetToMemory<T>(string name, string bundleName, ResourceScope scope) where T : Object
    {
        return Resources.Load<T>(name);
    }
}

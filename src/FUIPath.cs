/// <summary>
/// Holds the UI prefab folder prefix; its trailing slash lets a name be appended directly.
/// </summary>
public class FUIPath
{
    public const string UIPrefabPath = "UIInterface/";
}

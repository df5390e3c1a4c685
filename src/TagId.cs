/// <summary>
/// Holds a GameObject tag name; the string must match a tag defined in the project.
/// </summary>
public class TagId
{
    public const string TAG_IGNORE_FRONT_COL = "IgnoreFrontCol";
}

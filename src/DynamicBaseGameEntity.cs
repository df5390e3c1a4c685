/// <summary>
/// A scene script that takes part in messaging: each instance gets its own entity id.
/// </summary>
public class DynamicBaseGameEntity : DynamicScriptBase
{
    private static int mNextValidID = 0;
    private readonly int mID = ++mNextValidID;

    public int ID
    {
        get
        {
            return mID;
        }
    }
}

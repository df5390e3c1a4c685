/// <summary>
/// Saved cooldown of an ad: the next entry of its cooldown list and when the cooldown ends.
/// </summary>
public class SAD
{
    public int id;
    public int cdIndex;
    public long cdTime;
}

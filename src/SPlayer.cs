/// <summary>
/// Saved state of a character: lock, trials and prop levels.
/// </summary>
public class SPlayer
{
    public int id;
    public bool isLock = true;
    /// <summary>
    /// Trials left until tryStemp.
    /// </summary>
    public int tryCount;
    public long tryStemp;
    /// <summary>
    /// End of the running trial.
    /// </summary>
    public long tryTime;
    public int doubleGoldLv;
    public int helmetLv;
    public int magnetLv;
    public int planeLv;
}

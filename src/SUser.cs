using System.Collections.Generic;

/// <summary>
/// Saved user profile. Stamps are milliseconds since 1970; a new user starts with the first
/// character (2001) in the first home.
/// </summary>
public class SUser
{
    public int selectHeroId = 2001;
    /// <summary>
    /// Character to go back to after a trial; 0 when none.
    /// </summary>
    public int lastHeroId;
    public int selectHomeId = 1;
    public int selectMotorId;
    public int scoreMultiple = 1;
    public long highScores;
    public int motorReaminCount;
    /// <summary>
    /// 1 while a motorbike trial waits to be used in a run.
    /// </summary>
    public int isMotorShiwan;
    public long reviewStamp;
    public int videoBuildCount;
    public long videoBuildStamp;
    public int videoEggCount;
    public long videoEggStamp;
    /// <summary>
    /// Eggs waiting to be opened (Currency ids), oldest first.
    /// </summary>
    public List<int> addEggSort = new List<int>();
    public long removeAdStamp;
    /// <summary>
    /// When the home chest shows again.
    /// </summary>
    public long baoXiangStamp;
    /// <summary>
    /// Day of the last free chest gift.
    /// </summary>
    public long freeBaoXiangDay;
}

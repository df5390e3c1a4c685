using System.Collections.Generic;

/// <summary>
/// Grants rewards (AwardInfoPO) to the user; the callers save afterwards.
/// </summary>
public class AwardManager : SingletonManagerBase<AwardManager>
{
    public void Award(List<int> awardIds)
    {
        for (int i = 0; i < awardIds.Count; i++)
        {
            Award(awardIds[i]);
        }
    }

    public void Award(int awardId)
    {
        Award(SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(awardId));
    }

    /// <summary>
    /// A currency reward (type 1) adds value2 of the currency value1; a character reward (type 2)
    /// unlocks the character value1.
    /// </summary>
    public void Award(AwardInfoPO award)
    {
        if (award.type == 1)
        {
            SingletonManagerBase<UserDataManager>.GetInstance().AddCurrency((Currency)award.value1, award.value2);
        }
        else if (award.type == 2)
        {
            SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(award.value1).isLock = false;
        }
    }
}

/*
 * Builds a two-level index of home upgrade prototype rows, keyed by home id and then by type.
 * Callers can ask how many upgrade types a home has and fetch the rows of one type. Until
 * CreateData has run, both queries find nothing and return 0 or null.
 */
using System.Collections;
using System.Collections.Generic;

public class HomeUpgradeManager : SingletonManagerBase<HomeUpgradeManager>
{

    /// <summary>
    /// Home id maps to type id, which maps to rows. Rows that share both keys end up in one list,
    /// in the order the prototype dictionary enumerates them.
    /// </summary>
    private Dictionary<int, Dictionary<int, List<HomeUpgradeInfoPO>>> upgradeDatas = new Dictionary<int, Dictionary<int, List<HomeUpgradeInfoPO>>>();

    public IEnumerator CreateData()
    {

        var dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<HomeUpgradeInfoPO>();
        foreach (HomeUpgradeInfoPO po in dic.Values)
        {
            int homeId = po.homeId;
            int typeId = po.type;

            Dictionary<int, List<HomeUpgradeInfoPO>> homeUpgradeDatas = null;
            if (!upgradeDatas.TryGetValue(homeId, out homeUpgradeDatas))
            {
                homeUpgradeDatas = new Dictionary<int, List<HomeUpgradeInfoPO>>();
                upgradeDatas.Add(homeId, homeUpgradeDatas);
            }

            List<HomeUpgradeInfoPO> datas = null;

            if (!homeUpgradeDatas.TryGetValue(typeId, out datas))
            {
                datas = new List<HomeUpgradeInfoPO>();
                homeUpgradeDatas.Add(typeId, datas);
            }

            datas.Add(po);
        }

        yield return 0;

    }

    /// <summary>
    /// Counts distinct type ids, not rows. A home with three rows of type 1 and two of type 2 gives
    /// 2.
    /// </summary>
    public int GetEntryCount(int homeId)
    {
        Dictionary<int, List<HomeUpgradeInfoPO>> homeUpgradeDatas = null;
        if (upgradeDatas.TryGetValue(homeId, out homeUpgradeDatas))
        {
            return homeUpgradeDatas.Count;
        }

        return 0;
    }

    /// <summary>
    /// Returns null when either the home or the type is missing. The list returned is the stored
    /// one.
    /// </summary>
    public List<HomeUpgradeInfoPO> GetEntry(int homeId, int typeId)
    {
        Dictionary<int, List<HomeUpgradeInfoPO>> homeUpgradeDatas = null;
        if (!upgradeDatas.TryGetValue(homeId, out homeUpgradeDatas))
        {
            return null;
        }
        List<HomeUpgradeInfoPO> datas = null;
        if (!homeUpgradeDatas.TryGetValue(typeId, out datas))
        {
            return null;
        }

        return datas;
    }
}

/*
 * Copies the grow-gift prototypes that PropertyManager has loaded into a list in Create, then
 * offers lookup by id and a check that is true once any gift was copied.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GrowGiftManager : SingletonManagerBase<GrowGiftManager>
{
    private List<GrowGiftPO> _giftInfos = new List<GrowGiftPO>();
    public void Create()
    {
        var dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<GrowGiftPO>();

        foreach (GrowGiftPO info in dic.Values)
        {
            _giftInfos.Add(info);
        }
    }

    public GrowGiftPO GetInfoById(int id)
    {
        if(_giftInfos != null)
        {
            // Find returns the first gift with this id, or null when none matches.
            return _giftInfos.Find(o => o.id == id);
        }
        return null;

    }

    public void RefresGiftDatas()
    {

    }

    public List<GrowGiftPO> GetGifts()
    {
        return _giftInfos;
    }

    public bool IsShowBuyGift()
    {
        if (_giftInfos == null || _giftInfos.Count == 0)
        {
            return false;
        }
        return true;
    }
}

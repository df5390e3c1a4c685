/*
 * Builds the lists of player gifts and motors still offered for sale, from PropertyManager
 * prototypes and UserDataManager save data. Create sorts each enabled player's gift into a list by
 * giftType, keeping only players still locked, and collects locked motors. RefresGiftDatas and
 * RefresMotorDatas later drop entries whose player or motor has since been unlocked. The getters
 * return the live lists, and the IsShow checks report whether a list has entries. A "bfu_wwwdata"
 * notification sets showGiftChance from an online parameter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class PlayerGiftManager:SingletonManagerBase<PlayerGiftManager>
{
    /// <summary>
    /// Gifts with giftType 1 for locked players; GetShowBuyGift picks from this list.
    /// </summary>
    List<PlayerGiftInfoPO> _giftInfos = new List<PlayerGiftInfoPO>();
    List<PlayerGiftInfoPO> _giftInfo1s = new List<PlayerGiftInfoPO>();
    List<PlayerGiftInfoPO> _giftInfo2s = new List<PlayerGiftInfoPO>();
    /// <summary>
    /// giftType 4 gifts for locked players; GetGiftByPlayerId searches this list third, after the
    /// type 1 and type 2 lists.
    /// </summary>
    List<PlayerGiftInfoPO> _giftWithPet = new List<PlayerGiftInfoPO>();
    /// <summary>
    /// _konglongGift and _haiDaoGift receive the giftType 1 gifts of those two players whether or
    /// not the player is locked, and no refresh pass prunes them.
    /// </summary>
    List<PlayerGiftInfoPO> _konglongGift = new List<PlayerGiftInfoPO>();
    List<PlayerGiftInfoPO> _haiDaoGift = new List<PlayerGiftInfoPO>();
    /// <summary>
    /// Motor prototypes whose SMotor was locked when Create ran; RefresMotorDatas prunes it.
    /// </summary>
    List<MotorInfoPO> motorInfos = new List<MotorInfoPO>();
    /// <summary>
    /// Set only by NotifBfuWWWData, so it stays 0 until that notification arrives.
    /// </summary>
    public int showGiftChance = 0;
    protected override void Awake()
    {
        base.Awake();
        NotificationCenter.DefaultCenter().AddObserver(this, NotifBfuWWWData, "bfu_wwwdata");
    }

    public void Create()
    {
        var dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PlayerGiftInfoPO>();
        foreach(PlayerGiftInfoPO info in dic.Values)
        {
            int id = info.playerId;
            SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(id);
            PlayerInfoPO playerInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(id);
            // Disabled players are skipped before any list is touched, so their gifts appear
            // nowhere, not even in the two special lists.
            if (playerInfo.enable != 1)
                continue;
            


            // Outside the pay version, giftType is set to 0 on the shared prototype. It then
            // matches none of the branches below, so every gift list stays empty.
            if (!Global.IsPayVersion())
            {
                info.giftType = 0;
            }

            //驾车 海盗礼包做特殊处理
            if (info.giftType == 1)
            {
                if (id == Constant.Player_Konglong)
                {
                    _konglongGift.Add(info);
                }
                else if (id == Constant.Player_HaiDao)
                {
                    _haiDaoGift.Add(info);
                }
            }


            // Gifts for players who are already unlocked are not added. For example, a locked
            // player with giftType 2 goes into _giftInfo1s, while an unlocked player with giftType
            // 2 goes into no list.
            if (player.isLock)
            {
                
                if (info.giftType == 1)
                {
                    _giftInfos.Add(info);
                }
                else if (info.giftType == 2)
                {
                    _giftInfo1s.Add(info);
                }
                else if (info.giftType == 3)
                {
                    _giftInfo2s.Add(info);
                }
                else if (info.giftType == 4)
                {
                    _giftWithPet.Add(info);
                }
            }
            
        }

        // The same dic variable is reused for the motor prototypes.
        dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<MotorInfoPO>();
        foreach (MotorInfoPO info in dic.Values)
        {
            int id = info.id;
            SMotor motor = SingletonManagerBase<UserDataManager>.GetInstance().GetMotor(id);
            // Only motors still locked in the save data are offered for sale.
            if (motor.isLock)
            {
                motorInfos.Add(info);
            }
        }
    }

    //根据是否可解锁选手 刷新数据
    public void RefresGiftDatas()
    {
        // Matches are collected first and removed afterwards, so no loop indexes a list that is
        // shrinking under it. removeTemp is cleared between lists so it can be reused.
        List<PlayerGiftInfoPO> removeTemp = new List<PlayerGiftInfoPO>();
        //删除购买礼包
        for (int i = 0;i<_giftInfos.Count;i++)
        {
            int id = _giftInfos[i].playerId;
            SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(id);
            if (!player.isLock)
            {
                removeTemp.Add(_giftInfos[i]);
            }
        }
        for (int i = 0; i < removeTemp.Count; i++)
        {
            _giftInfos.Remove(removeTemp[i]);
        }
        removeTemp.Clear();

        for (int i = 0; i < _giftInfo1s.Count; i++)
        {
            int id = _giftInfo1s[i].playerId;
            SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(id);
            if (!player.isLock)
            {
                removeTemp.Add(_giftInfo1s[i]);
            }
        }
        for (int i = 0; i < removeTemp.Count; i++)
        {
            _giftInfo1s.Remove(removeTemp[i]);
        }
        removeTemp.Clear();

        for (int i = 0; i < _giftInfo2s.Count; i++)
        {
            int id = _giftInfo2s[i].playerId;
            SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(id);
            if (!player.isLock)
            {
                removeTemp.Add(_giftInfo2s[i]);
            }
        }
        for (int i = 0; i < removeTemp.Count; i++)
        {
            _giftInfo2s.Remove(removeTemp[i]);
        }
        removeTemp.Clear();

        for (int i = 0; i < _giftWithPet.Count; i++)
        {
            int id = _giftWithPet[i].playerId;
            SPlayer player = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(id);
            if (!player.isLock)
            {
                removeTemp.Add(_giftWithPet[i]);
            }
        }
        for (int i = 0; i < removeTemp.Count; i++)
        {
            _giftWithPet.Remove(removeTemp[i]);
        }

    }

    
    /// <summary>
    /// Uses the same two-pass pruning as RefresGiftDatas, here for motors that have since been
    /// unlocked.
    /// </summary>
    public void RefresMotorDatas()
    {
        List<MotorInfoPO> removeTemp = new List<MotorInfoPO>();
        for (int i = 0; i < motorInfos.Count; i++)
        {
            int id = motorInfos[i].id;
            SMotor motor = SingletonManagerBase<UserDataManager>.GetInstance().GetMotor(id);
            if (!motor.isLock)
            {
                removeTemp.Add(motorInfos[i]);
            }
        }
        for (int i = 0; i < removeTemp.Count; i++)
        {
            motorInfos.Remove(removeTemp[i]);
        }
        removeTemp.Clear();
    }

    /// <summary>
    /// Searches the type 1, type 2, type 4 and type 3 lists in that order and returns the first
    /// gift whose playerId matches, or null. A match in an earlier list hides any match in a later
    /// one.
    /// </summary>
    public PlayerGiftInfoPO GetGiftByPlayerId(int id)
    {
        var lstGifts = GetGifts();
        for (int i = 0, iMax = lstGifts.Count; i < iMax; i++)
        {
            if (lstGifts[i].playerId == id)
            {
                return lstGifts[i];
            }
        }
        lstGifts = GetGift1s();
        for (int i = 0, iMax = lstGifts.Count; i < iMax; i++)
        {
            if (lstGifts[i].playerId == id)
            {
                return lstGifts[i];
            }
        }
        lstGifts = GetGiftWithPet();
        for (int i = 0, iMax = lstGifts.Count; i < iMax; i++)
        {
            if (lstGifts[i].playerId == id)
            {
                return lstGifts[i];
            }
        }
        lstGifts = GetGift2s();
        for (int i = 0, iMax = lstGifts.Count; i < iMax; i++)
        {
            if (lstGifts[i].playerId == id)
            {
                return lstGifts[i];
            }
        }

        return null;
    }

    public List<PlayerGiftInfoPO> GetGifts()
    {
        return _giftInfos;
    }

    public List<PlayerGiftInfoPO> GetGift1s()
    {
        return _giftInfo1s;
    }

    public List<PlayerGiftInfoPO> GetGift2s()
    {
        return _giftInfo2s;
    }

    public List<PlayerGiftInfoPO> GetKonglong()
    {
        return _konglongGift;
    }

    public List<PlayerGiftInfoPO> GetHaidao()
    {
        return _haiDaoGift;
    }

    public List<MotorInfoPO> GetMotors()
    {
        return motorInfos;
    }

    public List<PlayerGiftInfoPO> GetGiftWithPet()
    {
        return _giftWithPet;
    }

    public bool IsShowGiftWithPet()
    {
        if (_giftWithPet == null || _giftWithPet.Count == 0)
        {
            return false;
        }
        return true;
    }

    public bool IsShowBuyMotor()
    {
        // Motor sales are hidden outside the pay version even when motorInfos has entries.
        if (!Global.IsPayVersion())
        {
            return false;
        }
        if (motorInfos == null || motorInfos.Count == 0)
        {
            return false;
        }
        return true;
    }

    public bool IsShowBuyGift()
    {
        if(_giftInfos == null || _giftInfos.Count == 0)
        {
            return false;
        }
        return true;
    }

    public PlayerGiftInfoPO GetShowBuyGift()
    {
        // Random.Range with ints excludes the upper bound, so for 3 gifts the index is 0, 1 or 2.
        // With an empty list, index 0 is out of range, so check IsShowBuyGift first.
        return _giftInfos[Random.Range(0,_giftInfos.Count)];
    }

    public bool IsShowBuyGift1()
    {
        if (_giftInfo1s == null || _giftInfo1s.Count == 0)
        {
            return false;
        }
        return true;
    }

    public bool IsShowBuyGift2()
    {
        if (_giftInfo2s == null || _giftInfo2s.Count == 0)
        {
            return false;
        }
        return true;
    }

    void NotifBfuWWWData(Notification notif)
    {
        // Reads the online integer parameter "ROLE_GIFT_CHANCE" each time the notification fires,
        // overwriting the previous value.
        showGiftChance = BXSDK.GetOLIntParameter("ROLE_GIFT_CHANCE");
    }
}

using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The user's saved data: profile, currencies, characters, homes, eggs, motorbikes, ads,
/// tutorial, daily task and settings. It is kept as JSON in PlayerPrefs under "UserData"; every
/// save writes the whole record, so no part is ever left behind. Characters, homes, motorbikes
/// and ads get their record the first time they are asked for.
/// </summary>
public class UserDataManager : SingletonManagerBase<UserDataManager>
{
    private const string SAVE_KEY = "UserData";
    /// <summary>
    /// The character and the home a new user has.
    /// </summary>
    private const int DEF_HERO_ID = 2001;
    private const int DEF_HOME_ID = 1;
    /// <summary>
    /// Eggs that can wait to be opened.
    /// </summary>
    private const int EGG_MAX = 4;

    public class Record
    {
        public SUser user = new SUser();
        /// <summary>
        /// Amount of each currency, at the index of its id.
        /// </summary>
        public List<long> currencys = new List<long>();
        public List<SPlayer> players = new List<SPlayer>();
        public List<SHome> homes = new List<SHome>();
        public List<SMotor> motors = new List<SMotor>();
        public List<SAD> ads = new List<SAD>();
        public SBox box = new SBox();
        public STeach teach = new STeach();
        public STask task = new STask();
        /// <summary>
        /// Music, sound and quality (SettingType - 1), on by default.
        /// </summary>
        public List<int> settings = new List<int> { 1, 1, 1 };
    }

    private Record _data;

    protected override void Awake()
    {
        base.Awake();
        string json = PlayerPrefs.GetString(SAVE_KEY, null);
        if (json != null)
        {
            _data = JsonMapper.ToObject<Record>(json);
            return;
        }
        _data = new Record();
        foreach (CurrencyInfoPO info in SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<CurrencyInfoPO>().Values)
        {
            AddCurrency((Currency)info.id, info.initCount, false);
        }
    }

    private void Save()
    {
        PlayerPrefs.SetString(SAVE_KEY, JsonMapper.ToJson(_data));
    }

    /// <summary>
    /// The home runs start in: the one selected last.
    /// </summary>
    public int DefHomeId
    {
        get { return _data.user.selectHomeId; }
    }

    public SUser GetUser()
    {
        return _data.user;
    }

    public SBox GetBox()
    {
        return _data.box;
    }

    public STeach GetTeach()
    {
        return _data.teach;
    }

    public STask GetTask()
    {
        return _data.task;
    }

    /// <summary>
    /// A new character has its props at their starting levels; only the first one is unlocked.
    /// </summary>
    public SPlayer GetPlayer(int id)
    {
        SPlayer player = _data.players.Find(o => o.id == id);
        if (player == null)
        {
            player = new SPlayer();
            player.id = id;
            player.isLock = id != DEF_HERO_ID;
            PlayerInfoPO info = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(id);
            if (info != null)
            {
                player.doubleGoldLv = info.defDoubleLevel;
                player.helmetLv = info.defHelmetLevel;
                player.magnetLv = info.defMagnetLevel;
                player.planeLv = info.defPlaneLevel;
            }
            _data.players.Add(player);
        }
        return player;
    }

    /// <summary>
    /// Only the first home is open at first, and every home starts with its first building up.
    /// </summary>
    public SHome GetHome(int id)
    {
        SHome home = _data.homes.Find(o => o.id == id);
        if (home == null)
        {
            home = new SHome();
            home.id = id;
            home.isLock = id != DEF_HOME_ID;
            home.levels.Add(1);
            _data.homes.Add(home);
        }
        return home;
    }

    /// <summary>
    /// Null for an id that is no motorbike (0: none selected).
    /// </summary>
    public SMotor GetMotor(int id)
    {
        SMotor motor = _data.motors.Find(o => o.id == id);
        if (motor == null && SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<MotorInfoPO>(id) != null)
        {
            motor = new SMotor();
            motor.id = id;
            _data.motors.Add(motor);
        }
        return motor;
    }

    public SAD GetAD(int id)
    {
        SAD ad = _data.ads.Find(o => o.id == id);
        if (ad == null)
        {
            ad = new SAD();
            ad.id = id;
            _data.ads.Add(ad);
        }
        return ad;
    }

    public int GetHomeEntryLevel(SHome home, int typeId)
    {
        return typeId <= home.levels.Count ? home.levels[typeId - 1] : 0;
    }

    public void SetHomeData(int homeId, int typeId, int level)
    {
        SHome home = GetHome(homeId);
        while (home.levels.Count < typeId)
        {
            home.levels.Add(0);
        }
        home.levels[typeId - 1] = level;
    }

    #region 货币
    public long GetCurrency(Currency type)
    {
        return (int)type < _data.currencys.Count ? _data.currencys[(int)type] : 0;
    }

    /// <summary>
    /// A negative count takes away. addHeadline tells the screens to show the new amounts.
    /// </summary>
    public void AddCurrency(Currency type, long count, bool addHeadline = true)
    {
        while (_data.currencys.Count <= (int)type)
        {
            _data.currencys.Add(0);
        }
        _data.currencys[(int)type] += count;
        if (addHeadline)
        {
            NotificationCenter.DefaultCenter().PostNotification("ui_refresh_currency");
        }
    }

    /// <summary>
    /// Queues an egg; false when the queue is full.
    /// </summary>
    public bool AddBoxCurrency(Currency type)
    {
        if (_data.user.addEggSort.Count >= EGG_MAX)
        {
            return false;
        }
        _data.user.addEggSort.Add((int)type);
        return true;
    }

    public void RemoveFirstBoxCurrency()
    {
        _data.user.addEggSort.RemoveAt(0);
    }

    public List<Currency> GetEggList()
    {
        return _data.user.addEggSort.ConvertAll(o => (Currency)o);
    }
    #endregion

    public int GetGameSetting(SettingType type)
    {
        return _data.settings[(int)type - 1];
    }

    public void SetGameSetting(SettingType type, int value)
    {
        _data.settings[(int)type - 1] = value;
    }

    /// <summary>
    /// On a new day the free chest gift comes back.
    /// </summary>
    public void ReduceGift()
    {
        _data.user.freeBaoXiangDay = 0;
        Save();
    }

    #region 保存
    public void SoleSaveUser()
    {
        Save();
    }

    public void SoleSavePlayer()
    {
        Save();
    }

    public void SoleSaveCurrency()
    {
        Save();
    }

    public void SoleSaveHome()
    {
        Save();
    }

    public void SoleSaveAd()
    {
        Save();
    }

    public void SoleSaveTeach()
    {
        Save();
    }

    public void SoleSaveTask()
    {
        Save();
    }

    public void SoleSaveGameSetting()
    {
        Save();
    }

    public void SaveEgg()
    {
        Save();
    }

    public void SaveGameResult()
    {
        Save();
    }

    public void SavePlayerUpgrade()
    {
        Save();
    }

    public void SaveHomeUpgrade()
    {
        Save();
    }

    public void SaveShoping()
    {
        Save();
    }
    #endregion
}

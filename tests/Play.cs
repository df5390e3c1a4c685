using System;
using System.Collections;
using System.IO;
using System.Reflection;
using FairyGUI;
using Host;
using UnityEngine;

/// <summary>
/// The setup the test files share: a data folder of a test's own, the prototype data, a save past
/// the tutorial, the program started on it and waiting on Home, and reading what the screen and
/// the saved user hold.
/// </summary>
public static class Play
{
    /// <summary>
    /// A new folder for a test's data under the temp folder, named after the test's area.
    /// </summary>
    public static string NewDataDir(string area)
    {
        return Path.Combine(Path.GetTempPath(), area + "-" + Guid.NewGuid().ToString("N"));
    }

    public static void LoadProtoData()
    {
        IEnumerator load = PropertyManager.GetInstance().LoadProtoData();
        while (load.MoveNext())
        {
        }
    }

    /// <summary>
    /// The engine emptied onto the data in dir, and the prototype data loaded.
    /// </summary>
    public static void Load(string dir)
    {
        EngineHost.Reset(dir);
        LoadProtoData();
    }

    /// <summary>
    /// The user of the data in dir past the tutorial; the caller seeds the rest and saves.
    /// </summary>
    public static UserDataManager PastTutorial(string dir)
    {
        Load(dir);
        UserDataManager user = UserDataManager.GetInstance();
        user.GetTeach().teachType = (int)TeachId.Finish;
        return user;
    }

    /// <summary>
    /// The user has this much of the currency (not saved yet).
    /// </summary>
    public static void SetCurrency(Currency currency, long amount)
    {
        UserDataManager user = UserDataManager.GetInstance();
        user.AddCurrency(currency, amount - user.GetCurrency(currency), false);
    }

    /// <summary>
    /// The program started on dir and given that many seconds to reach Home. The program's statics
    /// outlive a session here; a program that starts afresh has not yet ended a run, so Home keeps
    /// the user's own character (an earlier run would have it put a gift character on show),
    /// offers no gift for past runs, and has its rewarded ads ready.
    /// </summary>
    public static Session Start(string dir, float seconds = 4)
    {
        Constant.isGameRelease = false;
        GameManager.inGameCount = 0;
        TeldanexAdManagr.customNotAd = false;
        Session session = new Session();
        session.Start(dir);
        session.Wait(seconds);
        return session;
    }

    /// <summary>
    /// The first Home of a session offers a gift (once a process); closes it when it shows.
    /// </summary>
    public static void CloseGift(Session session)
    {
        if (UIDriver.Find("AhuGift") != null)
        {
            session.Tap("AhuGift/content/Btn_iosGuanbi_2");
        }
    }

    /// <summary>
    /// Start, then the first Home's gift closed.
    /// </summary>
    public static Session StartAtHome(string dir)
    {
        Session session = Start(dir);
        CloseGift(session);
        return session;
    }

    public static string Text(string path)
    {
        return ((GTextField)UIDriver.Find(path)).text;
    }

    /// <summary>
    /// The user's amount of every currency, at its number (1 to 13).
    /// </summary>
    public static long[] Currencies()
    {
        long[] counts = new long[14];
        for (int i = 1; i < counts.Length; i++)
        {
            counts[i] = UserDataManager.GetInstance().GetCurrency((Currency)i);
        }
        return counts;
    }

    /// <summary>
    /// Starts the program again on the same data and answers the saved currencies.
    /// </summary>
    public static long[] Saved(string dir)
    {
        new Session().Start(dir);
        return Currencies();
    }

    public static PlayerController Runner()
    {
        return PlayerManager.GetInstance().GetPlayerCtrl();
    }

    /// <summary>
    /// What the runner's trigger does when the object's collider (Colliders/box) enters it.
    /// </summary>
    public static void Touch(TerrainObject obj)
    {
        Collider box = obj.transform.Find("Colliders/box").GetComponent<Collider>();
        typeof(PlayerController).GetMethod("OnTriggerEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Runner(), new object[] { box });
    }

    /// <summary>
    /// Pause, exit, and from the result back Home.
    /// </summary>
    public static void ExitRunToHome(Session session)
    {
        session.Tap("GameUI/Btn_zanting");
        session.Tap("GamePauseUI/tanchaung/Btn_exit");
        session.Wait(2);
        session.Tap("ResultUI/Btn_guanbi");
        session.Wait(3);
    }
}

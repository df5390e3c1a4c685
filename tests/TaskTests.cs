using System;
using FairyGUI;
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// The daily task: Home's task button shows today's task and its progress, a run's pickups
/// move it, a finished task pays the award of its day once, and a new day brings a new task.
/// </summary>
public class TaskTests
{
    private const long DAY_MS = 86400000L;

    /// <summary>
    /// A user past the tutorial whose task today is row 2 (collect 100 coins, first award of the
    /// track) at the given progress, started and waiting on Home (the gift the first Home of the
    /// process offers is closed).
    /// </summary>
    private static Session StartAtHome(long plan)
    {
        string dir = Play.NewDataDir("task");
        UserDataManager user = Play.PastTutorial(dir);
        STask task = user.GetTask();
        task.id = 2;
        task.dayStamp = BXDateUtil.CurrentToday();
        task.dayCount = 1;
        task.taskPlan.Add(plan);
        task.taskMaxPlan.Add(100);
        user.SoleSaveTask();
        return Play.StartAtHome(dir);
    }

    /// <summary>
    /// What the runner's trigger does when a coin on the laid track touches it, at once.
    /// </summary>
    private static void PickUpCoin(Session session)
    {
        foreach (TerrainManagerV3.ShowTerrain showTerrain in TerrainManagerV3.GetInstance().ShowTerrains)
        {
            foreach (TerrainObject obj in showTerrain.terrain.ChildDic.Values)
            {
                if (obj.InfPo.objectType == (int)BIObjectTypeV2.Currency && obj.IsShowBoxCollider)
                {
                    Play.Touch(obj);
                    session.Wait(0.2f);
                    return;
                }
            }
        }
        throw new InvalidOperationException("no coin on the track");
    }

    private static string TaskCount()
    {
        return Play.Text("MeiRiRenWu/Renwu_1/List_Prop/0/Text_Count");
    }

    /// <summary>
    /// Home's task button shows the task and its progress, close goes back; coins picked up in a
    /// run count towards it, and the progress shows there afterwards and is saved.
    /// </summary>
    [Fact]
    public void TheTaskShowsFromHomeAndARunsCoinsMoveIt()
    {
        Session session = StartAtHome(0);
        session.Tap("HomeUI/Btn_Task");
        Assert.Equal("收集100个金币", ((GTextField)UIDriver.Find("MeiRiRenWu/Renwu_1/Text_taskName")).text);
        Assert.Equal("0/100", TaskCount());
        session.Tap("MeiRiRenWu/Renwu_1/Btn_Close");
        Assert.Null(UIDriver.Find("MeiRiRenWu"));

        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(3);
        PickUpCoin(session);
        PickUpCoin(session);
        Play.ExitRunToHome(session);
        // Every coin of the run counts: the two picked up and those the runner ran through.
        long coins = GameManager.GetInstance().GetGameCurrency(Currency.Gold);
        Assert.True(coins > 2);
        session.Tap("HomeUI/Btn_Task");
        Assert.Equal(coins + "/100", TaskCount());

        EngineHost.Reset(Application.persistentDataPath);
        Assert.Equal(coins, UserDataManager.GetInstance().GetTask().taskPlan[0]);
    }

    /// <summary>
    /// The coin that finishes the task pays the day's award (100 gold) once; coins after it pay
    /// nothing more. The task window then shows it done, and the award and the state are saved.
    /// </summary>
    [Fact]
    public void AFinishedTaskPaysItsAwardOnce()
    {
        Session session = StartAtHome(99);
        UserDataManager user = UserDataManager.GetInstance();
        long gold = user.GetCurrency(Currency.Gold);
        session.Tap("HomeUI/Btn_kaishi");
        session.Wait(3);

        PickUpCoin(session);
        session.Wait(4);
        Assert.Equal(TaskState.Finish, (TaskState)user.GetTask().taskState);
        Assert.Equal(gold + 100, user.GetCurrency(Currency.Gold));
        PickUpCoin(session);
        // Not longer: the runner would reach the roadblock in its lane.
        session.Wait(2);
        Assert.Equal(gold + 100, user.GetCurrency(Currency.Gold));

        Play.ExitRunToHome(session);
        session.Tap("HomeUI/Btn_Task");
        Assert.True(UIDriver.Find("MeiRiRenWu/Renwu_1/List_Prop/0/tick").visible);
        // The day's award slot shows it claimed.
        Assert.True(UIDriver.Find("MeiRiRenWu/Renwu_2/List_jiangli/0/lingwan").visible);
        Assert.False(UIDriver.Find("MeiRiRenWu/Renwu_2/List_jiangli/0/zhengchang").visible);
        gold = user.GetCurrency(Currency.Gold);
        EngineHost.Reset(Application.persistentDataPath);
        Assert.Equal(gold, UserDataManager.GetInstance().GetCurrency(Currency.Gold));
        Assert.Equal(TaskState.Finish, (TaskState)UserDataManager.GetInstance().GetTask().taskState);
    }

    /// <summary>
    /// A new day draws a row's task with fresh progress and saves it; the award track stays on an
    /// unfinished day, moves on after a finished one and goes back to its start after the last.
    /// </summary>
    [Fact]
    public void ANewDayDrawsANewTask()
    {
        string dir = Play.NewDataDir("task");
        Play.Load(dir);
        STask task = UserDataManager.GetInstance().GetTask();
        task.id = 2;
        task.dayCount = 2;
        task.taskPlan.Add(50);
        task.taskMaxPlan.Add(100);
        long today = BXDateUtil.CurrentToday();
        int[] finished = { (int)TaskState.Run, (int)TaskState.Finish, (int)TaskState.Finish };
        int[] dayCounts = { 2, 3, 1 };
        for (int i = 0; i < finished.Length; i++)
        {
            task.dayStamp = today - DAY_MS;
            task.taskState = finished[i];
            task.dayCount = i == 2 ? 5 : task.dayCount;
            TaskManager.TaskData data = TaskManager.GetInstance().GetCurTask();
            TaskRandomInfoPO row = PropertyManager.GetInstance().GetPrototypeValue<TaskRandomInfoPO>(data.stask.id);
            Assert.Equal(today, data.stask.dayStamp);
            Assert.Equal(dayCounts[i], data.stask.dayCount);
            Assert.Equal(TaskState.Run, (TaskState)data.stask.taskState);
            Assert.Equal(row.conditionId.Count, data.conditions.Count);
            Assert.All(data.stask.taskPlan, plan => Assert.Equal(0, plan));
            Assert.All(data.stask.taskMaxPlan, max => Assert.Equal(row.maxCount, max));
        }

        EngineHost.Reset(dir);
        Assert.Equal(today, UserDataManager.GetInstance().GetTask().dayStamp);
        Assert.Equal(1, UserDataManager.GetInstance().GetTask().dayCount);
    }
}

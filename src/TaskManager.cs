using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The daily task: each day a task row (TaskRandomInfoPO) is drawn; runs count its conditions up
/// to the row's maxCount. A finished task moves the award track (TaskAwardInfoPO, ids from 0) on
/// one day; the game screen grants the day's award when the task finishes.
/// </summary>
public class TaskManager : SingletonManagerBase<TaskManager>
{
    private const long DAY_MS = 86400000L;

    /// <summary>
    /// The task of the day and its conditions, in the order of the saved progress.
    /// </summary>
    public class TaskData
    {
        public STask stask;
        public List<ConditionInfoPO> conditions = new List<ConditionInfoPO>();
    }

    /// <summary>
    /// What the daily task window shows.
    /// </summary>
    public class TaskUIData
    {
        public TaskData taskData;
        public string taskName;
        public List<TaskAwardInfoPO> awardList = new List<TaskAwardInfoPO>();
        /// <summary>
        /// The award of today's task in awardList.
        /// </summary>
        public int awardIndex;

        public bool IsTaskFinish()
        {
            return taskData.stask.taskState == (int)TaskState.Finish;
        }

        /// <summary>
        /// Seconds until the next task.
        /// </summary>
        public float GetCurSurplusTime()
        {
            return (BXDateUtil.CurrentToday() + DAY_MS - BXDateUtil.CurrentMs()) / 1000f;
        }
    }

    private TaskData _curTask;
    /// <summary>
    /// Seconds of the run without the action of each lockAction condition.
    /// </summary>
    private float[] _lockTimes;

    public IEnumerator Create()
    {
        GetCurTask();
        yield return null;
    }

    /// <summary>
    /// Draws a new task when the day has changed: the track moves on when the last task was
    /// finished (back to its start after the last award).
    /// </summary>
    public TaskData GetCurTask()
    {
        STask stask = SingletonManagerBase<UserDataManager>.GetInstance().GetTask();
        long today = BXDateUtil.CurrentToday();
        if (_curTask != null && stask.dayStamp == today)
        {
            return _curTask;
        }
        PropertyManager property = SingletonManagerBase<PropertyManager>.GetInstance();
        if (stask.dayStamp != today)
        {
            if (stask.dayCount == 0 || stask.taskState == (int)TaskState.Finish)
            {
                stask.dayCount = stask.dayCount % property.GetPrototypeDic<TaskAwardInfoPO>().Count + 1;
            }
            List<TaskRandomInfoPO> rows = new List<TaskRandomInfoPO>();
            foreach (TaskRandomInfoPO row in property.GetPrototypeDic<TaskRandomInfoPO>().Values)
            {
                rows.Add(row);
            }
            TaskRandomInfoPO task = rows[UnityEngine.Random.Range(0, rows.Count)];
            stask.id = task.id;
            stask.dayStamp = today;
            stask.taskState = (int)TaskState.Run;
            stask.taskPlan.Clear();
            stask.taskMaxPlan.Clear();
            for (int i = 0; i < task.conditionId.Count; i++)
            {
                stask.taskPlan.Add(0);
                stask.taskMaxPlan.Add(task.maxCount);
            }
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveTask();
        }
        _curTask = new TaskData();
        _curTask.stask = stask;
        foreach (int id in property.GetPrototypeValue<TaskRandomInfoPO>(stask.id).conditionId)
        {
            _curTask.conditions.Add(property.GetPrototypeValue<ConditionInfoPO>(id));
        }
        _lockTimes = new float[_curTask.conditions.Count];
        NotificationCenter.DefaultCenter().PostNotification("ui_refresh_task");
        return _curTask;
    }

    /// <summary>
    /// The first count awards of the track, and where today's task stands.
    /// </summary>
    public TaskUIData GetTaskUIData(int count)
    {
        TaskUIData data = new TaskUIData();
        data.taskData = GetCurTask();
        data.taskName = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<TaskRandomInfoPO>(data.taskData.stask.id).name;
        data.awardIndex = data.taskData.stask.dayCount - 1;
        for (int i = 0; i < count; i++)
        {
            TaskAwardInfoPO award = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<TaskAwardInfoPO>(i);
            if (award != null)
            {
                data.awardList.Add(award);
            }
        }
        return data;
    }

    /// <summary>
    /// One more of what the conditions of this type count; objectId is what was met.
    /// </summary>
    public void AddTaskPlan(TaskType type, int objectId)
    {
        for (int i = 0; _curTask != null && i < _curTask.conditions.Count; i++)
        {
            if (IsCondition(i, type, objectId))
            {
                SetPlan(i, _curTask.stask.taskPlan[i] + 1);
            }
        }
    }

    /// <summary>
    /// Progress that is the best of one run, such as the distance.
    /// </summary>
    public void CoverTaskPlan(TaskType type, float value)
    {
        for (int i = 0; _curTask != null && i < _curTask.conditions.Count; i++)
        {
            if (IsCondition(i, type, 0))
            {
                SetPlan(i, Math.Max(_curTask.stask.taskPlan[i], (long)value));
            }
        }
    }

    /// <summary>
    /// Each frame of a run counts towards the lockAction conditions.
    /// </summary>
    public void UpdateLockAction()
    {
        for (int i = 0; _curTask != null && i < _curTask.conditions.Count; i++)
        {
            if (_curTask.conditions[i].type == (int)TaskType.lockAction)
            {
                _lockTimes[i] += Time.deltaTime;
                SetPlan(i, Math.Max(_curTask.stask.taskPlan[i], (long)_lockTimes[i]));
            }
        }
    }

    /// <summary>
    /// The runner did an action (1 shovel, 2 jump, 3 left, 4 right): conditions that forbid it
    /// start again.
    /// </summary>
    public void ObstructLockAction(int action)
    {
        for (int i = 0; _curTask != null && i < _curTask.conditions.Count; i++)
        {
            if (_curTask.conditions[i].type == (int)TaskType.lockAction && (_curTask.conditions[i].param == 0 || _curTask.conditions[i].param == action))
            {
                _lockTimes[i] = 0;
            }
        }
    }

    /// <summary>
    /// The run is over: its progress is saved.
    /// </summary>
    public void ReleaseGame()
    {
        if (_curTask != null)
        {
            _lockTimes = new float[_curTask.conditions.Count];
        }
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveTask();
    }

    private bool IsCondition(int i, TaskType type, int objectId)
    {
        ConditionInfoPO condition = _curTask.conditions[i];
        return condition.type == (int)type && (condition.param == 0 || condition.param == objectId);
    }

    /// <summary>
    /// Progress stops at the condition's max; a condition reaching it is shown on the game screen,
    /// and when all have, the task is finished and saved.
    /// </summary>
    private void SetPlan(int i, long value)
    {
        STask stask = _curTask.stask;
        if (stask.taskState == (int)TaskState.Finish || stask.taskPlan[i] >= stask.taskMaxPlan[i])
        {
            return;
        }
        stask.taskPlan[i] = Math.Min(value, stask.taskMaxPlan[i]);
        if (stask.taskPlan[i] < stask.taskMaxPlan[i])
        {
            return;
        }
        bool isFinish = true;
        for (int j = 0; j < stask.taskPlan.Count; j++)
        {
            isFinish &= stask.taskPlan[j] >= stask.taskMaxPlan[j];
        }
        if (isFinish)
        {
            stask.taskState = (int)TaskState.Finish;
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveTask();
        }
        NotificationCenter.DefaultCenter().PostNotification("u_g_t_update", _curTask);
    }
}

/*
 * A daily task popup for task id 5. Init hides reward slots past the fifth, reads TaskUIData,
 * shows the name, rebuilds condition icons and starts a countdown to the next task. It then fills
 * each reward slot's title, animation, amounts and icons. Init runs once from InitOnAwake and
 * again on every "ui_refresh_task" notification.
 */
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using game;
using @global;

public class FUIWindow_MeiRiRenWuVO : FUIWindowBase
{
    TaskManager.TaskUIData td;

    int hour;//时
    int minute1;//分
    int second;//秒
    int millisecond;//毫秒

    List<UI_BJ_icon> _taskIcons = new List<UI_BJ_icon>();

	public override void InitOnAwake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this,NotifUpdateCurrent,"ui_refresh_task");
		FUIEventManager.GetInstance().AddCustomEvent(_fui.m_Renwu_1.m_Btn_Close, Event_Close, null);
        Init();
	}

	public override void ReAwake()
	{
		
	}

    void NotifUpdateCurrent(Notification notif)
    {
        Init();
    }

    void Init()
    {
        // The same 5 serves as the task id and as the number of reward slots kept visible: slots 0
        // to 4 stay, later ones are hidden.
        int taskId = 5;

        GList itemList = _fui.m_Renwu_2.m_List_jiangli;
        for (int i = 0; i < itemList.numChildren; i++)
        {
            if (i >= taskId)
            {
                itemList.GetChildAt(i).visible = false;
            }
        }

        td = TaskManager.GetInstance().GetTaskUIData(taskId);
        _fui.m_Renwu_1.m_Text_taskName.text = td.taskName;
        ResetIcons();

        StartCoroutine(FreeTimer(td.GetCurSurplusTime()));

        List<TaskAwardInfoPO> aList = td.awardList;
        for (int i = 0; i < aList.Count; i++)
        {
            TaskAwardInfoPO task = aList[i];


            UI_meirirenwu_tian temp = _fui.m_Renwu_2.m_List_jiangli.GetChildAt(i) as UI_meirirenwu_tian;
            temp.m_waifaguang.visible = td.awardIndex == i;
            temp.m_title.text = task.name;
            Debug.Log("i:" + i + ", taskname:" + task.name + ",td.awardIndex:"+ td.awardIndex);
            // The current slot plays Finish if the task is done, else Two or One by its award
            // count; earlier slots play Finish, later ones Two or One. For awardIndex 2 on an
            // unfinished task, slots 0 and 1 play Finish.
            if (td.awardIndex == i)
            {
                if (td.IsTaskFinish())
                {
                   temp.t_Ani_Finish.Play(); 
                }else if (task.awardsId.Count > 1)
                {
                    temp.t_Ani_Two.Play();
                }
                else
                {
                    temp.t_Ani_One.Play();
                }
            }else if (i < td.awardIndex)
            {
                temp.t_Ani_Finish.Play();
            }
            else if (task.awardsId.Count > 1)
            {
                temp.t_Ani_Two.Play();
            }
            else
            {
                temp.t_Ani_One.Play();
            }
            
            
           
            // The first award fills num1 and icon1; each later award writes num2 and icon2, so
            // with three awards the third replaces the second. The icon URL comes from
            // btnIconName, package name then item name.
            for (int j = 0; j < task.awardsId.Count; j++)
            {
                int awardId = task.awardsId[j];
                AwardInfoPO award = PropertyManager.GetInstance().GetPrototypeValue<AwardInfoPO>(awardId);
                CurrencyInfoPO currency = PropertyManager.GetInstance().GetPrototypeValue<CurrencyInfoPO>(award.value1);
                if (j > 0)
                {
                    temp.m_Text_Num2.text = award.value2.ToString();
                    temp.m_Loader_icon2.icon = UIPackage.GetItemURL(currency.btnIconName[0], currency.btnIconName[1]);
                }
                else
                {
                    temp.m_Text_num1.text = award.value2.ToString();
                    temp.m_Loader_icon1.icon = UIPackage.GetItemURL(currency.btnIconName[0], currency.btnIconName[1]);
                }
            }
        }
    }
    
	public override void ReStart()
	{
		
	}

    void Event_Close(FUIEventCallBack callBack)
    {
        FUIPopupManager.GetInstance().ClosePopup(this, false);
    }


    /// <summary>
    /// Clears the list, disposing its old children, then adds one icon per condition. Each icon
    /// takes plan and max from taskPlan and taskMaxPlan at the same index, truncated to int.
    /// </summary>
    void ResetIcons()
    {
        TaskManager.TaskData taskData = td.taskData;
        _taskIcons.Clear();
        _fui.m_Renwu_1.m_List_Prop.RemoveChildren(0, -1, true);
        for (int i = 0; i < taskData.conditions.Count; i++)
        {
            ConditionInfoPO condition = taskData.conditions[i];
            int plan = (int)taskData.stask.taskPlan[i];
            int maxPlan = (int)taskData.stask.taskMaxPlan[i];
            UI_BJ_icon icon = UI_BJ_icon.CreateInstance();
            icon.SetData(condition, plan, maxPlan);
            _fui.m_Renwu_1.m_List_Prop.AddChild(icon);
            _taskIcons.Add(icon);
        }
    }
    /// <summary>
    /// Shows the time, waits one second, then subtracts one: 3.5 shows 3.5, 2.5, 1.5 and 0.5, then
    /// the loop ends at -0.5 without another update.
    /// </summary>
    public IEnumerator FreeTimer(float time)
    {
        float starTime = time;

        while (starTime > 0)
        {
            _fui.m_Renwu_1.m_Text_3.text = TimeFormat(starTime);
            yield return new WaitForSeconds(1f);
            starTime--;
        }
        Debug.Log("FreeTimer倒计时结束");
    }

    /// <summary>
    /// Splits whole seconds into parts: 3725.4 gives hour 1, minute1 2, second 5 and about 400
    /// milliseconds. Only hour and minute1 reach the returned text.
    /// </summary>
    public string TimeFormat(float timeSpend)
    {
        hour = ((int)timeSpend / 3600);
        minute1 = (((int)timeSpend - hour * 3600) / 60);
        second = ((int)timeSpend - hour * 3600 - minute1 * 60);
        millisecond = (int)((timeSpend - (int)timeSpend) * 1000);
        return string.Format("下一个任务{0}小时{1}分钟", hour, minute1);
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_MeiRiRenWu window = UI_MeiRiRenWu.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_MeiRiRenWuVO name = window.displayObject.gameObject.AddComponent<FUIWindow_MeiRiRenWuVO>();
        name.SetWindow(window);
        return name;
    }

    protected UI_MeiRiRenWu _fui;

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_MeiRiRenWu)window;
    }
}

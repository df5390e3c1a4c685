using System.Collections.Generic;

/// <summary>
/// Saved daily task: the TaskRandomInfoPO row, the day it was drawn, its place on the award track
/// (dayCount, from 1), its state and the progress of each condition.
/// </summary>
public class STask
{
    public int id;
    public long dayStamp;
    public int dayCount;
    public int taskState;
    public List<long> taskPlan = new List<long>();
    public List<long> taskMaxPlan = new List<long>();
}

/// <summary>
/// What a task condition counts (ConditionInfoPO.type).
/// </summary>
public enum TaskType
{
    traveled = 1,
    getGold = 2,
    flyGetGold = 3,
    through = 4,
    useProp = 5,
    getTreasure = 6,
    gather = 7,
    lockAction = 8,
}

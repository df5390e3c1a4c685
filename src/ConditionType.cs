/// <summary>
/// Condition kinds whose progress is shown only once the task is finished; they share
/// ConditionInfoPO.type with TaskType and follow its values.
/// </summary>
public enum ConditionType
{
    tempStarsPlan = 9,
    monsterKill = 10,
}

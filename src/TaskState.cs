/// <summary>
/// Stored as an int in STask.taskState: Run when the day's task is drawn, Finish once every
/// condition is full.
/// </summary>
public enum TaskState
{
    Run = 0,
    Finish = 1,
}

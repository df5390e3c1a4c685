/// <summary>
/// Teaching point of a run; the value is the typeParam of a teach object in the terrain data.
/// </summary>
public enum GameTeachType
{
    Non = 0,
    Up = 1,
    Down = 2,
    Left = 3,
    Right = 4,
    Finish = 5,
}

namespace Transplantation
{
    /// <summary>
    /// Save data of the earlier release, read back by DalmebexGameSaveManager.
    /// </summary>
    public class GameData
    {
    }
}

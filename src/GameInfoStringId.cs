/// <summary>
/// Row ids of GameInfoStringPO.
/// </summary>
public enum GameInfoStringId
{
    help = 1,
    kfs = 2,
}

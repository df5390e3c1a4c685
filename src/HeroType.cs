/// <summary>
/// PlayerInfoPO.type; other values are plain runners.
/// </summary>
public enum HeroType
{
    motorMen1 = 1,
    motorMen2 = 2,
    wolf = 3,
    cat = 4,
}

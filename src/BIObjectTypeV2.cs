/// <summary>
/// TerrainObjectPO.objectType, numbered as the type list in TerrainObject tells.
/// </summary>
public enum BIObjectTypeV2
{
    None = 0,
    Ground = 1,
    Model = 2,
    Roadblock = 3,
    Currency = 4,
    Event = 5,
    Teach = 16,
    AiPath = 21,
    CurrencyGroup = 25,
    Tunnel = 28,
    Burrow = 30,
}

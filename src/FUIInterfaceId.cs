/// <summary>
/// 界面 id, 数值即 UIInterfacePO 的行 id.
/// </summary>
public enum FUIInterfaceId
{
    None = 0,
    Loading = 1,
    Cover = 2,
    Home = 3,
    Game = 4,
    Result = 5,
    EggUI = 6,
    HomeUpgrade = 7,
    JueSeShengJi = 8,
    PayTheMall = 9,
    TreasureChest = 10,
    TreasureChest_dakai = 11,
    IPhoneXMask = 12,
}

/// <summary>
/// Currency ids, the row ids of CurrencyInfoPO. The ids run from 1 without gaps, since the run
/// keeps its takings in an array indexed by id - 1. 4 to 7 are the prop cards that upgrade a
/// character's props.
/// </summary>
public enum Currency
{
    Gold = 1,
    Diamond = 2,
    Firecracker = 3,
    PropDouble = 4,
    PropHelmet = 5,
    PropMagnet = 6,
    PropPlane = 7,
    GoldBrick = 8,
    TreasureBox = 9,
    Egg_color = 10,
    Egg_golden = 11,
    Egg_blue = 12,
    Egg_green = 13,
}

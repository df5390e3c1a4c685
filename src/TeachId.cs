/// <summary>
/// Tutorial steps in the order they are passed; TeachManager compares the values (below 5 is
/// before the treasure box step), and a new user starts at InRunning.
/// </summary>
public enum TeachId
{
    InRunning = 1,
    InHomeUpgrade = 2,
    UpgradeSc = 3,
    UpgradeSc_Finish = 4,
    InTreasureBox = 5,
    TreasureBoxOpenFinish = 6,
    TreasureBuyOpen = 7,
    TreasureClickFreeFinish = 8,
    Finish = 9,
}

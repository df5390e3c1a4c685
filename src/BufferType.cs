/// <summary>
/// Kinds of timed buffers in a run. The value of each is the id of its PropValueInfoPO row, which
/// holds its duration per prop level.
/// </summary>
public enum BufferType
{
    None = 0,
    Prop_Double = 1,
    Prop_Helmet = 2,
    Prop_Magnet = 3,
    Prop_Plane = 4,
    Prop_DoubleScore = 5,
    Dizziness = 6,
    Accelerate = 7,
}

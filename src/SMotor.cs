/// <summary>
/// Saved state of a motorbike: owned or not, and when it can be tried again.
/// </summary>
public class SMotor
{
    public int id;
    public bool isLock = true;
    public long cooldownStamp;
}

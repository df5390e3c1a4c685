/// <summary>
/// Saved egg slots. normalboxstatus 1 is idle, 2 counting down to normalboxStamp; the machine is
/// ready (freeboxstatus 2) once freeboxStamp has passed.
/// </summary>
public class SBox
{
    public int normalboxstatus = 1;
    public long normalboxStamp;
    public int freeboxstatus;
    public long freeboxStamp;
}

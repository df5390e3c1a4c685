/// <summary>
/// One running buffer: its kind, the time it has run and how long it lasts.
/// </summary>
public class BufferState
{
    public BufferType type;
    public float timeCount;
    public float durationTime;
}

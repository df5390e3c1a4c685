/// <summary>
/// Saved tutorial step (TeachId).
/// </summary>
public class STeach
{
    public int teachType = (int)TeachId.InRunning;
}

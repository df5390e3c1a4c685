using System.Collections.Generic;

/// <summary>
/// Saved state of a home: lock, and the level of each building (index typeId - 1).
/// </summary>
public class SHome
{
    public int id;
    public bool isLock = true;
    public List<int> levels = new List<int>();
}

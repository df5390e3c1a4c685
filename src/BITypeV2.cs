/// <summary>
/// Whether a terrain element stands still or moves.
/// </summary>
public enum BITypeV2
{
    Static = 0,
    Dynamic = 1,
}

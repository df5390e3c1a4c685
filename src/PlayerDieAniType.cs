/// <summary>
/// Four die animation kinds, numbered from 0 to 3.
/// </summary>
public enum PlayerDieAniType
{
    normalFront = 0,
    jumpFront = 1,
    dynamicFront = 2,
    fallDownButtom = 3,
}

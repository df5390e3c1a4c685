/// <summary>
/// Indices into the runner prefab's DllManager paths.
/// </summary>
public enum PlayerComp
{
    BipRoot = 0,
    Anicontroller = 1,
    BipHead = 2,
    PlaneRoot = 3,
    ParachuteRoot = 4,
    HatRoot = 5,
    HandLeft = 6,
    Motor = 7,
}

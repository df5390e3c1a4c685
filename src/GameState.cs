/// <summary>
/// Game phases, numbered 0 to 5, from the cover to game over.
/// </summary>
public enum GameState
{
    Cover = 0,
    Stage = 1,
    HomeToRun = 2,
    Run = 3,
    Pause = 4,
    GameOver = 5,
}

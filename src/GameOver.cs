/// <summary>
/// Where a throw's outcome stands: still playing, won, or lost.
/// </summary>
public enum GameOver
{
    Playing,
    Win,
    Die
}

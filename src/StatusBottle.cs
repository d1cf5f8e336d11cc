/// <summary>
/// The bottle's state: standing ready, flying after a throw, or landed right or wrong.
/// </summary>
public enum StatusBottle
{
    Start,
    Fly,
    EndTrue,
    EndFalse
}

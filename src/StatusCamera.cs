/// <summary>
/// The camera's state: snapping to the bottle, following play, shaking on a fail, moving on after a
/// win.
/// </summary>
public enum StatusCamera
{
    Start,
    Play,
    Fail,
    End
}

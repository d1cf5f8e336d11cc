/// <summary>
/// The ten play modes, in the order of InitializeGame.ModeNames and of the menu's sprites.
/// </summary>
public enum ModelID
{
    Level,
    EndLess,
    Impossible,
    Zenmode,
    SpaceMode,
    FreeMode,
    ChallengeMode,
    CityMode,
    DroneMode,
    TableMode
}

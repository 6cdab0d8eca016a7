/// <summary>
/// Battle tutorial kind, the third field of a tutorial step's battle condition.
/// </summary>
public enum BattleTutorType
{
    ClickToTurn = 1,
}

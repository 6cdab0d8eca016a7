/// <summary>
/// Kind of a world map point (m_EctypeAbility); Standard is an ordinary stage.
/// </summary>
public enum WorldUnitType
{
    WorldUnitType_Standard = 0,
}

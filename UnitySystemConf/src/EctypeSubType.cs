/// <summary>
/// Stage kinds of the stage table (m_EctypeDifficulty), as in EctypeType.
/// </summary>
public enum EctypeSubType
{
    Vortex = (int)EctypeType.Vortex,
}

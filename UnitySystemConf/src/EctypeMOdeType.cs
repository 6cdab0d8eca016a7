/// <summary>
/// Stage kinds of the stage table (m_EctypeDifficulty), as in EctypeType.
/// </summary>
public enum EctypeMOdeType
{
    EctypeMode_NomanLand = (int)EctypeType.NomanLand,
}

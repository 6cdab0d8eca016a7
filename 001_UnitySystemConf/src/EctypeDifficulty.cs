/// <summary>
/// Stage kinds of the stage table (m_EctypeDifficulty), as in EctypeType.
/// </summary>
public enum EctypeDifficulty
{
    EctypeDifficulty_HeroTower = (int)EctypeType.BossTower,
    EctypeDifficulty_NoManLand = (int)EctypeType.NomanLand,
}

/// <summary>
/// Stage kinds of the stage table (m_EctypeDifficulty), as in EctypeType. The hero tower is the spring hunt's
/// (Activity18, whose screens show the heroes' hurt HP): its heroes and monsters keep their hurt HP from fight to fight.
/// </summary>
public enum EctypeDifficulty
{
    EctypeDifficulty_HeroTower = (int)EctypeType.Activity18,
    EctypeDifficulty_NoManLand = (int)EctypeType.NomanLand,
}

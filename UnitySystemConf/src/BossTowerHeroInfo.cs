/// <summary>
/// One hero's entry of the boss tower HP report (C2SMsgBossTowerReduceHP); nothing fills or reads a
/// field of it.
/// </summary>
internal struct BossTowerHeroInfo
{
}

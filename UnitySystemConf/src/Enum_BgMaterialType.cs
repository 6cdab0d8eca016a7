/// <summary>
/// Quality levels that pick a frame sprite (StaticMethod.QualityRimName gives "role_kuang_" and
/// the level's tenth); a boss head wears the top frame.
/// </summary>
public enum Enum_BgMaterialType
{
    MonsterBosshead = 50,
}

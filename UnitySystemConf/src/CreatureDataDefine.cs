/// <summary>
/// Limits of hero data.
/// </summary>
public enum CreatureDataDefine
{
    MAX_STAR_LEVEL = 5,
}

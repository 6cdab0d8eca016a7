/// <summary>
/// War IDs of the WarEnterCfg table, the same numbers as WarEnter.ActicityType.
/// </summary>
public enum Enum_UI_WarEnter
{
    Vortex = (int)WarEnter.ActicityType.Vortex,
}

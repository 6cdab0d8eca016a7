/// <summary>
/// Kind of the current battle (SystemGlobal.s_BattleType). BaType_Err marks no valid battle, as
/// after leaving one from the pause screen.
/// </summary>
public enum BattleType
{
    BaType_Err = 0,
    BaType_PVE = 1,
    BaType_PVP = 2,
    BaType_TUTORIAL = 3,
}

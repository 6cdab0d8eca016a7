/// <summary>
/// Phase of the current battle (SystemGlobal.s_BattleState).
/// </summary>
public enum BattleState
{
    BaType_None = 0,  // 未开始
    BaType_Start = 1, // 战斗中
}

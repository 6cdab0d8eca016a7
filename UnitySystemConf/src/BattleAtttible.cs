class BattleAtttible
{
    /// <summary>
    /// Internal and not readonly, so any code in this assembly may replace it.
    /// </summary>
    internal BattleBeginWrap m_BattleBeginWrap;
    /// <summary>
    /// The battle whose end was sent (1117) and how it ended (a SituationType), until the server's
    /// answer shows its result.
    /// </summary>
    internal BetterMain m_OverBattle;
    internal byte m_OverType;
}

class BattleAtttible
{
    /// <summary>
    /// Internal and not readonly, so any code in this assembly may replace it.
    /// </summary>
    internal BattleBeginWrap m_BattleBeginWrap;
}

/// <summary>
/// Takes the server's battle answers: the begin answer is kept in SystemGlobal.m_battleAtt for the
/// drops and the win screen and starts the PvE battle of the pass chosen (the hero selection, a
/// replay from the lose screen); the over notice is the end of the exchange: the battle whose end
/// was sent shows its result, and the begin answer stays in place for the result screen.
/// </summary>
class BattleCmd
{
    public void Begin(BattleBeginWrap battleBeginWrap)
    {
        SystemGlobal.m_battleAtt.m_BattleBeginWrap = battleBeginWrap;
        SystemGlobal.s_BattleType = BattleType.BaType_PVE;
        Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME).OnBattleBegin(true);
    }

    public void Over(BattleOverWrap battleOverWrap)
    {
        BetterMain battle = SystemGlobal.m_battleAtt.m_OverBattle;
        SystemGlobal.m_battleAtt.m_OverBattle = null;
        if (battle != null)
            battle.OnBattleOverAck((SituationType)SystemGlobal.m_battleAtt.m_OverType);
    }
}

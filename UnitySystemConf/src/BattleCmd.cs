/// <summary>
/// Takes the server's battle answers: the begin answer is kept in SystemGlobal.m_battleAtt for the
/// drops and the win screen and starts the PvE battle of the pass chosen (the hero selection, a
/// replay from the lose screen); the over notice is the end of the exchange: the battle whose end
/// was sent shows its result, and the begin answer stays in place for the result screen; a vortex
/// battle's end, won or lost, has the vortex ask for its stars and progress again (CVortex.BattleOver).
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
        if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Vortex)
            Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX).BattleOver((SituationType)SystemGlobal.m_battleAtt.m_OverType == SituationType.Req_Win, Mgr.Prop.WorldMap.PassID);
    }
}

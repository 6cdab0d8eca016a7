/// <summary>
/// Sends each AppInterface request as its MessageKind code, the arguments packed in the order of
/// the parameters.
/// </summary>
class AppImpl : AppInterface
{
    private static void Send(MessageKind code, params object[] args)
    {
        Mgr.RPC.CallServer((short)code, args);
    }

    /// <summary>
    /// The heroes go out as a counted list, then the type, the pass, the chosen hero and the
    /// achievement mark.
    /// </summary>
    public void battleBegin(byte[] heroIDs, byte ucType, int passID, byte selHeroID, byte achieve)
    {
        Send(MessageKind.ID_C2S_BEGIN_BATTLE, heroIDs, ucType, passID, selHeroID, achieve);
    }

    /// <summary>
    /// The pass, the end type, the stars won and the enemy blood lost in percent. The battle
    /// itself is not sent: it and its end type are kept for the server's answer (BattleCmd.Over).
    /// </summary>
    public void battleOver(int passID, byte type, byte starCount, byte percent, BetterMain battle)
    {
        SystemGlobal.m_battleAtt.m_OverBattle = battle;
        SystemGlobal.m_battleAtt.m_OverType = type;
        Send(MessageKind.ID_C2S_BATTLE_OVER, passID, type, starCount, percent);
    }

    public void reqSweep(int count, int passID)
    {
        Send(MessageKind.ID_C2S_SWEEP_REQ, (byte)count, passID);
    }

    public void activity()
    {
        Send(MessageKind.ID_C2S_GETACTIVITYDATA_REQ);
    }

    public void worldMap(int mapID)
    {
        Send(MessageKind.ID_C2S_REQ_WORLD, (byte)mapID);
    }

    public void BuyResEctypeCount(int passID)
    {
        Send(MessageKind.ID_C2S_BUY_RESECTYPECOUNT_REQ, passID);
    }

    public void achieveAward(byte type)
    {
        Send(MessageKind.ID_C2S_RECEIVE_ACHIEVE_AWARD, type);
    }

    public void achieveAwardData(byte type, int nowNum)
    {
        Send(MessageKind.ID_C2S_CHANGEACHIEVEDATA, type, nowNum);
    }

    public void reqHeroList()
    {
        Send(MessageKind.ID_C2S_ENTERHEROHALL);
    }

    public void completeTask(int taskID)
    {
        Send(MessageKind.ID_C2S_COMLETETASK_REQ, taskID);
    }

    /// <summary>
    /// Opens the chest of a pass; the drop comes back as an OpenDropItemWrap.
    /// </summary>
    public void openDropItem(int passID)
    {
        Send(MessageKind.ID_C2S_OPEMDROPITEM, passID);
    }
}

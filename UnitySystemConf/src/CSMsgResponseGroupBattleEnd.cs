/*
 * Battle end reply that reads an index byte, a result byte and an unsigned point addition, in that
 * order; emMultiPVPEnd lists result codes 1 to 5.
 */
using System;

internal class CSMsgResponseGroupBattleEnd : Wrapper
{
    public enum emMultiPVPEnd
    {
        MPE_Win = 1,//己方胜利
        MPE_Failed = 2,
        MPE_TimeOut = 3,
        MPE_NoHero = 4,
        MPE_WrongTarget = 5,
    }
    public byte m_ucIndex;
    public byte m_ucWin;
    public UInt32 m_uiExtraPointAdd; //换算积分
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucIndex = pack.GetByte();
        m_ucWin = pack.GetByte();
        m_uiExtraPointAdd = pack.GetUInt();
    }
}

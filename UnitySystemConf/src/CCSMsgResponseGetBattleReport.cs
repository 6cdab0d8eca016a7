using System.Collections.Generic;

/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CCSMsgResponseGetBattleReport : Wrapper
{
    public byte m_ucType;
    public List<CBattleReport> m_vecReport = new List<CBattleReport>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_vecReport = new List<CBattleReport>((CBattleReport[])PackUtil.Unpack(typeof(CBattleReport[]), pack));
    }
}

using System.Collections.Generic;

/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CCSMsgRequestFinalStart : Wrapper
{
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;
    public byte m_ucHeroNum;
    public List<byte> m_auHeroID = new List<byte>();

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
        pack.PutByte(m_ucHeroNum);
        PackUtil.Pack(pack, m_auHeroID.ToArray());
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

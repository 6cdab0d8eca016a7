using System.Collections.Generic;

/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CCSMsgRequestBeginTerritoryPatrol : Wrapper
{
    public byte m_ucID;
    public byte m_ucPatrolType;
    public List<uint> m_vecHeroID = new List<uint>();

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucID);
        pack.PutByte(m_ucPatrolType);
        PackUtil.Pack(pack, m_vecHeroID.ToArray());
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

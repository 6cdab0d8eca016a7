/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CSMsgRequestGetBattleReport : Wrapper
{
    public byte m_ucType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

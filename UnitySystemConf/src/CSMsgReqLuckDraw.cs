/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CSMsgReqLuckDraw : Wrapper
{
    public byte m_ucDrawID;
    public bool m_bFree;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDrawID);
        pack.PutBool(m_bFree);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

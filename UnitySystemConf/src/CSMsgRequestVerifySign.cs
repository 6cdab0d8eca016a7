/// <summary>
/// Sends the sign back for verification, as a counted byte list.
/// </summary>
public class CSMsgRequestVerifySign : Wrapper
{
    public byte[] m_szSign;

    public override void Serialize(Packet pack)
    {
        PackUtil.Pack(pack, m_szSign);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgNotifySign : Wrapper
{
    public string m_szSign;
    public uint m_uiTimeOut;
    public uint m_uiValidTime;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_szSign = pack.GetString();
        m_uiTimeOut = pack.GetUInt();
        m_uiValidTime = pack.GetUInt();
    }
}

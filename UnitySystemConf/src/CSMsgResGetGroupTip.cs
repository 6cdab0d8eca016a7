/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgResGetGroupTip : Wrapper
{
    public uint m_uiTipFlag;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiTipFlag = pack.GetUInt();
    }
}

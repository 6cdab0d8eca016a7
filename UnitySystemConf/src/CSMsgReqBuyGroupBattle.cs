/// <summary>
/// Body-less purchase request; its reply, CSMsgResBuyGroupBattle, reads only a single result byte.
/// </summary>
internal class CSMsgReqBuyGroupBattle : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {

    }
}
internal class CSMsgResBuyGroupBattle : Wrapper
{
    public byte m_ucResult;
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

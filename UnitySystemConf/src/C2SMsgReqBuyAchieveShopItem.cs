/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgReqBuyAchieveShopItem : Wrapper
{
    public byte m_ucGoodsId;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucGoodsId);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

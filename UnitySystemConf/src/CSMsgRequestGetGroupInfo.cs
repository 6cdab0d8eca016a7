/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CSMsgRequestGetGroupInfo : Wrapper
{
    public byte ucType;
    public byte ucPage;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(ucType);
        pack.PutByte(ucPage);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

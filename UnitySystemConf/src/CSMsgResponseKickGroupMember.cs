/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgResponseKickGroupMember : Wrapper
{
    public byte ucRes;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRes = pack.GetByte();
    }
}

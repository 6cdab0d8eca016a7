/// <summary>
/// Reply to a union notice change (a reply, despite its name).
/// </summary>
public class CSMsgRequireModifyGroupNotice : Wrapper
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

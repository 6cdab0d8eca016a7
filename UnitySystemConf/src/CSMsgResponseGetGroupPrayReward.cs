/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgResponseGetGroupPrayReward : Wrapper
{
    public byte ucRes;
    public byte m_ucRewardType;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRes = pack.GetByte();
        m_ucRewardType = pack.GetByte();
    }
}

/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CSMsgRequireGetGroupPrayReward : Wrapper
{
    public byte m_ucRewardType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRewardType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// Stamina claim for one meal-time window; the id is the window's flag bit.
/// </summary>
public class C2SMsgReceiveFatigue_Req : Wrapper
{
    /// <summary>
    /// The windows: noon (11-14), supper (18-21) and night (21-24).
    /// </summary>
    public enum ReceiveType
    {
        Receive_ID_Moon = 1,
        Receive_ID_Supper = 2,
        Receive_ID_Night = 4,
    }

    public byte m_ucID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

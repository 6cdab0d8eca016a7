/// <summary>
/// Tells the client why the server closed the session.
/// </summary>
public class CSMsgNotifyServerKick : Wrapper
{
    public enum enRes
    {
        eSKT_ReLogin = 1,
        eSKT_Cheat = 2,
        eSKT_GMKick = 3,
        eSKT_CCOffLine = 4,
    }

    public ushort m_usReasonID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usReasonID = pack.GetUShort();
    }
}

/// <summary>
/// Creates the player: the chosen hero, then the name as a fixed-size byte block.
/// </summary>
public class CSMsgRequestRegister : Wrapper
{
    public byte m_ucHeroID;
    public byte[] m_szName;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutBytes(m_szName);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

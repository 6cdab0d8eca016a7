/// <summary>
/// Activity reward claim: the activity type, then the position within it.
/// </summary>
public class C2SMsgActivity : Wrapper
{
    public ushort m_usType;
    public ushort m_usPos;

    public override void Serialize(Packet pack)
    {
        pack.PutUShort(m_usType);
        pack.PutUShort(m_usPos);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

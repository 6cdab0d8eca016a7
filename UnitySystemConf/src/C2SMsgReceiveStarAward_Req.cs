/// <summary>
/// Star award claim; the index is four bytes despite its name.
/// </summary>
public class C2SMsgReceiveStarAward_Req : Wrapper
{
    public uint m_ucIndex;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_ucIndex);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

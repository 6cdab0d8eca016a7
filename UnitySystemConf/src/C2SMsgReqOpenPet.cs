/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgReqOpenPet : Wrapper
{
    public byte m_ucPetID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucPetID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

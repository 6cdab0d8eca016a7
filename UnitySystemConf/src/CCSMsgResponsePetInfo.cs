/// <summary>
/// The player's pets: the pet in use, then a counted list of every pet owned.
/// </summary>
public class CCSMsgResponsePetInfo : Wrapper
{
    /// <summary>
    /// One owned pet: id, level, then experience.
    /// </summary>
    public class PetInfo : Wrapper
    {
        public byte m_ucPetID;
        public byte m_ucPetLevel;
        public uint m_uiPetExp;

        public override void Serialize(Packet pack)
        {
        }

        public override void UnSerialize(Packet pack)
        {
            m_ucPetID = pack.GetByte();
            m_ucPetLevel = pack.GetByte();
            m_uiPetExp = pack.GetUInt();
        }
    }

    public byte m_ucPet;
    public PetInfo[] m_vecPet = new PetInfo[0];

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucPet = pack.GetByte();
        m_vecPet = (PetInfo[])PackUtil.Unpack(typeof(PetInfo[]), pack);
    }
}

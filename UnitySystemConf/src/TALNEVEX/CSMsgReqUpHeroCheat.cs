namespace TALNEVEX
{
    /// <summary>
    /// Raises a hero's cheat: the hero, the skill (1-based), then what is raised.
    /// </summary>
    public class CSMsgReqUpHeroCheat : Wrapper
    {
        public enum EnumUpCheatType
        {
            eUpSkill = 0,
            eUpOrder = 1,
        }

        public byte m_ucHeroID;
        public byte m_ucSkillID;
        public byte m_ucUpType;

        public override void Serialize(Packet pack)
        {
            pack.PutByte(m_ucHeroID);
            pack.PutByte(m_ucSkillID);
            pack.PutByte(m_ucUpType);
        }

        public override void UnSerialize(Packet pack)
        {
        }
    }
}

namespace TALNEVEX
{
    /// <summary>
    /// Result of a cheat raise: the result, what was raised, the hero, the skill, then the new level.
    /// </summary>
    public class CSMsgResUpHeroCheat : Wrapper
    {
        public enum EnumUpHeroCheatRes
        {
            HERO_CHEAT_RES_SUCCESS = 0,
        }

        public byte m_ucRes;
        public byte m_ucIsSkill;
        public byte m_ucHeroID;
        public byte m_ucSkillID;
        public byte m_ucLevel;

        public override void Serialize(Packet pack)
        {
        }

        public override void UnSerialize(Packet pack)
        {
            m_ucRes = pack.GetByte();
            m_ucIsSkill = pack.GetByte();
            m_ucHeroID = pack.GetByte();
            m_ucSkillID = pack.GetByte();
            m_ucLevel = pack.GetByte();
        }
    }
}

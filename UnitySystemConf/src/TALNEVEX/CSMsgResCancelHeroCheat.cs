namespace TALNEVEX
{
    /// <summary>
    /// Result of a cheat reset: the result, the hero, then the skill.
    /// </summary>
    public class CSMsgResCancelHeroCheat : Wrapper
    {
        public enum EnumCancelHeroCheatRes
        {
            HERO_CHEAT_RES_SUCCESS = 0,
        }

        public byte m_ucRes;
        public byte m_ucHeroID;
        public byte m_ucSkillID;

        public override void Serialize(Packet pack)
        {
        }

        public override void UnSerialize(Packet pack)
        {
            m_ucRes = pack.GetByte();
            m_ucHeroID = pack.GetByte();
            m_ucSkillID = pack.GetByte();
        }
    }
}

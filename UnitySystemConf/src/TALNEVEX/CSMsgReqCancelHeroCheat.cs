namespace TALNEVEX
{
    /// <summary>
    /// Resets a hero's skill cheat: the hero, then the skill (1-based).
    /// </summary>
    public class CSMsgReqCancelHeroCheat : Wrapper
    {
        public byte m_ucHeroID;
        public byte m_ucSkillID;

        public override void Serialize(Packet pack)
        {
            pack.PutByte(m_ucHeroID);
            pack.PutByte(m_ucSkillID);
        }

        public override void UnSerialize(Packet pack)
        {
        }
    }
}

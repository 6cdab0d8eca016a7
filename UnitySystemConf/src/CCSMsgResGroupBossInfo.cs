/*
 * Reads the group boss reply: a level byte and an experience uint, then two arrays decoded by
 * PackUtil.Unpack. Serialize writes nothing.
 */
using System.Collections.Generic;

/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CCSMsgResGroupBossInfo : Wrapper
{
    public byte m_ucLevel;
    public uint m_uiExp;
    public List<GroupBossNews> m_vecNews = new List<GroupBossNews>();
    public List<GroupSkillInfo> m_vecSkillInfos = new List<GroupSkillInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucLevel = pack.GetByte();
        m_uiExp = pack.GetUInt();
        // Each read replaces both lists instead of appending to them.
        m_vecNews = new List<GroupBossNews>((GroupBossNews[])PackUtil.Unpack(typeof(GroupBossNews[]), pack));
        m_vecSkillInfos = new List<GroupSkillInfo>((GroupSkillInfo[])PackUtil.Unpack(typeof(GroupSkillInfo[]), pack));
    }
}

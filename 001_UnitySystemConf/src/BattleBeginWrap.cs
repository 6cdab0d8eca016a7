/// <summary>
/// The server's battle-begin answer: the items the battle may drop, a short count and then that
/// many items.
/// </summary>
public class BattleBeginWrap : Wrapper
{
    public AwardItemInfoWrap[] m_itemInfo;

    public override void Serialize(Packet pack)
    {
        if (null == m_itemInfo)
        {
            pack.PutShort((short)0);
            return;
        }
        pack.PutShort((short)m_itemInfo.Length);
        for (int i = 0; i < m_itemInfo.Length; i++)
        {
            m_itemInfo[i].Serialize(pack);
        }
    }

    public override void UnSerialize(Packet pack)
    {
        short num = pack.GetShort();
        m_itemInfo = new AwardItemInfoWrap[num];
        for (int i = 0; i < num; i++)
        {
            AwardItemInfoWrap item = new AwardItemInfoWrap();
            item.UnSerialize(pack);
            m_itemInfo[i] = item;
        }
    }
}

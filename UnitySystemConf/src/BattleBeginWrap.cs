/// <summary>
/// The server's battle-begin answer: the items the battle may drop, a short count and then that
/// many items.
/// </summary>
public class BattleBeginWrap : Wrapper
{
    public AwardItemInfoWrap[] m_itemInfo;

    /// <summary>
    /// Only the server sends this message, so the client writes nothing of it.
    /// </summary>
    public override void Serialize(Packet pack)
    {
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

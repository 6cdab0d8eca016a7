using System.Collections.Generic;

/// <summary>
/// One line of the guild boss's feed log: its number, who fed it and when, the crit level, the
/// exp and contribution gained and the items rewarded (a short count, then the items).
/// </summary>
public class GroupBossNews : Wrapper
{
    public uint m_uiNo;
    public string m_szName = string.Empty;
    public uint m_uiTime;
    public byte m_ucCrit;
    public uint m_uiExp;
    public uint m_uiContribution;
    public List<ItemAward> m_rewardItems = new List<ItemAward>();

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiNo);
        pack.PutString(m_szName);
        pack.PutUInt(m_uiTime);
        pack.PutByte(m_ucCrit);
        pack.PutUInt(m_uiExp);
        pack.PutUInt(m_uiContribution);
        PackUtil.Pack(pack, m_rewardItems.ToArray());
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiNo = pack.GetUInt();
        m_szName = pack.GetString();
        m_uiTime = pack.GetUInt();
        m_ucCrit = pack.GetByte();
        m_uiExp = pack.GetUInt();
        m_uiContribution = pack.GetUInt();
        m_rewardItems = new List<ItemAward>((ItemAward[])PackUtil.Unpack(typeof(ItemAward[]), pack));
    }
}

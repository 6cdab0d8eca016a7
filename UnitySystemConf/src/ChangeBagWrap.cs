/// <summary>
/// The server's bag change: the reason byte, then a short count and that many item changes. The
/// reason is an eItemAddReason for a gain and an eItemOrMoneyRemoveReason for a loss.
/// </summary>
public class ChangeBagWrap : Wrapper
{
    public enum eItemAddReason
    {
        eIAR_TurnCard = 1,
        eIAR_Box,
        eIAR_Battle,
        eIAR_Crusade,
        eIAR_LuckDraw,
        eIAR_MultiPvpTotalWin,
        eIAR_LuckDrawHot,
        eIAR_Share,
    }

    public enum eItemOrMoneyRemoveReason
    {
        eIRR_Unknow = 0,
        eIRR_Use,
        eIRR_Equip,
        eIRR_Sel,
        eIRR_Compose,
        eIRR_TurnCard,
        eIRR_UpHeroQuality,
        eIRR_UpHeroGrid,
        eIRR_HeroAwake,
        eIRR_SkillUp,
        eIRR_CallHero,
        eIRR_Dragon,
        eIRR_Castle,
        eIRR_UpAura,
        eIRR_CrusadeBuy,
        eIRR_LuckDraw,
        eIRR_BuyItem,
        eIRR_OpenPet,
        eIRR_UpGun,
        eIRR_RandAttr,
        eIRR_GroupPray,
        eIRR_GroupFeedBoss,
        eIRR_UpGroupSkill,
        eIRR_UpHeroCheat,
    }

    /// <summary>
    /// One item's change: its ID, and the signed count added (below 0 for a loss).
    /// </summary>
    public class BagMsg : Wrapper
    {
        public ushort usItemID;
        public int iItemNum;

        public override void Serialize(Packet pack)
        {
            pack.PutUShort(usItemID);
            pack.PutInt(iItemNum);
        }

        public override void UnSerialize(Packet pack)
        {
            usItemID = pack.GetUShort();
            iItemNum = pack.GetInt();
        }
    }

    public byte ucReason;
    public BagMsg[] m_bagMsgs;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(ucReason);
        if (m_bagMsgs == null)
        {
            pack.PutShort(0);
            return;
        }
        pack.PutShort((short)m_bagMsgs.Length);
        for (int i = 0; i < m_bagMsgs.Length; i++)
        {
            m_bagMsgs[i].Serialize(pack);
        }
    }

    public override void UnSerialize(Packet pack)
    {
        ucReason = pack.GetByte();
        m_bagMsgs = (BagMsg[])PackUtil.Unpack(typeof(BagMsg[]), pack);
    }
}

/*
 * Sends a one-byte rank type and decodes two kinds of rank reply into dictionaries keyed from 1 in
 * packet order. The simple reply takes the caller's position from the packet, while S2CResRankInfo
 * finds it by matching account ids against SystemData.uID. Both store that position in
 * SystemData.m_iRankTempNO.
 */
using System.Collections.Generic;
using System.Text;

internal class CSMsgReqPlayerGPRank : Wrapper
{
    public byte ucType;
    public override void Serialize(Packet pack)
    {
        pack.PutByte(ucType);
    }

    public override void UnSerialize(Packet pack)
    {

    }

    public enum EnumRankType
    {
        eSimple = 0,
        eComplete,
        eRank,
    }
}
internal class CCSMsgResPlayerSimpleGPRank : Wrapper
{
    public Dictionary<int, PoolUnionPointTopTen> m_PlayerInfos = new Dictionary<int, PoolUnionPointTopTen>();
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        UnitySystemConf.SystemData.m_iRankTempNO = pack.GetUShort();

        ushort usnum = pack.GetUShort();
        // Keys run from 1 to usnum, so a zero count leaves the dictionary empty, and Add throws if
        // the same object is unserialized twice.
        for (int i = 1; i <= usnum; ++i )
        {
            PoolUnionPointTopTen tenTemp = new PoolUnionPointTopTen();
            tenTemp.m_uiAccountID = pack.GetUInt();
            tenTemp.m_szSrcName = pack.GetString();
            // The base point is not sent; it is zeroed here.
            tenTemp.m_iGBattleExtraPoint = (int)pack.GetUInt();

            //群雄争霸个人总积分改成只显示个人积分
            tenTemp.m_usGroupBattleBasePoint = 0;

            m_PlayerInfos.Add(i, tenTemp);
        }
    }
}
internal class S2CResRankInfo : Wrapper
{
    public byte m_ucResult;
    public byte m_ucType;
    public byte ucFameSize;
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB_Simple>();
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
        // Any result other than success stops the read, leaving the type, the list and
        // m_iRankTempNO untouched.
        if (m_ucResult != (byte)eResult.eResult_Suc)
        {
            return;
        }
        m_ucType = pack.GetByte();
        UnitySystemConf.SystemData.m_uiRankTempValue = pack.GetUInt();
        ucFameSize = pack.GetByte();
        byte numbers = pack.GetByte();
        // This stays 0 if the user's account id is not in the list, so m_iRankTempNO is then set
        // to 0; if the id appears twice, the later position wins.
        int m_iselfindex = 0;
        for (int i = 1; i <= numbers; ++i)
        {
            PoolHeroDataDB_Simple t_temp = new PoolHeroDataDB_Simple();
            t_temp.m_uiAccountID = pack.GetUInt();
            if (UnitySystemConf.SystemData.uID == t_temp.m_uiAccountID)
            {
                m_iselfindex = i;
            }
            t_temp.m_szSrcName = pack.GetString();
            t_temp.m_ucHeadID = pack.GetByte();
            t_temp.m_ucFrameID = pack.GetByte();
            t_temp.m_ucLevel = pack.GetByte();
            t_temp.m_ucVIPLv = pack.GetByte();
            t_temp.m_uiGuildID = pack.GetUInt();
            t_temp.m_uiVal = pack.GetUInt();

            // Only the first ucFameSize entries carry the four extra fame fields; with ucFameSize
            // 3 and 10 entries, for example, entries 4 to 10 go straight to the group name.
            if (i <= ucFameSize)
            {
                t_temp.m_ucHeroID = pack.GetByte();
                t_temp.m_ucFashionID = pack.GetByte();
                t_temp.m_uiKudoCnt = pack.GetUInt();
                t_temp.m_strFameSign = pack.GetString();
            }
            //增加竞技场工会信息
            t_temp.m_strGroupName = pack.GetString();

            m_PlayerInfos.Add(i, t_temp);
        }
        UnitySystemConf.SystemData.m_iRankTempNO = m_iselfindex;
    }

    public enum eResult
    {
        eResult_Suc = 0,
        eResult_Loading = 1,
        eResult_WrongType = 2,
    }
}

/*
 * Pairs a body-less opponent request with a reply that decodes a ushort-counted list of opponents
 * into m_PlayerInfosB_Simple, keyed from 0. Each entry holds group data, a member profile and a
 * byte-counted hero summary list. After the list, two trailing bytes are read into SystemData's
 * report flag and multiple, so they depend on every entry being read in full.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal class CSMsgRequestGroupBattleOpponent : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
internal class CSMsgResponseGroupBattleOpponent : Wrapper
{
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfosB_Simple = new Dictionary<int, PoolHeroDataDB_Simple>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        //get the groups
        UInt16 len = pack.GetUShort();
        // A zero count reads no entries, but the two trailing bytes are still read.
        for (UInt16 i = 0; i < len; i++)
        {
            PoolHeroDataDB_Simple t_temp = new PoolHeroDataDB_Simple();
            t_temp.m_uiGroupID = pack.GetUInt();
            t_temp.m_strGroupName = pack.GetString();
            t_temp.m_uiGroupBattlePoint = pack.GetUInt();

            //get the member
            t_temp.m_uiAccountID = pack.GetUInt();
            t_temp.m_szSrcName = pack.GetString();
            t_temp.m_ucHeadID = pack.GetByte();
            t_temp.m_ucFrameID = pack.GetByte();
            t_temp.m_ucLevel = pack.GetByte();
            t_temp.m_ucCommandLv = pack.GetByte();
            t_temp.m_uiPower = pack.GetUInt();
            t_temp.m_ucPetID = pack.GetByte();
            t_temp.m_ucPetLv = pack.GetByte();
            t_temp.m_ucVIPLv = pack.GetByte();
            t_temp.m_ucGunID = pack.GetByte();
            t_temp.m_ucGunLv = pack.GetByte();
            byte HeroNum = pack.GetByte();
            for (int j = 0; j < HeroNum; j++)
            {
                UnitySystemConf.SystemData.HeroInfo_Simple tempHeroInfo = new UnitySystemConf.SystemData.HeroInfo_Simple();
                tempHeroInfo.m_heroID = pack.GetByte();
                tempHeroInfo.m_heroLevel = pack.GetByte();
                tempHeroInfo.m_heroQuality = pack.GetByte();
                tempHeroInfo.m_heroStage = pack.GetByte();
                // Duplicate hero ids are still read in full so later fields stay aligned; only the
                // first is kept.
                if (!t_temp.m_heroInfos.ContainsKey(tempHeroInfo.m_heroID))
                {
                    t_temp.m_heroInfos.Add(tempHeroInfo.m_heroID, tempHeroInfo);
                }
            }

            // Keys are the loop index, so this check only skips when the same object is
            // unserialized again, and existing entries are kept.
            if (!m_PlayerInfosB_Simple.ContainsKey(i))
            {
                m_PlayerInfosB_Simple.Add(i, t_temp);
            }
        }
        UnitySystemConf.SystemData.m_ucGroupBattleReportFlag = pack.GetByte();
        UnitySystemConf.SystemData.m_ucGroupBattleMultiple = pack.GetByte();

    }
}    

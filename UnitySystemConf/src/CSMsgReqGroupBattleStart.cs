/*
 * Sends a battle start request and decodes a reply that fills Competitor with one opponent's data.
 * The request writes an index byte, a hero count, and then that many hero bytes. The reply reads
 * the opponent's profile and a byte-counted hero list in which each hero's equip, skill, relation
 * and cheat lists have fixed lengths taken from the static constants. It ends with a byte-counted
 * treasure list and fashion data. Every read follows the sender's order, so changing one constant
 * shifts every later field.
 */
using System.Collections.Generic;
using System.Text;

internal class CSMsgRequestGroupBattleStart : Wrapper
{
    public byte m_ucIndex;
    public byte m_ucHeroNum;
    public byte[] m_arrHeros;
    public override void Serialize(Packet pack)
    {
        //根据数组返回对手的序号和队长宠物，神器和英雄数组
        pack.PutByte(m_ucIndex);
        pack.PutByte(m_ucHeroNum);
        
        // Only the first m_ucHeroNum entries are sent, so m_arrHeros must be assigned and hold at
        // least that many.
        for (int i = 0; i < m_ucHeroNum; ++i)
        {
            pack.PutByte(m_arrHeros[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {

    }
}
internal class CSMsgResponseGroupBattleStart : Wrapper
{
    public static int MAX_RELATION_COUNT = 3;
    public static int MAX_AURA_NUM = 4;
    public static int MAX_GRID_NUM = 5;
    public static int MAX_SKILL_NUM = 4;    
    public static byte HERO_VERSION = 1;
    public static byte SHOW_VERSION = 2;
    public static byte Hero_CHEATSNUM = 18;
    /// <summary>
    /// Created once per message object; UnSerialize adds entries to its collections, so reusing one
    /// object keeps earlier entries.
    /// </summary>
    public PoolHeroDataDB Competitor = new PoolHeroDataDB();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        Competitor.m_uiAccountID = pack.GetUInt();
        Competitor.m_szSrcName = pack.GetString();
        Competitor.m_ucHeadID = pack.GetByte();
        Competitor.m_ucFrameID = pack.GetByte();
        Competitor.m_ucLevel = pack.GetByte();
        Competitor.m_ucCommandLv = pack.GetByte();
        Competitor.m_ucPetID = pack.GetByte();
        Competitor.m_ucPetLv = pack.GetByte();
        Competitor.m_ucPetAuraLv = pack.GetByte();
        Competitor.m_ucGunID = pack.GetByte();
        Competitor.m_ucGunLv = pack.GetByte();
        Competitor.m_ucGunMasterLv = pack.GetByte();

        byte HeroNum = pack.GetByte();
        for (int j=0; j<HeroNum; j++)
        {
            UnitySystemConf.SystemData.HeroKeyInfo tempHero = new UnitySystemConf.SystemData.HeroKeyInfo();
            tempHero.Init();
            tempHero.m_heroID = pack.GetByte();
            tempHero.m_heroLevel = pack.GetByte();
            // Experience arrives as an unsigned 32-bit value and is cast to int.
            tempHero.m_heroExp = (int)pack.GetUInt();
            tempHero.m_heroQuality = pack.GetByte();
            tempHero.m_heroStage = pack.GetByte();
            tempHero.m_heroEquips = pack.GetByte();

            // These counts come from MAX_GRID_NUM (5) and MAX_SKILL_NUM (4), not from the packet,
            // so each hero takes 5 equip bytes and then 4 skill bytes.
            int iEquipNum = CSMsgResponseGroupBattleStart.MAX_GRID_NUM;
            tempHero.m_heroEquipIntensify = new List<int>();
            for (int equipIndex = 0; equipIndex < iEquipNum; equipIndex++)
            {
                int level = (int)pack.GetByte();
                tempHero.m_heroEquipIntensify.Add(level);
            }

            tempHero.m_heroSkills = new List<int>();
            int iSkillNum = CSMsgResponseGroupBattleStart.MAX_SKILL_NUM;
            for (int skillIndex = 0; skillIndex < iSkillNum; skillIndex++)
            {
                int level = (int)pack.GetByte();
                tempHero.m_heroSkills.Add(level);
            }

            //将英雄的信息记录下来
            for (int i = 0; i < CSMsgResponseGroupBattleStart.MAX_RELATION_COUNT; i++)
            {
                tempHero.m_ucRelationLevel[i] = pack.GetByte();
            }

            // Exactly Hero_CHEATSNUM (18) bytes are read per hero and appended to m_vecCheatSkill.
            for (int i = 0; i < Hero_CHEATSNUM; ++i)
            {
                byte cheat = pack.GetByte();
                tempHero.m_vecCheatSkill.Add(cheat);
            }

            tempHero.m_ucCheatOrder = pack.GetByte();
            // A repeated hero id is still read in full, which keeps later fields aligned, but only
            // the first one is kept.
            if (!Competitor.m_heroInfos.ContainsKey(tempHero.m_heroID))
            {
                Competitor.m_heroInfos.Add(tempHero.m_heroID, tempHero);
            }
        }

        //战法
        byte TreasureNo = pack.GetByte();
        for ( int i= 0; i < TreasureNo; i++)
        {
            Competitor.m_vecTreasure.Add(pack.GetByte());
        }

        Competitor.m_stFashion.m_ucFashionID = pack.GetByte();
        Competitor.m_stFashion.m_uiHaveFashion = pack.GetUInt();
        // The fashion block always ends with four unsigned shorts.
        Competitor.m_stFashion.m_vecRandAttr = new ushort[4];
        for(int i=0; i< 4;++i)
            Competitor.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
    }
}    

/*
 * Holds shared battle constants, tolerance-based float comparisons, and the binary layout used to
 * move battle summary data and hero pool data through Packet. ClientVerifyInfo and the PackHelper
 * methods come as pack/unpack pairs that must write and read the same fields in the same order,
 * because the stream carries no field markers. Each list in the stream is preceded by its count.
 * Unpacking reads strictly forward, so the reader must consume exactly the shape the writer
 * produced.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class defineconst
{
    public const int g_nDiamondItemID = 50;

    public const float gameGrid = 0.3f;		//像素点与游戏逻辑坐标比

    public const string c_CrystalDeadEffectN = "UnionBattle_EndBoom"; // 水晶死亡特效 

}



/// <summary>
/// Compares floats with a fixed absolute tolerance of 0.0001, so values closer than that are
/// treated as equal rather than ordered.
/// </summary>
public class MathFComp
{
    const int FloatSclComp = 1000;

    public MathFComp() { }

    /// <summary>
    /// True only when a exceeds b by more than the tolerance; MoreThan(1.00005f, 1f) is false
    /// because the gap is only 0.00005.
    /// </summary>
    public static bool MoreThan(float a, float b)
    {
        if (a > b && Mathf.Abs(a - b) > 0.0001f)
            return true;
        return false;
    }

    public static bool MoreEqThan(float a, float b) 
    {
        if (MoreThan(a, b))
            return true;
        // Falls back to equality within the tolerance, so values that MoreThan rejects as too
        // close still count as equal here.
        return a.Equals(b) || Mathf.Abs(a - b) <= 0.0001f;
    }

    public static bool LessThan(float a, float b) 
    {
        if (a < b && Mathf.Abs(a-b) > 0.0001f)
            return true;
        return false;
    }

    public static bool LessEqThan(float a, float b) 
    {
        if (LessThan(a, b))
            return true;
        return a.Equals(b) || Mathf.Abs(a - b) <= 0.0001f;
    }

    /// <summary>
    /// Uses a strict bound, while the Eq variants use &lt;=, so a gap of exactly the tolerance
    /// counts as equal there but not here.
    /// </summary>
    public static bool Equal(float a, float b) 
    {
        return Mathf.Abs(a - b) < 0.0001f;
    }
}


/// <summary>
/// One recorded client operation. ClientVerifyInfo.Pack sends only tm, type, data1 and data2. data3
/// is filled in locally on unpack for active-skill frames, and active is never sent, so it stays
/// true from the constructor.
/// </summary>
public class stBattleKeyFrame
{
    public uint data1;
    public ushort tm;				// 关键帧时间
    public ushort data2;        
    public byte type;			// 关键帧类型
    public ushort data3;
    public bool active;

    public stBattleKeyFrame()
    {
        tm = 0;
        data1 = data2 = data3 = 0;
        active = true;
        type = 0;
    }
};

/// <summary>
/// Battle summary made of skill counts, damage totals, duration, a seed value and the operation
/// log. As a struct it is copied on assignment, while the list inside it is shared by reference
/// between copies.
/// </summary>
public struct ClientVerifyInfo
{
    public ushort m_usPlayerTotalSkillCnt;		// 玩家使用的技能总数
    public ushort m_usEnemyTotalSkillCnt;
    public uint m_uiPlayerHurts;	// 玩家伤害总值
    public uint m_uiEnemyHurts;
    public ushort m_usBattleTime;					// 战斗持续时间
    public uint m_uiRandSeed;	// 战斗过程中产生的随机数hash值
    public List<stBattleKeyFrame> m_vecClientOperation; // 客户端用户操作记录

    /// <summary>
    /// Writes the fixed fields, then the operation count, then each frame as tm, type, data1,
    /// data2. A null list is sent as count zero. The count is cast to ushort and the loop uses that
    /// cast value, so a list of 70000 frames is sent as 4464 frames.
    /// </summary>
    public void Pack(ref Packet rPacket)
    {
        rPacket.PutUShort(m_usPlayerTotalSkillCnt);
        rPacket.PutUShort(m_usEnemyTotalSkillCnt);
        rPacket.PutUInt(m_uiPlayerHurts);
        rPacket.PutUInt(m_uiEnemyHurts);
        rPacket.PutUShort(m_usBattleTime);
        rPacket.PutUInt(m_uiRandSeed);
        // client opeation
        ushort usClientOperationCnt = 0;
        if (m_vecClientOperation != null)
            usClientOperationCnt = (ushort)(m_vecClientOperation.Count);
        rPacket.PutUShort(usClientOperationCnt);
        for (ushort i = 0; i < usClientOperationCnt; ++i)
        {
            stBattleKeyFrame keyframe = m_vecClientOperation[(int)i];
            rPacket.PutUShort(keyframe.tm);
            rPacket.PutByte(keyframe.type);
            rPacket.PutUInt(keyframe.data1);
            rPacket.PutUShort(keyframe.data2);
        }
    }
    /// <summary>
    /// Reads in the same order Pack writes. A new list is created only for a nonzero count, so a
    /// zero count leaves m_vecClientOperation as it was before the call.
    /// </summary>
    public void unPack(ref Packet rPacket)
    {
        m_usPlayerTotalSkillCnt = rPacket.GetUShort();		// 玩家使用的技能总数
        m_usEnemyTotalSkillCnt = rPacket.GetUShort();
        m_uiPlayerHurts = rPacket.GetUInt();	// 玩家伤害总值
        m_uiEnemyHurts = rPacket.GetUInt();
        m_usBattleTime = rPacket.GetUShort();					// 战斗持续时间
        m_uiRandSeed = rPacket.GetUInt();	// 战斗过程中产生的随机数hash值

        ushort usClientOperation = rPacket.GetUShort();

        if (usClientOperation > 0)
            m_vecClientOperation = new List<stBattleKeyFrame>();
        for (ushort i = 0; i < usClientOperation; ++i)
        {
            stBattleKeyFrame keyframe = new stBattleKeyFrame();
            keyframe.tm = rPacket.GetUShort();
            keyframe.type = rPacket.GetByte();
            keyframe.data1 = rPacket.GetUInt();
            keyframe.data2 = rPacket.GetUShort();
            // For active-skill frames, data3 is derived from the hero table entry looked up by tm,
            // taking its m_Pose. It is not part of the stream.
            if (keyframe.type == (byte)KeyFrameType.KF_ActiveSkill)
            {
                // 更新技能动画类型
                CData_Hero_Element elment = CData_Hero.GetInstance().GetValue_ByID(keyframe.tm);
                // A failed lookup skips the Add, so that frame is dropped. Its fields have already
                // been read, which keeps the stream aligned for the next frame.
                if (elment.GetError())
                    continue;
                keyframe.data3 = (ushort)(elment.m_Pose);
            }
            m_vecClientOperation.Add(keyframe);
        }

    }

}


public class PackHelper
{
    public PackHelper()
    {
    }

    /// <summary>
    /// Writes the eight level, pet and gun bytes, then the hero infos, the treasure list with a
    /// ushort count, the gun skills with a byte count, and finally the fashion info.
    /// unpackHeroDataDB reads the fields back in exactly this order.
    /// </summary>
    public static void packHeroDataDB(ref Packet pack, PoolHeroDataDB db)
    {
        pack.PutByte(db.m_ucLevel);    // 人物等级
        pack.PutByte(db.m_ucCommandLv);    // 军衔等级

        pack.PutByte(db.m_ucPetID); ;	// 宠物ID
        pack.PutByte(db.m_ucPetLv);	// 宠物等级 
        pack.PutByte(db.m_ucPetAuraLv);  // 宠物祝福等级

        pack.PutByte(db.m_ucGunID);	// 当前枪械ID
        pack.PutByte(db.m_ucGunLv);		// 当前枪械等级
        pack.PutByte(db.m_ucGunMasterLv);	// 枪械熟练度等级

        packHeroInfos(ref pack, db.m_heroInfos);

        pack.PutUShort((ushort)(db.m_vecTreasure.Count));
        for (int i = 0; i < db.m_vecTreasure.Count; ++i)
            pack.PutByte(db.m_vecTreasure[i]);

        pack.PutByte((byte)(db.m_vecGunSkill.Count));
        for (int i = 0; i < db.m_vecGunSkill.Count; ++i)
            pack.PutUInt(db.m_vecGunSkill[i]);

        packFashionInfo(ref pack, db.m_stFashion);
    }

    /// <summary>
    /// Mirrors packHeroDataDB field for field. Treasure and gun skill values are appended to the
    /// lists of the freshly constructed db, so those lists must already exist after construction.
    /// </summary>
    public static PoolHeroDataDB  unpackHeroDataDB(ref Packet pack)
    {
        PoolHeroDataDB db = new PoolHeroDataDB();

        db.m_ucLevel = pack.GetByte();    // 人物等级
        db.m_ucCommandLv= pack.GetByte();    // 军衔等级

        db.m_ucPetID = pack.GetByte();	// 宠物ID
        db.m_ucPetLv = pack.GetByte();	// 宠物等级 
        db.m_ucPetAuraLv = pack.GetByte();  // 宠物祝福等级

        db.m_ucGunID = pack.GetByte();	// 当前枪械ID
        db.m_ucGunLv = pack.GetByte();		// 当前枪械等级
        db.m_ucGunMasterLv = pack.GetByte();	// 枪械熟练度等级       

        unpackHeroInfos(ref pack, ref db.m_heroInfos);

        ushort treasurecount = pack.GetUShort();
        for (ushort i = 0; i < treasurecount; ++i)
            db.m_vecTreasure.Add(pack.GetByte());

        byte gunskillCount = pack.GetByte();
        for (byte i = 0; i < gunskillCount; ++i)
            db.m_vecGunSkill.Add(pack.GetUInt());

        unpackFashionInfo(ref pack, ref db.m_stFashion);

        return db;
    }

    //fashion info
    public static void packFashionInfo(ref Packet pack, UnitySystemConf.SystemData.FashionInfo fashion)
    {
        pack.PutByte(fashion.m_ucFashionID);
        pack.PutUInt((fashion.m_uiHaveFashion));

        ushort aurlen = (ushort)(fashion.m_vecAura == null ? 0 : fashion.m_vecAura.Length);
        pack.PutUShort(aurlen);
        for (ushort i = 0; i < aurlen; ++i)
            pack.PutByte(fashion.m_vecAura[i]);


        ushort randattrlen = (ushort)(fashion.m_vecRandAttr == null ? 0 : fashion.m_vecRandAttr.Length);
        pack.PutUShort(randattrlen);
        for (ushort i = 0; i < randattrlen; ++i)
            pack.PutUShort(fashion.m_vecRandAttr[i]);


        ushort lastrandattrlen = (ushort)(fashion.m_vecLastRandAttr == null ? 0 : fashion.m_vecLastRandAttr.Length);
        pack.PutUShort(lastrandattrlen);
        for (ushort i = 0; i < lastrandattrlen; ++i)
            pack.PutShort(fashion.m_vecLastRandAttr[i]);
    }

    /// <summary>
    /// Reuses each existing array when it is at least as long as the incoming length, and allocates
    /// only when the array is null or shorter. With an existing aura array of 5 and an incoming
    /// length of 3, only the first 3 entries are overwritten and the last 2 keep their old values.
    /// A zero length leaves the field unchanged.
    /// </summary>
    public static void unpackFashionInfo(ref Packet pack, ref UnitySystemConf.SystemData.FashionInfo fashn)
    {
        fashn.m_ucFashionID = pack.GetByte();
        fashn.m_uiHaveFashion = pack.GetUInt();


        ushort aurlen = pack.GetUShort();
        if (aurlen > 0)
        {
            if (fashn.m_vecAura == null || fashn.m_vecAura.Length < aurlen)
                fashn.m_vecAura = new byte[aurlen];
            for (ushort i = 0; i < aurlen; ++i)
                fashn.m_vecAura[i] = pack.GetByte();
        }        

        ushort randattrlen = pack.GetUShort();
        if (randattrlen > 0)
        {
            if (fashn.m_vecRandAttr == null || fashn.m_vecRandAttr.Length < randattrlen)
                fashn.m_vecRandAttr = new ushort[randattrlen];
            for (ushort i = 0; i < randattrlen; ++i)
                fashn.m_vecRandAttr[i] = pack.GetUShort();
        }        

        ushort lastrandattrlen = pack.GetUShort();
        if (lastrandattrlen > 0)
        {
            if (fashn.m_vecLastRandAttr == null || fashn.m_vecLastRandAttr.Length < lastrandattrlen)
                fashn.m_vecLastRandAttr = new short[lastrandattrlen];
            for (ushort i = 0; i < lastrandattrlen; ++i)
                fashn.m_vecLastRandAttr[i] = pack.GetShort();
        }
    }

    /// <summary>
    /// Writes the dictionary values in its enumeration order. Keys are not written, because
    /// unpackHeroInfos rebuilds them from m_heroID. Byte fields are narrowed by casts, so a hero ID
    /// of 300 is sent as 44. Exp is written as uint and read back with GetInt.
    /// </summary>
    public static void packHeroInfos(ref Packet pack, Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo> heroinfos)
    {
        pack.PutUShort((ushort)heroinfos.Count);
        foreach (UnitySystemConf.SystemData.HeroKeyInfo info in heroinfos.Values)
        {
            pack.PutByte((byte)info.m_heroID);
            pack.PutByte((byte)info.m_heroLevel);
            pack.PutUInt((uint)info.m_heroExp);
            pack.PutByte((byte)info.m_heroQuality);
            pack.PutByte((byte)info.m_heroStage);
            pack.PutByte((byte)info.m_heroEquips);

            ushort awakelen = (ushort)(info.m_heroAwakes == null ? 0 : info.m_heroAwakes.Count);
            pack.PutUShort(awakelen);
            for (ushort i = 0; i < awakelen; ++i)
                pack.PutUShort((ushort)info.m_heroAwakes[i]);

            ushort equiplen = (ushort)(info.m_heroEquipIntensify == null ? 0 : info.m_heroEquipIntensify.Count);
            pack.PutUShort(equiplen);
            for (ushort i = 0; i < equiplen; ++i)
                pack.PutByte((byte)info.m_heroEquipIntensify[i]);

            ushort skilllen = (ushort)(info.m_heroSkills == null ? 0 : info.m_heroSkills.Count);
            pack.PutUShort((skilllen));
            for (ushort i = 0; i < skilllen; ++i)
                pack.PutByte((byte)info.m_heroSkills[i]);

            pack.PutUInt((info.m_uiSkillID));
            pack.PutInt((info.m_uiBossTowerHurtHP));
        }
    }

    /// <summary>
    /// Adds or replaces entries keyed by m_heroID. A duplicate ID later in the stream overwrites
    /// the earlier one. Entries already in the dictionary that the stream does not mention are
    /// kept.
    /// </summary>
    public static void unpackHeroInfos(ref Packet pack, ref Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo> heroinfo)
    {
        ushort herolength = pack.GetUShort();
        for (ushort j = 0; j < herolength; j++)
        {
            UnitySystemConf.SystemData.HeroKeyInfo heroInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
            // The awake and intensify lists are replaced below, but m_heroSkills is only appended
            // to, so it must be non-null after Init.
            heroInfo.Init();
            heroInfo.m_heroID = pack.GetByte();
            heroInfo.m_heroLevel = pack.GetByte();
            heroInfo.m_heroExp = pack.GetInt();
            heroInfo.m_heroQuality = pack.GetByte();
            heroInfo.m_heroStage = pack.GetByte();
            heroInfo.m_heroEquips = pack.GetByte();

            //awaks

            ushort awakelen = pack.GetUShort();
            heroInfo.m_heroAwakes = new List<int>();
            for (int i = 0; i < awakelen; ++i)
            {
                ushort awakedata = pack.GetUShort();
                heroInfo.m_heroAwakes.Add((int)awakedata);
            }

            //intensify
            ushort intensilenth = pack.GetUShort();
            heroInfo.m_heroEquipIntensify = new List<int>();
            for (int k = 0; k < intensilenth; k++)
            {
                int equip = pack.GetByte();
                heroInfo.m_heroEquipIntensify.Add(equip);
            }

            ushort skilllength = pack.GetUShort();
            for (int k = 0; k < skilllength; ++k)
            {
                int skillData = pack.GetByte();
                heroInfo.m_heroSkills.Add(skillData);
            }

            heroInfo.m_uiSkillID = pack.GetUInt();
            heroInfo.m_uiBossTowerHurtHP = pack.GetInt();

            if (!heroinfo.ContainsKey(heroInfo.m_heroID))
            {
                heroinfo.Add(heroInfo.m_heroID, heroInfo);
            }
            else
            {
                heroinfo[heroInfo.m_heroID] = heroInfo;
            }

        }
    }



}

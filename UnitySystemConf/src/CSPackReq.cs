/*
 * Defines client–server messages as Wrapper subclasses. Each class overrides Serialize to write
 * its fields into a Packet and UnSerialize to read them back; requests usually fill only Serialize
 * and responses only UnSerialize. The order and width of the fields are the wire format, so every
 * Put or Get must match the other side exactly, because each Get continues from where the previous
 * one stopped. Replies of variable length read a count prefix and then call UnSerialize on a
 * nested record type, such as TerritoryInfo, SpringHuntingSweepInfo or the hero records in
 * CCSMsgResFinalStart, and these advance the same read position in turn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 升级集团BOSS技能包
/// </summary>
public class CSMsgReqUpGroupBossSkill : Wrapper
{
    /// <summary>
    /// Sent as a 2-byte unsigned value, the same width the response uses when it returns a skill
    /// type.
    /// </summary>
    public ushort m_usSkillType;

    public CSMsgReqUpGroupBossSkill() { }

    public override void Serialize(Packet pack)
    {
        // The request body is only these two bytes; UnSerialize stays empty because this message
        // is only written, never decoded.
        pack.PutUShort(m_usSkillType);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

/// <summary>
/// 升级集团BOSS技能返回
/// </summary>
public class CSMsgResUpGroupBossSkill : Wrapper
{
    /// <summary>
    /// Only result code 0 has a name here; any other value of m_ucRes has no name in this enum.
    /// </summary>
    public enum EnumUpGroupBossSkill
    {
        eUP_GB_SKILL_SUCCESS = 0,
    }

    public byte m_ucRes;
    public ushort m_usSkillType;
    public ushort m_usLevel;

    public CSMsgResUpGroupBossSkill() { }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Reads 5 bytes in a fixed order: result (1), skill type (2), level (2). Reordering these
        // reads would put the wrong bytes into every field.
        m_ucRes = pack.GetByte();
        m_usSkillType = pack.GetUShort();
        m_usLevel = pack.GetUShort();
    }
}

public class CSMsgReqGroupSkillInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CCSMsgResGroupSkillInfo : Wrapper
{
    /// <summary>
    /// Filled only by UnSerialize, which appends and never clears, so decoding twice into one
    /// instance collects the entries of both messages.
    /// </summary>
    public List<GroupSkillInfo> m_vecSkillInfos = new List<GroupSkillInfo>();

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // The count prefix is 2 bytes here, while the other lists in this file use 1-byte counts,
        // so up to 65535 skill records can follow.
        UInt16 isize = pack.GetUShort();

        for (int i = 0; i < isize; ++i)
        {
            GroupSkillInfo stGroupSkillInfo = new GroupSkillInfo();
            // Each GroupSkillInfo consumes its own bytes from the shared packet, so the records
            // must be decoded strictly one after another.
            stGroupSkillInfo.UnSerialize(pack);
            m_vecSkillInfos.Add(stGroupSkillInfo);
        }
    }
}

//购买星海副本花精力
public class S2CMsgBuyResEctypeCount_Ret : Wrapper
{
    public byte ucResult;      //0成功       1钻石未购买,2扫荡卷不需要购买，金币不足（vip等级不足）,3，vip等级不足


    public S2CMsgBuyResEctypeCount_Ret() { }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucResult = pack.GetByte();
    }

}

public class CSMsgRequestEliteFlag : Wrapper
{
    public override void Serialize(Packet pack) { }

    public override void UnSerialize(Packet pack) { }
}

public class CSMsgResponseEliteFlag : Wrapper
{
    /// <summary>
    /// A jagged table of 3 rows by 6 bytes. The constructor sizes only the outer array; the rows
    /// are created in UnSerialize.
    /// </summary>
    public byte[][] m_ucEliteFlag;
    public CSMsgResponseEliteFlag() 
    {
        m_ucEliteFlag = new byte[3][];
    }

    public override void Serialize(Packet pack) { }
    public override void UnSerialize(Packet pack) 
    {
        // Reads 18 bytes row by row. The first six fill row 0 and the next six fill row 1, so the
        // byte at body offset 8 lands in [1][2].
        for (int i = 0; i < 3; i++)
        {
            // Each call allocates new rows, so decoding again replaces the earlier flags instead
            // of mixing them with the new ones.
            m_ucEliteFlag[i] = new byte[6];
            for (int j = 0; j < 6; j++)
            {
                m_ucEliteFlag[i][j] = pack.GetByte();
            }
        }
    }
}

public class S2CMsgResOpenPet : Wrapper
{
    public byte m_ucResult;
    public S2CMsgResOpenPet()
    {


    }
    public override void Serialize(Packet pack) 
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

public class S2CMsgNotifyPetInfo : Wrapper
{
    public byte m_ucPetID;
    public byte m_ucPetLv;

    public S2CMsgNotifyPetInfo()
    {
    }
    public override void Serialize(Packet pack) 
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_ucPetID=pack.GetByte();
        m_ucPetLv=pack.GetByte();
    }
}

public class CSMsgRequestWorldRand : Wrapper
{
    public CSMsgRequestWorldRand() { }
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseWorldRand : Wrapper
{
    public uint m_uiBloodParty;
    public uint[] m_uiBoxID;

    public CSMsgResponseWorldRand()
    {
        m_uiBloodParty = 0;
        // UnSerialize reads as many uints as this array holds, so changing the size here changes
        // how many bytes the response consumes.
        m_uiBoxID = new uint[2];
    }
    public override void Serialize(Packet pack) { }

    public override void UnSerialize(Packet pack)
    {
        // The body is 12 bytes: this uint, then one uint for each of the 2 box slots.
        m_uiBloodParty = pack.GetUInt();

        for (int i = 0; i < m_uiBoxID.Length; ++i)
        {
            m_uiBoxID[i] = pack.GetUInt();
        }
    }
}

public class CSMsgNotifyNewHorn : Wrapper
{
    public byte m_ucNewFlag;
    public CSMsgNotifyNewHorn()
    {   
    }
    public override void Serialize(Packet pack) 
    { 
    }
    public override void UnSerialize(Packet pack)
    {
        m_ucNewFlag = pack.GetByte();
    }
}

public class S2CMsgResBuyAchieveShopItem : Wrapper
{
    /// <summary>
    /// This single byte is the whole response body.
    /// </summary>
    public byte m_Num;

    public S2CMsgResBuyAchieveShopItem()
    { }

    public override void Serialize(Packet pack)
    {}

    public override void UnSerialize(Packet pack)
    {
        m_Num = pack.GetByte();
    }
}

public class CSMsgRequestCrusadeRestart : Wrapper
{
    public CSMsgRequestCrusadeRestart() { }
    public override void Serialize(Packet pack) { }
    public override void UnSerialize(Packet pack) { }
}

public class CSMsgResponseCrusadeRestart : Wrapper
{
    public byte m_ucResult;

    public CSMsgResponseCrusadeRestart()
    {
    }

    /// <summary>
    /// This response carries a single result byte, which UnSerialize reads from the packet.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        // Writes the same single byte that UnSerialize reads, so a round trip through a packet
        // keeps m_ucResult unchanged.
        pack.PutByte(m_ucResult);
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

/// <summary>
/// One sweep entry, decoded only as part of CCSMsgResponseCrusadeSweep: a bool flag followed by a
/// list of award items with a byte count.
/// </summary>
public class SpringHuntingSweepInfo : Wrapper
{
    public bool m_bIsBox;
    public List<AwardItemInfo> m_vecItem = new List<AwardItemInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_bIsBox = pack.GetBool();
        // The count is one byte, so an entry holds at most 255 items. A count of 0 leaves
        // m_vecItem empty and reads nothing more for this entry.
        byte size = pack.GetByte();
        for (int i = 0; i < size; ++i)
        {
            AwardItemInfo stAwardItemInfo = new AwardItemInfo();
            stAwardItemInfo.UnSerialize(pack);
            m_vecItem.Add(stAwardItemInfo);
        }
    }
}

public class CCSMsgResponseCrusadeSweep : Wrapper
{
    public List<SpringHuntingSweepInfo> m_vecSweepInfo = new List<SpringHuntingSweepInfo>();

    public CCSMsgResponseCrusadeSweep()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Each entry's length depends on its item list, so the entries can only be found by
        // decoding them in order.
        byte size = pack.GetByte();
        for (int i = 0; i < size; ++i)
        {
            SpringHuntingSweepInfo stSpringHuntingSweepInfo = new SpringHuntingSweepInfo();
            stSpringHuntingSweepInfo.UnSerialize(pack);
            m_vecSweepInfo.Add(stSpringHuntingSweepInfo);
        }
    }
}

public class CSMsgReqCrusadeSweep : Wrapper
{
    public CSMsgReqCrusadeSweep()
    {
    }

    public override void Serialize(Packet pack) { }
    public override void UnSerialize(Packet pack) { }
}

public class CSMsgResponseBuyYdayCrusadeReward : Wrapper
{
    public byte m_ucResult;

    public CSMsgResponseBuyYdayCrusadeReward()
    {
    }

    public override void Serialize(Packet pack) { }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

public class CSMsgRequestShare : Wrapper
{
    public byte m_ucType;

    public CSMsgRequestShare()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The only byte in the body; the response sends a type byte back after its result byte.
        pack.PutByte(m_ucType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseShare : Wrapper
{
    public byte m_ucResult;
    public byte m_ucType;
    public byte m_ucShareFlag;

    public CSMsgResponseShare()
    {
    }

    public override void Serialize(Packet pack) { }

    public override void UnSerialize(Packet pack)
    {
        // The body is 3 bytes, read in this order: result, type, share flag.
        m_ucResult = pack.GetByte();
        m_ucType = pack.GetByte();  
        m_ucShareFlag = pack.GetByte();
    }
}

//切换使用的枪
public class CSMsgRequestUpGun : Wrapper
{
    public byte m_ucGunID;

    public CSMsgRequestUpGun()
    { }

    public override void Serialize(Packet pack)
    {
        // A single byte that picks the gun; the response returns the gun id and then a 4-byte
        // skill id.
        pack.PutByte(m_ucGunID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseUpGun : Wrapper
{
    public byte m_ucGunID;
    public uint m_uiSkillID;

    public CSMsgResponseUpGun()
    {

    }

    public override void Serialize(Packet pack)
    { }

    public override void UnSerialize(Packet pack)
    {
        // The body is 5 bytes: gun id (1), then skill id (4).
        m_ucGunID = pack.GetByte();
        m_uiSkillID = pack.GetUInt();
    }
}

public class CSMsgRequestPetInfo : Wrapper
{
	public CSMsgRequestPetInfo() {}

	public override void Serialize(Packet pack) {}
	public override void UnSerialize(Packet pack) {}
}

/// <summary>
/// A fixed 13-byte record (1 + 4 + 4 + 4) decoded inside TerritoryInfo. It is only ever read, so
/// Serialize is empty.
/// </summary>
public class TerritoryEvent : Wrapper
{
    public byte m_ucID;
    public uint m_uiHeroID;
    public uint m_uiItemID;
    public uint m_uiItemCount;

    public TerritoryEvent()
    {
        m_ucID = 0;
        m_uiHeroID = 0;
        m_uiItemID = 0;
        m_uiItemCount = 0;
    }

    public override void Serialize(Packet pack) { }

    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
        m_uiHeroID = pack.GetUInt();
        m_uiItemID = pack.GetUInt();
        m_uiItemCount = pack.GetUInt();
    }
}

/// <summary>
/// A record of variable length: 6 fixed bytes (id, patrol type, 4-byte begin time), then three
/// lists, each with a one-byte count.
/// </summary>
public class TerritoryInfo : Wrapper
{
    public byte m_ucID;
    public byte m_ucPatrolType;
    public UInt32 m_uiBeginTime;
    public List<UInt32> m_vecHeroID = new List<UInt32>();
    public List<TerritoryEvent> m_vecEvent = new List<TerritoryEvent>();
    public List<AwardItemInfo> m_vecReward = new List<AwardItemInfo>();

    public TerritoryInfo()
    {
        m_ucID = 0;
        m_ucPatrolType = 0;
        m_uiBeginTime = 0;
    }

    public override void Serialize(Packet pack) { }

    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
        m_ucPatrolType = pack.GetByte();
        m_uiBeginTime = pack.GetUInt();
       

        // Hero IDs are raw 4-byte values with no record type. Example: 2 heroes, 1 event and 0
        // rewards give 6 + (1 + 8) + (1 + 13) + 1 = 30 bytes.
        byte ucHeroNum = pack.GetByte();
        for (int i = 0; i < ucHeroNum; i++)
            m_vecHeroID.Add(pack.GetUInt());


        // Events follow all the hero IDs. The three lists share one read position, so their order
        // here must match the sender's.
        byte ucEventNum = pack.GetByte();
        for (int i = 0; i < ucEventNum; i++)
        {
            TerritoryEvent stEvent = new TerritoryEvent();
            stEvent.UnSerialize(pack);
            m_vecEvent.Add(stEvent);
        }

        // Rewards are read last, and AwardItemInfo decides how many bytes each one takes.
        byte ucRewardNum = pack.GetByte();
        for (int i = 0; i < ucRewardNum; i++)
        {
            AwardItemInfo stRewards = new AwardItemInfo();
            stRewards.UnSerialize(pack);
            m_vecReward.Add(stRewards);
        }
    }
}

public class CCSMsgResponseGetTerritoryInfo : Wrapper
{
    public List<TerritoryInfo> m_vecTerritory = new List<TerritoryInfo>();

    public CCSMsgResponseGetTerritoryInfo()
    {
    }

    public override void Serialize(Packet pack) { }

    public override void UnSerialize(Packet pack)
    {
        // A one-byte count of territories. Each TerritoryInfo reads its whole nested body before
        // the next one starts.
        byte ucTerritoryNum = pack.GetByte();
        for (int i = 0; i < ucTerritoryNum; i++)
        {
            TerritoryInfo stTerritory = new TerritoryInfo();
            stTerritory.UnSerialize(pack);
            m_vecTerritory.Add(stTerritory);
        }

    }
}

public class CSMsgRequestGetTerritoryInfo:Wrapper
{
	 public CSMsgRequestGetTerritoryInfo() 
     {
	 }
    
	 public  override void UnSerialize(Packet pack) 
     {
	 }
     public override void Serialize(Packet pack)
     {
     }
}

public class CSMsgRequestGetTerritoryReward : Wrapper
{
    public byte m_ucID;

    public CSMsgRequestGetTerritoryReward()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The body is the single territory id byte.
        pack.PutByte(m_ucID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

public class CSMsgResponseBeginTerritoryPatrol : Wrapper
{
    public byte m_ucID;

    public CSMsgResponseBeginTerritoryPatrol()
    {}

    public override void UnSerialize(Packet pack)
    {
        // The response carries only the territory id.
        m_ucID = pack.GetByte();
    }

    public override void Serialize(Packet pack)
    {
    }
}
public class CSMsgResponseGetGroupMoney:Wrapper
{
    public uint m_iGroupMoney;
	 public CSMsgResponseGetGroupMoney() {}
	 public  override void UnSerialize(Packet pack) 
     {
        // This 4-byte unsigned value is the entire response body.
        m_iGroupMoney = pack.GetUInt();
	 }

    public override void Serialize(Packet pack)
    {
    }
}

/// <summary>
/// 请求集团资金消息
/// </summary>
public class CSMsgRequireGetGroupMoney : Wrapper
{
    public CSMsgRequireGetGroupMoney() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}
/// 集团培养奖励
public class CSMsgReqGetGBPointReward : Wrapper
{
    public byte m_ucIndex;
    public CSMsgReqGetGBPointReward() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
    }

    //序列化
    public override void Serialize(Packet pack)
    {
        // A single index byte; the matching response returns a result byte and then this index.
        pack.PutByte(m_ucIndex);
    }
}

public class CSMsgResGetGBPointReward : Wrapper
{
    public byte m_ucResult;
    public byte m_ucIndex;
    public CSMsgResGetGBPointReward() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
        // The result comes first, then the returned index.
        m_ucResult = pack.GetByte();
        m_ucIndex = pack.GetByte();
    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 请求集团排名消息
/// </summary>
class CSMsgReqGetGroupRank : Wrapper
{
    public byte m_ucType;
    public CSMsgReqGetGroupRank() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
    }

    //序列化
    public override void Serialize(Packet pack)
    {
        // The body is one type byte.
        pack.PutByte(m_ucType);
    }
}
/// <summary>
/// 四强赛获得我的队伍
/// </summary>
class CSMsgReqFinalGetMyTeam : Wrapper
{
    public CSMsgReqFinalGetMyTeam() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 四强赛获得所有队伍
/// </summary>
class CSMsgReqFinalGetAllTeam : Wrapper
{
    public CSMsgReqFinalGetAllTeam() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 提交四强赛队伍
/// </summary>
class CSMsgReqFinalCommitMyTeam : Wrapper
{
    /// <summary>
    /// Serialize passes the packet to this object's SerializeTeamClient, so CFinalTeamData defines
    /// the request layout. Set the object up before sending.
    /// </summary>
    public CUnionPvpFinalData.CFinalTeamData m_TeamData = new CUnionPvpFinalData.CFinalTeamData();
    public CSMsgReqFinalCommitMyTeam() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
    }

    //序列化
    public override void Serialize(Packet pack)
    {
        m_TeamData.SerializeTeamClient(pack);
    }
}
/// <summary>
/// 提交四强赛队伍
/// </summary>
class CSMsgResFinalSignTeam : Wrapper
{
    public byte m_ucResult;
    public CSMsgResFinalSignTeam() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 请求布阵协议
/// </summary>
class CSMsgReqFinalPos : Wrapper
{
    public byte m_ucType;
    public CSMsgReqFinalPos() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
    }

    //序列化
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
    }
}
/// <summary>
/// 请求布阵
/// </summary>
class CSMsgReqFinalDispTeam : Wrapper
{
    /// <summary>
    /// Serialize writes these four fields as 7 bytes: account id (4), then team, area and position
    /// (1 each).
    /// </summary>
    public UInt32 m_uiAccountID;
    public Byte m_ucTeamID;
    public Byte m_ucAreaIndex;
    public Byte m_ucPosIndex;

    public CSMsgReqFinalDispTeam() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {

    }

    //序列化
    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);

        pack.PutByte(m_ucTeamID);
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
    }
}

class CSMsgResFinalDispTeam : Wrapper
{
    public UInt32 m_uiAccountID;
    public Byte m_ucTeamID;
    public Byte m_ucAreaIndex;
    public Byte m_ucPosIndex;

    public CSMsgResFinalDispTeam() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
        // Reads the same 7-byte layout that CSMsgReqFinalDispTeam writes, field by field.
        m_uiAccountID = pack.GetUInt();

        m_ucTeamID = pack.GetByte();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 四强赛放弃队伍
/// </summary>
class CSMsgReqFinalCancelTeam : Wrapper
{
    public UInt32 m_uiAccountID;
    public Byte m_ucTeamID;
    public Byte m_ucAreaIndex;
    public Byte m_ucPosIndex;

    public CSMsgReqFinalCancelTeam() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {

    }

    //序列化
    public override void Serialize(Packet pack)
    {
        // Uses the same 7-byte layout as the team placement request: account id, then team, area
        // and position bytes.
        pack.PutUInt(m_uiAccountID);

        pack.PutByte(m_ucTeamID);
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
    }
}
/// <summary>
/// 四强赛放弃队伍反馈
/// </summary>
class CSMsgResFinalCancelTeam : Wrapper
{
    public UInt32 m_uiAccountID;
    public Byte m_ucTeamID;
    public Byte m_ucAreaIndex;
    public Byte m_ucPosIndex;

    public CSMsgResFinalCancelTeam() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
        // Decodes the same 7 bytes that the cancel request writes, in the same order.
        m_uiAccountID = pack.GetUInt();
        m_ucTeamID = pack.GetByte();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 手动布置战斗
/// </summary>
class CSMsgReqFinalDispRole : Wrapper
{
    public UInt32 m_uiDispAccountID;
    public Byte m_ucAreaIndex;
    public Byte m_ucPosIndex;

    public CSMsgReqFinalDispRole() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {

    }

    //序列化
    public override void Serialize(Packet pack)
    {
        // The body is 6 bytes: account id (4), area (1), position (1). Unlike the team requests
        // above, it has no team byte.
        pack.PutUInt(m_uiDispAccountID);
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
    }
}
/// <summary>
/// 手动布置战斗
/// </summary>
class CSMsgResFinalDispRole : Wrapper
{
    public UInt32 m_uiDispAccountID;
    public Byte m_ucAreaIndex;
    public Byte m_ucPosIndex;

    public CSMsgResFinalDispRole() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
        // Mirrors the request's 6-byte layout: 4-byte account id, then area and position.
        m_uiDispAccountID = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 请求自动布阵协议
/// </summary>
class CSMsgReqFinalDispPower : Wrapper
{
    public UInt32 m_uiDispPower;
    public Byte m_ucAreaIndex;
    public CSMsgReqFinalDispPower() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
    }

    //序列化
    public override void Serialize(Packet pack)
    {
        // The body is 5 bytes: power value (4), then area index (1).
        pack.PutUInt(m_uiDispPower);
        pack.PutByte(m_ucAreaIndex);
    }
}

/// <summary>
/// 请求自动布阵反馈协议
/// </summary>
class CSMsgResFinalDispPower : Wrapper
{
    public UInt32 m_uiDispPower;
    public Byte m_ucAreaIndex;
    public CSMsgResFinalDispPower() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
        // Reads back the same 5 bytes the request writes, in the same order.
        m_uiDispPower = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}
class CSMsgReqFinalKeyDispTeam : Wrapper
{
    /// <summary>
    /// Serialize writes nothing, so this request has no body fields.
    /// </summary>
    public CSMsgReqFinalKeyDispTeam() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}
class CSMsgResFinalKeyDispTeam : Wrapper
{
    public byte m_ucResult;
    public CSMsgResFinalKeyDispTeam() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
        // This single result byte is the whole response.
        m_ucResult = pack.GetByte();
    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// Decodes a competitor snapshot into Competitor: a position byte and a group id, then a profile
/// block, then a one-byte count of hero records.
/// </summary>
class CCSMsgResFinalStart : Wrapper
{
    public byte m_ucPosIndex;
    public UInt32 m_uiDefGroupID;
    /// <summary>
    /// These counts fix how many bytes each fixed-size block reads. If one differs from the
    /// sender's array size, every field after that block is read from the wrong offset.
    /// </summary>
    public static int MAX_RELATION_COUNT = 3;
    public static int MAX_AURA_NUM = 4;
    public static int MAX_GRID_NUM = 5;
    public static int MAX_SKILL_NUM = 4;
    public static byte HERO_VERSION = 1;
    public static byte SHOW_VERSION = 2;
    public static byte Hero_CHEATSNUM = 18;
    private const int MAX_TREASURE_NUM = 16;
    /// <summary>
    /// UnSerialize adds to its treasure list and hero map rather than replacing them, so each
    /// message should be decoded into a new instance.
    /// </summary>
    public PoolHeroDataDB Competitor = new PoolHeroDataDB();
    public CCSMsgResFinalStart() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {
        m_ucPosIndex = pack.GetByte();
        m_uiDefGroupID = pack.GetUInt();

        // The profile block starts after the 5 bytes of position and group id.
        Competitor.m_uiAccountID = pack.GetUInt();

        // The string's length and encoding follow Packet.GetString, and the offset of every later
        // field depends on them.
        Competitor.m_szSrcName = pack.GetString();

        Competitor.m_ucHeadID = pack.GetByte();
        Competitor.m_ucFrameID = pack.GetByte();
        Competitor.m_ucLevel = pack.GetByte();
        Competitor.m_ucCommandLv = pack.GetByte();
        // Reads one byte and discards it, so the fields after it stay aligned.
        pack.GetByte();
        Competitor.m_ucGunMasterLv = pack.GetByte();
        // Reads exactly MAX_TREASURE_NUM (16) bytes and appends each one to m_vecTreasure.
        for (int i = 0; i < MAX_TREASURE_NUM; ++i)
        {
            Competitor.m_vecTreasure.Add(pack.GetByte());
        }
        Competitor.m_stFashion.m_ucFashionID = pack.GetByte();
        Competitor.m_stFashion.m_uiHaveFashion = pack.GetUInt();
        // Each call creates a new 4-element array, so it holds only this message's 8 bytes of
        // attribute values.
        Competitor.m_stFashion.m_vecRandAttr = new UInt16[4];
        for (int i = 0; i < 4; ++i)
            Competitor.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
        Competitor.m_ucPetID = pack.GetByte();
        Competitor.m_ucPetLv = pack.GetByte();
        Competitor.m_ucGunID = pack.GetByte();
        Competitor.m_ucGunLv = pack.GetByte();
        Competitor.m_ucPetAuraLv = pack.GetByte();
        // Discards a 4-byte value that comes before the hero count.
        pack.GetUInt();
        byte heroNum = pack.GetByte();
        // Writes the hero count to the Unity console on every decode.
        Debug.Log("herosize=" + heroNum);
        // Each hero record is a fixed 40 bytes: 9 for id, level, exp (4), quality, stage and
        // equips, then 5 + 4 + 3 + 18 bytes of intensify, skill, relation and cheat data, and 1
        // order byte.
        for (int heroIndex = 0; heroIndex < heroNum; ++heroIndex)
        {
            UnitySystemConf.SystemData.HeroKeyInfo heroInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
            // The relation loop below assigns by index, so m_ucRelationLevel must already have at
            // least MAX_RELATION_COUNT slots after Init.
            heroInfo.Init();

            heroInfo.m_heroID = pack.GetByte();
            heroInfo.m_heroLevel = pack.GetByte();
            heroInfo.m_heroExp = (Int32)pack.GetUInt();
            heroInfo.m_heroQuality = pack.GetByte();
            heroInfo.m_heroStage = pack.GetByte();
            heroInfo.m_heroEquips = pack.GetByte();

            int iNum = MAX_GRID_NUM;
            // New lists are assigned here, so the intensify and skill lists end up with exactly 5
            // and 4 entries.
            heroInfo.m_heroEquipIntensify = new List<int>();
            for (int i = 0; i < iNum; i++)
            {
                int iTemp = (int)pack.GetByte();
                heroInfo.m_heroEquipIntensify.Add(iTemp);
            }

            int iNumSkills = MAX_SKILL_NUM;
            heroInfo.m_heroSkills = new List<int>();
            for (int i = 0; i < iNumSkills; i++)
            {
                int iSkills = (int)pack.GetByte();
                heroInfo.m_heroSkills.Add(iSkills);
            }


            for (int i = 0; i < MAX_RELATION_COUNT; ++i)
            {
                heroInfo.m_ucRelationLevel[i] = pack.GetByte();
            }
            for (int i = 0; i < Hero_CHEATSNUM; i++)
            {
                // The byte is widened to UInt16 and then narrowed back to Byte, so the stored
                // value equals the byte that was read.
                UInt16 tmp = pack.GetByte();
                heroInfo.m_vecCheatSkill.Add((Byte)tmp);
            }
            heroInfo.m_ucCheatOrder = pack.GetByte();


            // When a hero id repeats, the first record is kept. The duplicate's 40 bytes have
            // still been consumed, so the next record is read from the right place.
            if (!Competitor.m_heroInfos.ContainsKey(heroInfo.m_heroID))
            {
                Competitor.m_heroInfos.Add(heroInfo.m_heroID, heroInfo);
            }
        }
    }
    //序列化
    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgReqFinalUsedHero : Wrapper
{
    /// <summary>
    /// Carries no body fields; both Serialize and UnSerialize are empty.
    /// </summary>
    public CSMsgReqFinalUsedHero() { }
    //反序列化
    public override void UnSerialize(Packet pack)
    {

    }

    //序列化
    public override void Serialize(Packet pack)
    {
    }
}

/*
 * Most classes here are network messages derived from Wrapper. Request classes write their fields
 * into a Packet in Serialize, and response classes read their fields back in UnSerialize; the
 * other half of each pair is left empty. Because a Packet is read in sequence, the order and width
 * of every Get call is the wire layout, and any change shifts every later field. Names come either
 * as fixed-width UTF-8 blocks of ClientComm.m_MAXNAMELENGTH bytes or through GetString, and lists
 * carry a byte or ushort count prefix. Several response decoders write straight into static
 * UnitySystemConf.SystemData, so their results are read from there rather than from the message
 * object.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

// Message Wrapper ID : 1100 ~ 1200

#region CSMsgResFinalEnd 333
class CSMsgResFinalEnd : Wrapper
{
    //枚举
    public enum enumGroupFinalEnd
    {
        /// <summary>
        /// No values are given explicitly, so they count up from 0: Unknown is 0, Win is 1 and
        /// Failed is 2. UnSerialize keeps m_ucWin as a raw byte and does not convert it to this
        /// enum.
        /// </summary>
        eGFE_Unknown,
        eGFE_Win,
        eGFE_Failed
    }

    //成员变量
    public byte m_ucWin;

    /// <summary>
    /// The whole payload is one byte. Serialize writes nothing because this message only arrives
    /// from the server.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucWin = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {
    }
}
#endregion

//联盟决战，请求自己的拼搏战的竞争对手信息334
#region CSMsgReqFinalOppoGroup 334
class CSMsgReqFinalOppoGroup : Wrapper
{
    /// <summary>
    /// Both methods are empty, so this request adds no payload fields to the packet.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
    }
    public override void Serialize(Packet pack)
    {
    }
}
#endregion

//联盟决战，服务器告诉客户端自己的拼搏战的竞争对手信息335
#region CSMsgResFinalOppoGroup 335
public class CSMsgResFinalOppoGroup : Wrapper
{
    //成员变量

    public byte m_ucFinalType;
    public byte m_ucStage;
    public uint m_uiPoint;
    public byte m_ucIndex;
    public uint m_uiOppoGroupID;
    public uint m_uiOppoPoint;
    public byte m_ucOppoIndex;
    public string m_szOppoGroupName;

    /// <summary>
    /// The layout is the own side's type, stage, point and index, then the opponent's group ID,
    /// point, index and a fixed-width name. That comes to 1+1+4+1+4+4+1 = 16 bytes before the name.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucFinalType = pack.GetByte();
        m_ucStage = pack.GetByte();
        m_uiPoint = pack.GetUInt();
        m_ucIndex = pack.GetByte();

        m_uiOppoGroupID = pack.GetUInt();
        m_uiOppoPoint = pack.GetUInt();
        m_ucOppoIndex = pack.GetByte();
        // The buffer sized m_MAXNAMELENGTH is handed to GetBytes, and its return value replaces
        // it. GetString then decodes exactly m_MAXNAMELENGTH bytes, so any padding bytes inside
        // that block are kept in m_szOppoGroupName and are not trimmed here.
        byte[] uiNameLength = new byte[ClientComm.m_MAXNAMELENGTH];
        uiNameLength = pack.GetBytes(uiNameLength);
        m_szOppoGroupName = System.Text.Encoding.UTF8.GetString(uiNameLength, 0, ClientComm.m_MAXNAMELENGTH);
    }
    public override void Serialize(Packet pack)
    {
    }
}
#endregion

//联盟战返回时间结果状态336
#region CSMsgNotifyFinalPosStatus 336
public class CSMsgNotifyFinalPosStatus : Wrapper
{
    //成员变量
    public uint m_uiGroupID;        //团队id
    public byte m_ucAreaIndex;      //区域
    public byte m_ucPosIndex;       //据点位置
    public byte m_ucStatus;         //据点状态
    public uint m_uiPointChange;    //积分增量
    public uint m_uiPoint;          //当前积分

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The fixed layout is uint, byte, byte, byte, uint, uint, which is 4+1+1+1+4+4 = 15 bytes
        // read in this order.
        m_uiGroupID = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
        m_ucStatus = pack.GetByte();
        m_uiPointChange = pack.GetUInt();
        m_uiPoint = pack.GetUInt();
    }
}
#endregion

//联盟战显示区域占领结果337
#region CSMsgNotifyFinalDispRole 337
class CSMsgNotifyFinalDispRole : Wrapper
{
    //成员变量
    public uint m_uiDispAccountID;      //终于被让出资源的玩家
    public byte m_ucAreaIndex;          //区域
    public byte m_ucPosIndex;           //据点

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The layout is a uint account ID and then two bytes, 6 bytes in all.
        m_uiDispAccountID = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }
}
#endregion

//338 联盟战，据点最终结算后的可让出资源338
#region CSMsgNotifyFinalDispPower 338
class CSMsgNotifyFinalDispPower : Wrapper
{
    //成员变量
    public uint m_uiDispPower;              //军功点
    public byte m_ucAreaIndex;              //区域

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The power uint comes before the area byte, 5 bytes in all. The read order is the reverse
        // of what the field names might suggest for an area-first message.
        m_uiDispPower = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
    }
}
#endregion

//联盟战，“让出据点”的扫荡队伍消息
#region CSMsgNotifyFinalDispTeam 339
class CSMsgNotifyFinalDispTeam : Wrapper
{
    //成员变量
    public uint m_uiAccountID;      //归属玩家
    public byte m_ucTeamID;         //扫荡队伍id
    public byte m_ucAreaIndex;      //区域
    public byte m_ucPosIndex;       //据点位置

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The layout is a uint account and then team, area and position bytes, 7 bytes in all. It
        // is the same as the layout decoded for message 341.
        m_uiAccountID = pack.GetUInt();
        m_ucTeamID = pack.GetByte();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }
}
#endregion


//联盟战，“点击让出据点的回复”340
#region CSMsgNotifyFinalKeyDispTeam 340
class CSMsgNotifyFinalKeyDispTeam : Wrapper
{
    //成员变量
    public byte m_ucResult;

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The whole payload is one result byte. Its values are not interpreted here.
        m_ucResult = pack.GetByte();
    }
}
#endregion


//联盟战，撤兵罢战队伍回复341
#region CSMsgNotifyFinalCancelTeam 341
class CSMsgNotifyFinalCancelTeam : Wrapper
{
    //成员变量
    public uint m_uiAccountID;      //归属玩家
    public byte m_ucTeamID;         //扫荡队伍id
    public byte m_ucAreaIndex;      //区域
    public byte m_ucPosIndex;       //据点位置

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The layout is the same 7 bytes as CSMsgNotifyFinalDispTeam: account uint, then team,
        // area and position bytes.
        m_uiAccountID = pack.GetUInt();
        m_ucTeamID = pack.GetByte();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }
}
#endregion

//联盟战，请求活动排行榜信息342
#region CSMsgReqFinalRank 342
class CSMsgReqFinalRank : Wrapper
{
    //成员
    public byte m_ucType;

    public override void Serialize(Packet pack)
    {
        // The payload is the single type byte. The same byte value comes back as m_ucType in the
        // rank response.
        pack.PutByte(m_ucType);
    }
    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

//联盟战，联盟战排名结果343
#region CSMsgResFinalRank 343
class CSMsgResFinalRank : Wrapper
{

    //成员
    public byte m_ucType;
    /// <summary>
    /// This holds one ranked union's ID and its decoded fixed-width name.
    /// </summary>
    public class FinalUnionInfo
    {
        public uint m_gId;
        public string m_name = string.Empty;
    }
    /// <summary>
    /// Both arrays hold four null slots until UnSerialize creates an object for each one. The loop
    /// bound of 4 in UnSerialize must stay equal to these array lengths.
    /// </summary>
    public FinalUnionInfo[] m_uiBeforeRank = new FinalUnionInfo[4];
    public FinalUnionInfo[] m_uiAfterRank = new FinalUnionInfo[4];

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The layout is one type byte and then two blocks of four entries, each entry a uint ID
        // plus m_MAXNAMELENGTH name bytes. The total is 1 + 8 × (4 + m_MAXNAMELENGTH) bytes.
        m_ucType = pack.GetByte();
        for (int i = 0; i < 4; i++)
        {
            m_uiBeforeRank[i] = new FinalUnionInfo();
            m_uiBeforeRank[i].m_gId = pack.GetUInt();
            byte[] uiNameLength = new byte[ClientComm.m_MAXNAMELENGTH];
            // As in message 335, the full fixed-width block is decoded, so padding bytes stay in
            // the name string.
            uiNameLength = pack.GetBytes(uiNameLength);
            m_uiBeforeRank[i].m_name = System.Text.Encoding.UTF8.GetString(uiNameLength, 0, ClientComm.m_MAXNAMELENGTH);
        }
        // The second block is read only after all four entries of the first block. Swapping the
        // two loops would swap the before and after rankings.
        for (int i = 0; i < 4; i++)
        {
            m_uiAfterRank[i] = new FinalUnionInfo();
            m_uiAfterRank[i].m_gId = pack.GetUInt();
            byte[] uiNameLength = new byte[ClientComm.m_MAXNAMELENGTH];
            uiNameLength = pack.GetBytes(uiNameLength);
            m_uiAfterRank[i].m_name = System.Text.Encoding.UTF8.GetString(uiNameLength, 0, ClientComm.m_MAXNAMELENGTH);
        }
    }
}
#endregion

#region CSMsgReqFinalOpenFlag 344
/// <summary>
/// This request has an empty body, and neither method touches the packet.
/// </summary>
class CSMsgReqFinalOpenFlag:Wrapper
{

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

#region CSMsgResFinalOpenFlag 345
class CSMsgResFinalOpenFlag : Wrapper
{
    //成员
    public byte m_ucOpenFlag;

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The whole payload is one flag byte.
        m_ucOpenFlag = pack.GetByte();
    }
}
#endregion

#region CSMsgReqMaelstromInfo 346
/// <summary>
/// This request has an empty body, and neither method touches the packet.
/// </summary>
class CSMsgReqMaelstromInfo : Wrapper
{

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

#region CSMsgResMaelstromInfo 347
class CSMsgResMaelstromInfo : Wrapper
{
    /// <summary>
    /// Each world record carries this many star bytes, and the count directly sets how many bytes
    /// the inner loop reads.
    /// </summary>
    private const int ONE_MAELSTROM_BYTE = 3;

    /// <summary>
    /// UnSerialize always decodes this many records whatever the actual world count is, because the
    /// packet has no count prefix.
    /// </summary>
    private const int MAX_MAELSTROM_NUM = 64;
    /// <summary>
    /// One record per world: a pass count byte, ONE_MAELSTROM_BYTE star bytes and a reward byte, 5
    /// bytes per record.
    /// </summary>
    public class MaelstromBitInfo
    {


        public byte m_ucPassCnt;                                    //玩家通关获得星的总数
        public byte[] m_btMaelstromStar = new byte[ONE_MAELSTROM_BYTE];           //玩家通关获得的星星
        public byte m_btMaelstromReward;                            //玩家是否达到开启宝箱的星星数目
    }
    /// <summary>
    /// The array holds MAX_MAELSTROM_NUM null slots until UnSerialize fills every one.
    /// </summary>
    public CSMsgResMaelstromInfo.MaelstromBitInfo[] m_astBitInfo = new CSMsgResMaelstromInfo.MaelstromBitInfo[MAX_MAELSTROM_NUM];

    public byte m_ucPassWorldCnt;       //通关了多少个世界
    public byte m_ucDayPassCnt;         //当天通关次数
    public byte m_ucDayBuyCnt;          //当天购买通关次数

    public override void Serialize(Packet pack)
    {
    }
    /// <summary>
    /// The layout is three header bytes and then 64 fixed records of 5 bytes, for 3 + 64 × 5 = 323
    /// bytes in all. m_ucPassWorldCnt does not limit how many records are read.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {

        m_ucPassWorldCnt = pack.GetByte(); // 通关了的世界的数目
        m_ucDayPassCnt = pack.GetByte();   // 当天通关次数
        m_ucDayBuyCnt = pack.GetByte();    // 当天购买通关次数

        // The loop bound is the constant rather than m_ucPassWorldCnt, so records past the passed
        // worlds are still read to keep the stream aligned.
        for (int i = 0; i < MAX_MAELSTROM_NUM; i++)
        {
            m_astBitInfo[i] = new CSMsgResMaelstromInfo.MaelstromBitInfo();
            m_astBitInfo[i].m_ucPassCnt = pack.GetByte(); // 通关次数
            for (int j = 0; j < ONE_MAELSTROM_BYTE; j++)
            {
                // Star bytes are copied as raw bytes. How they encode stars is not decoded here.
                m_astBitInfo[i].m_btMaelstromStar[j] = pack.GetByte();
            }

            m_astBitInfo[i].m_btMaelstromReward = pack.GetByte();//是否达到宝箱数
        }
    }
}
#endregion


#region CSMsgReqBuyMaelstromCnt 348
/// <summary>
/// This request has an empty body, and neither method touches the packet.
/// </summary>
class CSMsgReqBuyMaelstromCnt : Wrapper
{

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

#region CSMsgResBuyMaelstromCnt 349
class CSMsgResBuyMaelstromCnt : Wrapper
{
    public byte ucResult;   // 购买是否成功

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The whole payload is one result byte.
        ucResult = pack.GetByte();
    }
}
#endregion


#region CSMsgRequestGetRankMatchNum 350
/// <summary>
/// This request has an empty body, and neither method touches the packet.
/// </summary>
class CSMsgRequestGetRankMatchNum : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

#region CSMsgResponseGetRankMatchNum 351
class CSMsgResponseGetRankMatchNum : Wrapper
{
    public byte m_ucResult;  //0代表请求成功
    public uint m_uiRankMatchNum;
    public byte m_ucFlag; //是否第一次请求 0 表示第一次请求，1 表示不是
    public byte m_ucRank;
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The layout is byte, uint, byte, byte, 7 bytes in all. The two trailing bytes are the
        // flag and then the rank.
        m_ucResult = pack.GetByte();
        m_uiRankMatchNum = pack.GetUInt();
        m_ucFlag = pack.GetByte();
        m_ucRank = pack.GetByte();

    }

}
#endregion

//英灵升级ゃш(352--353)
#region CSMsgReqUpHeroCheat 352
class CSMsgReqUpHeroCheat : Wrapper
{
    /// <summary>
    /// m_ucUpType carries one of these values as a byte: 0 for skill and 1 for order.
    /// </summary>
    public enum EnumUpCheatType
    {
        eUpSkill = 0,       // 升级技能
        eUpOrder = 1,       // 升级军阶
    }

    public byte m_ucUpType;     // 请求升级类型,取值EnumUpCheatType
    public byte m_ucHeroID;     // 英灵ID
    public byte m_ucSkillID;    // 技能ID, 若是升级军阶，此值为0

    public override void Serialize(Packet pack)
    {
        // Three bytes are written in the order type, hero, skill, and that order is the wire
        // layout. m_ucSkillID is sent even for an order upgrade.
        pack.PutByte(m_ucUpType);
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucSkillID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

#region CSMsgResUpHeroCheat 353
class CSMsgResUpHeroCheat : Wrapper
{
    public enum EnumUpHeroCheatRes
    {
        eUHCR_SUCCESS = 0,       // 升级成功
    }

    public byte m_ucRes;        // 取值EnumUpHeroCheatRes
    public byte m_ucIsSkill;    // 是否为技能升级，true/false
    public byte m_ucHeroID;     // 英灵ID
    public byte m_ucSkillID;    // 技能ID,若是升级军阶，此为0
    public byte m_ucLevel;      // 升到的等级

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The layout is five bytes in this order. m_ucIsSkill is a byte flag and is not converted
        // to bool here.
        m_ucRes = pack.GetByte();
        m_ucIsSkill = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_ucSkillID = pack.GetByte();
        m_ucLevel = pack.GetByte();
    }
}
#endregion

//英灵升取消升级ゃш(354--355)
#region CSMsgReqCancelHeroCheat 354
class CSMsgReqCancelHeroCheat : Wrapper
{
    public byte m_ucHeroID;     // 英灵ID
    public byte m_ucSkillID;    // 技能ID, 若是取消军阶升级，此值为0

    public override void Serialize(Packet pack)
    {
        // Only two bytes are sent. Unlike message 352 there is no type byte, so a skill ID of 0 is
        // the only thing that marks an order cancel.
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucSkillID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

#region CSMsgResCancelHeroCheat 355
class CSMsgResCancelHeroCheat : Wrapper
{
    public enum EnumCancelHeroCheatRes
    {
        eCHCR_SUCCESS = 0,      // 取消成功
    }

    public byte m_ucRes;        // 取值EnumCancelHeroCheatRes
    public byte m_ucHeroID;     // 英灵ID
    public byte m_ucSkillID;    // 技能ID, 若是取消军阶升级，此值为0

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The layout is three bytes: result, hero, skill.
        m_ucRes = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_ucSkillID = pack.GetByte();
    }
}
#endregion

// 请求无主之地信息
#region CSMsgReqNomanlandInfo 400
class C2SMsgReqNomanlandInfo : Wrapper
{
    /// <summary>
    /// This request has an empty body, and neither method touches the packet.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

#region CSMsgResNomanlandInfo 401
class S2CMsgResNomanlandInfo : Wrapper
{

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Nothing is stored on the message instance. Every decoded value goes into static SystemData
    /// fields, which other code must read instead.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        // The header is byte, uint, byte, uint, 10 bytes read in this order before the entries.
        UnitySystemConf.SystemData.m_ucNoManLandEnterTimes = pack.GetByte(); //当日剩余挑战次数
        UnitySystemConf.SystemData.m_uiNoManLandRefreshTimes = pack.GetUInt(); //当日刷新剩余次数
        UnitySystemConf.SystemData.m_ucNoManLandBuyTime = pack.GetByte();//当天有效购买次数
        UnitySystemConf.SystemData.m_uiNoManLandScore = pack.GetUInt();  //首次通关积分  
        // At most three entries are read, and fewer if SystemData.m_NomanlandEctypeInfo is
        // shorter. Entries beyond that limit stay unread in the packet.
        for (int i = 0; i < 3
            && i < UnitySystemConf.SystemData.m_NomanlandEctypeInfo.Length; i++)
        {
            // Each slot gets a freshly created object, filled by
            // NomanlandEctypeInfo.SerializeInfo, which replaces any earlier entry instead of
            // updating it.
            UnitySystemConf.SystemData.NomanlandEctypeInfo stInfo = new UnitySystemConf.SystemData.NomanlandEctypeInfo();
            stInfo.SerializeInfo(pack);
            UnitySystemConf.SystemData.m_NomanlandEctypeInfo[i] = stInfo;
        }
    }
}
#endregion

// 请求无主之地刷新
#region CSMsgReqNomanlandRrefresh 402
class C2SMsgReqNomanlandRefresh : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion
#region CSMsgResNomanlandRefresh 403
class S2CMsgResNomanlandRefresh : Wrapper
{

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// This uses the same entry loop as message 401 but without the 10-byte header. The packet
    /// starts directly with the entries.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        for (int i = 0; i < 3
            && i < UnitySystemConf.SystemData.m_NomanlandEctypeInfo.Length; i++)
        {
            UnitySystemConf.SystemData.NomanlandEctypeInfo stInfo = new UnitySystemConf.SystemData.NomanlandEctypeInfo();
            stInfo.SerializeInfo(pack);
            UnitySystemConf.SystemData.m_NomanlandEctypeInfo[i] = stInfo;
        }
    }

}
#endregion

//请求无主之地购买挑战次数
#region CSMsgReqNomanlandBuyTimes 404
class C2SMsgReqNomanlandBuyTimes : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

#region CSMsgResNomanlandBuyTimes 405
class S2CMsgResNomanlandBuyTimes : Wrapper
{

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Nothing is read, so any payload of this response is ignored.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
    }

}
#endregion

#region CSMsgResMomanlandRankBase 406
class CC2SMsgResMomanlandRankBase : Wrapper
{
    /// <summary>
    /// This is read as a single byte despite its "us" prefix.
    /// </summary>
    public byte m_usRank;//自己的当前排名
    /// <summary>
    /// Keys are list positions starting at 1.
    /// </summary>
    public Dictionary<int, NomanlandScoreBaseInfo> m_Infos = new Dictionary<int, NomanlandScoreBaseInfo>();
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The layout is the own rank byte, a count byte and then count entries. A count of 0
        // leaves m_Infos empty, and the count cannot exceed 255.
        m_usRank = pack.GetByte();
        byte count = pack.GetByte();
        // Entries are keyed from 1, so the key equals the rank position. The first byte is the
        // player's own rank and is stored in m_usRank.
        for (int i = 1; i <= count; i++)
        {
            NomanlandScoreBaseInfo s = new NomanlandScoreBaseInfo();
            s.SerializeInfo(pack);
            // m_Infos is not cleared before filling, so each instance must be decoded only once. A
            // second pass would call Dictionary.Add with existing keys, which throws.
            m_Infos.Add(i, s);
        }
    }
}
#endregion

#region CSMsgResMomanlandRankDetail 407
class CC2SMsgResMomanlandRankDetail : Wrapper
{
    /// <summary>
    /// Keys are list positions starting at 1, the same as in message 406.
    /// </summary>
    public Dictionary<int, PoolNomanlandScoreTop> m_Infos = new Dictionary<int, PoolNomanlandScoreTop>();
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Each entry is a NomanlandScoreBaseInfo followed by the PoolNomanlandScoreTop detail read
        // after it. Both are decoded by their own SerializeInfo methods.
        byte count = pack.GetByte();
        for (int i = 1; i <= count; i++)
        {
            NomanlandScoreBaseInfo s = new NomanlandScoreBaseInfo();
            s.SerializeInfo(pack);
            // When an entry's account matches SystemData.uID, its position is recorded. For
            // example, if the player is the third entry, m_iRankTempNO becomes 3. If no entry
            // matches, m_iRankTempNO keeps whatever value it had before.
            if (s.m_uiAccountID == UnitySystemConf.SystemData.uID)
            {
                UnitySystemConf.SystemData.m_iRankTempNO = i;
            }
            PoolNomanlandScoreTop stInfo = new PoolNomanlandScoreTop();
            // The base info is attached before stInfo.SerializeInfo reads the detail fields that
            // follow it in the packet.
            stInfo.m_BaseInfo = s;
            stInfo.SerializeInfo(pack);
            m_Infos.Add(i, stInfo);
        }
    }
}
#endregion

#region CSMsgReqMomanlandRank 408
class C2SMsgReqNomanlandRank : Wrapper
{
    public bool m_bBaseInfo; //true:只请求block基础数据，False:请求所有数据
    public override void Serialize(Packet pack)
    {
        // The payload is one bool written with PutBool.
        pack.PutBool(m_bBaseInfo);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}
#endregion



#region MapBlockInfo : 214
/// <summary>
/// SpaceMazeMapBlock is one maze cell holding a raw byte. Its Serialize method reads from the
/// packet and is called by the maze response decoders.
/// </summary>
public class SpaceMazeMapBlock
{
    public byte m_ucValue;
    public void Serialize(Packet pack)
    {
        m_ucValue = pack.GetByte();
    }

    //地图块格子的分类
    public enum EnumSpaceMazeBlockCategory
    {
        /// <summary>
        /// The categories run from 0 to 11. eSMBTC_End is 12, which equals the number of categories
        /// before it. m_ucValue is not converted to this enum here.
        /// </summary>
        eSMBTC_Fog = 0,             // 战争迷雾
        eSMBTC_Dug = 1,             // 已经挖过的空地
        eSMBTC_ExploredNormal = 2,  // 已经探明过的空地
        eSMBTC_ExploredTreasure = 3,// 已经探明过的宝箱
        eSMBTC_ExploredMonster = 4, // 已经探明过的火炬
        eSMBTC_ExploredMystery= 5,  // 已经探明过的奥秘
        eSMBTC_ExploredFountain = 6,// 已经探明过的泉水
        eSMBTC_LightedNormal = 7,   // 已经点了火炬的空地
        eSMBTC_LightedTreasure = 8, // 已经点了火炬的宝箱
        eSMBTC_LightedMonster = 9,  // 已经点了火炬的火炬
        eSMBTC_LightedMystery = 10, // 已经点了火炬的奥秘
        eSMBTC_LightedFountain = 11,// 已经点了火炬的泉水
        eSMBTC_End = 12,
    }
}
#endregion

#region CSMsgReqSpaceMazeMap : 358
class C2SMsgReqSpaceMazeMap : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {

    }
};
#endregion

#region CSMsgResSpaceMazeMap : 359
class S2CMsgResSpaceMazeMap : Wrapper
{
    /// <summary>
    /// These are static but not const, so assigning a new value changes the expected layout of both
    /// maze map and refresh responses.
    /// </summary>
    public static int MAX_SPACEMAZE_MAP_ROW = 60;    // 每一层迷宫有多少行
    public static int MAX_SPACEMAZE_MAP_COL = 40;    // 每一层迷宫有多少列
    /// <summary>
    /// With 60 rows and 40 columns this is 2400 blocks per layer.
    /// </summary>
    public static int MAX_SPACEMAZE_MAP_BLOCK_NUM = (MAX_SPACEMAZE_MAP_ROW * MAX_SPACEMAZE_MAP_COL);   // 每一层迷宫有多少个格子
    /// <summary>
    /// This sets how many ushorts both message 359 and message 361 read for treasure counts.
    /// </summary>
    public static int MAX_SPACEMAZE_TREASURE_QUALITY_NUM = 4;    // 有多少种品质的宝物
    public static int MAX_SPACEMAZE_MONSTER_QUALITY_NUM = 1;     // 有多少种品质的小怪

    public byte m_ucMazeQuality;                 // 迷宫难度, 1 2或3
    public List<byte> m_vecAreaEndRows = new List<byte>();               // 每个区域在哪一行结束的，其记录方式是：从上往下，从左往右
    public List<UInt16> m_vecRestTreasures = new List<UInt16>();         // 保存这一层每个品质的宝物分别是多少个

    public uint m_uiEndTime;                    // 未挖到的宝物还能存在多久，如果为0说明该迷宫不处于活动状态
    /// <summary>
    /// UInt16.MaxValue here means no monster HP list follows in the packet.
    /// </summary>
    public UInt16 m_usMapIdxAttacking;          // 现在正在挖的地图块还剩多少血
    public List<UInt16> m_vecMonsterLostHPProportions = new List<UInt16>();  // 现在正在挖的火炬 还剩多少血
    public Dictionary<byte, UInt16> m_mapHeroLostHPProportions = new Dictionary<byte, UInt16>();    // 没有死的英灵失去了多少比例的血
    public UInt16 m_usMapBlockSize;             // 需要去读取多少个地图快

    public byte m_ucRestLights;
    public byte m_ucRestRevivals;
    public byte m_ucRestHPRecoveries;
    public byte m_ucRestAdjugements;
    public UInt16 m_usMapIdxLastDig;

    public Dictionary<int, SpaceMazeMapBlock> m_astMapBlocks = new Dictionary<int, SpaceMazeMapBlock>();                         // 保存每一个地图块的值
    public Dictionary<UInt16, uint> m_mapMontsersExplored = new Dictionary<UInt16, uint>();     // 保存每一个地图块里面的火炬的血量

    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        UInt16 usNum = 0;

        // The layout starts with a ushort count and that many area end-row bytes, then the quality
        // byte and four ushort treasure counts.
        usNum = pack.GetUShort();
        for (int i = 0; i < usNum; i++)
        {
            m_vecAreaEndRows.Add(pack.GetByte());
        }

        m_ucMazeQuality = pack.GetByte();
        for (int i = 0; i < MAX_SPACEMAZE_TREASURE_QUALITY_NUM; i++)
        {
            m_vecRestTreasures.Add(pack.GetUShort());
        }

        m_uiEndTime = pack.GetUInt();
        // When the end time is zero the method stops here. Every later field keeps its default and
        // every later collection stays empty, which is how an inactive maze is represented.
        if (m_uiEndTime == 0)
        {
            return;
        }

        m_usMapIdxAttacking = pack.GetUShort();
        // The monster HP list is present only when the attacking index is not UInt16.MaxValue.
        // Reading it unconditionally would misalign every field after it.
        if (m_usMapIdxAttacking != UInt16.MaxValue)
        {
            usNum = pack.GetUShort();
            for (int i = 0; i < usNum; i++)
            {
                m_vecMonsterLostHPProportions.Add(pack.GetUShort());
            }
        }

        usNum = pack.GetUShort();
        for (int i = 0; i < usNum; i++)
        {
            byte ucHeroID = pack.GetByte();
            UInt16 usLostHPProportion = pack.GetUShort();
            // Both values are already consumed before the duplicate check, so a repeated hero ID
            // is skipped without shifting the stream. The first value read for that hero is kept.
            if (!m_mapHeroLostHPProportions.ContainsKey(ucHeroID))
            {
                m_mapHeroLostHPProportions.Add(ucHeroID, usLostHPProportion);
            }

        }

        m_usMapBlockSize = pack.GetUShort();
        // Blocks carry no index on the wire, so each one is keyed by its position from 0 to
        // m_usMapBlockSize − 1.
        for (int i = 0; i < m_usMapBlockSize; i++)
        {
            SpaceMazeMapBlock block = new SpaceMazeMapBlock();
            block.Serialize(pack);
            m_astMapBlocks.Add(i, block);
        }

        usNum = pack.GetUShort();
        for (int i = 0; i < usNum; i++)
        {
            // Each pair is a ushort block index and a uint HP. A duplicate index keeps the first
            // HP and drops later ones.
            UInt16 usMapIdx = pack.GetUShort();
            uint uiHP = pack.GetUInt();
            if (!m_mapMontsersExplored.ContainsKey(usMapIdx))
            {
                m_mapMontsersExplored.Add(usMapIdx, uiHP);
            }
        }

        // These trailing counters and the last-dug index are present only for an active maze,
        // after all variable-length sections.
        m_ucRestLights = pack.GetByte();
        m_ucRestRevivals = pack.GetByte();
        m_ucRestHPRecoveries = pack.GetByte();
        m_ucRestAdjugements = pack.GetByte();
        m_usMapIdxLastDig = pack.GetUShort();
    }
};
#endregion

#region CSMsgReqSpaceMazeRefresh : 360
class C2SMsgReqSpaceMazeRefresh : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {

    }
}
#endregion

#region CSMsgResSpaceMazeRefresh : 361
class S2CMsgResSpaceMazeRefresh : Wrapper
{
    public byte m_ucMazeQuality;
    public List<UInt16> m_ausTotalTreasures = new List<UInt16>();     // 保存地图上面现在存在的没有被挖掘的宝物的数量总共多少个,刷新之后每一种品质的宝箱的数量都要重新从白名单里面取

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // The layout is the quality byte and then one ushort per treasure quality. The count comes
        // from S2CMsgResSpaceMazeMap.MAX_SPACEMAZE_TREASURE_QUALITY_NUM, which is 4.
        m_ucMazeQuality = pack.GetByte();
        for (int i = 0; i < S2CMsgResSpaceMazeMap.MAX_SPACEMAZE_TREASURE_QUALITY_NUM; i++)
        {
            m_ausTotalTreasures.Add(pack.GetUShort());
        }
    }
};
#endregion

#region CSMsgReqSpaceMazeStart : 362
class C2SMsgReqSpaceMazeStart : Wrapper
{
    public List<byte> m_vecHeroIDs = new List<byte>();      // 第一层开始的时候上阵的英灵的ID

    public override void Serialize(Packet pack)
    {
        // A ushort count is written first and then one byte per hero ID in list order. An empty
        // list sends just the two-byte count of 0.
        pack.PutUShort((ushort)m_vecHeroIDs.Count);
        for (int i = 0; i < m_vecHeroIDs.Count; i++)
        {
            pack.PutByte(m_vecHeroIDs[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

#endregion

#region CSMsgResSpaceMazeStart : 363
class S2CMsgResSpaceMazeStart : Wrapper
{
    public uint m_uiEndTime;    // 挖到宝物的时限还剩多少
    public UInt16 m_usMapIdxStart;   // 英灵出生位置的块的下标是多少
    public Dictionary<int, SpaceMazeMapBlock> m_mapMapBlocksExplored = new Dictionary<int, SpaceMazeMapBlock>();    // 英灵出生地四周的9个地图块的数值
    public Dictionary<UInt16, uint> m_mapMontsersExplored = new Dictionary<UInt16, uint>();   // 保存英灵出生的9个格子中的火炬还剩多少血量

    public byte m_ucRestLights;     // 最开始的3个火炬
    public byte m_ucRestRevivals;
    public byte m_ucRestHPRecoveries;
    public byte m_ucRestAdjudgements;
    public UInt16 m_usMapIdxLastDig;     // 初始为0

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        UInt16 usNum = 0;
        // The layout is a uint end time, a ushort start index and then a ushort count of (ushort
        // index, block byte) pairs.
        m_uiEndTime = pack.GetUInt();
        m_usMapIdxStart = pack.GetUShort();
        usNum = pack.GetUShort();
        for (int i = 0; i < usNum; i++)
        {
            UInt16 usMapIdx = pack.GetUShort();
            SpaceMazeMapBlock stBlock = new SpaceMazeMapBlock();
            stBlock.Serialize(pack);
            // Explored blocks are keyed by the index from the packet, and Add is used without a
            // check. Two entries with the same index would make Add throw, unlike the checked
            // monster map below.
            m_mapMapBlocksExplored.Add(usMapIdx, stBlock);
        }

        usNum = pack.GetUShort();
        // Each pair is a ushort index and a uint HP. Duplicates keep the first value read, while
        // every pair is still consumed from the stream.
        for (int i = 0; i < usNum; i++)
        {
            UInt16 usMapIdx = pack.GetUShort();
            uint uiHP = pack.GetUInt();
            if (!m_mapMontsersExplored.ContainsKey(usMapIdx))
            {
                m_mapMontsersExplored.Add(usMapIdx, uiHP);
            }
        }
        // Four counter bytes and the last-dug ushort close the packet, in the same order as the
        // tail of message 359.
        m_ucRestLights = pack.GetByte();
        m_ucRestRevivals = pack.GetByte();
        m_ucRestHPRecoveries = pack.GetByte();
        m_ucRestAdjudgements = pack.GetByte();
        m_usMapIdxLastDig = pack.GetUShort();
    }
};
#endregion

#region CCSMsgRequestBindAccount : 364
public class CCSMsgRequestBindAccount : Wrapper
{
    //成员变量
    public string m_strNewUserIdentity;
    public string m_strToken;

    public override void Serialize(Packet pack)
    {
        // Two strings are written in the order identity, token. The string encoding is decided by
        // Packet.PutString.
        pack.PutString(m_strNewUserIdentity);
        pack.PutString(m_strToken);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

#region CSMsgResponseBindAccount : 365
//绑定账号返回的结果定义
//向客户端反馈成功的错误码
public class CSMsgResponseBindAccount : Wrapper
{
    //成员变量
    public ushort m_usResult;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The result is read as a ushort, 2 bytes, not as a byte like most results in this file.
        m_usResult = pack.GetUShort();
    }
}
#endregion

#region CCSMsgRequestVerifyReceipt ：366
public class CCSMsgRequestVerifyReceipt : Wrapper
{
    public byte ucDeviceType;   // 设备
    public string strPackageName = string.Empty;    // 渠道
    public string strProductID = string.Empty;      // 商品
    public string strReceiptData = string.Empty;    // 购买请求
    public string strExt = string.Empty;            // 扩展字段

    /// <summary>
    /// The device type starts at 0, and the string fields start empty. Fields left untouched are
    /// sent as empty strings rather than null.
    /// </summary>
    public CCSMsgRequestVerifyReceipt()
    {
        ucDeviceType = 0;
    }

    public override void Serialize(Packet pack)
    {
        // The wire order is package, product, device byte, receipt, ext. The device byte sits
        // between the strings and does not follow the order in which the fields are declared.
        pack.PutString(strPackageName);
        pack.PutString(strProductID);
        pack.PutByte(ucDeviceType);
        pack.PutString(strReceiptData);
        pack.PutString(strExt);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}
#endregion
#region CSMsgResponseVerifyReceipt : 367
public class CSMsgResponseVerifyReceipt : Wrapper
{
    public byte ucResult;       // 结果
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The whole payload is one result byte.
        ucResult = pack.GetByte();
    }
}
#endregion
//客户端经过注册验证，向服务器请求好友列表368
#region C2SReqFriendsList 368
public class C2SReqFriendsList : Wrapper
{
    /// <summary>
    /// This request has an empty body, and neither method touches the packet.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

//服务器向客户端反馈的账号数据369
#region CCSMsgResFriendsList 369
public class FriendAccDataClient
{
    //成员变量
    public uint m_uiAccountID;
	/// <summary>
	/// This is set from a length-prefixed GetString, unlike the fixed-width names in the union
	/// messages.
	/// </summary>
	public string m_szName;
    public byte m_ucLevel;
    public uint m_uiVipExp;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public uint m_uiGuildID;
    public string m_szGuildName;
    public byte m_ucHasOfflineMsg;
    public uint m_uiOfflineTimeStamp;
    public byte m_ucLadderRank;
    public uint m_uiLadderScore;
    public byte m_ucSendFatigue;
    public byte m_ucRecvFatigue;

    //自定义变量
    public uint m_uiLadderScoreSort;     // 天梯等级 * 10000 + 天梯分数
    /// <summary>
    /// This is a local flag that UnSerialize resets to false. It is not part of the wire data.
    /// </summary>
    public bool m_bNewMsg;

    /// <summary>
    /// This is the full friend record layout, with the name trimmed through CTools after reading.
    /// The shorter layout read by SerializeSimple must not be mixed with this one.
    /// </summary>
    public void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
		m_szName             = pack.GetString();
		m_szName = CTools.Instance().GetStrTextTrim(m_szName);
        m_ucLevel = pack.GetByte();
        m_uiVipExp = pack.GetUInt();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
        m_uiGuildID = pack.GetUInt();
        m_szGuildName = pack.GetString();
        m_ucHasOfflineMsg = pack.GetByte();
        m_uiOfflineTimeStamp = pack.GetUInt();
        // A zero on the wire becomes uint.MaxValue, so after this method the field never holds 0
        // and sorts after every real timestamp.
        if (m_uiOfflineTimeStamp == 0)
        {
            m_uiOfflineTimeStamp = uint.MaxValue;
        }
        m_ucLadderRank = pack.GetByte();
        m_uiLadderScore = pack.GetUInt();
        m_ucSendFatigue = pack.GetByte();
        m_ucRecvFatigue = pack.GetByte();
        // 计算天梯等级分数
        m_uiLadderScoreSort = m_ucLadderRank * 10000u + m_uiLadderScore;
        m_bNewMsg = false;
    }
    /// <summary>
    /// This reads a shorter layout: ID, untrimmed name, level, VIP exp, head, frame and offline
    /// timestamp. The guild, ladder and fatigue fields and m_uiLadderScoreSort keep their defaults,
    /// and a zero timestamp is not remapped.
    /// </summary>
    public void SerializeSimple(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_szName = pack.GetString();
        m_ucLevel = pack.GetByte();
        m_uiVipExp = pack.GetUInt();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
        m_uiOfflineTimeStamp = pack.GetUInt();
    }

};

public class CCSMsgResFriendsList : Wrapper
{
    //成员变量
    public List<FriendAccDataClient> m_vecPlayerFriendsList = new List<FriendAccDataClient>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The list is cleared first, so decoding again replaces the list instead of appending to
        // it. A ushort count then gives how many full friend records follow.
        m_vecPlayerFriendsList.Clear();
        ushort usFriendCnt = pack.GetUShort();
        for (int i = 0; i < usFriendCnt; i++)
        {
            FriendAccDataClient friend = new FriendAccDataClient();
            friend.UnSerialize(pack);
            m_vecPlayerFriendsList.Add(friend);
        }
    }
};
#endregion

//服务器给客户端推荐好友列表370
#region C2SMsgRecomNewFriends 370
public class C2SMsgReqRecomNewFriends : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

#region CCSMsgRecomNewFriends 371
public class CCSMsgResRecomNewFriends : Wrapper
{
    //成员变量
    public List<FriendAccDataClient> m_vecFriends = new List<FriendAccDataClient>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // This list is not cleared, so decoding the same instance twice appends a second copy of
        // the records.
        ushort usFriendCnt = pack.GetUShort();
        for (int i = 0; i < usFriendCnt; i++)
        {
            FriendAccDataClient friend = new FriendAccDataClient();
            friend.UnSerialize(pack);
            m_vecFriends.Add(friend);
        }
    }
};
#endregion

//客户端给服务器加好友372
#region CSMsgReqAddNewFriend 372
public class C2SMsgReqAddNewFriend : Wrapper
{
    public uint m_uiAccountID;
    public override void Serialize(Packet pack)
    {
        // The payload is the target account's uint ID, 4 bytes.
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

#region CCSMsgResAddNewFriend 373
public class CCSMsgResAddNewFriend : Wrapper
{
    public byte m_ucRes;
    public uint m_uiAccountID;
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The layout is a result byte and then the uint account ID, 5 bytes.
        m_ucRes = pack.GetByte();
        m_uiAccountID = pack.GetUInt();
    }
};
#endregion

//是否有申请加好友的人374
#region C2SMsgRespAddFriendsList 374
public class C2SMsgReqAddFriendsList : Wrapper
{
    /// <summary>
    /// This request has an empty body, and neither method touches the packet.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
#endregion

/*
 * Keeps the logged-in player's client state in static fields of SystemData, so code anywhere in
 * the program reads and writes one shared copy without passing instances around. Nested classes
 * and structs model parts of that state. Several of them have Serialize-style methods that read
 * fields from a Packet in a fixed order, so each method's read sequence has to match the byte
 * layout it is given. Init puts the statics back to starting values by assigning new collections
 * and objects rather than clearing the old ones, so a reference taken before Init keeps the old
 * data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Timers;
namespace UnitySystemConf
{
    /// <summary>
    /// Serializable lets Unity serialize listPos; the class itself has no logic.
    /// </summary>
    [System.Serializable]
    public class TeamsPos
    {
        public List<Vector3> listPos;
    }
    /// <summary>
    /// 系统数据
    /// </summary>
    public class SystemData
    {
        /// <summary>
        /// These limits are mutable statics, not constants. HeroKeyInfo.SerializePVP uses
        /// MAX_GRID_NUM, MAX_SKILL_NUM and MAX_RELATION_COUNT as loop counts, so changing one
        /// changes how many bytes that method reads from a packet.
        /// </summary>
        public static int MAX_RELATION_COUNT = 3;
        public static int MAX_AURA_NUM = 4;
        public static int MAX_GRID_NUM = 5;
        public static int MAX_SKILL_NUM = 4;
        public static byte HERO_VERSION = 1;
        public static byte SHOW_VERSION = 2;
        //玩家信息
        public static bool isLogin = false;
        public static bool g_bIsBigLoginOk = false;
        /// <summary>
        /// Created when the class loads and created again by Init. Init assigns a new queue instead
        /// of emptying this one, so any holder of the old instance still sees its messages.
        /// </summary>
        public static MsgRecvQueue m_msgQueue = new MsgRecvQueue();
        public static uint uID = 0;

        public static short shDialogID = -1;

        public static string m_strName;
        public static int m_ucLevel;
        public static int m_uiExp;
        public static int m_ucCommandLv;
        public static int m_uiCommandExp;
        public static int m_ucVipLv;
        public static int m_HunterLv;
        public static int m_HunterExp;
        public static int m_uiDamond;
        public static int m_uiGold;
        public static int m_ucFatigue;
        public static int m_uiArenaGold;
        public static int m_uiCursadeGold;
        public static int m_uiMedalGold;
        public static int m_iKingMedal;
        public static int m_HunterMoney;
        public static int m_iUnionMoney;
        public static int m_ucVipExp;
        public static ushort m_usPVPHistoryMaxRank;
        public static int m_nCurRechargeID;
        public static uint m_uiHistoryPvpPoint;
        public static int m_ucPVPCount;
        public static uint m_uiLastPVPTime;
        public static int m_ucFreeTalkCount;
        public static int m_ucNewMailFlag;
        public static byte m_ucHeadID;
        public static byte m_ucFrameID;
        public static byte m_ucNowOrdinaryMapID;
        public static byte m_ucNowEliteMapID;
        public static int m_ucNowOrdinaryEctypeIndex;
        public static int m_ucNowEliteEctypeIndex;

        public static uint m_uiGoldFlag;
        public static uint m_uiSMCTime;
        public static uint m_uiBMCTime;
        public static uint m_uiTotalCashAdd;
        public static uint m_uiBarDiamandNum;
        public static byte m_ucPetID;
        public static byte m_ucPetLv;
        public static byte m_ucRookieStep;
        public static uint m_uiCreateTime;
        public static int m_iCreateDayNum;
        public static uint m_uiOpenServerTime;
        public static int m_iOpenServerDayNum;
        //充值信息
        public static uint m_uiCashNum;
        public static uint m_uiServerTime;
        public static int m_iTimeZone;
        public static uint m_uiGameStartSeverTime;
        //成就类
        public struct AchievesInfo
        {
            public int ucIndex;
            public int ucIsReceive;
            public int uiNowNum;

            /// <summary>
            /// Sets all three fields at once. A default AchievesInfo, such as each slot of a newly
            /// allocated array, has all three fields at 0.
            /// </summary>
            public AchievesInfo(int index, int receive, int nowNum)
            {
                ucIndex = index;
                ucIsReceive = receive;
                uiNowNum = nowNum;
            }
        }
        public static byte m_ucAchieveEctpyePassNum;

        public static uint m_uiRankTempValue;
        public static int m_iRankTempNO;
        public static int m_MyOldPVPRank;
        public static int m_CurEnemyRank;
        public static bool m_PVPWinUp = false;
        public static bool m_PVPWin = false;
        public static uint m_uiTurnCardCDServerTime;
        public static uint m_uiPVPOldPoint;
        public static int m_GurPVPSelGun;//自己当前选的英雄
        public static int m_TempSelGun;//记录临时标记出击的英雄
        public static int m_PVPMoreHeroGunID;
        public static bool m_bPVPMoreHeroGetRew = false;
        public static int m_GurPVPDefGunID;
        public static int m_GurPVPDefPetID;
        public static uint m_uiBasePoint;
        public static int m_iExtraPoint;

        public static int m_CurUnionPVPDefPetID;
        public static int m_CurUnionPVPAttGunID;

        public static int m_CurFinalAttGunID;

        //联盟争霸赛
        public static int m_CurVortexGunID;//成为旋涡英雄ID
        public static int m_CurVortexPetID;//成为旋涡英雄伙伴ID
        //国战信息
        public static byte m_ucRestNum;
        public static byte m_ucGetRewardRecord;

        //节日相关活动信息
        public static int m_iHolidayMoney1;//六一当前的可抽取金额
        public static int m_iHolidayMoney2;//国庆当前累计金额
        public static byte m_ucHolidayFlag1;//活动1标志
        public static uint m_uiHolidayFlag2;//活动2标志
        public static uint m_uiHolidayFlag3;//活动3标志
        public static uint m_uiLimitFlag;//限时活动标记
        public static uint m_uiHolidayCash;//连续充值活动人民币累计额
        public static ushort m_usCashFlag;//连续充值活动标志
        //江湖令相关活动信息
        public static uint m_uiEquipMoney1;//新江湖令充值额
        public static uint m_uiEquipMoney2;//老江湖令充值额
        public static byte m_ucNoManLandEnterTimes;
        public static uint m_uiNoManLandRefreshTimes;
        public static byte m_ucNoManLandBuyTime;
        public static uint m_uiNoManLandScore;
        public static bool m_bHasGetMonthReward;
        public static bool m_bHasGetRechargeFirst;
        public static bool m_bHasBuyGrowFound;
        public static bool m_bPop7DayAct;
        public static byte m_ucGroupBattleReportFlag;
        public static byte m_ucGroupBattleMultiple;
        public static uint m_uiRankMatchNum;
        public static byte m_ucRankMatchFlag;
        public static byte m_ucRankMatch;
        public static byte m_ucShareFlag;
        //背包信息
        public static Dictionary<int, int> m_BagData;
        //成就类
        public static AchievesInfo[] achievesInfo;
        //玩家任务
        public static Dictionary<int, TaskInfo> m_vecTasks;
        public struct TaskInfo
        {
            public int uiTaskID;
            public int uiConditionsNum;
        }
        //玩家龙神殿
        public static Dictionary<int, DragonInfo> dragonInfos;
        public class DragonInfo
        {
            public int m_ucDragonID;
            public int m_ucDragonLevel;
            public int m_ucDragonExp;
            public int m_ucFeedCount;
            public int m_ucSkillLevel;
        }
        /// <summary>
        /// Starts as an empty dictionary here and is replaced by Init, so the two paths give the
        /// same empty starting state.
        /// </summary>
        public static Dictionary<int, HeroKeyInfo> m_heroInfos = new Dictionary<int, HeroKeyInfo>();
        //英雄装备宝石数据
        public struct HeroEq
        {
            public int m_ucRet;
            public int m_ucHeroID;
            public int m_ucIndex;
        }
        /// <summary>
        /// HeroEq, HeroLU and BagLU are structs held in static fields. Writing
        /// SystemData.m_heroeq.m_ucRet = x changes the stored value directly, while copying the
        /// field to a local and changing the copy leaves the static as it was.
        /// </summary>
        public static HeroEq m_heroeq;
        public struct HeroLU
        {
            public int m_ucType;
            public int m_ucHeroID;
            public int m_ucRet;
        }
        public static HeroLU m_heroUp;
        public struct BagLU
        {
            public int m_ucHeroID;
            public int m_usBaseNum;
            public int m_ucRet;
        }
        public static BagLU m_bagUp;
        //卡牌信息
        public static byte m_HunterRefreshTime;
        public class HeroInfo_Simple
        {
            public int m_heroID;
            public int m_heroLevel;
            public int m_heroQuality;
            public int m_heroStage;

            public HeroInfo_Simple()
            {
            }
            /// <summary>
            /// Delegates to SerializeSimple, so the PVP form reads the same four-byte layout.
            /// </summary>
            public void SerializePVP(Packet pack, byte ucHeroVersion)
            {
                SerializeSimple(pack);
            }
            public void SerializeSimple(Packet pack)
            {
                // Each field is one byte widened to int, so every value lies in 0 to 255, and the
                // order id, level, quality, stage must match the packet.
                m_heroID = pack.GetByte();
                m_heroLevel = pack.GetByte();
                m_heroQuality = pack.GetByte();
                m_heroStage = pack.GetByte();
            }
        };
        //抽卡热点
        public class LuckDrawHotInfo
        {
            public ushort m_usSoulNum;
            public uint m_uiOneMoneyType;
            public uint m_uiOneMoneyNum;
            public uint m_uiTenMoneyType;
            public uint m_uiTenMoneyNum;
            /// <summary>
            /// Both lists are created with the object, so callers can add to them without a null
            /// check.
            /// </summary>
            public List<uint> m_vecHeros = new List<uint>();
            public List<uint> m_vecSouls = new List<uint>();
        };
        public static LuckDrawHotInfo m_LuckDrawHotInfo = new LuckDrawHotInfo();
        //功能开放
        public static List<ushort> m_vecFunctionIDs = new List<ushort>();
        //全服发言
        public static CSMsgResponseWorldRand m_WorldRand = new CSMsgResponseWorldRand();
        //聊天
        public class ChatMesasge
        {
            public uint m_iSrcServerID;
            public byte m_ucSrcLvl;
            public byte m_ucSrcVIP;
            public byte m_ucFlag1;	// 是否已读 是否已阅 flag值 1:已读,2:已附件领取
            public byte m_ucFlag2;	// 领取附件标记 1:已领取 0:未领取
            public uint m_uiTalkID;
            public uint m_uiSrcAccountID;
            public string m_szSrcName;
            public ushort m_usContentLen;
            public string m_szContent;
            public string m_Time;
            public byte m_ucIsVoice;
            public uint m_uiUnionID;
            public string m_unionName;
        }
        public class ChatInfo
        {
            public ushort m_unReadChatMsgNum;
            public List<ChatMesasge> m_ChatMsg = new List<ChatMesasge>();
        }
        /// <summary>
        /// Each chat channel has its own ChatInfo. Init replaces all three, so unread counts and
        /// message lists start empty again.
        /// </summary>
        public static ChatInfo m_lWorldChatInfo = new ChatInfo();
        public static ChatInfo m_lArmyChatInfo = new ChatInfo();
        public static ChatInfo m_lPrivateChatInfo = new ChatInfo();
        //时装界面
        public class FashionInfo
        {
            public byte m_ucFashionID;
            public uint m_uiHaveFashion;
            public byte[] m_vecAura;
            public ushort[] m_vecRandAttr;
            public short[] m_vecLastRandAttr;

            /// <summary>
            /// Reads a byte, a uint and then four ushorts, 1 + 4 + 8 = 13 bytes in all. A new
            /// m_vecRandAttr replaces the earlier array instead of being appended to it.
            /// </summary>
            public void Serialize(Packet pack)
            {
                m_ucFashionID = pack.GetByte();
                m_uiHaveFashion = pack.GetUInt();
                // The count is fixed in code rather than read from the packet, so the sender must
                // always supply exactly four values.
                int iNum = 4;
                m_vecRandAttr = new ushort[iNum];
                for (int i = 0; i < iNum; i++)
                {
                    m_vecRandAttr[i] = pack.GetUShort();
                }
            }
        }
        /// <summary>
        /// Init replaces this with a new FashionInfo whose arrays stay null until Serialize assigns
        /// m_vecRandAttr.
        /// </summary>
        public static FashionInfo m_stFashion = new FashionInfo();
        //宝物列表
        public static List<byte> m_vecTreasure = new List<byte>();
        //成就集卡列表
        public static byte[] m_AchevementItemsInfo = new byte[32];
        //暗黑秘典类
        public struct DarkHunt
        {
            public byte ucFlag;
            public uint uiEctypeID;
        }
        public static List<DarkHunt> m_vecDarkHunt = new List<DarkHunt>();
        //暗黑秘典槽位
        public enum EDarkHunt
        {
            EDH_DARKHUNT_PLUNDER,       //挑战
            EDH_DARKHUNT_DEVOUR,        //洗劫
            EDH_DARKHUNT_HARD1,         //困难
            EDH_DARKHUNT_HARD2,
            EDH_DARKHUNT_NIGHTMARE1,    //噩梦
            EDH_DARKHUNT_NIGHTMARE2,
            /// <summary>
            /// Enum members are numbered implicitly from 0, so NIGHTMARE2 is 5 and EDH_MAX is 6,
            /// one past the last slot, which makes it usable as the slot count.
            /// </summary>
            EDH_MAX,
        }
        //发转盘卡片调用
        public struct ItemShowInfo
        {
            public int itemId;
            public int itemNum;
        }

        public class Castles
        {
            /// <summary>
            /// Starts as an empty string rather than null.
            /// </summary>
            public string strName = string.Empty;
            public int ucLevel;
            public int ucIsAttack;
        }
        public static S2CMsgGetCrusadeRank_Ret m_cCrusadeRankData = new S2CMsgGetCrusadeRank_Ret();
        //充值数据
        public static Dictionary<byte, ChargeInfo> m_DicChargeInfo = new Dictionary<byte, ChargeInfo>();
        public class ChargeInfo
        {
            public enum enumChargeCardIndex
            {
                /// <summary>
                /// Numbering starts at 1, so a value of 0 matches none of these names.
                /// </summary>
                eCCI_S=1,
                eCCI_A = 2,
                eCCI_B = 3
            };
            public byte m_ucChargeID;
            public byte m_ucType;
            public byte m_ucIndex;
            public uint m_uiStartDate;
            public uint m_uiEndDate;
            public int m_iCash;
            public int m_iBase;
            public int m_iExtra;		//额外赠送
            public byte m_ucDoubleFlag;		//是否翻倍
            public byte m_ucRecommend;			 //<! 推荐档
            public byte m_ucNeedLevel;		//升阶章等级
            public uint m_uiFirstItemID;	//首次充值赠送道具
            public uint m_uiFirstItemNum;	//首次充值赠送数量
            public byte m_ucBuyNum;			//已购买次数
            public uint m_uiVipExp;		//vip经验
            public uint m_uiPoint;			//获得的代币
            public byte m_ucNum;
            public Dictionary<uint, uint> m_ItemList = new Dictionary<uint, uint>();

            /// <summary>
            /// Reads a fixed block of 44 bytes: four single bytes, two uint dates and three ints,
            /// four more bytes, four uints, and then the item count byte. The item pairs follow
            /// that block.
            /// </summary>
            public void Serialize(Packet pack)
            {
                m_ucChargeID = pack.GetByte();
                m_ucType = pack.GetByte();
                m_ucIndex = pack.GetByte();
                m_uiStartDate = pack.GetUInt();
                m_uiEndDate = pack.GetUInt();
                m_iCash = pack.GetInt();
                m_iBase = pack.GetInt();
                m_iExtra = pack.GetInt();
                m_ucDoubleFlag = pack.GetByte();
                m_ucRecommend = pack.GetByte();
                m_ucNeedLevel = pack.GetByte();
                // m_ucBuyNum, m_uiVipExp and m_uiPoint are read before m_uiFirstItemID and
                // m_uiFirstItemNum, which is not their declaration order. Keep this sequence in
                // step with the packet.
                m_ucBuyNum = pack.GetByte();
                m_uiVipExp = pack.GetUInt();
                m_uiPoint = pack.GetUInt();
                m_uiFirstItemID = pack.GetUInt();
                m_uiFirstItemNum = pack.GetUInt();
                // The byte count bounds the loop, so 0 to 255 pairs of two uints follow. With
                // m_ucNum at 3, the method reads 44 + 3 × 8 = 68 bytes in all.
                m_ucNum = pack.GetByte();
                for (int i = 0; i < m_ucNum; i++)
                {
                    uint itemid = pack.GetUInt();
                    uint num = pack.GetUInt();
                    // Both uints of a pair are read before this check, so the packet stays aligned
                    // even when an id repeats. A repeated id keeps its first count, so (5,10)
                    // followed by (5,20) leaves {5:10}. m_ItemList is not cleared here, so
                    // serializing into a reused instance keeps its earlier entries.
                    if (!m_ItemList.ContainsKey(itemid))
                        m_ItemList.Add(itemid,num);
                }
            }

        }

        public class HunterEctypeInfo
        {
            public uint uiEctypeId;
            public uint uiRewardIndex;
        }
        public static List<HunterEctypeInfo> m_HunterEctypeInfo = new List<HunterEctypeInfo>();
        /// <summary>
        /// 系统设置
        /// </summary>        
        public struct SystemSetting
        {
            public bool m_bPlayMusic;
            public bool m_bPlaySound;
            public bool m_bPushMsg;
            public int m_nRunEffect;

            /// <summary>
            /// A SystemSetting made with new SystemSetting(), as m_SystemSetting is, has both flags
            /// false and m_nRunEffect 0 until Init runs. Because it is a value type, Init must be
            /// called on the static field itself; calling it on a copy leaves the field unchanged.
            /// </summary>
            public void Init()
            {
                m_bPlayMusic = true;
                m_bPlaySound = true;
                m_bPushMsg = true;
                m_nRunEffect = 3;
            }
        };
        /// <summary>
        /// SystemData.Init does not assign this field, so settings keep their values across it.
        /// </summary>
        public static SystemSetting m_SystemSetting = new SystemSetting();
        /// <summary>
        /// Holds four zeroed entries. Init allocates a new array, so entries set earlier are
        /// dropped.
        /// </summary>
        public static ItemShowInfo[] TurnCardItemInfos = new ItemShowInfo[4];
        public class HeroKeyInfo
        {
            public int m_heroID;
            public int m_heroLevel;
            public int m_heroExp;
            public int m_heroQuality;
            public int m_heroStage;
            public int m_heroEquips;
            /// <summary>
            /// Has three entries. SerializePVP fills it in place, looping to MAX_RELATION_COUNT, so
            /// that count must stay at or below this array's length.
            /// </summary>
            public byte[] m_ucRelationLevel = new byte[3];
            public List<int> m_heroSkills;
            public List<int> m_heroEquipIntensify;
            public List<int> m_heroAwakes;
            public uint m_uiSkillID;
            public int m_uiBossTowerHurtHP;
            public List<byte> m_vecCheatSkill;
            public byte m_ucCheatOrder;
            /// <summary>
            /// Resets the scalars and gives every list and the relation array a new instance. On a
            /// HeroKeyInfo made with new, the four lists are null until this runs. SerializePVP
            /// creates only the skill and equip-intensify lists. m_uiSkillID is not touched here.
            /// </summary>
            public void Init()
            {
                m_heroID = 0;
                m_heroLevel = 0;
                m_heroExp = 0;
                m_heroQuality = 0;
                m_heroStage = 0;
                m_heroEquips = 0;
                m_heroSkills = new List<int>();
                m_heroEquipIntensify = new List<int>();
                m_heroAwakes = new List<int>();
                m_uiBossTowerHurtHP = 0;
                m_ucRelationLevel = new byte[3];
                m_vecCheatSkill = new List<byte>();
                m_ucCheatOrder = 0;
            }
            /// <summary>
            /// At the current limits this reads 21 bytes: byte id and level, a uint exp, byte
            /// quality, stage and equips, then five equip-intensify bytes, four skill bytes and
            /// three relation bytes. Awakes, cheat skills and m_uiSkillID keep whatever they held.
            /// </summary>
            public void SerializePVP(Packet pack)
            {
                m_heroID = pack.GetByte();
                m_heroLevel = pack.GetByte();
                // The cast runs in the default unchecked context, so a uint above int.MaxValue,
                // such as 0x80000000, becomes a negative int.
                m_heroExp = (int)pack.GetUInt();
                m_heroQuality = pack.GetByte();
                m_heroStage = pack.GetByte();
                m_heroEquips = pack.GetByte();

                int iNum = SystemData.MAX_GRID_NUM;
                m_heroEquipIntensify = new List<int>();
                for (int i = 0; i < iNum; ++i)
                {
                    int id = pack.GetByte();
                    m_heroEquipIntensify.Add(id);
                }
                iNum = SystemData.MAX_SKILL_NUM;
                m_heroSkills = new List<int>();
                for (int i = 0; i < iNum; ++i)
                {

                    int id = pack.GetByte();
                    m_heroSkills.Add(id);
                }
                for (int i = 0; i < MAX_RELATION_COUNT; ++i)
                {
                    m_ucRelationLevel[i] = pack.GetByte();
                }
            }
        };
        public class HeroPVPInfo
        {
            public ushort usRank;
            public uint uiPvpPoint;
            public uint uiLastWeekPvpPoint;
            public byte ucRestNum;
            /// <summary>
            /// A five-byte array is allocated for each instance. Init assigns a new HeroPVPInfo, so
            /// these bytes return to zero.
            /// </summary>
            public byte[] ucDefHero = new byte[5];
        }
        public static HeroPVPInfo m_PVPInfo = new HeroPVPInfo();

        public class NomanlandEctypeInfo
        {
            public uint m_uiEctypeId;
            public byte m_ucAddValueID;
            public uint m_uiScore;
            public void Init()
            {
                m_uiEctypeId = 0;
                m_ucAddValueID = 0;
                m_uiScore = 0;
            }
            /// <summary>
            /// Reads a uint, a byte and a uint, nine bytes, in that order.
            /// </summary>
            public void SerializeInfo(Packet pack)
            {
                m_uiEctypeId = pack.GetUInt();
                m_ucAddValueID = pack.GetByte();
                m_uiScore = pack.GetUInt();
            }
        }
        /// <summary>
        /// Holds three null references. Each slot needs a NomanlandEctypeInfo assigned before its
        /// Init or SerializeInfo can be called, and SystemData.Init sets the array back to three
        /// nulls.
        /// </summary>
        public static NomanlandEctypeInfo[] m_NomanlandEctypeInfo = new NomanlandEctypeInfo[3];

        public class UnionPVPInfo
        {
            public byte m_ucGunID;
            public byte m_ucPetID;
            /// <summary>
            /// 3 * 6 allocates 18 bytes.
            /// </summary>
            public byte[] ucDefHero = new byte[3 * 6];
            public uint m_uiBasePoint;
            public int m_iExtraPoint;
            public byte m_ucBattleNum;
            public byte m_ucBattleBuyNum;
        }
        public static UnionPVPInfo m_UnionPVPInfo = new UnionPVPInfo();

        public class ActShopInfo
        {
            public byte m_ucShopID;
            public List<ushort> m_BuyCnt;
        }
        public static List<ActShopInfo> m_ActShopListInfo = new List<ActShopInfo>();
        /// <summary>
        /// Starts true, and Init sets it back to true rather than to false.
        /// </summary>
        public static bool m_bChatPoint = true;

        public static string m_StoryLineLog = string.Empty;

        //联盟信息
        public class UnionInfo
        {
            public uint m_usID;
            public byte m_ucLevel;
            public byte m_ucIcon;
            public uint m_uiExp;
            public ushort m_usMemNum;
            public ushort m_usMaxMemNum;
            public ushort m_usProgress;
            public uint m_uiBitFlag;
            public string m_szName;
            public string m_szNotice;
            public string m_szDeclare;
            public string m_szCmderName;
            public byte m_ucJob;
            public uint m_uiContribution;
            public uint m_uiBattlePoint;
            public ushort m_usRank;
        }
        public static byte m_BattleReportFlag = 0;
        public static List<CBattleReport> m_PvpRankWarDate = new List<CBattleReport>();
        public static Dictionary<int, HallVoiceInfo> m_VoiceData = new Dictionary<int, HallVoiceInfo>();
        public class HallVoiceInfo
        {
            public uint m_uiVoiceSize;
            public byte[] m_szVoiceData;
        }

        /// <summary>
        /// Has no initializer and Init sets it to null, so code that reads it has to handle null.
        /// </summary>
        public static UnionInfo m_UnionInfo;
        public static List<CGroupPlayerDBData> m_MemberList = new List<CGroupPlayerDBData>();
        public static List<GroupSimpleInfo> m_UnionGroupInfo = new List<GroupSimpleInfo>();
        public static GameState m_curGameState;
        public static byte m_unionPvpFinalOpenFlag = 0;
        public class UnionSacredInfo
        {
            public uint m_uiNo;
            public uint m_uiExp;
            /// <summary>
            /// A new UnionSacredInfo starts at level 1, not 0.
            /// </summary>
            public byte m_ucLevel = 1;
            public Dictionary<int, int> m_BossSkillIfo = new Dictionary<int, int>();
            public List<GroupBossNews> m_FeedNews = new List<GroupBossNews>();
        }
        /// <summary>
        /// Null until something assigns it; Init sets it back to null.
        /// </summary>
        public static UnionSacredInfo m_UnionSacredInfo = null;

        /// <summary>
        /// Assigns starting values to most of the statics, but not all of them. For example,
        /// m_iUnionMoney, m_uiBasePoint, m_iExtraPoint, the NoManLand counters and m_SystemSetting
        /// keep whatever they held.
        /// </summary>
        public static void Init()
        {
            isLogin = false;
            m_msgQueue = new MsgRecvQueue();
            g_bIsBigLoginOk = false;
            uID = 0;
            shDialogID = -1;

            m_strName = string.Empty;
            m_ucLevel = 0;
            m_uiExp = 0;
            m_ucCommandLv = 0;
            m_uiCommandExp = 0;
            m_ucVipLv = 0;
            m_HunterLv = 0;
            m_HunterExp = 0;
            m_uiDamond = 0;
            m_uiGold = 0;
            m_ucFatigue = 0;
            m_uiArenaGold = 0;
            m_uiCursadeGold = 0;
            m_uiMedalGold = 0;
            m_iKingMedal = 0;
            m_HunterMoney = 0;
            m_ucVipExp = 0;
            m_usPVPHistoryMaxRank = 0;
            m_nCurRechargeID = 0;
            m_uiHistoryPvpPoint = 0;
            m_ucPVPCount = 0;
            m_uiLastPVPTime = 0;
            m_ucFreeTalkCount = 0;
            m_ucNewMailFlag = 0;
            m_ucHeadID = 0;
            m_ucFrameID = 0;
            m_ucNowOrdinaryMapID = 0;
            m_ucNowEliteMapID = 0;
            m_ucNowOrdinaryEctypeIndex = 0;
            m_ucNowEliteEctypeIndex = 0;

            m_uiGoldFlag = 0;
            m_uiSMCTime = 0;
            m_uiBMCTime = 0;
            m_uiTotalCashAdd = 0;
            m_iTimeZone = 0;
            m_uiBarDiamandNum = 0;
            m_ucPetID = 0;
            m_ucPetLv = 0;
            m_ucRookieStep = 0; 
            m_uiCreateTime = 0;
            m_iCreateDayNum = 0;
            m_uiOpenServerTime = 0;
            m_iOpenServerDayNum = 0;
            m_uiCashNum = 0;
            m_uiRankMatchNum = 0;
            m_uiServerTime = 0;
            m_uiGameStartSeverTime = 0;
            m_ucAchieveEctpyePassNum = 0;
            m_uiRankTempValue = 0;
            m_iRankTempNO = 0;
            m_MyOldPVPRank = 0;
            m_CurEnemyRank = 0;
            m_PVPWinUp = false;
            m_PVPWin = false;
            m_uiTurnCardCDServerTime = 0;
            m_uiPVPOldPoint = 0;
            m_GurPVPSelGun = 0;
            m_GurPVPDefGunID = 0;
            m_GurPVPDefPetID = 0;
            m_CurUnionPVPDefPetID = 0;
            m_CurUnionPVPAttGunID = 0;
            m_CurVortexGunID = 0;
            m_CurVortexPetID = 0;
            m_CurFinalAttGunID = 0;
            m_TempSelGun = 0;
            m_PVPMoreHeroGunID = 0;
            m_ucRestNum = 0;
            m_ucGetRewardRecord = 0;

            m_iHolidayMoney1 = 0;
            m_iHolidayMoney2 = 0;
            m_ucHolidayFlag1 = 0;
            m_uiHolidayFlag2 = 0;
            m_uiHolidayFlag3 = 0;

            m_uiEquipMoney1 = 0;
            m_uiEquipMoney2 = 0;

            m_bHasGetMonthReward = false;
            m_bHasGetRechargeFirst = false;
            m_bHasBuyGrowFound = false;
            m_bPop7DayAct = false;
            m_ucGroupBattleReportFlag = 0;

            // This second assignment overrides the earlier 0, so m_uiRankMatchNum is 1 after Init.
            m_uiRankMatchNum = 1;
            m_ucRankMatchFlag = 0;
            m_ucRankMatch = 0;
            // m_BagData, achievesInfo, m_vecTasks and dragonInfos have no initializer where they
            // are declared, so they are null until this runs. achievesInfo becomes an empty array,
            // not null.
            m_BagData = new Dictionary<int, int>();
            achievesInfo = new AchievesInfo[0];
            m_vecTasks = new Dictionary<int, TaskInfo>();
            dragonInfos = new Dictionary<int, DragonInfo>();

            // A new dictionary each time, so HeroKeyInfo objects from before Init can no longer be
            // reached through SystemData.
            m_heroInfos = new Dictionary<int, HeroKeyInfo>();
            m_heroeq = new HeroEq();
            m_heroUp = new HeroLU();
            m_bagUp = new BagLU();
            m_LuckDrawHotInfo = new LuckDrawHotInfo();
            m_vecFunctionIDs = new List<ushort>();
            m_WorldRand = new CSMsgResponseWorldRand();
            m_lWorldChatInfo = new ChatInfo();
            m_lArmyChatInfo = new ChatInfo();
            m_lPrivateChatInfo = new ChatInfo();
            m_stFashion = new FashionInfo();
            m_vecTreasure = new List<byte>();
            m_AchevementItemsInfo = new byte[32];
            m_vecDarkHunt = new List<SystemData.DarkHunt>();
            m_cCrusadeRankData = new S2CMsgGetCrusadeRank_Ret();
            m_DicChargeInfo = new Dictionary<byte, ChargeInfo>();
            m_HunterRefreshTime = 0;
            m_HunterEctypeInfo = new List<HunterEctypeInfo>();
            TurnCardItemInfos = new ItemShowInfo[4];
            m_NomanlandEctypeInfo = new NomanlandEctypeInfo[3];
            m_PVPInfo = new HeroPVPInfo();
            m_UnionPVPInfo = new UnionPVPInfo();
            m_ActShopListInfo = new List<ActShopInfo>();
            m_bChatPoint = true;
            m_StoryLineLog = string.Empty;
            m_BattleReportFlag = 0;
            m_PvpRankWarDate = new List<CBattleReport>();
            m_VoiceData = new Dictionary<int, HallVoiceInfo>();
            m_UnionInfo = null;
            m_MemberList = new List<CGroupPlayerDBData>();
            m_UnionGroupInfo = new List<GroupSimpleInfo>();
            m_curGameState = GameState.NotInGame;
            m_unionPvpFinalOpenFlag = 0;
            m_UnionSacredInfo = null;
        }
    }//public class SystemData
}//namespace UnitySystemConf

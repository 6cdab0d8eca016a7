using UnityEngine;

public enum MonsterBeHurtType {
    none = 0,
    type1 = 1,//滑行前
    type2 = 2,//滑行一半
    type3 = 3,//滑行结束
    type4 = 4,//跳
    type5 = 5,//词条跳字落点
    stateImmunity = 6,//只受1点伤害
}


/// <summary>
/// 挑战结果
/// </summary>
public enum SituationType
{
    Req_Win,        //胜
    Req_Failure,    //负
    Req_Err,        //错误
}
/// <summary>
/// UI优先级
/// </summary>
public enum eUIPrioType
{
    Prio_Default,       // 默认
    Prio_MainUI,        // MainUI
    Prio_Window,        // Window
    Prio_Panel,         // Panel
    Prio_Dialog,        // Dialog
    Prio_Prompt,        // Prompt
    Prio_Effect,        // Effect
    Prio_TopLayer,      // TopLayer
}
/// <summary>
/// 通行证 关卡类型
/// </summary>
public enum PassTypeEnmu
{
    UnKnow = 0,
    General,            //普通
    Elite,              //精英
	EliteAchieveEctype, //完成压印精英通过
	Plunder, //掠夺
}
//资金来源枚举
public enum MoneyFromType
{
   eGCR_GM = 1,  				//gm命令
   eGCR_Cash,        			//充值
   eGCR_ShopBuy,        		//商店购买
   eGCR_PlayerShopRefresh, 		//玩家商店刷新
   eGCR_PlayerShopBuy,    		//玩家商店购买
   eGCR_HandGold,       		//点金手
   eGCR_BuyFatigue,    			//体力
   eGCR_TalkHorn,  				//喊话
   eGCR_WorldStarAward,  		//通行证奖励
   eGCR_AchieveAward,  			//成就奖励
   eGCR_SignAward,    			//签到奖励
   eGCR_EctypeAward,   			//副本奖励
   eGCR_Mail,					//邮件领取
   eGCR_Task,					//任务领取
   eGCR_RegisterName,			//注册
   eGCR_BuyPVPFightCount,		//购买竞技场挑战次数
   eGCR_CrusadeAward,		    //十字军挑战奖励
   eGCR_CrusadeBuy,		        //十字军挑战购买奖励
   eGCR_LuaScriptsAdd,          //脚本剧情增加
   eGCR_LuaScriptsMinus,        //脚本剧情减少
   eGCR_TurnCard,               //翻牌
   eGCR_LuckDraw,               //转盘
   eGCR_VipGift,                //vip
   eGCR_GiftAward,              //礼包
   eGCR_BuyPVPCD,              //买竞技场CD
   eGCR_RandAttr,              //洗练
   eGCR_Shoot,              //射击对战
   eGCR_Hunter,              //猎人公会
   eGCR_ReplaceReceiveFatigue,              //补领体力
   eGCR_Territory,              //领地
   eGCR_MultiPvp,              //多人竞技场
   eGCR_Holiday,              //节日活动
   eGCR_GroupPrayAdd,              //公会活动 祈福加贡献
   eGCR_GroupPrayMinus,              //公会活动 祈福扣贡献
   eGCR_GroupCreate,              //创建公会
   eGCR_IWeb,                     //爱贝充值
   eGCR_Final ,  			    //兜底
   eGCR_BuyMaelstrom,               //购买漩涡
   eGCR_CancelHeroCheats,               //取消骗术，归还金币
   eGCR_NomanlandRefresh,           // 无主之地刷新次数
   eGCR_NomanlandBuyTimes,          // 无主之地购买挑战次数
}

/// <summary>
/// Values 50 to 55 match MoneyType member for member, so a cast between the two enums keeps the
/// currency. MoneyType's 57 and 59 have no member here, and 56, 58 and 60 to 64 have none there.
/// </summary>
public enum MoneyID
{
    Money_ID_None = 0,
    Money_ID_Diamond = 50,
    Money_ID_Gold = 51,
    Money_ID_Fatigue = 52,
    Money_ID_ArenaGold = 53, //竞技币
    Money_ID_BossGold = 54, //高地币
    Money_ID_MedalGold = 55,      	//君王币
    Money_ID_HunterMoney = 56,      //公会积分
    Money_ID_KingMedal = 58, //王者勋章
    Money_ID_HolidayMoney1 = 60,    //活动1
    Money_ID_HolidayMoney2 = 61,    //活动2
    Money_ID_Union = 62,  
    Money_ID_EquipMoney1 = 63,  	//装备币 污染矿石
    Money_ID_EquipMoney2 = 64,  	//装备币 提纯矿石
}

/// <summary>
/// Members after ShowMsg_Enough_Item continue from 1: ShowMsg_Enough_Money = 2, up to
/// ShowMsg_Enough_Material = 8.
/// </summary>
public enum ShowMsgType
{
    ShowMsg_Buy_Success = 0,
    ShowMsg_Enough_Item = 1,
    ShowMsg_Enough_Money,
    ShowMsg_Bag_Full,
    ShowMsg_Count_Full,
    ShowMsg_Have_Things,
    ShowMsg_No_HeroID,
    ShowMsg_HandGold_Count_Full,
    ShowMsg_Enough_Material,
};

//跳转类型
public enum SceneType
{
    none = -1,
    login = 0,
    mainCity = 1,
    map = 2,
    battle = 3,
    initBattle = 4,
    newbieBattle = 5,
    CreatPlayer,    //创建角色
    ShopScene,        //城镇商店
    BarScene,         //酒馆
};

/// <summary>
/// Numbers are shared with MoneyID; a new value here should not reuse one that MoneyID gives to a
/// different currency.
/// </summary>
public enum MoneyType
{
    diamond = 50,
    coin = 51,
    fatigue = 52,
    battle = 53, //竞技币
    brand = 54, //高地币
    medal = 55, //君王币
    AccountExp = 57, //玩家经验
    HunterExp = 59, //猎人经验
};

/// <summary>
/// 跳转UI类型
/// </summary>
public enum ViewFrom
{
    none = 0,
    map,    //from map   
    pvp,    //from pvp 竞技场
    darkHunt,//黑暗狩猎
    springhunt,//春意浓浓
}

// 等待服务器回复超时，提示重连
public delegate void OnWaitMsgAckTimeOut(MessageKind msgid);

//--------------------------------Tutorial-------------------------
// 每一个兴趣点都有一个Tag,用于设置成功
public enum TutorialFnshOp
{
    OP_ClickBtn = 1, // 每个最多 10个 ， 就是10 bit
    OP_NpcTalk = 2, // 保留
    OP_WaitSec = 3, // 保留 
    OP_OpenPanel = 4, //Panel打开操作,兼容点击任意button
    OP_BattleShield = 5,//第一次引导战斗，屏蔽，策划保留代码
};

internal enum StarAwardType{
	Ret_Success 			= 0,
	Ret_Enough_Star 		= 1,
	Ret_Index_Error 		= 2,
	Ret_Already_Award 		= 3,
	Ret_Error 				= 4,
}

internal enum TimeType
{
    S  = 0,
    MS = 1,
}

public delegate void TimecallBack(object arg);
public delegate void TimeOverCallBack(object arg);

// 选中状态：
public enum SelectionType
{
    None,
    Selected,
}

//////////////////--------------------BezierMove-------------
public delegate void OnParabolaMoveEnd(UnityEngine.GameObject obj);
public delegate void OnBezierMoveEnd(UnityEngine.GameObject obj);


public enum SkillState
{
    SS_Init,
    SS_Sing,           // 吟唱
    SS_CastWait,       // 到达释放点前
    SS_Cast,           // 释放点
    SS_Channel,       // 施法中
    SS_WaitFnsh,     // 等待技能结束
    SS_Finish,       // 技能结束
    SS_Interupt,     // 技能被打断
};

/// <summary>
/// A struct: reading it from a field, array element or list gives a copy, so changes must be
/// assigned back.
/// </summary>
public struct stSkillState
{
    public SkillState
    state;

    public byte skltype; // 技能类型
    public byte mainskl; // 主技能
    public byte subskl; // 子技能
    public float  ctrltm; // 控制时间
    public float  fnshtm; // 技能结束的时间点
    public string str0;   // 技能文件路径
    public BulletBase bulfired;

    public System.Byte chancount;// 可以打断的次数
    public float chantime;
    public float ctrlchan;
    public float waitfnstm;
}

/// <summary>
/// Every failure is 1000 or above, so only eNR_Succeed is 0.
/// </summary>
public enum enumNameResult {
		 eNR_Succeed = 0,
		 eNR_Exist = 1000,	//重名
		 eNR_InvalidName = 1001,//无效名字 敏感字/非法字符
		 eNR_SystemErr = 1002,//系统维护
		 eNR_TimeOut = 1003, //查询超时
		 eNR_ShortName = 1004,//名字太短
		 eNR_NoPower  = 1005,//没权限
		 eNR_GuestNotExist  = 1006,//游客不存在
		 eNR_AccountHasBind  = 1007,//帐号已经绑定
		 eNR_InvalidToken  = 1008,//非法token
}


internal enum eRoleFrameSubType {
	Type_Default = -1,
	Type_Suit = 0,
	Type_Charm = 1,
	Type_Lord = 2,
	Type_Tresure = 3,
}

/// <summary>
/// Positions run 0 to 31, and eGFP_End = 32 is one past the last. Start and End pairs bound ranges
/// that include the reserved positions named in their comments.
/// </summary>
public enum eGroupFlagPos{

	eGFP_PrayStart = 0, //公会祈福0-2
	eGFP_PrayEnd = 3, //3-15保留
	eGFP_PointRewardStart = 16,//公会宝箱阶段奖励 16,17
	eGFP_PointRewardEnd = 27,//18-27保留
	eGFP_End = 32,
}

internal enum eReceiptState {
	eState_None = 0,
	eState_Wait = 1,
	eState_Procing = 2,
	eState_Proced = 3,
}


public interface iSimulator {
	byte sim( byte[] bytes );
}

public delegate void OnMsgDelegate( System.Object obj );
public delegate void OnMsgRetCallback( Packet stPacket );
public delegate void OnLogicDelegate( object obj );

internal enum eTalkType
{
    eTT_Wisper = 1,
    eTT_InRoom = 2,
    eTT_Horn   = 3,
};

/// <summary>
/// A struct, so copies do not share field changes.
/// </summary>
public struct playerInfo{
    public uint    m_accId;
    public string  mName;
    public int     mIconID;
    public string mWide;
    public int     mLevel;
    public int     mVipLv;
    public string mUnionName;	//公会名字
    public uint   mUnionID;	//公会ID
};

internal enum eKK_TalkType {
    eKKTT_World        = 1,
    eKKTT_Private        = 2,
};

public enum eAwardReason {
    eAR_Unkonw        = 0,
    eAR_5V5PVPRANKUP  = 1, //5v5pvp成功
    /// <summary>
    /// eARCount equals the number of members before it (2 now); new reasons go above it to keep
    /// that true.
    /// </summary>
    eARCount,
}

public enum eSystemTipType
{
    none                    = -1,
    SimpleTxt_Confirm       = 0,
    SimpleTxt_ConfirmAndCancel = 1,
};

//勋章类型
public enum PVPActType
{
    Unkonwn = -1,
    PVPRankDef = 1, //防御方击败挑战方胜，时间排名前一位
    PVPRankAtt = 2, //挑战方击败防御方胜，时间排名倒数第二（不存在则排名首位）
    PVPMoreHero = 3, //多英雄
    UnionPVPDef = 4, //公会PVP 防守者
    UnionPVPAtt = 5, //公会PVP 挑战者
    UnionPvpFinalDef = 6, //公会PVP决赛 防守者
    UnionPvpFinalAtt = 7, //公会PVP决赛 挑战者
}

/// <summary>
/// 下载类型
/// </summary>
public enum eDownloadType
{
    Type_Unkown = -1,
    Type_Zip = 0,
    Type_Text = 1,
    Type_Texture = 2,
};

/// <summary>
/// 加载回调
/// </summary>
public delegate void OnDownloadBack(System.Object data);

public enum eAccountType
{
    eAccount_Test       = 0,
    eAccount_Guest      = 1,
    eAccount_3rdPlat    = 2,
}

// 渲染参数
public struct	stRenderObjInfo
{
    // 材质
    public Shader shader;
}

/// <summary>
/// 切卡预览关闭回调
/// </summary>
public delegate void OnSwitchComplete(SceneType sceneType);

//----------------宝箱类型------------
public enum TreasyreAllChipNum{
    None = 0,
    Four = 4,
    Six = 6,
    Nine = 9,
};

public struct stStoryLineCamDelay {
		public float durTime;
		public float scale;
		public float restoreTm;
}; 

public delegate void OnStoryLineComplete();

public delegate void OnDyAtlasComplete();

public enum TalkTriggerPoint
{
    None = -1,
    BeforeGo = 0,   // 进来之前
    ClickChapter,   // 点击关卡
    OverChapter,    // 结束战斗
    LeaderStop,       // 移动结束
};

//--------------------------地图活动参数类型-------
public enum subMorePvpBattleType{
	BaType_NONE = 0,	//非此类活动
	BaType_MOREPVP = 1, //多人竞技场
	BaType_GroupBattle = 2, //公会对战 跳转页签不一样
	BaType_GroupFinal = 3, //公会对战 决赛跳转页签不一样
};

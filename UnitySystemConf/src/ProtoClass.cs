/*
 * Defines the client's network messages, each a Wrapper subclass whose Serialize writes outgoing
 * fields into a Packet and whose UnSerialize reads incoming fields from one. Classes that send
 * data fill Serialize and leave UnSerialize empty, those that receive do the reverse, and some
 * carry no body at all. The order of Put and Get calls is the wire layout, so reordering or
 * retyping a field shifts every later read. Lists arrive as a count followed by that many entries.
 * Several receivers write straight into the static UnitySystemConf.SystemData and other singletons
 * instead of keeping fields, and the login message also drives UI, story playback and the game
 * state.
 */
using System.Collections.Generic;
using System;
using System.Text;

/// <summary>
/// Reply to a hand-gold use; all four fields are filled only by UnSerialize.
/// </summary>
public class S2CMsgUseHandGoldRet : Wrapper 
{
    /// <summary>
    /// Only the value 0 has a name here; any other m_ucRet value is a failure code with no enum
    /// member.
    /// </summary>
    public enum RetType
    {
        Ret_Success = 0,
    }

    /// <summary>
    /// Names the two modes 0 and 1; the received mode is kept as a raw byte in m_ucUseTyp, not as
    /// this enum.
    /// </summary>
    public enum UseType
    {
        Use_Once = 0,
        Use_More = 1,
    }

    public byte m_ucRet;
    public byte m_ucMulitple;
    public uint m_uiMoneyNum;       //如果成功传的多摇一次的钱数，如果失败传的是原因（1是余额不户）
    public byte m_ucUseTyp;

	public S2CMsgUseHandGoldRet(){}

	public override void Serialize(Packet pack)
	{
	}
	
	/// <summary>
	/// Reads three bytes and then a uint in the order result, use type, multiple, money. This
	/// differs from the field declaration order, and only the read order matters to the wire.
	/// </summary>
	public override void UnSerialize(Packet pack)
	{
        m_ucRet = pack.GetByte();
        m_ucUseTyp = pack.GetByte();
        m_ucMulitple = pack.GetByte();
        m_uiMoneyNum = pack.GetUInt();
		
	}
};


/*
 * 获取到领取的信息
 * */
public class S2CMsgResBusActReward: Wrapper
{
    public byte m_ucType;     // 1为领取铜钱
    public byte m_ucWellID;   // 井索引

    public S2CMsgResBusActReward(){}
    public override void Serialize(Packet pack){}
    /// <summary>
    /// Reads exactly two bytes, the type and then the well index.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_ucWellID = pack.GetByte();
    }
};


/// <summary>
/// Token verification request; the string fields start as string.Empty, so each has a value even if
/// the caller never sets it.
/// </summary>
class CCSMsgRequestVerifyToken: Wrapper
{
    public uint m_uiClientVersion;
    public uint m_uiPlatformID;
    public string m_strPlatformAccName = string.Empty;
    public ulong m_ullPlatformAccID;
    public string m_strToken = string.Empty;
    public string m_strMachineDesc = string.Empty;
    public uint m_uiOS;
    public string m_strExtInfo = string.Empty;
    public CCSMsgRequestVerifyToken() {}

    /// <summary>
    /// Writes eight fields in this exact order, mixing uint, string and ulong writes; the receiver
    /// must read them in the same sequence.
    /// </summary>
    public override void Serialize(Packet pack) 
    {
        pack.PutUInt(m_uiClientVersion);
        pack.PutUInt(m_uiPlatformID);
        pack.PutString(m_strPlatformAccName);
        pack.PutULong(m_ullPlatformAccID);
        pack.PutString(m_strToken);
        pack.PutString(m_strMachineDesc);
        pack.PutUInt(m_uiOS);
        pack.PutString(m_strExtInfo);
    }
    
    /// <summary>
    /// Send-only message; nothing is read back into it.
    /// </summary>
    public override void UnSerialize(Packet pack) {}
};

/*
 * 定义领取活动奖励的类型
 */
public class CSMsgRequestActivityReward: Wrapper
{
	public byte m_ucType;
	public byte m_ucIndex;

	/// <summary>
	/// eART_Card, value 0, is the only named reward type.
	/// </summary>
	public enum eActivityRewardType
	{
		eART_Card = 0,
	};

	public CSMsgRequestActivityReward() {}
    /// <summary>
    /// Body is two bytes, the type followed by the index.
    /// </summary>
    public override void Serialize(Packet pack)
    {
		pack.PutByte(m_ucType);
		pack.PutByte(m_ucIndex);
    }
    
    public override void UnSerialize(Packet pack) {}	
};

/*
 * 服务器应答领取活动奖励
 */
public class CSMsgResponseActivityReward: Wrapper
{
	public byte m_ucResult;
	public byte m_ucType;
	public byte m_ucIndex;

	public CSMsgResponseActivityReward() {}
    public override void Serialize(Packet pack) {}
    /// <summary>
    /// Reads result, type and index as single bytes; type and index come back in the same order the
    /// request wrote them.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
    	m_ucResult = pack.GetByte();
		m_ucType = pack.GetByte();
		m_ucIndex = pack.GetByte();
    }	
};

/*
 * 活动开启的标志
 */
public class CSMsgNotifyLimitFlag: Wrapper
{
	/*
     * 开启的标志
     */
    public uint m_uiLimitFlag;
    /*
     * 构造函数
     */
    public CSMsgNotifyLimitFlag() {}

    public override void Serialize(Packet pack) {}
    
    /// <summary>
    /// Reads a single uint into the field; nothing is copied into SystemData here.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_uiLimitFlag = pack.GetUInt();
    }
};

/*
 * CSMsgRequestGetChargeList
 */
public class CSMsgRequestGetChargeList: Wrapper
{
	/*
     * 构造函数
     */
	public CSMsgRequestGetChargeList() { }
    /// <summary>
    /// Carries no body in either direction; the message itself is the whole request.
    /// </summary>
    public override void Serialize(Packet pack) { }
    public override void UnSerialize(Packet pack) { }
}

/*
 * CCSMsgResGetChargeList
 */
public class CCSMsgResGetChargeList: Wrapper
{
	public byte m_ucResultID;

	/*
     * 构造函数
     */
	public CCSMsgResGetChargeList() {}
    public override void Serialize(Packet pack) {}
    /// <summary>
    /// Rebuilds the shared SystemData.m_DicChargeInfo from this reply. It clears the dictionary
    /// first, so after parsing it holds only this reply's entries. The loop makes no other reads,
    /// so each entry's bytes are consumed by the ChargeInfo.Serialize call that is given the
    /// packet.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
    	UnitySystemConf.SystemData.m_DicChargeInfo.Clear();
        m_ucResultID = pack.GetByte();
		
		// The count is a single byte, so one reply lists at most 255 entries.
		byte ChargeList_Num =  pack.GetByte();
		for(int i = 0; i < ChargeList_Num; ++i)
		{
			UnitySystemConf.SystemData.ChargeInfo TempInfo = new UnitySystemConf.SystemData.ChargeInfo();
			TempInfo.Serialize(pack);
			// An entry whose charge id is 0 is dropped only after it has been read, so its bytes
			// are still consumed and the next entry stays aligned.
			if(TempInfo.m_ucChargeID < 1)
				continue;
			// On a repeated charge id the first entry is kept and later ones are ignored; for
			// example, ids 3, 0, 3 leave one entry, the first 3.
			if(false == UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(TempInfo.m_ucChargeID))
			{
				UnitySystemConf.SystemData.m_DicChargeInfo.Add(TempInfo.m_ucChargeID,TempInfo);
			}
		}
    }
}

/*
 * CSMsgRequestGetChargeList
 */
public class CSMsgRequestGetOrder: Wrapper
{
    public byte m_ucChargeID;		// 充值ID
	/*
     * 构造函数
     */
	public CSMsgRequestGetOrder() { }
    /// <summary>
    /// The body is the single charge id byte.
    /// </summary>
    public override void Serialize(Packet pack) 
	{
		pack.PutByte(m_ucChargeID);
	}
    public override void UnSerialize(Packet pack) { }
}

/*
 * CSMsgResponseGetOrder
 */
public class CSMsgResponseGetOrder: Wrapper
{
    public byte m_ucResultID;
    public byte m_ucChargeID;           // 充值ID
    public ulong m_ullOrderID;			// 订单编号
    public int m_iCash;                 // 金额(分)
    /// <summary>
    /// Starts as a 50-byte buffer that UnSerialize hands to GetBytes and then replaces with its
    /// return value.
    /// </summary>
    public byte[] m_szCommodity = new byte[50];

	/*
     * 构造函数
     */
	public CSMsgResponseGetOrder() {}
    public override void Serialize(Packet pack) {}
    /// <summary>
    /// Read order is result byte, charge id byte, ulong order id, int cash, then the commodity
    /// bytes.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucResultID = pack.GetByte();
        m_ucChargeID = pack.GetByte();
        m_ullOrderID = pack.GetULong();
        m_iCash  = pack.GetInt();
        m_szCommodity = pack.GetBytes(m_szCommodity);
    }
}

class C2SMsgUseItem:Wrapper
{
    public byte m_ucHeroID; // 用道具给主角(1) 还是给 佣兵(2) 用｀
    public uint m_uiItemID;  // 物品类型 ID
    public ushort m_usUseCount; // 使用多少个
    public C2SMsgUseItem() { }

    /// <summary>
    /// Writes the hero target, the item id and the count in that order; the server reads them in
    /// the same sequence.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutUInt(m_uiItemID);
        pack.PutUInt(m_usUseCount);
      
    }

    public override void UnSerialize(Packet pack)
    {       
    }
};

class S2CMsgFeedDragon_Ret : Wrapper
{
    /// <summary>
    /// Members without values count up from 0, so Ret_No_Count is 1, Ret_No_Item 2, Ret_No_Money 3
    /// and Ret_Exp_Full 4.
    /// </summary>
    public enum RetType
    {
        Ret_Success = 0,
        Ret_No_Count,
        Ret_No_Item,
        Ret_No_Money,
        Ret_Exp_Full,
    };

    public byte m_ucRet;
    public byte m_ucDragonID;
    public ushort m_usAddDragonExp;

    // 如果 m_ucRet == Ret_Success
    // 把数据 累加


    public S2CMsgFeedDragon_Ret()
    { 

    }

   
    public override void Serialize(Packet pack)
    {
      
    }
    
    /// <summary>
    /// Reads dragon id and added experience as a byte and then a ushort, after the result byte.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucDragonID = pack.GetByte();
        m_usAddDragonExp = pack.GetUShort();
    }
};

class CSMsgNotifyResetData: Wrapper
{
	/// <summary>
	/// Numbering starts at 1, so a received 0 matches no reset type.
	/// </summary>
	public enum ResetType
	{
        eRT_Day = 1,
		eRT_Week = 2,
		eRT_Month = 3,
	}

    public byte m_ucResetType;			// 1 = 每日时间到 , 2 = 每周时间到 , 3 = 每月时间到

	public CSMsgNotifyResetData() {}
	
    public override void Serialize(Packet pack) {}
    
    /// <summary>
    /// The whole body is the reset type byte.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
    	m_ucResetType = pack.GetByte();
    }

}

class CSMsgNotifyServerOpenTime:Wrapper
{ 
    public CSMsgNotifyServerOpenTime() { }

    public override void Serialize(Packet pack) { }

    /// <summary>
    /// Stores the open time in SystemData before calling ShowFestivalActivity, so that call runs
    /// with the new time already in place.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        UnitySystemConf.SystemData.m_uiOpenServerTime = pack.GetUInt();
        UI_CityMainLogic.Instance().ShowFestivalActivity();
    }
}

// Done
class C2SMsgLoginData : Wrapper
{
    public C2SMsgLoginData() { }
    public override void Serialize(Packet pack)
    {           
    }
    
    /// <summary>
    /// Applies the full login snapshot to shared state. It reads a flag, the player scalars and
    /// then the count-prefixed bag, achievement, task, dragon, fashion, treasure and gun lists,
    /// followed by a fixed 32-byte block. After that it chooses the first-login path, updates UI,
    /// derives the day count and the story line, and sets the game state last.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        // Read first, but used only once the whole snapshot has been read.
        short FirstLogFlag = pack.GetShort();

        UnitySystemConf.SystemData.m_uiServerTime = pack.GetUInt();
        UnitySystemConf.SystemData.m_iTimeZone = pack.GetInt();
		// Subtracts the whole seconds since app start from the server time; the cast drops the
		// fraction. For example, server time 1000000 and realtimeSinceStartup 12.7 give 1000000 -
		// 12 = 999988.
		UnitySystemConf.SystemData.m_uiGameStartSeverTime = UnitySystemConf.SystemData.m_uiServerTime - (uint)UnityEngine.Time.realtimeSinceStartup;		
        UnitySystemConf.SystemData.m_strName = pack.GetString2();
        UnitySystemConf.SystemData.m_ucLevel = pack.GetByte();
        UnitySystemConf.SystemData.m_uiExp = pack.GetInt();
        UnitySystemConf.SystemData.m_ucCommandLv = pack.GetByte();
        UnitySystemConf.SystemData.m_uiCommandExp = pack.GetInt();
        UnitySystemConf.SystemData.m_ucVipLv = pack.GetByte();
        UnitySystemConf.SystemData.m_ucVipExp = pack.GetInt();

		UnitySystemConf.SystemData.m_uiDamond = pack.GetInt();       
        UnitySystemConf.SystemData.m_uiGold = pack.GetInt();
        UnitySystemConf.SystemData.m_ucFatigue = pack.GetInt();
        UnitySystemConf.SystemData.m_uiArenaGold = pack.GetInt();
        UnitySystemConf.SystemData.m_uiCursadeGold = pack.GetInt();
        UnitySystemConf.SystemData.m_uiMedalGold = pack.GetInt();
        UnitySystemConf.SystemData.m_iKingMedal = pack.GetInt();
		UnitySystemConf.SystemData.m_HunterMoney = pack.GetInt();
		UnitySystemConf.SystemData.m_usPVPHistoryMaxRank = pack.GetUShort();
        UnitySystemConf.SystemData.m_ucPVPCount = pack.GetByte();
        UnitySystemConf.SystemData.m_uiLastPVPTime = pack.GetUInt();
        UnitySystemConf.SystemData.m_ucFreeTalkCount = pack.GetByte();
        UnitySystemConf.SystemData.m_ucNewMailFlag = pack.GetByte();
        UnitySystemConf.SystemData.m_ucHeadID = pack.GetByte();
        UnitySystemConf.SystemData.m_ucFrameID = pack.GetByte();
        UnitySystemConf.SystemData.m_ucNowOrdinaryMapID = pack.GetByte();
        UnitySystemConf.SystemData.m_ucNowEliteMapID = pack.GetByte();
        UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex = pack.GetByte();
	    UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex = pack.GetByte();
        UnitySystemConf.SystemData.m_uiGoldFlag = pack.GetUInt();
        UnitySystemConf.SystemData.m_uiSMCTime = pack.GetUInt();//神秘商人
        UnitySystemConf.SystemData.m_uiBMCTime = pack.GetUInt();//黑市商人

        // The main hero id goes to Data_HeroProperty rather than SystemData, but it still sits at
        // this point in the read order.
        Data_HeroProperty.MainHeroID = pack.GetByte();
        UnitySystemConf.SystemData.m_uiTotalCashAdd = pack.GetUInt();
        UnitySystemConf.SystemData.m_ucRookieStep = pack.GetByte();     // 新手指引的步骤

        UnitySystemConf.SystemData.m_uiCreateTime = pack.GetUInt();

        UnitySystemConf.SystemData.m_uiBarDiamandNum = pack.GetUInt();

        UnitySystemConf.SystemData.m_ucAchieveEctpyePassNum = pack.GetByte();

        // The bag dictionary is replaced and presized to the count. Item ids must be unique in the
        // list, since Dictionary.Add throws on a key it already holds.
        ushort bagLenth = pack.GetUShort();
        UnitySystemConf.SystemData.m_BagData = new System.Collections.Generic.Dictionary<int, int>(bagLenth);

        for (int i = 0; i < bagLenth; ++i)
        {
            UnitySystemConf.UnityBasePackage.BagItems bagitem;
            bagitem = new UnitySystemConf.UnityBasePackage.BagItems();
            bagitem.item_id         = pack.GetShort();
            bagitem.item_cout       = pack.GetUShort();
            UnitySystemConf.SystemData.m_BagData.Add(bagitem.item_id, bagitem.item_cout);
        }

        // A new array sized to the count replaces the previous one; each element takes a byte, a
        // byte and an int.
        ushort achieveLenth = pack.GetUShort();
        UnitySystemConf.SystemData.achievesInfo = new UnitySystemConf.SystemData.AchievesInfo[achieveLenth];
        for (int i = 0; i < achieveLenth; ++i)
        {
            UnitySystemConf.SystemData.achievesInfo[i].ucIndex = pack.GetByte();
            UnitySystemConf.SystemData.achievesInfo[i].ucIsReceive = pack.GetByte();
            UnitySystemConf.SystemData.achievesInfo[i].uiNowNum = pack.GetInt();
        }

        // Each task is read completely before the duplicate check, so a repeated id is skipped
        // without losing alignment, and the first occurrence wins.
        ushort taskLenth = pack.GetUShort();
        UnitySystemConf.SystemData.m_vecTasks = new System.Collections.Generic.Dictionary<int, UnitySystemConf.SystemData.TaskInfo>();
        for (int i = 0; i < taskLenth; ++i)
        {
            UnitySystemConf.SystemData.TaskInfo taskInfo;
            taskInfo = new UnitySystemConf.SystemData.TaskInfo();
            taskInfo.uiTaskID = pack.GetInt();
            taskInfo.uiConditionsNum = pack.GetInt();
            if (UnitySystemConf.SystemData.m_vecTasks.ContainsKey(taskInfo.uiTaskID))
            {
                continue;
            }

            UnitySystemConf.SystemData.m_vecTasks.Add(taskInfo.uiTaskID, taskInfo);
        }

        // Each dragon takes five fields (byte, byte, int, byte, byte) and is keyed by its id,
        // which must be unique for Add.
        ushort dragonDataLenth = pack.GetUShort();
        UnitySystemConf.SystemData.dragonInfos = new System.Collections.Generic.Dictionary<int, UnitySystemConf.SystemData.DragonInfo>();
        for (int i = 0; i < dragonDataLenth; ++i)
        {
            UnitySystemConf.SystemData.DragonInfo dragonInfo;
            dragonInfo = new UnitySystemConf.SystemData.DragonInfo();

            dragonInfo.m_ucDragonID = pack.GetByte();
            dragonInfo.m_ucDragonLevel = pack.GetByte();
            dragonInfo.m_ucDragonExp = pack.GetInt();
	    dragonInfo.m_ucFeedCount = pack.GetByte();
	    dragonInfo.m_ucSkillLevel = pack.GetByte();
            UnitySystemConf.SystemData.dragonInfos.Add(dragonInfo.m_ucDragonID, dragonInfo);
        }

        // The current fashion id is read here but stored only after the two attribute arrays below
        // have been read.
        byte curFasionId = pack.GetByte();
        UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion = pack.GetUInt();

        // Two count-prefixed arrays follow, current attributes as ushort and previous ones as
        // short; randAttrLength is reused for the second count.
        ushort randAttrLength = pack.GetUShort();
        ushort[] randAttr = new ushort[randAttrLength];
        for (int i = 0; i < randAttrLength; ++i)
        {
            randAttr[i] = pack.GetUShort();
        }

        randAttrLength = pack.GetUShort();
        short[] lastRandAttr = new short[randAttrLength];
        for (int i = 0; i < randAttrLength; ++i)
        {
            lastRandAttr[i] = pack.GetShort();
        }

        UnitySystemConf.SystemData.m_stFashion.m_ucFashionID = curFasionId;
        UnitySystemConf.SystemData.m_stFashion.m_vecRandAttr = randAttr;
        UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr = lastRandAttr;

        // Unlike the dictionaries above, the treasure list is cleared and refilled in place
        // instead of being replaced.
        UnitySystemConf.SystemData.m_vecTreasure.Clear();
        ushort treasureCount = pack.GetUShort();
        for (int i = 0; i < treasureCount; ++i)
        {
            UnitySystemConf.SystemData.m_vecTreasure.Add(pack.GetByte());
        }

        // The gun list on the GunSkillData singleton is emptied so that this login's entries
        // replace the old ones.
        GunSkillData.GetInstance().gunData.Clear();

        ushort gunDataLen = pack.GetUShort();

        for (int i = 0; i < gunDataLen; i++)
        {
            GunInfo info = new GunInfo();
            info.m_ucGunLv = pack.GetByte();
            info.m_uiSkillID = pack.GetUInt();
            GunSkillData.GetInstance().gunData.Add(info);
        }

        // Reads exactly 32 bytes with no count prefix, so m_AchevementItemsInfo must already have
        // at least 32 slots.
        for (int i = 0; i < 32; i++)
        {
            UnitySystemConf.SystemData.m_AchevementItemsInfo[i] = pack.GetByte();
        }

        // With flag 0, isFirstSw changes from -1 to 1 and any other value is left alone. A nonzero
        // flag calls StartLoginFiled instead.
        if (0 == FirstLogFlag && GameAllEx.Instance.isFirstSw == -1)
        {
            GameAllEx.Instance.isFirstSw = 1;
        }
        else if(0 != FirstLogFlag)
        {
            GameAllEx.Instance.StartLoginFiled();
        }

        // ReqFlag is true only when the new-mail byte is exactly 1.
        Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).ReqFlag = UnitySystemConf.SystemData.m_ucNewMailFlag == 1;
		
        Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAYER);		
        // Converts the current server time to the server's zone and back to a timestamp, then
        // measures days from creation time. The + 1 makes the creation day itself count as day 1,
        // so an interval of 0 gives 1.
        System.DateTime dt = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        UnitySystemConf.SystemData.m_iCreateDayNum = CTools.Instance().GetDayInterval(UnitySystemConf.SystemData.m_uiCreateTime
                                                                                     , CTools.Instance().GenerateTimeStamp_Int64(dt), 18000) + 1;
    
		// 开场剧情已经完成，重新启用剧情显示	
		CLuaFightStoryLine.GetInstance().StoryLineWillPause = false;
		Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAYER);

		GameAllEx.Instance.firstLogIn = 1;
		// When the story line's UpdateRun is set, opens the battle frame, prepares the skip
		// controls and plays the next story step for the main hero id read above.
		if (CLuaFightStoryLine.GetInstance ().UpdateRun)
		{
			Mgr.UI.Active (FrameID.FRAME_BATTELMAIN, null, true, eUIPrioType.Prio_Default);
		    BossBornBlackLine.GetInstance ().SetPosPlay(BossBornBlackLine.TweenGroup.NoSequence);
		    BossBornBlackLine.GetInstance ().PlaySkipLabelAnim ();
		    BossBornBlackLine.GetInstance ().SetSkipButtonVisible(true);
		    CLuaFightStoryLine.GetInstance ().DelFemaleFormerAnim ();		    
		    CLuaFightStoryLine.GetInstance ().PlayNextStoryLine (Data_HeroProperty.MainHeroID); 
		}

        // Set only after every read and UI step above has finished.
        UnitySystemConf.SystemData.m_curGameState = GameState.AlreadyInGame;
    }
}

// Done
class C2SMsgHeroListRet : Wrapper
{
    public C2SMsgHeroListRet() { }
    public override void Serialize(Packet pack){}

	
    /// <summary>
    /// Replaces m_heroInfos with a new dictionary, then reads each hero in full: fixed bytes,
    /// counted awake ids, equip levels, skill levels, two scalars, counted cheat levels and a final
    /// order byte.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        ushort HeroInfoNumber = pack.GetUShort();
        UnitySystemConf.SystemData.m_heroInfos = new System.Collections.Generic.Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo>();
        for (int i = 0; i < HeroInfoNumber; i++)
        {
            UnitySystemConf.SystemData.HeroKeyInfo HeroInfo;
            HeroInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
            // m_heroSkills and m_vecCheatSkill are appended to later but never created here, so
            // after Init they must be usable lists.
            HeroInfo.Init();
			
            HeroInfo.m_heroID = pack.GetByte();
            HeroInfo.m_heroLevel = pack.GetByte();
            HeroInfo.m_heroExp = pack.GetInt();
            HeroInfo.m_heroQuality = pack.GetByte();
            HeroInfo.m_heroStage = pack.GetByte();
            HeroInfo.m_heroEquips = pack.GetByte();

            // Awake ids arrive as ushort and are stored as int.
            ushort AwakeNumbers = pack.GetUShort();
            HeroInfo.m_heroAwakes = new  System.Collections.Generic.List<int>();
            for (ushort j = 0; j < AwakeNumbers; j++)
            {
                ushort AwakeID = pack.GetUShort();

                HeroInfo.m_heroAwakes.Add(AwakeID);
            }

            ushort IntensifyEquipNumbers = pack.GetUShort();
            HeroInfo.m_heroEquipIntensify = new System.Collections.Generic.List<int>();
            for (ushort j = 0; j < IntensifyEquipNumbers; j++)
            {
                // Each equip intensify level is a single byte widened to int.
                int IntensifyLevel = pack.GetByte();

                HeroInfo.m_heroEquipIntensify.Add(IntensifyLevel);
            }

            ushort heroSkillLen = pack.GetUShort();
            for (ushort j = 0; j < heroSkillLen; ++j)
            {
                int skillLv = pack.GetByte();
                HeroInfo.m_heroSkills.Add(skillLv);
            } 
            
			HeroInfo.m_uiSkillID = pack.GetUInt();
			HeroInfo.m_uiBossTowerHurtHP = pack.GetInt();

            // 作弊技能
            ushort cheatSkillLen = pack.GetUShort();
            for (ushort j = 0; j < cheatSkillLen; j++)
            {
                byte cheatLevel = pack.GetByte();
                HeroInfo.m_vecCheatSkill.Add(cheatLevel);
            }
            HeroInfo.m_ucCheatOrder = pack.GetByte();



            // On a repeated hero id the later entry overwrites the earlier one, the opposite of
            // the task list in the login reply.
            if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(HeroInfo.m_heroID))
            {
                UnitySystemConf.SystemData.m_heroInfos.Add(HeroInfo.m_heroID, HeroInfo);
            }
            else
            {
                UnitySystemConf.SystemData.m_heroInfos[HeroInfo.m_heroID] = HeroInfo;
            }
        }
        // Set only after the whole hero list is in the dictionary.
        GameAllEx.Instance.isFirstSw = 5014;
    }
}

/*
 * CSMsgSign : 普通签到请求
 */
class C2SMsgSign_Req : Wrapper
{
    public C2SMsgSign_Req() { }
    public override void Serialize(Packet pack) { }
    /// <summary>
    /// No body in either direction; the message alone makes the request.
    /// </summary>
    public override void UnSerialize(Packet pack) { }
}

/*
 * CSMsgReceiveVipSignAward : VIP签到请求
 */
class C2SMsgReceiveVipSignAward_Req : Wrapper
{
    public C2SMsgReceiveVipSignAward_Req() { }
    public override void Serialize(Packet pack) { }
    public override void UnSerialize(Packet pack) { }
}

/*
 * CSMsgRetroactiveSign : 补签 
 */
class C2SMsgRetroactiveSign_Req : Wrapper
{
    public C2SMsgRetroactiveSign_Req() { }
    public override void Serialize(Packet pack) { }
    public override void UnSerialize(Packet pack) { }
}

class S2CMsgUpDragonSkill_Ret : Wrapper
{
    public byte m_ucDragonID;
    public byte m_ucSkillLevel;

    public S2CMsgUpDragonSkill_Ret()
    {

    }


    public override void Serialize(Packet pack)
    {

    }

    /// <summary>
    /// Reads the dragon id and then its new skill level, one byte each.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucDragonID = pack.GetByte();
        m_ucSkillLevel = pack.GetByte();
    }
};


/*
 * 请求 过年 射箭 Info
 */
class CSMsgRequestActShootInfo : Wrapper
{
    public CSMsgRequestActShootInfo() { }
    public override void Serialize(Packet pack) { }
    /// <summary>
    /// Request with no body; the message alone asks for the info.
    /// </summary>
    public override void UnSerialize(Packet pack) { }
}

/*
 * 请求 过年 射箭 射
 */
class CSMsgRequestActShoot : Wrapper
{
    public CSMsgRequestActShoot() { }
    public override void Serialize(Packet pack) { }
    public override void UnSerialize(Packet pack) { }
}

/*
 * 请求编辑什么人 签名
 */
class CSMsgRequestEditFameSign : Wrapper
{
    public byte m_ucType;
    public byte[] m_szFameSign;

    public CSMsgRequestEditFameSign() { }
    /// <summary>
    /// Writes the type byte and then the sign bytes as given by the caller.
    /// </summary>
    public override void Serialize(Packet pack) {
        pack.PutByte(m_ucType);
        pack.PutBytes(m_szFameSign);
     }
    public override void UnSerialize(Packet pack) { }
}

/*
 * 请求为 手机玩家 献花
 */
class CSMsgRequestAddKudoToFame : Wrapper
{
    public byte m_ucType;
    public uint m_uiAccountID;

    public CSMsgRequestAddKudoToFame() { }

    /// <summary>
    /// Body is the type byte followed by the target account id as a uint.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
        pack.PutUInt(m_uiAccountID);
    }
    public override void UnSerialize(Packet pack) { }
}

/*
 * 应答编辑什么人 签名
 */
class CSMsgResponseEditFameSign : Wrapper
{
    public byte m_ucResult;
    public CSMsgResponseEditFameSign() { }
    public override void Serialize(Packet pack) { }
    /// <summary>
    /// The whole reply is one result byte.
    /// </summary>
    public override void UnSerialize(Packet pack) {
        m_ucResult = pack.GetByte();
    }
}

/*
 * 应答为 手机玩家 献花
 */
class CSMsgResponseAddKudoToFame : Wrapper
{
    public byte m_ucResult;
    public CSMsgResponseAddKudoToFame() { }
    public override void Serialize(Packet pack) { }
    public override void UnSerialize(Packet pack) { 
        m_ucResult = pack.GetByte();
    }
}

/*
 * 请求点赞
 */
class CSMsgRequestAddKudo : Wrapper
{
    public uint m_uiAccountID;
    public CSMsgRequestAddKudo() { }

    /// <summary>
    /// Body is only the target account id.
    /// </summary>
    public override void Serialize(Packet pack) {
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack) { }
}

/*
 * 应答点赞
 */
class CSMsgResponseAddKudo : Wrapper
{
    public byte m_ucResult;
    public CSMsgResponseAddKudo() { }
    public override void Serialize(Packet pack) { }
    public override void UnSerialize(Packet pack) {
        m_ucResult = pack.GetByte();
    }
}

/*
 * 请求活动商店信息
 */
class CSMsgRequestActShopInfo : Wrapper
{
    public byte m_ucShopID;

    public CSMsgRequestActShopInfo() {}
    public override void Serialize(Packet pack) {
        pack.PutByte(m_ucShopID);
    }
    public override void UnSerialize(Packet pack) { }
}

/*
 * 应答活动商店信息
 */
class CCSMsgResponseActShopInfo : Wrapper
{ 
    public CCSMsgResponseActShopInfo() {}
    public override void Serialize(Packet pack) { }
    /// <summary>
    /// Works in two modes. If exactly one shop arrives and the list already has entries, only that
    /// shop is updated or added. Otherwise, including a single shop while the list is empty, the
    /// list is cleared and rebuilt from the reply.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        int listCnt = pack.GetByte();
        if (listCnt == 1 && UnitySystemConf.SystemData.m_ActShopListInfo.Count != 0)
        {
            UnitySystemConf.SystemData.ActShopInfo actShopTempInfo = new UnitySystemConf.SystemData.ActShopInfo();
            actShopTempInfo.m_ucShopID = pack.GetByte();
            byte goodsCnt = pack.GetByte();
            List<ushort> temp = new List<ushort>();
            for (byte i = 0; i < goodsCnt; i++)
            {
                temp.Add(pack.GetUShort());
            }
            actShopTempInfo.m_BuyCnt = temp;
            bool bFound = false;
            // Searches for the shop by id. On a match, the buy counts are copied index by index
            // into the stored entry's own list, so that list needs at least as many slots as the
            // reply sends. Slots beyond the reply's count keep their old values.
            for (int m = 0; m < UnitySystemConf.SystemData.m_ActShopListInfo.Count; m++)
            {
                if (actShopTempInfo.m_ucShopID == UnitySystemConf.SystemData.m_ActShopListInfo[m].m_ucShopID)
                {
                    bFound = true;
                    for (int n = 0; n < actShopTempInfo.m_BuyCnt.Count && m < UnitySystemConf.SystemData.m_ActShopListInfo.Count; n++)
                    {
                        UnitySystemConf.SystemData.m_ActShopListInfo[m].m_BuyCnt[n] = actShopTempInfo.m_BuyCnt[n];
                    }
                    break;
                }
            }
            // A shop id not yet stored is appended as a new entry.
            if (!bFound)
            {
                UnitySystemConf.SystemData.m_ActShopListInfo.Add(actShopTempInfo);
            }
            
        }
        else
        {
            // Full replace: every listed shop becomes a new entry in reply order.
            UnitySystemConf.SystemData.m_ActShopListInfo.Clear();
            for (int i = 0; i < listCnt; i++)
            {
                UnitySystemConf.SystemData.ActShopInfo actShopTempInfo = new UnitySystemConf.SystemData.ActShopInfo();
                List<ushort> temp = new List<ushort>();

                actShopTempInfo.m_ucShopID = pack.GetByte();
                byte goodsCnt = pack.GetByte();

                for (int j = 0; j < goodsCnt; j++)
                {
                    temp.Add(pack.GetUShort());
                }
                actShopTempInfo.m_BuyCnt = temp;
                UnitySystemConf.SystemData.m_ActShopListInfo.Add(actShopTempInfo);
            }
        }
    }
}

/*
 * 请求购买活动商店物品
 */
class CSMsgRequestBuyActShop:Wrapper
{
    public byte m_ucShopID;
    public byte m_ucIndex;
    public CSMsgRequestBuyActShop() { }
    /// <summary>
    /// Body is two bytes, the shop id and then the goods index.
    /// </summary>
    public override void Serialize(Packet pack) {
        pack.PutByte(m_ucShopID);
        pack.PutByte(m_ucIndex);
    }
    public override void UnSerialize(Packet pack) { }
}

/*
 * 应答购买活动商店物品
 */
class CSMsgResponseBuyActShop:Wrapper
{
    public byte m_ucResult;
    public CSMsgResponseBuyActShop() { }
    public override void Serialize(Packet pack) { }
    /// <summary>
    /// The whole reply is one result byte.
    /// </summary>
    public override void UnSerialize(Packet pack) {
        m_ucResult = pack.GetByte();
    }
}

/*
 * 通知累积充值变化
 */
class S2CMsgNotifyTotalAddChange:Wrapper
{
    public uint m_uiTotalAdd;
    public uint m_uiTodayAdd;
    public S2CMsgNotifyTotalAddChange() { }
    public override void Serialize(Packet pack) { }
    /// <summary>
    /// Reads the total and then today's amount as uints; they stay in these fields and are not
    /// copied into SystemData here.
    /// </summary>
    public override void UnSerialize(Packet pack) {
        m_uiTotalAdd = pack.GetUInt();
		m_uiTodayAdd = pack.GetUInt();
    }
}

/*
 * 添加英雄通知
 */
public class S2CMsgAddHero_Ret : Wrapper 
{

	public byte m_ucHeroID;
	// 属性部分，加英雄的时候附带其品质
	public byte m_ucQuality;
	
	public S2CMsgAddHero_Ret(){}
	
	public override void Serialize(Packet pack)
	{
		
	}
	
	/// <summary>
	/// Reads the hero id and then its quality, one byte each.
	/// </summary>
	public override void UnSerialize(Packet pack)
	{
		m_ucHeroID = pack.GetByte();
		m_ucQuality = pack.GetByte();
	}
}

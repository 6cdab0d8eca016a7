/// <summary>
/// Holds activity counters and flags, read from a Packet in a long fixed sequence. UnSerialize also
/// fills the shared static list UnitySystemConf.SystemData.m_vecDarkHunt: it looks up each received
/// dark hunt record in the ectype config and stores it in a slot chosen by that ectype's
/// difficulty. The constructor resets that list through InitDarkHunt, so creating any ActivityWrap
/// clears slots filled by an earlier one.
/// </summary>
class ActivityWrap : Wrapper
{
    /// <summary>
    /// The array sizes match the fixed loop counts in both methods, 4, 2, 6 and 7, and a smaller
    /// array would make those loops throw.
    /// </summary>
    public byte[] m_ucEveryday = new byte[4];

    public byte[] m_ucEveryweek = new byte[2];

    public byte m_ucEveryMonth;

    public byte[] m_ucForever = new byte[6];

    public byte[] m_ucSevenDay = new byte[7];

    public byte[] m_ucAchieveMentIndex1 = new byte[7];

    public byte[] m_ucAchieveMentIndex2 = new byte[7];

    public byte m_ucHandGoldCount;

    public byte m_ucDragonLairCount;

    public byte m_ucSignCount;

    public byte m_ucIsSign;

    public byte m_ucRetroactiveSignCount;

    public uint m_uiIsReceiveSignDouble;

    public byte m_ucBuyFatigueCount;

    public byte m_ucBuyResEctypeCount;

    public byte m_ucBuyPvpCount;

    public byte m_ucBuyPvpCDCount;

    public enum eDayFlagType
    {
        eDFT_SCard,
        eDFT_ACard
    }

    /// <summary>
    /// UnSerialize fills the first eBusActFlag.EBA_MAX entries with 16-bit values, so that enum
    /// value must not exceed 20.
    /// </summary>
    public ushort[] m_ucBusActFlag = new ushort[20];

    public int m_iAddGold;

    public int m_iMinusGold;

    public int m_iMinusFatigue;

    public byte m_ucTaskActivityAwardFlag;

    public byte m_ucCompleteTaskCount;

    public byte m_ucReceiveFatigueFlag;

    public byte m_HistoryMaxProgress;

    public byte m_NowProgress;

    public byte m_YesterdayProgress;

    public byte m_ucIsBuyYdayCursadeReward;

    public byte m_ucCrusadeRestartNum;

    public byte m_ucCrusadeEctypeAwardFlag;

    public byte m_ucGiveKudoCnt;

    /// <summary>
    /// UnSerialize appends to this list without clearing it, so reading into the same object twice
    /// keeps the first call's values ahead of the second's.
    /// </summary>
    public System.Collections.Generic.List<uint> m_vecHurtBlood = new System.Collections.Generic.List<uint>();

    public byte m_ucActShootTimes;

    public ActivityWrap()
    {
        InitDarkHunt();
    }

    /// <summary>
    /// Writes the sign counters and the double-sign uint, then the 4, 2, 1, 6 and 7 activity flag
    /// bytes, then three ints and three task bytes.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.m_ucHandGoldCount);
        pack.PutByte(this.m_ucDragonLairCount);
        pack.PutByte(this.m_ucSignCount);
        pack.PutByte(this.m_ucIsSign);
        pack.PutByte(this.m_ucRetroactiveSignCount);
        pack.PutUInt(this.m_uiIsReceiveSignDouble);

        for (int a = 0; a < 4; a ++)
        {
            pack.PutByte(this.m_ucEveryday[a]);
        }

        for (int a = 0; a < 2; a ++)
        {
            pack.PutByte(this.m_ucEveryweek[a]);
        }

        pack.PutByte(m_ucEveryMonth);

        for (int a = 0; a < 6; a ++)
        {
            pack.PutByte(this.m_ucForever[a]);
        }

        for ( int a = 0; a < 7; a ++ )
        {
            pack.PutByte(this.m_ucSevenDay[a]);
        }


        pack.PutInt(this.m_iAddGold);
        pack.PutInt(this.m_iMinusGold);
        pack.PutInt(this.m_iMinusFatigue);

        pack.PutByte(this.m_ucTaskActivityAwardFlag);
        pack.PutByte(this.m_ucCompleteTaskCount);
        pack.PutByte(this.m_ucReceiveFatigueFlag);
    }

    /// <summary>
    /// Replaces the shared static list with EDH_MAX zeroed entries, so code can index it directly
    /// by EDarkHunt value, and a slot not yet assigned holds ectype 0 with flag 0.
    /// </summary>
    public void InitDarkHunt()
    {
        UnitySystemConf.SystemData.m_vecDarkHunt = new System.Collections.Generic.List<UnitySystemConf.SystemData.DarkHunt>();
        for (int a = 0; a < (int)UnitySystemConf.SystemData.EDarkHunt.EDH_MAX; ++a)
        {
            UnitySystemConf.SystemData.DarkHunt darkHunt;
            darkHunt.uiEctypeID = 0;
            darkHunt.ucFlag = 0;
            UnitySystemConf.SystemData.m_vecDarkHunt.Add(darkHunt);
        }
    }

    /// <summary>
    /// Fields are read strictly in stream order, so a wrong fixed or counted loop length shifts
    /// every later field.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucHandGoldCount = pack.GetByte();
        m_ucDragonLairCount = pack.GetByte();
        m_ucSignCount = pack.GetByte();
        m_ucIsSign = pack.GetByte();
        m_ucRetroactiveSignCount = pack.GetByte();
        m_uiIsReceiveSignDouble = pack.GetUInt();
        m_ucBuyFatigueCount = pack.GetByte();
        m_ucBuyResEctypeCount = pack.GetByte();
        m_ucBuyPvpCount = pack.GetByte();
        m_ucBuyPvpCDCount = pack.GetByte();

        for (int a = 0; a < 4; a ++)
        {
            m_ucEveryday[a] = pack.GetByte();
        }

        for (int a = 0; a < 2; a ++)
        {
            m_ucEveryweek[a] = pack.GetByte();
        }

        m_ucEveryMonth = pack.GetByte();

        for (int a = 0; a < 6; a ++)
        {
            m_ucForever[a] = pack.GetByte();
        }

        for (int a = 0; a < (int)eBusActFlag.EBA_MAX; ++a)
        {
            m_ucBusActFlag[a] = pack.GetUShort();
        }

        // The three seven-day arrays are interleaved per day, so this loop reads 21 bytes: day 0's
        // flag and its two achievement indices, then day 1's, and so on.
        for (int a = 0; a < 7; a ++)
        {
            m_ucSevenDay[a] = pack.GetByte();
            m_ucAchieveMentIndex1[a] = pack.GetByte();
            m_ucAchieveMentIndex2[a] = pack.GetByte();
        }

        m_ucTaskActivityAwardFlag = pack.GetByte();
        m_ucCompleteTaskCount = pack.GetByte();
        m_ucReceiveFatigueFlag = pack.GetByte();
        
        // Rebuilds the slots if the shared list is empty, so the indexed assignments below stay in
        // range.
        if (UnitySystemConf.SystemData.m_vecDarkHunt.Count == 0)
        {
            InitDarkHunt();
        }
        // Each dark hunt record is a flag byte and then a 32-bit ectype ID, five bytes in all.
        ushort usCount = pack.GetUShort();
        int iHardTimes = 0;
        int iNightmareTimes = 0;
        for (ushort a = 0; a < usCount; ++a)
        {
            UnitySystemConf.SystemData.DarkHunt darkHunt;
            darkHunt.ucFlag = pack.GetByte();
            darkHunt.uiEctypeID = pack.GetUInt();
            var data = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)darkHunt.uiEctypeID);
            // When the config lookup reports an error the record is skipped, but its five bytes
            // are already consumed, so the stream stays aligned.
            if (data.GetError())
            {
                continue;
            }
            // Difficulty picks the slot. 14 and 15 have one slot each, so a later record of the
            // same difficulty overwrites the earlier one.
            switch (data.m_EctypeDifficulty)
            {
                case 14://挑战
                    UnitySystemConf.SystemData.m_vecDarkHunt[(int)UnitySystemConf.SystemData.EDarkHunt.EDH_DARKHUNT_PLUNDER] = darkHunt;
                    break;
                case 15://洗劫
                    UnitySystemConf.SystemData.m_vecDarkHunt[(int)UnitySystemConf.SystemData.EDarkHunt.EDH_DARKHUNT_DEVOUR] = darkHunt;
                    break;
                case 16://困难
                    // The first hard record goes to HARD1 and every later one to HARD2, so with
                    // records A, B and C at difficulty 16, HARD1 holds A and HARD2 ends up holding
                    // C.
                    if (iHardTimes == 0)
                    {
                        UnitySystemConf.SystemData.m_vecDarkHunt[(int)UnitySystemConf.SystemData.EDarkHunt.EDH_DARKHUNT_HARD1] = darkHunt;
                        iHardTimes++;
                    }
                    else
                    {
                        UnitySystemConf.SystemData.m_vecDarkHunt[(int)UnitySystemConf.SystemData.EDarkHunt.EDH_DARKHUNT_HARD2] = darkHunt;
                    }
                    break;
                case 17://噩梦
                    // Nightmare records follow the same first-then-rest split between NIGHTMARE1
                    // and NIGHTMARE2.
                    if(iNightmareTimes == 0)
                    {
                        UnitySystemConf.SystemData.m_vecDarkHunt[(int)UnitySystemConf.SystemData.EDarkHunt.EDH_DARKHUNT_NIGHTMARE1] = darkHunt;
                        iNightmareTimes++;
                    }
                    else
                    {
                        UnitySystemConf.SystemData.m_vecDarkHunt[(int)UnitySystemConf.SystemData.EDarkHunt.EDH_DARKHUNT_NIGHTMARE2] = darkHunt;
                    }
                    break;
                default:
                    break;
            }
        }
        m_iAddGold = pack.GetInt();
        m_iMinusGold = pack.GetInt();
        m_iMinusFatigue = pack.GetInt();

        m_HistoryMaxProgress = pack.GetByte();
        m_NowProgress = pack.GetByte();
        m_YesterdayProgress = pack.GetByte();
        m_ucIsBuyYdayCursadeReward = pack.GetByte();
        m_ucCrusadeRestartNum = pack.GetByte();
        // usCount is reused for the hurt list, read as a 16-bit count of 32-bit values.
        usCount = pack.GetUShort();
        for (int a = 0; a < usCount; ++a)
        {
            m_vecHurtBlood.Add(pack.GetUInt()); 
        }
        m_ucCrusadeEctypeAwardFlag = pack.GetByte();
        m_ucGiveKudoCnt = pack.GetByte();
        m_ucActShootTimes = pack.GetByte();
    }
}

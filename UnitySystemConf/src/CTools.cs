/*
 * A lazily created singleton that gathers game-client helpers: bit flags packed in byte arrays and
 * integers, conversions between Unix-second timestamps, server-zone clock values and countdown
 * strings, day counting that respects a daily reset hour, lookups in config tables (month rewards,
 * prices, colors, icons), open windows for activity shops, back-key handling and parsing of login
 * replies. Server time is the whole seconds of Time.realtimeSinceStartup added to the server time
 * stored when the game started. Most countdown helpers pass that value through
 * TransTimeToServerZone, subtract a target DateTime, and hand the negative TimeSpan to a formatter
 * that negates each component. The static nResetHour is loaded by Instance() and read directly by
 * the reset-aware methods, so it stays -1 until Instance() has run and parsed the config.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using LitJson;

public class CTools
{
    #region 静态变量
    public static CTools tools;

    /// <summary>
    /// Unix epoch with DateTimeKind.Unspecified. ToLocalTime treats an Unspecified value as UTC,
    /// and subtraction ignores Kind, so the epoch math below works in plain seconds.
    /// </summary>
    public static DateTime dataTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
    /// <summary>
    /// Hour of the daily reset. -1 means not loaded yet or not parseable, and Instance() retries
    /// the load on every call while it is -1.
    /// </summary>
    public static int nResetHour = -1;
    #endregion 静态变量

    /// <summary>
    /// Returns the shared instance and, while nResetHour is -1, reads the "ResetHour" parameter.
    /// For example, a value of "5" caches 5 for good, while a missing or non-numeric value leaves
    /// -1 so the next call tries again.
    /// </summary>
    public static CTools Instance()
    {
        if (tools == null)
        {
            tools = new CTools();
        }

        if (nResetHour == -1)
        {
            CData_ParameterConfig_Element Element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ResetHour");
            if (!Element.GetError())
            {
                if (!int.TryParse(Element.m_Value, out nResetHour))
                {
                    nResetHour = -1;
                }
            }
            else
            {
                nResetHour = -1;
            }
        }

        return tools;
    }

    /// <summary>
    /// Returns the cached static without loading it, so this is -1 if Instance() has not loaded a
    /// value.
    /// </summary>
    public int GetResetHour()
    {
        return nResetHour;
    }

    #region 位操作
    /// <summary>
    /// 除以 8
    /// </summary>
    /// <param name="Pos">位数</param>
    /// <returns></returns>
    private ulong Div8(ulong Pos)
    {
        // Byte index of a bit position, e.g. Pos 13 gives byte 1.
        return Pos >> 3;
    }

    /// <summary>
    /// 8 取余 例如 8 mod 8 = 0 5 mod 8 = 5
    /// </summary>
    /// <param name="Pos">位数</param>
    /// <returns></returns>
    private ulong Mod8(ulong Pos)
    {
        // Bit index inside that byte, e.g. Pos 13 gives bit 5.
        return Pos & 0x07;
    }

    /// <summary>
    /// Bits are numbered from the least significant bit of bytearray[0]. Flag 13 tests bytearray[1]
    /// with mask 0x20. A Flag past the array's end throws IndexOutOfRangeException.
    /// </summary>
    public bool GetFlagStateForByteArray(byte[] bytearray, ulong Flag)
    {
        return (bytearray[Div8(Flag)] & (1 << (byte)Mod8(Flag))) > 0;
    }

    /// <summary>
    /// Changes the caller's array in place and returns the same reference. It can only set a bit,
    /// never clear one.
    /// </summary>
    public byte[] SetFlagStateForByteArray(byte[] bytearray, ulong Flag)
    {
        bytearray[Div8(Flag)] |= (byte)(1 << (byte)Mod8(Flag));
        return bytearray;
    }

    /// <summary>
    /// 获得byte的某位是否为1
    /// </summary>
    public bool GetFlagStateForByte(byte byteTemp, ulong Flag)
    {
        return (byteTemp & (1 << (byte)Mod8(Flag))) > 0;
    }
	
	/// <summary>
    /// 设置byte某位为1
    /// </summary>
    public byte SetFlagStateForByte(byte byteTemp, ulong Flag)
    {
		byteTemp |=(byte)(1 << (byte)Mod8(Flag));
        return byteTemp;
    }

    /// <summary>
    /// 获得ushort的某位是否为1
    /// </summary>
    public bool GetFlagStateForUShort(ushort ushortTemp, ulong Flag)
    {
        return (ushortTemp & (1 << (ushort)Flag)) > 0;
    }

    /// <summary>
    /// 设置ushort某位为1
    /// </summary>
    public ushort SetFlagStateForUShort(ushort ushortTemp, ulong Flag)
    {
        ushortTemp |= (ushort)(1 << (ushort)Flag);
        return ushortTemp;
    }
    #endregion

    /// <summary>
    /// thisBit 0–31 tests that bit of uiNum. The result is the same as GetBitFlag_UInt32.
    /// </summary>
    public bool GetBitFlag(uint uiNum, int thisBit)
    {
        return (uiNum & (1 << thisBit)) != 0;
    }

    /// <summary>
    /// Returns the new value. The argument is a copy, so the caller must use the return value.
    /// </summary>
    public uint SetBitFlag(uint uiNum, int index)
    {
        uiNum |= (uint)(1 << index);
        return uiNum;
    }

    public bool GetBitFlag_UInt32(uint uiNum, int thisBit)
    {
        return (uiNum & (1 << thisBit)) != 0;
    }

    public uint SetBitFlag_UInt32(uint uiNum, int thisBit)
    {
        uint uiTemp = uiNum | (uint)(1 << thisBit);

        return uiTemp;
    }

    /// <summary>
    /// 返回时间戳（精确到秒）
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public string GenerateTimeStamp(DateTime dt)
    {
        return Convert.ToInt64((dt.ToUniversalTime() - dataTime).TotalSeconds).ToString();
    }
    /// <summary>
    /// 返回时间戳（精确到秒）
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public UInt32 GenerateTimeStamp_Int64(DateTime dt)
    {
        return Convert.ToUInt32((dt.ToUniversalTime() - dataTime).TotalSeconds);
    }

    /**
   *作用: 战斗时显示文本效果
   *参数: showString[in]显示的文本
   *      fTime[in]文本停留时间
   *返回值: 无
   **/
    public void playTextEffect(string showString, float fTime)
    {
        // The text effect shows only while the GM switch is on. A null string is not equal to
        // string.Empty, so it still reaches the coroutine.
        if (CGMCmd.s_ShowSkillName == false)
        {
            return;
        }

        if (showString != string.Empty)
        {
            // CTools is not a MonoBehaviour, so the coroutine runs on GameAllEx's instance.
            GameAllEx.Instance.StartCoroutine(NumberEffect(showString, fTime));
        }
    }

    private IEnumerator NumberEffect(string showString, float fTime)
    {
        // The number is created at once and fTime sets how long it stays. The one-second wait only
        // delays the end of the coroutine.
        UINumber.CreatUINumberForFight(showString, fTime);
        yield return new WaitForSeconds(1.0f);
    }


    public int GetCreateDay()
    {
        int nDay = 0;

        DateTime dataStart = dataTime;
        dataStart = dataStart.AddSeconds(UnitySystemConf.SystemData.m_uiCreateTime).ToLocalTime();

        return nDay;
    }

    public int GetDayInterval(UInt32 tOldTime, UInt32 tNewTime, int iOffSetTime)
    {
        // Counts the day boundaries crossed between two Unix-second times. Each day starts at
        // nResetHour in the server time zone. Example: time zone 8 and reset 5 give a shift of
        // 28800 - 18000 = 10800. tOld 100000 becomes 110800/86400 = 1 and tNew 200000 becomes
        // 210800/86400 = 2, so the result is 1. If nResetHour is still -1, the shift adds 3600 and
        // days start at 23:00.
        int nResetSecond = nResetHour * 3600;

        DateTime dataStart = dataTime;
        dataStart = dataStart.AddSeconds(UnitySystemConf.SystemData.m_uiCreateTime).ToLocalTime();

        DateTime dataNow = dataTime;
        dataNow = dataNow.AddSeconds(tNewTime).ToLocalTime();

        int nOffTime = UnitySystemConf.SystemData.m_iTimeZone * 3600;

        UInt32 nOldTime1 = (UInt32)(tOldTime + (long)nOffTime - nResetSecond) / 86400u;
        UInt32 nNowTime1 = (UInt32)(tNewTime + (long)nOffTime - nResetSecond) / 86400u;

        UInt32 nDiffDay = 0;
		
		// When the new time falls on the same or an earlier day index the result stays 0. It is
		// never negative.
		if( nNowTime1 > nOldTime1 )
		{
			nDiffDay = nNowTime1 - nOldTime1;
		}

        return (int)nDiffDay;
    }

    public DateTime TransTimeToServerZone(int tTime)
    {
        // nOffTime is in minutes, so the net change to tTime is m_iTimeZone * 3600 seconds. With
        // time zone 8, tTime 0 gives 1970-01-01 08:00, the server wall clock as an Unspecified
        // DateTime.
        int nOffTime = -60 * UnitySystemConf.SystemData.m_iTimeZone;
        int nLocalOff = 0;
        tTime += (nLocalOff - nOffTime) * 60;

        DateTime dt = dataTime;
        dt = dt.AddSeconds(tTime);

        return dt;
    }

    /// <summary>
    /// Converts an hour on the server clock to the device's local hour and wraps it to 0–23. With
    /// server zone 8, device zone 0 and nHour 5, the result is 5 - 8 = -3, which becomes 21.
    /// TimeSpan.Hours drops the minutes of half-hour zones, so +5:30 counts as 5.
    /// </summary>
    public int ChangeTimeByTimeZone(int nHour)
    {
        // 本地时区
        TimeZone local = TimeZone.CurrentTimeZone;
        // 本地时区与格林尼治时区相差的小时数
        int nLocalTimezone = local.GetUtcOffset(DateTime.Now).Hours;
        // 相对于本地时间相差的小时数
        int nDiffTime = nHour - (UnitySystemConf.SystemData.m_iTimeZone - nLocalTimezone);
        while (nDiffTime >= 24) nDiffTime -= 24;
        while (nDiffTime < 0) nDiffTime += 24;
        return nDiffTime;

    }

    public string ChangeTimeByTimeZoneEx(int nHour)
    {
        // ts is how far the server wall clock runs ahead of the device clock. Subtracting it from
        // midnight and adding nHour gives that server hour on the device clock. A sub-hour part of
        // ts carries into the minutes shown.
        TimeSpan ts = GetServerTm() - DateTime.Now;        //相差的时间等于 服务器时间减去本机时间
        DateTime newTime = new DateTime(1970, 1, 1) - ts;
        newTime = newTime.AddHours(nHour);
        string newTimeEx = newTime.ToString("HH:mm");

        return newTimeEx;
    }

    public CData_MonthReward_Element GetValue_ByDays(int nDay)
    {
        // Moving back by the reset hour makes the hours before the reset still count as the
        // previous day. With reset 5, 1 March 03:00 becomes 28 February 22:00, so month 2 is even
        // and the lookup uses type 2.
        DateTime time = GetServerTm();
        time = time.AddHours(-nResetHour);

        int nType = 1;

        if (time.Month % 2 == 0)
        {
            nType = 2;
        }

        return CData_MonthReward.GetInstance().GetValue_ByTypeAndDays(nType, nDay);
    }

    public DateTime GetTime(int nTime)
    {
        // Splits a yyyyMMddHH integer. 2024031505 gives year 2024, month 3, day 15, hour 5. Parts
        // out of range throw ArgumentOutOfRangeException.
        return new DateTime(nTime / 1000000, (nTime % 1000000) / 10000, (nTime % 10000) / 100, nTime % 100, 0, 0);
    }

    /// <summary>
    /// ts_smc is now minus the end, so it is negative while time remains, and each component is
    /// negated for display. Example: -(1 day 2 h 3 min 4 s) gives "1 &lt;Day&gt; 02:03:04". The Day
    /// label comes from the "Day" attribute name and falls back to a single space.
    /// </summary>
    public string GetCountDownTextEx(TimeSpan ts_smc)
    {
        string Day = " ";
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!element.GetError())
        {
            Day = element.m_Name;
        }

        string s = string.Empty;
        int h = -ts_smc.Hours;
        int m = -ts_smc.Minutes;
        int se = -ts_smc.Seconds;
        int sd = -ts_smc.Days;
        // TimeSpan components share the sign of the total. A positive seconds part therefore means
        // the end has passed, and "0" is returned because the block below is then skipped.
        if (se < 0)
        {
            s = "0";
        }

        if (sd >= 0 && (-ts_smc.TotalSeconds >= 0))
        {
            if (-ts_smc.Days > 0)
            {
                s = sd + " " + Day + " ";
            }
            // Hours are the 0–23 component, so whole days appear only through the day prefix.
            if (h < 10)
            {
                s = s + "0" + h.ToString() + ":";
            }
            else
            {
                s = s + h.ToString() + ":";
            }
            if (m < 10)
            {
                s = s + "0" + m.ToString() + ":";
            }
            else
            {
                s = s + m.ToString() + ":";
            }
            if (se < 10)
            {
                s = s + "0" + se.ToString();
            }
            else
            {
                s = s + se.ToString();
            }
        }
        return s;
    }

    public string GetCountDownText(DateTime dt_End)
    {
        // dt_End is read as a server-zone wall-clock time, the same frame as
        // TransTimeToServerZone's output.
        TimeSpan ts_smc = TransTimeToServerZone((int)GetSeverTime()).Subtract(dt_End);
        return GetCountDownTextEx(ts_smc);
    }

    public string GetCountDownText(int nTime)
    {
        // nTime uses the yyyyMMddHH layout that GetTime decodes.
        DateTime dt_End = GetTime(nTime);
        TimeSpan ts_smc = TransTimeToServerZone((int)GetSeverTime()).Subtract(dt_End);
        return GetCountDownTextEx(ts_smc);
    }

    /// <summary>
    /// Picks the table type with the same month-parity rule as GetValue_ByDays and returns how many
    /// entries that type has.
    /// </summary>
    public int MonthRewardMaxNum()
    {
        DateTime time = GetServerTm();
        time = time.AddHours(-nResetHour);

        int nType = 1;

        if (time.Month % 2 == 0)
        {
            nType = 2;
        }

        Dictionary<int, CData_MonthReward_Element> Element_List = CData_MonthReward.GetInstance().GetValue_ByType(nType);
        return Element_List.Count;
    }

    public uint GetSeverTime()
    {
        // The fraction of realtimeSinceStartup is truncated before it is added, so the result
        // moves in whole seconds of device uptime from the server time recorded when the game
        // started.
        uint uiTime = (uint)Time.realtimeSinceStartup + UnitySystemConf.SystemData.m_uiGameStartSeverTime;
        return uiTime;
    }

    /// <summary>
    /// Same shift as TransTimeToServerZone, but it takes uint and adds the time-zone seconds after
    /// building the date.
    /// </summary>
    public DateTime GetTimeEx(uint uiTime)
    {
        DateTime dt_1970 = new DateTime(1970, 1, 1, 0, 0, 0);    //1970年1月1日
        System.UInt32 iTime = uiTime;
        DateTime now = dt_1970.AddSeconds(iTime);

        // GMT
        DateTime nowClient = now.AddSeconds(UnitySystemConf.SystemData.m_iTimeZone * 3600);

        return nowClient;
    }

    public string GetCalTimeText(uint uiTimeEnd, bool ShowDay = true)
    {
        // Both sides are shifted by the same time zone, so the shift cancels and only the
        // remaining time matters.
        TimeSpan ts_smc = Instance().TransTimeToServerZone((int)Instance().GetSeverTime()).Subtract(GetTimeEx(uiTimeEnd));
        string strTimeText = string.Empty;

        strTimeText = GetTimeText(ts_smc, ShowDay);

        return strTimeText;
    }

    public string GetTimeText(int nTime)
    {
        string text = string.Empty;

        // The span is built negative so that GetTimeText's negation yields positive parts. 3725
        // seconds gives "01:02:05".
        TimeSpan ts_smc = new TimeSpan(0, 0, -nTime);
        text = GetTimeText(ts_smc);

        return text;
    }

    public string GetTimeText_NoTimeZone(int nTime, string strFormat)//将秒数转换为"09:07"格式字符串
    {
        // Adds nTime seconds to midnight and formats the result. 547 with "mm:ss" gives "09:07".
        // Durations of a day or more roll into the date, so "HH" wraps at 24 hours.
        TimeSpan ts_smc = new TimeSpan(0, 0, -nTime);
        DateTime dt_1970 = new DateTime(1970, 1, 1).Add(-ts_smc);
        string text = dt_1970.ToString(strFormat);

        return text;
    }

    public string GetTimeTextEx(uint uiTime, string strFormat)
    {
        // Formats the server-zone wall clock of a Unix timestamp.
        DateTime dateEnd = Instance().GetTimeEx(uiTime);

        string text = dateEnd.ToString(strFormat);

        return text;
    }

    public string GetCalTimeTextEx(DateTime TimeEnd, string strFormat)
    {
        // The remaining time (end minus now) is added to midnight and formatted. Once the end has
        // passed, the date falls before the epoch, so 10 seconds past gives "23:59:50" with
        // "HH:mm:ss".
        TimeSpan ts_smc = TransTimeToServerZone((int)GetSeverTime()).Subtract(TimeEnd);
        DateTime dt_1970 = new DateTime(1970, 1, 1).Add(-ts_smc);
        string text = dt_1970.ToString(strFormat);

        return text;
    }

    public string GetCalTimeTextEx(uint uiTimeEnd, string strFormat)
    {
        // Same as the DateTime overload, with the end given as a Unix timestamp converted by
        // GetTimeEx.
        TimeSpan ts_smc = TransTimeToServerZone((int)GetSeverTime()).Subtract(GetTimeEx(uiTimeEnd));
        DateTime dt_1970 = new DateTime(1970, 1, 1).Add(-ts_smc);
        string text = dt_1970.ToString(strFormat);

        return text;
    }

    public string GetTimeTextEx(DateTime TimeEnd, bool bShowDay = true)
    {
        // Takes the same path as GetCountDownText but formats through GetTimeText.
        TimeSpan ts_smc = TransTimeToServerZone((int)GetSeverTime()).Subtract(TimeEnd);

        return GetTimeText(ts_smc, bShowDay);
    }

    /// <summary>
    /// Works like GetCountDownTextEx with two differences. An expired span with a non-zero seconds
    /// part returns an empty string instead of "0". With bShowDay false the days are dropped rather
    /// than folded into the hours, so 1 day 2 h gives "02:00:00".
    /// </summary>
    public string GetTimeText(TimeSpan ts_smc, bool bShowDay = true)
    {
        string strDay = string.Empty;
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!element.GetError())
        {
            strDay = element.m_Name;
        }
        string strReturn = string.Empty;
        int h = -ts_smc.Hours;
        int m = -ts_smc.Minutes;
        int se = -ts_smc.Seconds;
        int sd = -ts_smc.Days;
        if (se < 0)
        {
            return strReturn;
        }

        if (sd >= 0 && (-ts_smc.TotalSeconds >= 0))
        {
            if (-ts_smc.Days > 0 && bShowDay)
            {
                strReturn = -ts_smc.Days + " " + strDay + " ";
            }
            if (h < 10)
            {
                strReturn = strReturn + "0" + h.ToString() + ":";
            }
            else
            {
                strReturn = strReturn + h.ToString() + ":";
            }
            if (m < 10)
            {
                strReturn = strReturn + "0" + m.ToString() + ":";
            }
            else
            {
                strReturn = strReturn + m.ToString() + ":";
            }
            if (se < 10)
            {
                strReturn = strReturn + "0" + se.ToString();
            }
            else
            {
                strReturn = strReturn + se.ToString();
            }
        }
        return strReturn;
    }

    /**
   *作用: 获取按钮音效名称
   *参数: enBM[in]按钮音效类型
   *返回值: 按钮音效名称
   **/
    public string GetMusicNameByType(BtnMusicType enBM)
    {
        // Types without a case return an empty path.
        string strName = string.Empty;
        switch (enBM)
        {
            case BtnMusicType.BtnMusic_back:
                strName = "Sounds/UI/back";
                break;
            case BtnMusicType.BtnMusic_Press:
                strName = "Sounds/UI/uiclick";
                break;
            case BtnMusicType.Music_GetItem:
                strName = "Sounds/UI/additem";
                break;
        }

        return strName;
    }

    /// <summary>
    /// Counts consecutive levels 1–120 whose m_LordExp threshold is at or below the commander's
    /// experience, stopping at the first one not reached. Thresholds 0, 100, 250 with experience
    /// 150 give 2. The level is capped at 120.
    /// </summary>
    public int CulcCurLordLv()
    {
        int nLevel = 0; //当前统帅所在等级

        int NextLevelExp = 0;
        for (int i = 0; i < 120; ++i)
        {
            NextLevelExp = CData_Lords.GetInstance().GetValue_ByLordLv(i + 1).m_LordExp;
            if (UnitySystemConf.SystemData.m_uiCommandExp >= NextLevelExp)
            {
                nLevel++;
            }
            else
            {
                return nLevel;
            }
        }

        return nLevel;
    }

    public MoneyID GetGetMoney(int nItemID)
    {
        // Fixed item IDs that stand for currencies. Any other ID gives Money_ID_None.
        if (nItemID == 51)
        {
            return MoneyID.Money_ID_Gold;
        }
        else if (nItemID == 52)
        {
            return MoneyID.Money_ID_Fatigue;
        }
        else if (nItemID == 50)
        {
            return MoneyID.Money_ID_Diamond;
        }
        else if (nItemID == 60)
        {
            return MoneyID.Money_ID_HolidayMoney1;
        }
        else if (nItemID == 61)
        {
            return MoneyID.Money_ID_HolidayMoney2;
        }

        return MoneyID.Money_ID_None;
    }

    /// <summary>
    /// Items of type 6 are counted as currency and all others by bag count. An ID not in the item
    /// table gives false. A requested number of 0 gives true for any known item.
    /// </summary>
    public bool IsEnoughItemOrMoney(int nItemID, int nItemNum)
    {
        bool bEnough = false;
        CData_Item_Element itemElement = null;
        itemElement = CData_Item.GetInstance().GetValue_ByItemID(nItemID);

        if (!itemElement.GetError())
        {
            int nNum = 0;

            if (itemElement.m_Type == 6)
            {
                nNum = StaticMethod.GetMoneyNumById(nItemID);
            }
            else
            {
                nNum = StaticMethod.GetItemNumInBag(nItemID);
            }

            bEnough = nNum >= nItemNum;
        }

        return bEnough;
    }

    public int FiveHeroAbility()
    {
        // Without an entry for the main hero the result is 0, before any sorting is done.
        if (!Data_HeroProperty.GetHeroAbility().ContainsKey(Data_HeroProperty.MainHeroID))
        {
            return 0;
        }

        int nCount = 0;
        int nAbility = 0;
        List<KeyValuePair<int, int>> newList = new List<KeyValuePair<int, int>>(Data_HeroProperty.GetHeroAbility());
        // Sorts a copy by ability in descending order. Ties do not change the sum, because tied
        // values are equal.
        newList.Sort(delegate(KeyValuePair<int, int> s1, KeyValuePair<int, int> s2) { return s2.Value.CompareTo(s1.Value); });

        // Adds the four strongest heroes other than the main hero, or fewer if fewer exist, and
        // then adds the main hero's own value.
        foreach (KeyValuePair<int, int> pair in newList)
        {
            if (pair.Key == Data_HeroProperty.MainHeroID)
            {
                continue;
            }

            nCount += 1;

            nAbility += pair.Value;
            if (nCount >= 4)
            {
                break;
            }
        }

        nAbility += Data_HeroProperty.GetHeroAbility()[Data_HeroProperty.MainHeroID];

        return nAbility;
    }

    /// <summary>
    /// m_Price is a flat list of triples (min count, max count, price), and the first range that
    /// contains nBuyCount wins. [1,5,10, 6,10,20] with count 7 gives 20. A trailing partial triple
    /// is ignored, and no match or a lookup error gives 0.
    /// </summary>
    public int GetMoneyByTypeAndBuyCount(int nType, int nBuyCount)
    {
        int nPrice = 0;
        CData_BuyPrice_Element buyElement = CData_BuyPrice.GetInstance().GetValue_ByType(nType);
        if (!buyElement.GetError())
        {
            int[] nTemp = buyElement.m_Price;
            for (int i = 0; i < nTemp.Length / 3; i++)
            {
                if( nBuyCount >= nTemp[i * 3] && nBuyCount <= nTemp[i*3 + 1])
                {
                   nPrice = nTemp[i * 3 + 2];
                   break;
                }
            }
        }

        return nPrice;
    }

    //总共的秒数转换为比如2天，或者4小时等
    public string GetTimeTextByTotalSec(int nSec)
    {
        // Shows the largest non-zero unit together with the next smaller unit. 93784 s is 1 d 2 h
        // 3 min 4 s and shows the day and hour texts with "%d" filled in. The second unit may be
        // 0, so 86400 shows 1 day and 0 hours. Zero or negative input gives an empty string.
        int day = nSec / 60 / 60 / 24;
        int hour = nSec / 3600%24;
        int min = nSec / 60 % 60;
        int sec = nSec % 60;
        string timeStr = string.Empty;
        if (day > 0)
        {
            CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeDay");
            timeStr = SystemTextManager.ModifyString(element.m_Name, "%d", day);

            element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
            timeStr += SystemTextManager.ModifyString(element.m_Name, "%d", hour);
        }
        else if (hour > 0)
        {
            CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
            timeStr = SystemTextManager.ModifyString(element.m_Name, "%d", hour);

            element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeMin");
            timeStr += SystemTextManager.ModifyString(element.m_Name, "%d", min);
        }
        else if( min > 0)
        {
            CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeMin");
            timeStr = SystemTextManager.ModifyString(element.m_Name, "%d", min);

            element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeSecond");
            timeStr += SystemTextManager.ModifyString(element.m_Name, "%d", sec);
        }
        else if( sec > 0 )
        {
            CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeSecond");
            timeStr = SystemTextManager.ModifyString(element.m_Name, "%d", sec);
        }

        return timeStr;
    }


    public string GetStrTextTrim(string strText)
    {
        if( strText == null )
        {
            return string.Empty;
        }
        // Removes CR, LF and NUL only from the two ends. Other whitespace and inner characters are
        // kept.
        return strText.Trim( '\r', '\n', '\0' );
    }


    //计算二进制数中1的个数,算法思想为:拿8个二进制位为一小段来算，都使用分治法
    public int CountBit(Int32 Val)
    {
        // Counts set bits in parallel. First every pair of bits holds its own count, then every
        // nibble, byte, 16-bit half, and finally the whole word. For 11 (1011) the first step
        // gives 0110 and the second gives 2 + 1 = 3. The masks have bit 31 clear, so the sign bits
        // that the arithmetic shift brings in are removed, and -1 gives 32.
        Val = (Val & 0x55555555) + ((Val >> 1) & 0x55555555); 
        Val = (Val & 0x33333333) + ((Val >> 2) & 0x33333333);
        Val = (Val & 0x0F0F0F0F) + ((Val >> 4) & 0x0F0F0F0F);
        Val = (Val & 0x00FF00FF) + ((Val >> 8) & 0x00FF00FF);
        Val = (Val & 0x0000FFFF) + ((Val >> 16) & 0x0000FFFF);
        return Val;
    }

    /// <summary>
    /// Returns the reset moment that ends the nday-th game day counted from account creation, on
    /// the server clock. nTimeHour is the number of seconds from creation to the next reset.
    /// </summary>
    public DateTime GetTimeCreate(int nday)
    {
        DateTime dataStart = TransTimeToServerZone((int)UnitySystemConf.SystemData.m_uiCreateTime);
        DateTime dataNow = dataTime;

        //如果当前时间小于重置时间
        if (dataStart.Hour < nResetHour)
        {
            int nTimeHour = (nResetHour - 1 - dataStart.Hour) * 3600 + (59 - dataStart.Minute) * 60 + 60 - dataStart.Second;
            dataNow = TransTimeToServerZone((int)((UInt64)UnitySystemConf.SystemData.m_uiCreateTime +
            (UInt32)((nday - 1) * 24 * 3600 + nTimeHour)));
        }
        else
        {
            // With reset 5 and creation at 10:00:00, the offset is 18×3600 + 59×60 + 60 = 68400,
            // which lands on 05:00 the next day.
            int nTimeHour = (23 + nResetHour - dataStart.Hour) * 3600 + (59 - dataStart.Minute) * 60 + 60 - dataStart.Second;
            dataNow = TransTimeToServerZone((int)((UInt64)UnitySystemConf.SystemData.m_uiCreateTime +
            (UInt32)((nday - 1) * 24 * 3600 + nTimeHour)));
        }

        return dataNow;
    }

    /// <summary>
    /// Applies the GetTimeCreate rule to any start timestamp uiTime: the reset that ends the
    /// nday-th game day after it.
    /// </summary>
    public DateTime CalTimeEnd(uint uiTime, int nday)
    {
        DateTime dataStart = TransTimeToServerZone((int)uiTime);
        DateTime dataNow = dataTime;

        //如果当前时间小于重置时间
        if (dataStart.Hour < nResetHour)
        {
            int nTimeHour = (nResetHour - 1 - dataStart.Hour) * 3600 + (59 - dataStart.Minute) * 60 + 60 - dataStart.Second;
            dataNow = TransTimeToServerZone((int)((UInt64)uiTime +
            (UInt32)((nday - 1) * 24 * 3600 + nTimeHour)));
        }
        else
        {
            int nTimeHour = (23 + nResetHour - dataStart.Hour) * 3600 + (59 - dataStart.Minute) * 60 + 60 - dataStart.Second;
            dataNow = TransTimeToServerZone((int)((UInt64)uiTime +
            (UInt32)((nday - 1) * 24 * 3600 + nTimeHour)));
        }

        return dataNow;
    }

    /// <summary>
    /// Gives the end of a shop's window. A lookup error gives the epoch. Open type 1 repeats weekly
    /// and returns the reset moment of the closing weekday. Other types read m_LastTime as [year,
    /// month, day, hour] and fall back to the epoch when fewer than four values exist.
    /// </summary>
    public DateTime GetTimeForActShop_End(int nShopID)
    {
        DateTime TimeS = new DateTime(1970, 1, 1);

        DateTime TimeE = new DateTime(1970, 1, 1);
        CData_ShopActiveOpenTime_Element element = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);

        if (element.GetError())
        {
            return TimeS;
        }

        TimeS = GetServerTm();

        if (element.m_OpenType == 1)
        {
            int nDay1 = 0;
            int nDay2 = 0;

            //获取现在时间是周几
            int nNowDay = (int)TimeS.DayOfWeek;
            // Weekdays run Monday = 1 through Sunday = 7, so an open day of 0 (Sunday) is treated
            // as 7. Adding the duration gives the weekday on which the window ends.
            if (element.m_OpenDay[0] == 0)
            {
                nDay1 = 7 + element.m_LastTime[0];
            }
            else
            {
                nDay1 = element.m_OpenDay[0] + element.m_LastTime[0];
            }

            // Sunday is day 7 of the week that began on the previous Monday, so the gap is counted
            // back within that week. Open Monday for 2 days gives nDay1 3, and on Tuesday nDay2 is
            // 1.
            if (nNowDay == 0)
            {
                nDay2 = nDay1 - 7;
            }
            else if (nDay1 - nNowDay >= 7)//结束时间大于当前时间一周以上
            {
                nDay2 = nDay1 - nNowDay - 7;
            }
            else
            {
                nDay2 = nDay1 - nNowDay;
            }

            //如果当前时间小于重置时间
            if (TimeS.Hour < nResetHour)
            {
                int nTimeHour = (nResetHour - 1 - TimeS.Hour) * 3600 + (59 - TimeS.Minute) * 60 + 60 - TimeS.Second;
                TimeE = TransTimeToServerZone((int)GetSeverTime() + (nDay2 * 24 * 3600) + nTimeHour);
            }
            else
            {
                int nTimeHour = (23 + nResetHour - TimeS.Hour) * 3600 + (59 - TimeS.Minute) * 60 + 60 - TimeS.Second;
                TimeE = TransTimeToServerZone((int)GetSeverTime() + ((nDay2 - 1) * 24 * 3600) + nTimeHour);
            }
        }
        else
        {
            if (element.m_LastTime.Length >= 4)
            {
                TimeE = new DateTime(element.m_LastTime[0], element.m_LastTime[1], element.m_LastTime[2],
                element.m_LastTime[3], 0, 0);
            }
        }

        return TimeE;
    }

    /// <summary>
    /// Here m_OpenDay is read as [year, month, day, hour], while open type 1 uses m_OpenDay[0] as a
    /// weekday. Fewer than four values, or a lookup error, give the epoch.
    /// </summary>
    public DateTime GetTimeForActShop_Start(int nShopID)
    {
        DateTime TimeS = new DateTime(1970, 1, 1);
        CData_ShopActiveOpenTime_Element element = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);

        if (element.GetError())
        {
            return TimeS;
        }

        if (element.m_OpenDay.Length >= 4)
        {
            DateTime dateOpen = new DateTime(element.m_OpenDay[0], element.m_OpenDay[1], element.m_OpenDay[2],
            element.m_OpenDay[3], 0, 0);

            TimeS = dateOpen;
        }

        return TimeS;
    }

    public bool IsSpecialAct(int nActID)
    {
        bool bState = false;
        CData_HolidayDate_Element element = CData_HolidayDate.GetInstance().GetValue_ByType(nActID);

        if (!element.GetError())
        {
            DateTime TimeNow = Instance().TransTimeToServerZone((int)Instance().GetSeverTime());

            // The dates use the same digit split as GetTime with the hour fixed at 5. The activity
            // is active when now lies between start and end, both ends included.
            int nTime = element.m_StartDate;
            DateTime TimeStart = new DateTime(nTime / 1000000, (nTime % 1000000) / 10000, (nTime % 10000) / 100, 5, 0, 0);

            nTime = element.m_EndDate;
            DateTime TimentEnd = new DateTime(nTime / 1000000, (nTime % 1000000) / 10000, (nTime % 10000) / 100, 5, 0, 0);

            TimeSpan endTime = TimeNow.Subtract(TimentEnd);
            TimeSpan startTime = TimeStart.Subtract(TimeNow);
            if (endTime.TotalSeconds <= 0 && startTime.TotalSeconds <= 0)
            {
                bState = true;
            }
        }

        return bState;
    }

    public bool IsActShopOpen(int nShopID)
    {
        CData_ShopActiveOpenTime_Element element = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);

        if (element.GetError())
        {
            return false;
        }

        // IDs of 100 and above are never reported as open here.
        if (nShopID >= 100)
        {
            return false;
        }

        DateTime TimeEnd = Instance().GetTimeForActShop_End(nShopID);
        DateTime TimeStart = Instance().GetTimeForActShop_Start(nShopID);

        TimeSpan endTime = GetServerTm().Subtract(TimeEnd);
        TimeSpan startTime = GetServerTm().Subtract(TimeStart);

        // The shop is open while now is not past the end. Open type 2 also requires that the start
        // has been reached.
        double nendTime = -endTime.TotalSeconds;

        bool bshow = nendTime >= 0;

        if (element.m_OpenType == 2)
        {
            bshow = bshow && startTime.TotalSeconds >= 0;
        }

        return bshow;
    }

    /// <summary>
    /// Now minus the end: negative while the shop is still running.
    /// </summary>
    public TimeSpan ActShopEndTime(int nShopID)
    {
        DateTime TimeEnd = Instance().GetTimeForActShop_End(nShopID);
        TimeSpan endTime = GetServerTm().Subtract(TimeEnd);

        return endTime;
    }

    //获取开服天数
    public int GetOpenServerDayNums()
    {
        int nNums = 0;

        // A 1-based count of days since the server opened, with day boundaries as in
        // GetDayInterval. The opening day itself counts as 1.
        nNums = Instance().GetDayInterval(UnitySystemConf.SystemData.m_uiOpenServerTime, GetSeverTime(), 18000) + 1;

        return nNums;
    }

    public uint GetNumFromInt32Byte(uint uiNum, int nType)
    {
        // Extracts byte nType, where 0 is the lowest. 0x12345678 with nType 1 gives 0x56. C# masks
        // a uint shift count to five bits, so nType 4 shifts by 0.
        uint uiResult = ((uiNum >> (nType * 8)) & 0x000000FF);

        return uiResult;
    }

    //获取标枪赛开启时间
    public int UnionOpenActDay()
    {
        int nDelayDay = 3;
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchOpenDelay");
        if (!element.GetError())
        {
            // int.Parse throws FormatException when the config value is not numeric. The default
            // delay of 3 applies only when the entry is missing.
            nDelayDay = int.Parse(element.m_Value);
        }

        int nOpenDays = 0;
        // Starts at the opening time plus the delay and moves forward one day at a time, at most
        // four times, until the date falls on Monday–Friday on the server clock. A Saturday start
        // moves on to Monday.
        UInt32 nDayTime_1 = UnitySystemConf.SystemData.m_uiOpenServerTime + (UInt32)(nDelayDay * 3600 * 24);
        int i = 0;
        while (i < 4)
        {
            DateTime dateOpen = Instance().TransTimeToServerZone((int)nDayTime_1);
            if ((int)dateOpen.DayOfWeek >= 1 && (int)dateOpen.DayOfWeek <= 5)
            {
                break;
            }
            ++i;
            nDayTime_1 += 86400u;
        }

        // The number of day boundaries from now until that date. Once now is on or past that day,
        // GetDayInterval returns 0.
        nOpenDays = GetDayInterval(GetSeverTime(), nDayTime_1, 18000);

        return nOpenDays;
    }

    #region --服务器时间--

    public DateTime GetServerTm()
    {
        // The current server wall clock, as an Unspecified DateTime. It equals
        // GetTimeEx(GetSeverTime()).
        DateTime dt_1970 = new DateTime(1970, 1, 1, 0, 0, 0);    //1970年1月1日
        System.UInt32 iTime = Instance().GetSeverTime();

        DateTime now = dt_1970.AddSeconds(iTime);

        // GMT
        DateTime nowClient = now.AddSeconds(UnitySystemConf.SystemData.m_iTimeZone * 3600);

        return nowClient;
    }
    #endregion

    #region --获取图标名称--

    /**
  *作用: 根据货币ID获取货币图标名称
  *参数: nMoneyID[in]货币ID
  *返回值: 返回货币图标名称
  **/
    public string ChangeMoneyIcon(int nMoneyID)
    {
        String strIconName = string.Empty;
        // Some item icon names map to differently named sprites. Other names pass through as they
        // are, and an unknown ID gives an empty string.
        CData_Item_Element element = CData_Item.GetInstance().GetValue_ByItemID(nMoneyID);
        if (!element.GetError())
        {
            switch (element.m_Icon)
            {
                case "item50":
                    strIconName = "item_diamond";
                    break;
                case "item51":
                    strIconName = "item_gold";
                    break;
                case "item53":
                    strIconName = "item_pvpcurrency";
                    break;
                case "item54":
                    strIconName = "item_springcurrency";
                    break;
                case "item55":
                    strIconName = "item_coin_55";
                    break;
                case "item56":
                    strIconName = "item_coin_56";
                    break;
                case "item58":
                    strIconName = "item_coin_58";
                    break;
                case "item63":
                    strIconName = "item_coin_63";
                    break;
                case "item64":
                    strIconName = "item_coin_64";
                    break;
                case "pvpLv1":
                    strIconName = "pvpreward1";
                    break;
                case "pvpLv2":
                    strIconName = "pvpreward2";
                    break;
                case "pvpLv3":
                    strIconName = "pvpreward3";
                    break;
                case "pvpLv4":
                    strIconName = "pvpreward4";
                    break;
                default:
                    strIconName = element.m_Icon;
                    break;
            }
        }

        return strIconName;
    }

    #endregion

    //根据道具品质返回颜色
    public string GetColorByQuality(int qua)
    {
        CData_ParameterConfig_Element element = null;

        // Each quality reads its own color parameter, ItemQualitycolor_0 to _5. An unknown quality
        // or a missing entry gives an empty string.
        switch (qua)
        {
            case (int)ItemQuality.QUALITY_WHITE:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_0");
                break;
            case (int)ItemQuality.QUALITY_GREEN:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_1");
                break;
            case (int)ItemQuality.QUALITY_BLUE:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_2");
                break;
            case (int)ItemQuality.QUALITY_PURPLE:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_3");
                break;
            case (int)ItemQuality.QUALITY_ORANGE:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_4");
                break;
            case (int)ItemQuality.QUALITY_GOLD:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_5");
                break;
        }
        if (element != null && !element.GetError())
        {
            return element.m_Value;
        }

        return string.Empty;
    }

    //根据功能id判断功能是否开放
    public bool IsOpenFunction(ushort usFunctionID)
    {
        bool bIsOpen = false;
        // A linear scan of the open function IDs. An empty list gives false.
        foreach (ushort function in UnitySystemConf.SystemData.m_vecFunctionIDs)
        {
            if (usFunctionID == function)
            {
                bIsOpen = true;
                break;
            }
        }

        return bIsOpen;
    }

    /**
     *作用: 返回
     *参数: 无
     *返回值: 无
     **/
    public void Back()
    {
        // Handles the back key. Nothing happens while the tutorial focus panel is active or
        // outside the main city. When no frame takes back, a quit confirmation is shown. Otherwise
        // the configured close control of the top frame is found by reflection and its click
        // handler is called, as though it had been pressed.
        if (Mgr.UI.GetPanel<CTutorialFocus>(FrameID.FRAME_FOCUSUI).actived)
        {
            return;
        }


        if( UISceneLoading.Instance.m_SceneType != SceneType.mainCity)
        {
            return;
        }

        if (!Mgr.UI.IsHasFrameBack())
        {
            //如果当前场景为主城，弹退出选项
            if ( UISceneLoading.Instance.m_SceneType == SceneType.mainCity )
            {
                CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("SystemMessage2");
                if (element.GetError())
                {
                    return;
                }

                // The config text writes line breaks as the two characters "/n", and they are
                // turned into real newlines here.
                string strAccount = element.m_Name.Replace("/n", "\n");

                // OnExitGame runs only when the player confirms. Cancel has no callback.
                SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strAccount, OnExitGame, null);
                data.strCmd = DataHelper.LanguageFormat("Confirm", string.Empty);
                data.strCancel = DataHelper.LanguageFormat("Cancel", string.Empty);
                Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);

            }
            return;
        }
        if ((int)Mgr.UI.GetCurOpenFrame() < 0)
        {
            return;
        }

        string strFrameName = string.Empty;
        IFrame frame = Mgr.UI.GetActiveFrame(Mgr.UI.GetCurOpenFrame());
        if (frame != null)
        {
            strFrameName = Mgr.UI.GetActiveFrame(Mgr.UI.GetCurOpenFrame()).FrameObj.name;
        }
        // The close-button table is keyed by the frame GameObject's name. If no frame is found the
        // name is empty, and the lookup is made with "".
        CData_UIButtonCloseList_Element Element = CData_UIButtonCloseList.GetInstance().GetValue_ByFramName(strFrameName);
        if (!Element.GetError())
        {
            BaseFrame closeObject = Mgr.UI.GetOpenFrame(Element.m_FramName) as BaseFrame;
            // Acts only when the configured frame is the current top frame.
            if (closeObject != null && closeObject.frameID == Mgr.UI.GetCurOpenFrame())
            {
                string strClassName = closeObject.FrameObj.name + "UI";
                // In any case: the mail screen UI_SystemEMail's is UI_SystemEmailUI.
                Component component = closeObject.FrameObj.GetComponent(Type.GetType(strClassName, false, true));
                UIScriptInfo script = null;
                if (component != null)
                {
                    script = component as UIScriptInfo;
                }
                else
                {
                    // When the frame has no such component, one of the named type is added so that
                    // the field below can be read.
                    Type type = Type.GetType(strClassName);
                    script = closeObject.FrameObj.AddComponent(type) as UIScriptInfo;
                }
                // m_CloseName must name a public instance field of that script, because GetField
                // returns null for any other name.
                object field = script.GetType().GetField(Element.m_CloseName).GetValue(script);
                if (field == null)
                {
                    return;
                }
                GameObject obj = field as GameObject;
                if (obj == null)
                {
                    // A field may hold a UIWidget or UISlider instead of a GameObject, and its
                    // gameObject is used in that case. The checks use Unity's object-to-bool
                    // conversion.
                    if (field as UIWidget)
                    {
                        obj = (field as UIWidget).gameObject;
                    }
                    if (field as UISlider)
                    {
                        obj = (field as UISlider).gameObject;
                    }
                }

                // Calls the control's NGUI click delegate directly, and only when one is set.
                if (UIEventListener.Get(obj).onClick != null)
                {
                    UIEventListener.Get(obj).onClick(obj);
                }
            }
        }
    }

    private void OnExitGame(object obj)
    {
        // Passed as the confirm callback of the quit prompt.
        Application.Quit();
    }

    /// <summary> 
    /// unicode转中文 
    /// </summary> 
    /// <param name="str"></param> 
    /// <returns></returns> 
    public string ConvertUnicode2Chinese(string str)
    {
        string outStr = "";
        Regex re = new Regex("(?i)\\\\u([0-9a-f]{4})");
        outStr = re.Replace(str, delegate(Match m1) {
            return ((char)Convert.ToInt32(m1.Groups[1].Value, 16)).ToString();
        });

        return outStr;
    }

    //解析登陆URL返回的信息
    public LoginModel GetLoginInfo(string res)
    {
        string strRespond = string.Empty;
        // Escapes are decoded before JSON mapping so that msg holds the real characters.
        string strUnicode = ConvertUnicode2Chinese(res);
        return GetLoginData(strUnicode);
    }

    //解析登陆URL返回的信息Json
    private LoginModel GetLoginData(string str)
    {
        // On a parse failure a warning is logged and a default LoginModel is returned, with code 0
        // and msg null.
        try
        {
            return LitJson.JsonMapper.ToObject<LoginModel>(str);
        }
        catch (Exception e)
        {
            ILog.WarnFormat("dev...Exception {0}", e.Message);
            return new LoginModel();
        }
    }
    /// <summary>
    /// LitJson maps JSON keys to members by name, so the properties are named "code" and "msg" to
    /// match the reply.
    /// </summary>
    public class LoginModel
    {
        public int code { get; set; }
        public string msg { get; set; }
    }
}

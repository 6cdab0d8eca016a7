/*
 * Keeps the seven-day login table in a single-level map keyed by m_Day, filled from a text table
 * or a binary packet and writable back to binary. CData_SevenDayCfg_Element holds one day's free
 * rewards, recharge rewards, half-price offer and notice text, and reads or writes them through
 * Packet in one fixed order. The table class is a shared instance. Its Init clears the map and
 * requests SevenDayCfg.unity3d, and both loaders insert through _addItem, which rejects a repeated
 * day. GetValue_ByDay returns the stored element for a known day and a new unstored one otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


//<summary>
//七日登錄主表
//</summary>


public class CData_SevenDayCfg_Element 
{
	public int m_Day;	//天數
	public int m_FreeRewardDiamond;	//免費獎勵_元寶
	/// <summary>
	/// Reward arrays are read whole from one cell or one packet entry; their inner layout is not
	/// checked here.
	/// </summary>
	public int[] m_FreeReward1;	//免費獎勵道具1
	public int[] m_FreeReward2;	//免費獎勵道具2
	public int m_RechargeRewardCon;	//付費獎勵_充值額度
	public int[] m_RechargeReward1;	//付費獎勵道具1
	public int[] m_RechargeReward2;	//付費獎勵道具2
	public int[] m_RechargeReward3;	//付費獎勵道具3
	/// <summary>
	/// Held as text, not as parsed ids; see the loaders.
	/// </summary>
	public string m_PlayAchievement;	//養成成就id組>
	public string m_EvoAchievement;	//進化成就id組>
	public int m_HalfBuyPrice;	//半價購入_食石
    public int[] m_HalfBuy;	//半價購入_商品
	public string m_NoticeInfo;	//通告描述

    /// <summary>
    /// Starts true and is cleared by both loaders, so an element still reporting true is a default
    /// one, such as the lookup returns for an unknown day.
    /// </summary>
    public bool m_bError = true;//錯誤標記
    public CData_SevenDayCfg_Element()
    {
    }
    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// Every field, including the five arrays read with GetIntAry1, must be read in the order
    /// Serialize writes it; one mismatch shifts all later fields and every later record in the
    /// packet.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
		m_Day = sPack.GetInt();	//天數
		m_FreeRewardDiamond = sPack.GetInt();	//免費獎勵_元寶
		m_FreeReward1 = sPack.GetIntAry1();	//免費獎勵道具1
		m_FreeReward2 = sPack.GetIntAry1();	//免費獎勵道具2
		m_RechargeRewardCon = sPack.GetInt();	//付費獎勵_充值額度
		m_RechargeReward1 = sPack.GetIntAry1();	//付費獎勵道具1
		m_RechargeReward2 = sPack.GetIntAry1();	//付費獎勵道具2
		m_RechargeReward3 = sPack.GetIntAry1();	//付費獎勵道具3
		m_PlayAchievement = sPack.GetString();
        // Both achievement strings and the notice are passed through CLanguage.getLanStr after
        // reading, and Serialize writes the converted text back, so a write-then-read round trip
        // converts them again.
        m_PlayAchievement = CLanguage.getLanStr(m_PlayAchievement);	//養成成就id組>
		m_EvoAchievement = sPack.GetString();
        m_EvoAchievement = CLanguage.getLanStr(m_EvoAchievement);	//進化成就id組>
		m_HalfBuyPrice = sPack.GetInt();	//半價購入_食石
		m_HalfBuy = sPack.GetIntAry1();	//半價購入_商品
		m_NoticeInfo = sPack.GetString();
        m_NoticeInfo = CLanguage.getLanStr(m_NoticeInfo);	//通告描述

    }
    /// <summary>
    /// Arrays go out with PutIntAry1 to match GetIntAry1, and strings with PutStringNoZeroEnd to
    /// match GetString.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
		sPack.PutInt(m_Day);	//天數
		sPack.PutInt(m_FreeRewardDiamond);	//免費獎勵_元寶
		sPack.PutIntAry1(m_FreeReward1);	//免費獎勵道具1
		sPack.PutIntAry1(m_FreeReward2);	//免費獎勵道具2
		sPack.PutInt(m_RechargeRewardCon);	//付費獎勵_充值額度
		sPack.PutIntAry1(m_RechargeReward1);	//付費獎勵道具1
		sPack.PutIntAry1(m_RechargeReward2);	//付費獎勵道具2
		sPack.PutIntAry1(m_RechargeReward3);	//付費獎勵道具3
		sPack.PutStringNoZeroEnd(m_PlayAchievement);	//養成成就id組>
		sPack.PutStringNoZeroEnd(m_EvoAchievement);	//進化成就id組>
		sPack.PutInt(m_HalfBuyPrice);	//半價購入_食石
		sPack.PutIntAry1(m_HalfBuy);	//半價購入_商品
		sPack.PutStringNoZeroEnd(m_NoticeInfo);	//通告描述

    }
   
}
public class CData_SevenDayCfg : CData_VirBase
{
    //屬性列表                                                            
    Dictionary<int, CData_SevenDayCfg_Element> m_Data = new Dictionary<int, CData_SevenDayCfg_Element>();
    public CData_SevenDayCfg()
    {
    }
    static CData_SevenDayCfg m_Instance;
    public static CData_SevenDayCfg GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_SevenDayCfg();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clearing before the request lets a reload replace the old days instead of each one being
    /// rejected by _addItem as a repeat.
    /// </summary>
    public void Init()
    {
        //重填表情況下, 先清除數據
        m_Data.Clear();
        ConfFact.ReqConf("SevenDayCfg.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Headers are rows 0 to 2 and data starts at row 3. Columns are read as Day,
    /// FreeRewardDiamond, FreeReward1, FreeReward2, RechargeRewardCon, RechargeReward1 to 3,
    /// PlayAchievement, EvoAchievement, HalfBuyPrice, HalfBuy, NoticeInfo, so a sheet change needs
    /// the same change here.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] szTableArray = SystemTextManager.GetTableArray(szText);
        int nIndex;
        for (nIndex = 3; nIndex < szTableArray.Length; nIndex++)
        {
            // A row whose first cell is only a newline is skipped as blank.
            if (szTableArray[nIndex][0].Equals("\n"))
                continue;
            CData_SevenDayCfg_Element sData = new CData_SevenDayCfg_Element();
            sData.SetError(false);
            int nColumn = 0;
            try
            {
                // A column with both header cells empty is treated as a spacer and skipped once
                // for this field; for example, empty headers at column 0 make the day come from
                // column 1.
                string sRow = szTableArray[1][nColumn];
                string sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                string sData1 = szTableArray[nIndex][nColumn];
                // Only the first cell is stripped of newlines. An empty or non-numeric integer
                // cell makes Convert.ToInt32 throw FormatException, which ends the load.
                sData1 = sData1.Replace("\n", string.Empty);
                sData.m_Day = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_FreeRewardDiamond = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                // Each reward cell holds a ';'-separated list that OnGetStringArray splits and
                // StringToIntArr converts; the same conversion is used for the other array
                // columns.
                sData.m_FreeReward1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData1, ';'));
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_FreeReward2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData1, ';'));
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_RechargeRewardCon = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_RechargeReward1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData1, ';'));
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_RechargeReward2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData1, ';'));
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_RechargeReward3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData1, ';'));
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                // The achievement id-group cells are not split into numbers like the reward
                // arrays; they are stored as the text getLanStr returns for them.
                sData.m_PlayAchievement = CLanguage.getLanStr(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_EvoAchievement = CLanguage.getLanStr(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_HalfBuyPrice = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                // The half-price goods cell is converted like the reward arrays, while the price
                // before it is a single integer.
                sData.m_HalfBuy = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData1, ';'));
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_NoticeInfo = CLanguage.getLanStr(sData1);
                ++nColumn;
                // A repeated day ends the load at this row; days already added stay in the map.
                if (!_addItem(sData.m_Day, sData))
                    break;
            }
            catch (FormatException exp)
            {
                // Because nColumn is advanced only after a successful read, it still names the
                // failing cell for the log. Only FormatException is caught; other exceptions leave
                // LoadData.
                string szInfo;
                string sCellData = szTableArray[nIndex][nColumn];
                string sRow = szTableArray[1][nColumn];
                string sChange = szTableArray[2][nColumn];
                szInfo = "error:table[SevenDayCfg]" + "row[" + sRow + "]" + " line[" + nIndex + "]" + " " + "data[" + sCellData + "]" + " change[" + sChange + "]error!";
                Debug.LogError(szInfo);
                szInfo = exp.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string szInfo = "error:table[SevenDayCfg size =0 error!";
                Debug.LogError(szInfo);
                return;
            }
        }
    }
    /// <summary>
    /// The map has one level, so a day can appear only once. A second row for the same day is
    /// logged and refused, and the first row is kept.
    /// </summary>
    bool _addItem(int Day,CData_SevenDayCfg_Element element)
    {
        if (m_Data.ContainsKey(Day))
        {
            string szInfo = "error:table[SevenDayCfg]" + "Day" + "[" + Day + "] repeat error!";
            Debug.LogError(szInfo);
            return false;
        }
        m_Data[Day] =  element;
        return true;
    }
    /// <summary>
    /// Returns the live map, so caller changes alter the loaded table.
    /// </summary>
    public Dictionary<int, CData_SevenDayCfg_Element> GetAll()
    {
        return m_Data;
    }
	/// <summary>
	/// 通過天數 得到匹配元素
	/// </summary>
	public CData_SevenDayCfg_Element GetValue_ByDay(int Day)
    {
        if (m_Data.ContainsKey(Day))
        {
            return m_Data[Day];
        }
        // Not stored, and its m_bError is still true, so GetError separates an unknown day from a
        // loaded one.
        return new CData_SevenDayCfg_Element();
    }
     
    /// <summary>
    /// Reads records until the position reaches the packet size. No record count is stored, so the
    /// bytes must hold only whole records in UnSerialize's order.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);

        while (sPack.Position < sPack.Size)
        {
            CData_SevenDayCfg_Element sData = new CData_SevenDayCfg_Element();
            sData.SetError(false);
            sData.UnSerialize(sPack);
            // The return value is ignored: a repeated day is logged and skipped, and the remaining
            // records are still read.
            _addItem(sData.m_Day, sData);
        }
    }
    /// <summary>
    /// Writes each element in the map's enumeration order with no count or separator, which is the
    /// layout LoadData(byte[]) reads back.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        var enumSet1 = m_Data.GetEnumerator();
        while (enumSet1.MoveNext())
        {
            var v1 = enumSet1.Current;
            CData_SevenDayCfg_Element data = v1.Value;
            data.Serialize(ref sPack);
        }
    }

}

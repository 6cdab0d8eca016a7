/*
 * Keeps seven-day achievement rows in a map keyed by m_Type and then m_Index, filled from a text
 * table or a binary packet and writable back to binary. CData_SevenDayAchievement_Element holds
 * one row and reads or writes its fields through Packet in one fixed order, so UnSerialize and
 * Serialize must change together. The table class is a shared instance. Its Init clears the map
 * and requests SevenDayAchievement.unity3d. Both loaders insert through _addItem, which rejects a
 * repeated Type and Index pair, and lookups return stored objects on a hit and new unstored ones
 * on a miss.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


//<summary>
//七日成就表
//</summary>


public class CData_SevenDayAchievement_Element 
{
	public int m_Type;	//類型
	public int m_Index;	//序號（重置後不變）
	public int m_ActiveDay;	//當前活動日
	public int m_Value;	//目標值
	public string m_Describe;	//成就描述
	public int m_ValueVisiable;	//前端顯示用
	public int m_RewardDiamond;	//獎勵_元寶
	public int m_RewardItem;	//獎勵_道具
	public int m_RewardItemNum;	//獎勵_道具數量

    /// <summary>
    /// Starts true, and both loaders call SetError(false). An element that still reports true is
    /// therefore a default one, such as the lookup returns on a miss.
    /// </summary>
    public bool m_bError = true;//錯誤標記
    public CData_SevenDayAchievement_Element()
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
    /// Fields are read in exactly the order Serialize writes them; changing one method without the
    /// other shifts every later field in the stream.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
		m_Type = sPack.GetInt();	//類型
		m_Index = sPack.GetInt();	//序號（重置後不變）
		m_ActiveDay = sPack.GetInt();	//當前活動日
		m_Value = sPack.GetInt();	//目標值
		m_Describe = sPack.GetString();
        // The text is converted by CLanguage.getLanStr after reading, and Serialize writes the
        // converted text, so a write-then-read round trip passes it through getLanStr a second
        // time.
        m_Describe = CLanguage.getLanStr(m_Describe);	//成就描述
		m_ValueVisiable = sPack.GetInt();	//前端顯示用
		m_RewardDiamond = sPack.GetInt();	//獎勵_元寶
		m_RewardItem = sPack.GetInt();	//獎勵_道具
		m_RewardItemNum = sPack.GetInt();	//獎勵_道具數量

    }
    /// <summary>
    /// The string goes out with PutStringNoZeroEnd and is read back with GetString. The ints around
    /// it must stay in the same positions as in UnSerialize.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
		sPack.PutInt(m_Type);	//類型
		sPack.PutInt(m_Index);	//序號（重置後不變）
		sPack.PutInt(m_ActiveDay);	//當前活動日
		sPack.PutInt(m_Value);	//目標值
		sPack.PutStringNoZeroEnd(m_Describe);	//成就描述
		sPack.PutInt(m_ValueVisiable);	//前端顯示用
		sPack.PutInt(m_RewardDiamond);	//獎勵_元寶
		sPack.PutInt(m_RewardItem);	//獎勵_道具
		sPack.PutInt(m_RewardItemNum);	//獎勵_道具數量

    }
   
}
public class CData_SevenDayAchievement : CData_VirBase
{
    //屬性列表                                                            
    Dictionary<int, Dictionary<int, CData_SevenDayAchievement_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_SevenDayAchievement_Element>>();
    public CData_SevenDayAchievement()
    {
    }
    static CData_SevenDayAchievement m_Instance;
    public static CData_SevenDayAchievement GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_SevenDayAchievement();
        }
        return m_Instance;
    }

    public void Init()
    {
        //重填表情況下, 先清除數據
        m_Data.Clear();
        // Clearing before the request lets a reload replace the old rows instead of having
        // _addItem log each of them as a repeat.
        ConfFact.ReqConf("SevenDayAchievement.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// The layout matches the other tables: headers in rows 0 to 2 and data from row 3. Columns are
    /// read in the order Type, Index, ActiveDay, Value, Describe, ValueVisiable, RewardDiamond,
    /// RewardItem, RewardItemNum.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] szTableArray = SystemTextManager.GetTableArray(szText);
        int nIndex;
        for (nIndex = 3; nIndex < szTableArray.Length; nIndex++)
        {
            if (szTableArray[nIndex][0].Equals("\n"))
                continue;
            CData_SevenDayAchievement_Element sData = new CData_SevenDayAchievement_Element();
            sData.SetError(false);
            int nColumn = 0;
            try
            {
                // When both header cells of a column are empty, the column is skipped once for
                // this field, which moves this read and every later one one cell to the right.
                string sRow = szTableArray[1][nColumn];
                string sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                string sData1 = szTableArray[nIndex][nColumn];
                // Only the first cell has newlines removed. Convert.ToInt32 throws FormatException
                // on empty or non-numeric text, and the catch block below then ends the whole
                // load.
                sData1 = sData1.Replace("\n", string.Empty);
                sData.m_Type = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_Index = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_ActiveDay = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_Value = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                // The description is stored as the result of getLanStr on the raw cell.
                sData.m_Describe = CLanguage.getLanStr(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_ValueVisiable = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_RewardDiamond = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_RewardItem = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_RewardItemNum = System.Convert.ToInt32(sData1);
                ++nColumn;
                // A repeated Type and Index pair ends the load at this row; earlier rows stay in
                // the map.
                if (!_addItem(sData.m_Type,sData.m_Index, sData))
                    break;
            }
            catch (FormatException exp)
            {
                // nColumn was not advanced past the failing cell, so the log shows that cell and
                // its two header labels. Only FormatException is handled; other exceptions leave
                // LoadData.
                string szInfo;
                string sCellData = szTableArray[nIndex][nColumn];
                string sRow = szTableArray[1][nColumn];
                string sChange = szTableArray[2][nColumn];
                szInfo = "error:table[SevenDayAchievement]" + "row[" + sRow + "]" + " line[" + nIndex + "]" + " " + "data[" + sCellData + "]" + " change[" + sChange + "]error!";
                Debug.LogError(szInfo);
                szInfo = exp.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string szInfo = "error:table[SevenDayAchievement size =0 error!";
                Debug.LogError(szInfo);
                return;
            }
        }
    }
    /// <summary>
    /// Creates the inner dictionary for a new Type on demand. For a pair already present, logs and
    /// returns false without overwriting the stored element.
    /// </summary>
    bool _addItem(int Type, int  Index,CData_SevenDayAchievement_Element element)
    {
        if (m_Data.ContainsKey(Type))
        {
            Dictionary<int, CData_SevenDayAchievement_Element> dicIndex = m_Data[Type];
            if (dicIndex.ContainsKey(Index))
            {
                string szInfo = "error:table[SevenDayAchievement]" + "Type" + "[" + Type + "]" + "Index" + "[" + Index + "] repeat error!";
                Debug.LogError(szInfo);
                return false;
            }
        }
        else
        {
            m_Data[Type] = new Dictionary<int ,CData_SevenDayAchievement_Element>();
        }
        m_Data[Type][Index] =  element;
        return true;
    }
    /// <summary>
    /// The live nested map is returned, not a copy.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_SevenDayAchievement_Element>> GetAll()
    {
        return m_Data;
    }
	/// <summary>
	/// 通過類型和序號 得到匹配元素
	/// </summary>
	public CData_SevenDayAchievement_Element GetValue_ByTypeAndIndex(int Type ,int Index)
    {
        if (m_Data.ContainsKey(Type))
        {
            Dictionary<int, CData_SevenDayAchievement_Element> dicIndex = m_Data[Type];
            if (dicIndex.ContainsKey(Index))
            {
                return dicIndex[Index];
            }

        }
        // The new element keeps m_bError true, so callers can use GetError to tell a miss from a
        // loaded row. It is not added to the map.
        return new CData_SevenDayAchievement_Element();
    }
	/// <summary>
	/// 通過類型 得到 所有序號
	/// </summary>
	public Dictionary<int ,CData_SevenDayAchievement_Element> GetValue_ByType(int  Type)
    {
        if (m_Data.ContainsKey(Type))
        {
            // A hit returns the stored inner dictionary; a miss returns a new empty one that is
            // not kept.
            return m_Data[Type];
        }
        return new Dictionary<int, CData_SevenDayAchievement_Element>();
    }
     
    /// <summary>
    /// Reads records until the packet position reaches its size. There is no count prefix, so a
    /// truncated record is read against whatever bytes remain.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);

        while (sPack.Position < sPack.Size)
        {
            CData_SevenDayAchievement_Element sData = new CData_SevenDayAchievement_Element();
            sData.SetError(false);
            sData.UnSerialize(sPack);
            // Unlike the text path, a repeated pair does not stop loading; _addItem logs it, keeps
            // the first element and reading continues.
            _addItem(sData.m_Type, sData.m_Index, sData);
        }
    }
    /// <summary>
    /// Writes each element in outer then inner enumeration order, back to back, which is the layout
    /// LoadData(byte[]) reads.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        var enumSet1 = m_Data.GetEnumerator();
        while (enumSet1.MoveNext())
        {
            var v1 = enumSet1.Current;
            Dictionary<int, CData_SevenDayAchievement_Element> NewDir1 = v1.Value;
            var enumSet2 = NewDir1.GetEnumerator();
            while (enumSet2.MoveNext())
            {
                var v2 = enumSet2.Current;
                CData_SevenDayAchievement_Element data = v2.Value;
                data.Serialize(ref sPack);
            }
        }
    }

}

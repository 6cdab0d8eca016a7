/*
 * Fills a dictionary of battlefield entry rows, keyed by war ID, from either a text table or a
 * binary packet, and can write the rows back to a packet. Only one shared instance, created on
 * first use, holds the table. Init clears the dictionary and asks ConfFact for
 * "WarEnterCfg.unity3d", passing the text LoadData as the callback. The text loader uses header
 * rows 1 and 2 to find blank columns to skip, while the binary loader reads each element through
 * UnSerialize. GetValue_ByWarID returns stored rows, and m_bError marks the element it returns on
 * a miss.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Battlefield entry settings, keyed by m_WarID. UnSerialize and Serialize must keep the same field
/// order.
/// </summary>
public class CData_WarEnterCfg_Element
{
    /// <summary>
    /// 战场类型
    /// </summary>
    public int m_WarID;
    /// <summary>
    /// 显示名
    /// </summary>
    public string m_WarName;
    /// <summary>
    /// 驻兵与领地数组
    /// </summary>
    public int[] m_WarIndex;
    /// <summary>
    /// 图片
    /// </summary>
    public string m_WarPic;
    /// <summary>
    /// 奖励信息
    /// </summary>
    public string m_WarRewardInfo;

    /// <summary>
    /// Defaults to true so that a freshly built element counts as an error. Both loaders call
    /// SetError(false) before they fill an element.
    /// </summary>
    public bool m_bError = true;

    public CData_WarEnterCfg_Element()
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

	public void UnSerialize(Packet sPack)
	{
        m_WarID = sPack.GetInt();
        m_WarName = sPack.GetString();
        // The name and the reward text are passed through CLanguage.getLanStr when read. The
        // picture path is not.
        m_WarName = CLanguage.getLanStr(m_WarName);
        m_WarIndex = sPack.GetIntAry1();
        m_WarPic = sPack.GetString();
        m_WarRewardInfo = sPack.GetString();
        m_WarRewardInfo = CLanguage.getLanStr(m_WarRewardInfo);
	}
	public void Serialize(ref Packet sPack)
	{
		// The name and reward text written here are the values already translated by
		// CLanguage.getLanStr when they were read, not the raw packet strings.
		sPack.PutInt(m_WarID);
		sPack.PutStringNoZeroEnd(m_WarName);
        sPack.PutIntAry1(m_WarIndex);
		sPack.PutStringNoZeroEnd(m_WarPic);
		sPack.PutStringNoZeroEnd(m_WarRewardInfo);
	}
}

/// <summary>
/// Battlefield entry table, keyed by war ID.
/// </summary>
public class CData_WarEnterCfg : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call and reused by every later call.
    /// </summary>
    static CData_WarEnterCfg m_Instance = null;
    Dictionary<int, CData_WarEnterCfg_Element> m_Data = new Dictionary<int, CData_WarEnterCfg_Element>();

    public CData_WarEnterCfg()
    {
    }
    public static CData_WarEnterCfg GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_WarEnterCfg();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to GetInstance(), so loaded rows go into the shared instance's
        // dictionary, whichever instance called Init.
        ConfFact.ReqConf("WarEnterCfg.unity3d", GetInstance().LoadData);

    }
    /// <summary>
    /// Data rows start at index 3, after the header rows.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] data = SystemTextManager.GetTableArray(szText);
        // Row 1 holds property names and row 2 holds descriptions. Both are used to detect blank
        // columns and to build error messages.
        for (int i = 3; i < data.Length; ++i )
        {
            // A row whose first cell is exactly "\n" counts as empty and is skipped.
            if (data[i][0].Equals("\n"))
                continue;
            CData_WarEnterCfg_Element element = new CData_WarEnterCfg_Element();
            element.SetError(false);
            // index moves across row i and header rows 1 and 2 together. It steps once per field,
            // plus once for each blank header column. For example, if header column 0 is blank,
            // the ID is read from column 1 and the name from column 2.
            int index = 0;
            try
            {
                string propertyName = data[1][index];
                string description = data[2][index];
                // A blank name and description pair in the header rows causes that column to be
                // skipped once.
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                // Leaving through continue drops the partly filled element and moves on to the
                // next row without adding it.
                if (index > data[1].Length)
                    continue;

                 string strWarID = data[i][index];
                // Only the ID cell has its newlines removed. Convert.ToInt32 throws
                // FormatException on text that is not a number, and the catch below handles it.
                strWarID = strWarID.Replace("\n", string.Empty);
			     element.m_WarID	= Convert.ToInt32(strWarID);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strWarName = data[i][index];
			     element.m_WarName	= CLanguage.getLanStr(strWarName);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                // The index cell is split on ';' into an int array. For example, "1;4" becomes {1,
                // 4}.
                var arrWarIndex = SystemTextManager.OnGetStringArray(data[i][index], ';');
			  element.m_WarIndex = SystemOperation.StringToIntArr(arrWarIndex);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strWarPic = data[i][index];
			     // The picture path is stored exactly as read, without translation.
			     element.m_WarPic	= strWarPic;
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strWarRewardInfo = data[i][index];
			     element.m_WarRewardInfo	= CLanguage.getLanStr(strWarRewardInfo);
                ++index;

                // The first duplicate war ID ends text loading.
                if (!_addItem(element.m_WarID, element))
                    break;
            }
			catch (FormatException ex)
			{
                string debugMsg = string.Empty;
                // index still points at the failing column, because ++index runs only after a read
                // succeeds. The break below stops loading for all later rows.
                string Content = data[i][index];
                string PropertyName = data[1][index];
                string Description = data[2][index];
                
                debugMsg = "error:table[WarEnterCfg]row[" + PropertyName + "] line[" + i + 
                    "] data[" + Content + "] change[" + Description + "]error!";

                UnityEngine.Debug.LogError(debugMsg);
                debugMsg = ex.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string msg = "error:table[WarEnterCfg size =0 error!";
                UnityEngine.Debug.LogError(msg);
                return;
            }
        }
    }
    private bool _addItem(int WarID, CData_WarEnterCfg_Element element)
    {
        // The first row with a given ID is kept. A false return tells the text loader to stop.
        if (m_Data.ContainsKey(WarID))
        {
            string debugMsg = "error:table[WarEnterCfg]WarID[" + WarID
                    + "] repeat error!";
            UnityEngine.Debug.LogError(debugMsg);
            return false;
        }
        m_Data[WarID] = element;

        return true;
    }

    public Dictionary<int, CData_WarEnterCfg_Element> GetAll()
    {
        // Returns the live dictionary, so any change a caller makes alters the table itself.
        return m_Data;
    }
    /// <summary>
    /// Never returns null. On a miss it returns a new element with m_bError true.
    /// </summary>
    public CData_WarEnterCfg_Element GetValue_ByWarID(int WarID)
    {
        if (m_Data.ContainsKey(WarID))
        {
            return m_Data[WarID];
        }
        // Each miss builds a new element. Nothing is cached or added to m_Data.
        return new CData_WarEnterCfg_Element();
    }
    /// <summary>
    /// Reads until the packet ends. Duplicate IDs are logged and skipped.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        // Each pass depends on UnSerialize moving Position forward. The loop ends once Position
        // reaches Size.
        while (sPack.Position < sPack.Size)
        {
            CData_WarEnterCfg_Element element = new CData_WarEnterCfg_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_WarID, element);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_WarEnterCfg_Element> pair in this.m_Data)
        {
            // Rows are written in dictionary enumeration order with no count in front. The byte
            // reader reads until the packet ends.
            pair.Value.Serialize(ref sPack);
        }
    }

}

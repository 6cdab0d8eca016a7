/*
 * Defines the record for the murgalized table, made of an integer key and four integer arrays, and
 * a singleton that loads these records into a dictionary keyed by m_MurgalizedID. Loading follows
 * the same two routes as the monster table. Init requests MonstermMurgalized.unity3d and hands the
 * singleton's LoadData to ConfFact. The text route parses rows from index 3 using header rows 1
 * and 2, and the binary route reads UnSerialize records until the packet ends. Serialize and
 * UnSerialize use the same field order, which lets records round-trip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//怪物被虐化表
public class CData_MonstermMurgalized_Element
{
	public int		m_MurgalizedID		;		//怪物要被虐化的ID
	public int[]		m_BeatGameValueLimit		;		//设置被虐化的限制
	public int[]		m_BeatGameHurt		;		//被虐化后的释放伤害的比例
	public int[]		m_BeatGameCombo		;		//被虐化后的连击结算参数
	public int[]		m_BeatGameDebuff		;		//被虐化后的debuff属性
	/// <summary>
	/// Starts true and both loaders set it false. A default element returned for a missing key
	/// therefore still reports true through GetError.
	/// </summary>
	public bool m_bError = true;
    public CData_MonstermMurgalized_Element(){}
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}

	/// <summary>
	/// Reads fields in exactly the order Serialize writes them; changing one method without the
	/// other misaligns every later record in the packet.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_MurgalizedID 		= sPack.GetInt();		//怪物要被虐化的ID
		m_BeatGameValueLimit 		= sPack.GetIntAry1();		//设置被虐化的限制
		m_BeatGameHurt 		= sPack.GetIntAry1();		//被虐化后的释放伤害的比例
		m_BeatGameCombo 		= sPack.GetIntAry1();		//被虐化后的连击结算参数
		m_BeatGameDebuff 		= sPack.GetIntAry1();		//被虐化后的debuff属性
	}
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt		(m_MurgalizedID		);		//怪物要被虐化的ID
		sPack.PutIntAry1		(m_BeatGameValueLimit		);		//设置被虐化的限制
		sPack.PutIntAry1		(m_BeatGameHurt		);		//被虐化后的释放伤害的比例
		sPack.PutIntAry1		(m_BeatGameCombo		);		//被虐化后的连击结算参数
		sPack.PutIntAry1		(m_BeatGameDebuff		);		//被虐化后的debuff属性
	}
}
public class CData_MonstermMurgalized : CData_VirBase
{
    private static CData_MonstermMurgalized m_Instance = null;
    private Dictionary<int, CData_MonstermMurgalized_Element> m_Data = new Dictionary<int, CData_MonstermMurgalized_Element>();
    public CData_MonstermMurgalized(){}
    public static CData_MonstermMurgalized GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_MonstermMurgalized();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // The callback is bound through GetInstance(), so rows always fill the singleton even if
        // Init is called on another instance.
        ConfFact.ReqConf("MonstermMurgalized.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }
    
    public override void LoadData(string szText)
    {
	    string[][] tableArray = SystemTextManager.GetTableArray(szText);
	    for (int row = 3; row < tableArray.Length; ++row)
	    {
		    if(tableArray[row][0].Equals("\n"))
		    {
			    continue;
		    }
		    CData_MonstermMurgalized_Element element = new CData_MonstermMurgalized_Element();
		    element.SetError(false);
		    int col = 0;
		    try
		    {
		        string colName = tableArray[1][col];
		        string colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr1 = tableArray[row][col];
		        // Newlines are stripped only from the key cell; an empty or non-numeric key throws
		        // FormatException and ends the load.
		        datastr1 = datastr1.Replace("\n", string.Empty);
		        element.m_MurgalizedID = Convert.ToInt32(datastr1);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr2 = tableArray[row][col];
		        // Each of the four array columns is split on ';' and the pieces are converted by
		        // StringToIntArr.
		        element.m_BeatGameValueLimit = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(datastr2, ';'));
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr3 = tableArray[row][col];
		        element.m_BeatGameHurt = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(datastr3, ';'));
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr4 = tableArray[row][col];
		        element.m_BeatGameCombo = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(datastr4, ';'));
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr5 = tableArray[row][col];
		        element.m_BeatGameDebuff = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(datastr5, ';'));
		        col++;

		        // This trailing check reads the header only while col is still inside the header
		        // row, so finishing on the last column does not index past it. A blank column
		        // after the debuff column is skipped before the row is stored.
		        if (col < tableArray[1].Length)
		        {
		            colName = tableArray[1][col];
		            colType = tableArray[2][col];
		            if (colName == string.Empty && colType == string.Empty)
		            {
		                col++;
		            }
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

                // A repeated m_MurgalizedID is logged and breaks the row loop, so later rows are
                // not loaded.
                if (!_addItem(element.m_MurgalizedID, element))
		        {
			        break;
		        }
            	}

		catch (FormatException e)
		{
			// Logs the failing column's header name and type together with the row index and the
			// raw cell, then stops loading the remaining rows.
			string  errormsg;
			string value = tableArray[row][col];
			string key = tableArray[1][col];
			string rkey = tableArray[2][col];
			errormsg = "error:table[MonstermMurgalized]row[" + key + "] line[" + row + "] data[" + value + "] change[" + rkey + "]error!";
			Debug.LogError(errormsg);
			errormsg = e.Message;
			break;
		}
		if (0 == m_Data.Count)
		{
			string strerrormsg = "error:table[" + "MonstermMurgalized" + " size =0 error!";
			Debug.LogError(strerrormsg);
			return; 
		}
	}
    }

    private bool _addItem(int MurgalizedID, CData_MonstermMurgalized_Element element)
    {
        if (m_Data.ContainsKey(MurgalizedID))
        {
            string  strerrormsg = "error:table[MonstermMurgalized]MurgalizedID[" + MurgalizedID + "] repeat error!";
            Debug.LogError(strerrormsg);
            return false;
        }
        m_Data[MurgalizedID] = element;
        return true;
    }

    public Dictionary<int, CData_MonstermMurgalized_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Unknown IDs return a new element whose m_bError is still true and whose four arrays are
    /// null.
    /// </summary>
    public CData_MonstermMurgalized_Element GetValue_ByMurgalizedID(int MurgalizedID)
    {
        if (m_Data.ContainsKey(MurgalizedID))
        {
            return m_Data[MurgalizedID];
        }
        return new CData_MonstermMurgalized_Element();
    }

    /// <summary>
    /// m_Data is not cleared here; duplicates are logged and skipped while reading continues to the
    /// end of the packet.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_MonstermMurgalized_Element element = new CData_MonstermMurgalized_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            _addItem(element.m_MurgalizedID, element);
        }
    }

    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_MonstermMurgalized_Element> _kvPair in m_Data)
        {
            _kvPair.Value.Serialize(ref sPack);
        }
    }
}

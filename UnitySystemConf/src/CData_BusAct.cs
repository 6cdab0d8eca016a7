/*
 * Loads activity entries keyed by WellID into a lazily created singleton and can write them back
 * in binary. Init clears the map and requests BusAct.unity3d with LoadData as the callback. Each
 * text row yields seven fields. The name goes through CLanguage.getLanStr, while the begin and end
 * times stay raw strings. The byte path reads the same fields from a Packet, and both routes store
 * via _addItem, which refuses a WellID already present.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ResMgr;
using Resource = ResMgr.Resource;

/// <summary>
/// UnSerialize and Serialize use the same field order, so a new field has to be added to both at
/// the same position.
/// </summary>
public class CData_BusAct_Element
{
	public int m_WellID = 0;
	public int m_WellIndex = 0;
	public string m_WellName;
	public string m_BeginTime;
	public string m_EndTime;
	public string m_ActivityPicture;
	public int m_IsOpen = 0;
	/// <summary>
	/// True until a loader calls SetError(false), which lets a lookup miss be told apart from a
	/// loaded entry.
	/// </summary>
	public bool m_bError = true;

	public CData_BusAct_Element()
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
	/// The name is localized right after it is read; the times and picture stay as read.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_WellID = sPack.GetInt();
		m_WellIndex = sPack.GetInt();
		m_WellName = sPack.GetString();
		m_WellName = CLanguage.getLanStr(m_WellName);
		
		m_BeginTime = sPack.GetString();
		m_EndTime = sPack.GetString();
		m_ActivityPicture = sPack.GetString();
		m_IsOpen = sPack.GetInt();

	}

	/// <summary>
	/// m_WellName is written in its localized form, since that is what UnSerialize or the text
	/// loader left in the field.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_WellID);
		sPack.PutInt(m_WellIndex);
		sPack.PutStringNoZeroEnd(m_WellName);
		sPack.PutStringNoZeroEnd(m_BeginTime);
		sPack.PutStringNoZeroEnd(m_EndTime);
		sPack.PutStringNoZeroEnd(m_ActivityPicture);
		sPack.PutInt(m_IsOpen);
	}
}


public class CData_BusAct : CData_VirBase
{
	private static CData_BusAct m_Instance = null;
	/// <summary>
	/// The text loader stops at the first duplicate WellID, while the byte loader skips it and goes
	/// on.
	/// </summary>
	private Dictionary<int, CData_BusAct_Element> m_Data = new Dictionary<int, CData_BusAct_Element>();
	public CData_BusAct()
	{
	}
	public static CData_BusAct GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_BusAct();
		}
		return m_Instance;
	}

	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("BusAct.unity3d", 
			new Resource.OnReqBytesCallback(GetInstance().LoadData));
	}
	
	public override void LoadData(string szText)
	{
		string[][] szTableArray = SystemTextManager.GetTableArray(szText);
		// Data starts at row 3; rows 1 and 2 hold the header labels used for column skipping and
		// error text.
		for(int i = 3; i < szTableArray.Length; ++i)
		{
			if( szTableArray[i][0].Equals("\n"))
			{
				continue;
			}		
			CData_BusAct_Element element = new CData_BusAct_Element();
			element.SetError(false);
			int j=0;
			try
			{
				// Skips one column when both of its header cells are empty; if j then exceeds the
				// length of row 1, the row is dropped.
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				string sTxt = szTableArray[i][j];
				
				sTxt = sTxt.Replace("\n", string.Empty); 
				
				element.m_WellID = Convert.ToInt32(sTxt);				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_WellIndex = Convert.ToInt32(sTxt);				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				// Localized at load time, matching what UnSerialize does for the byte path.
				element.m_WellName = CLanguage.getLanStr(sTxt);
				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				// Times are not parsed here, so a malformed time raises no FormatException in this
				// loop.
				element.m_BeginTime = sTxt;				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_EndTime = sTxt;				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_ActivityPicture = sTxt;				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_IsOpen = Convert.ToInt32(sTxt);				
				j++;
				// A repeated WellID logs an error and ends the load.
				if(!_addItem(element.m_WellID, element))
				{
					break;
				}
			}
			catch( System.FormatException fe )
			{
				// Logs the header labels and cell of column j, then ends the load; rows already
				// stored are kept.
				string sError;
				string sData = szTableArray[i][j];
				string sRow = szTableArray[1][j];
				string sChange = szTableArray[2][j];
				
				sError = "error:table["+"BusAct"+"]row["+sRow+"] line["+i+"] data["+sData+"] change["+sChange+"]error!";
				Debug.LogError(sError);
				sError = fe.Message;
				break;
			}
			// Tested after every row reaching this point; an empty map at that moment ends the
			// load with an error.
			if(m_Data.Count == 0)
			{
				string sError = "error:table["+"BusAct"+" size =0 error!";
				Debug.LogError(sError);
				return;
			}

		}
	}

	private bool _addItem(int WellID, CData_BusAct_Element element)
	{
		if(m_Data.ContainsKey(WellID))
		{
			string sError = "error:table["+"BusAct"+"]WellID["+WellID+"] repeat error!";
			Debug.LogError(sError);
			return false;
		}
		m_Data[WellID] = element;
		return true;
	}

	public Dictionary<int, CData_BusAct_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// A missing ID gives a new element whose GetError returns true.
	/// </summary>
	public CData_BusAct_Element GetValue_ByWellID(int WellID)
	{
		if(m_Data.ContainsKey(WellID))
			return m_Data[WellID];

		return new CData_BusAct_Element();
	}

	/// <summary>
	/// Reads elements until Position reaches Size; repeats are logged and skipped.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		while(sPack.Position < sPack.Size)
		{				
			CData_BusAct_Element element = new CData_BusAct_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			_addItem(element.m_WellID, element);
		}
	}

    /// <summary>
    /// Writes each element in dictionary enumeration order, in the layout UnSerialize reads.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_BusAct_Element> kvp in m_Data)
        {
            CData_BusAct_Element element = kvp.Value;
            element.Serialize(ref sPack);
        }        
    }


}

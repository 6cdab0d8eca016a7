/*
 * Holds box entries keyed by ID, each carrying two int arrays, in a lazily created singleton. Init
 * clears the map and requests Box.unity3d with LoadData as the callback. The text path reads three
 * columns per row, and the byte path reads elements from a Packet. Both store through _addItem,
 * which rejects repeated IDs, and Serialize writes the elements back in the byte layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;
using Resource = ResMgr.Resource;

/// <summary>
/// Both arrays are null on an element that was never loaded.
/// </summary>
public class CData_Box_Element
{
	public int m_ID = 0;
	public int[] m_ShowItem;
	public int[] m_LucyItem;
	public bool m_bError = true;

	public CData_Box_Element()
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
		m_ID = sPack.GetInt();
		m_ShowItem = sPack.GetIntAry1();
		m_LucyItem = sPack.GetIntAry1();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ID);
		sPack.PutIntAry1(m_ShowItem);
		sPack.PutIntAry1(m_LucyItem);
	}
}


public class CData_Box : CData_VirBase
{
	private static CData_Box m_Instance = null;
	private Dictionary<int, CData_Box_Element> m_Data = new Dictionary<int, CData_Box_Element>();
	public CData_Box()
	{
	}
	public static CData_Box GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_Box();
		}
		return m_Instance;
	}

	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("Box.unity3d", 
			new Resource.OnReqBytesCallback(GetInstance().LoadData));
	}
	
	public override void LoadData(string szText)
	{
		string[][] szTableArray = SystemTextManager.GetTableArray(szText);
		for(int i = 3; i < szTableArray.Length; ++i)
		{
			if( szTableArray[i][0].Equals("\n"))
			{
				continue;
			}		
			CData_Box_Element element = new CData_Box_Element();
			element.SetError(false);
			int j=0;
			try
			{
				// Before each field, a column whose row-1 and row-2 headers are both empty is
				// skipped once. A row is dropped if j then exceeds the length of row 1.
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				string sTxt = szTableArray[i][j];
				
				sTxt = sTxt.Replace("\n", string.Empty); 
				
				element.m_ID = Convert.ToInt32(sTxt);				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				// The cell is split on ';' by OnGetStringArray and converted by StringToIntArr, so
				// one cell carries a whole list.
				element.m_ShowItem = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sTxt, ';'));				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_LucyItem = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sTxt, ';'));				
				j++;
				// A repeated ID ends the load.
				if(!_addItem(element.m_ID, element))
				{
					break;
				}
			}
			catch( System.FormatException fe )
			{
				// Logs the failing column's header labels and cell, then stops loading; rows
				// already stored stay.
				string sError;
				string sData = szTableArray[i][j];
				string sRow = szTableArray[1][j];
				string sChange = szTableArray[2][j];
				
				sError = "error:table["+"Box"+"]row["+sRow+"] line["+i+"] data["+sData+"] change["+sChange+"]error!";
				Debug.LogError(sError);
				sError = fe.Message;
				break;
			}
			// Tested after each row reaching this point; an empty map here logs an error and ends
			// the load.
			if(m_Data.Count == 0)
			{
				string sError = "error:table["+"Box"+" size =0 error!";
				Debug.LogError(sError);
				return;
			}

		}
	}

	private bool _addItem(int ID, CData_Box_Element element)
	{
		if(m_Data.ContainsKey(ID))
		{
			string sError = "error:table["+"Box"+"]ID["+ID+"] repeat error!";
			Debug.LogError(sError);
			return false;
		}
		m_Data[ID] = element;
		return true;
	}

	public Dictionary<int, CData_Box_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// Unknown IDs return a fresh element with m_bError true and null arrays.
	/// </summary>
	public CData_Box_Element GetValue_ByID(int ID)
	{
		if(m_Data.ContainsKey(ID))
			return m_Data[ID];

		return new CData_Box_Element();
	}

	/// <summary>
	/// Duplicates are logged and skipped, and reading goes on to the end of the Packet.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		while(sPack.Position < sPack.Size)
		{				
			CData_Box_Element element = new CData_Box_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			_addItem(element.m_ID, element);
		}
	}

    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_Box_Element> kvp in m_Data)
        {
            CData_Box_Element element = kvp.Value;
            element.Serialize(ref sPack);
        }        
    }


}

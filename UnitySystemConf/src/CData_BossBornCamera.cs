/*
 * Loads a table of boss-entry camera settings, keyed by BornCameraID, into a lazily created
 * singleton, and can write it back out in binary. Init clears the table and asks ConfFact for
 * BossBornCamera.unity3d, passing the singleton's LoadData as the callback. The text overload
 * walks a parsed grid row by row and column by column. The byte overload reads elements back to
 * back from a Packet. Both store through _addItem, which refuses duplicate IDs, and a lookup miss
 * returns a fresh element whose error flag is still true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ResMgr;
using Resource = ResMgr.Resource;

/// <summary>
/// One table row; UnSerialize and Serialize handle the eleven fields in the same fixed order, so
/// the binary layout depends on that order.
/// </summary>
public class CData_BossBornCamera_Element
{
	public int m_BornCameraID = 0;
	public int m_BornCameraDelay = 0;
	public int m_BornCameraType = 0;
	public float m_BornCameraPosX = 0.0f;
	public float m_BossBornPosX = 0.0f;
	public float m_BossBornPosZ = 0.0f;
	public float m_BosssFacing = 0.0f;
	public string m_BornCameraAni;
	public int m_BornCameraKeepTime = 0;
	public string m_BornEffect;
	public string m_tip1;
	/// <summary>
	/// Starts true, so a default-constructed element reads as an error; both loaders clear it with
	/// SetError(false) before filling the element.
	/// </summary>
	public bool m_bError = true;

	public CData_BossBornCamera_Element()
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
	/// Reads the fields in declaration order, then passes m_tip1 through CLanguage.getLanStr, so
	/// the stored tip is the converted string rather than the raw value.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_BornCameraID = sPack.GetInt();
		m_BornCameraDelay = sPack.GetInt();
		m_BornCameraType = sPack.GetInt();
		m_BornCameraPosX = sPack.GetFloat();
		m_BossBornPosX = sPack.GetFloat();
		m_BossBornPosZ = sPack.GetFloat();
		m_BosssFacing = sPack.GetFloat();
		m_BornCameraAni = sPack.GetString();
		m_BornCameraKeepTime = sPack.GetInt();
		m_BornEffect = sPack.GetString();
		m_tip1 = sPack.GetString();

		m_tip1 = CLanguage.getLanStr(m_tip1);
	}

	/// <summary>
	/// Writes the fields in the order UnSerialize reads them; m_tip1 goes out as currently held,
	/// which for a loaded element is the converted text.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_BornCameraID);
		sPack.PutInt(m_BornCameraDelay);
		sPack.PutInt(m_BornCameraType);
		sPack.PutFloat(m_BornCameraPosX);
		sPack.PutFloat(m_BossBornPosX);
		sPack.PutFloat(m_BossBornPosZ);
		sPack.PutFloat(m_BosssFacing);
		sPack.PutStringNoZeroEnd(m_BornCameraAni);
		sPack.PutInt(m_BornCameraKeepTime);
		sPack.PutStringNoZeroEnd(m_BornEffect);
		sPack.PutStringNoZeroEnd(m_tip1);
	}
}


public class CData_BossBornCamera : CData_VirBase
{
	private static CData_BossBornCamera m_Instance = null;
	private Dictionary<int, CData_BossBornCamera_Element> m_Data = new Dictionary<int, CData_BossBornCamera_Element>();
	public CData_BossBornCamera()
	{
	}
	public static CData_BossBornCamera GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_BossBornCamera();
		}
		return m_Instance;
	}

	/// <summary>
	/// The map is emptied before the request, so a reload starts from nothing and entries appear
	/// only once the callback runs.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("BossBornCamera.unity3d", 
			new Resource.OnReqBytesCallback(GetInstance().LoadData));
	}
	
	/// <summary>
	/// Rows 0 to 2 are headers, and rows 1 and 2 supply the labels shown in error messages, so data
	/// starts at row 3.
	/// </summary>
	public override void LoadData(string szText)
	{
		string[][] szTableArray = SystemTextManager.GetTableArray(szText);
		for(int i = 3; i < szTableArray.Length; ++i)
		{
			if( szTableArray[i][0].Equals("\n"))
			{
				continue;
			}		
			CData_BossBornCamera_Element element = new CData_BossBornCamera_Element();
			element.SetError(false);
			int j=0;
			try
			{
				// A column whose row-1 and row-2 header cells are both empty is stepped over once.
				// For example, if column 0 has empty headers, the ID is read from column 1 and j
				// continues from there. If j then exceeds the length of row 1, the row is
				// abandoned unstored.
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				string sTxt = szTableArray[i][j];
				
				// Only this first field has newlines stripped before parsing.
				sTxt = sTxt.Replace("\n", string.Empty); 
				
				element.m_BornCameraID = Convert.ToInt32(sTxt);				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_BornCameraDelay = Convert.ToInt32(sTxt);				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_BornCameraType = Convert.ToInt32(sTxt);				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				// Floats parse with the invariant culture, so 1.5 reads as one and a half whatever
				// the device locale.
				element.m_BornCameraPosX = float.Parse(sTxt, System.Globalization.CultureInfo.InvariantCulture);				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_BossBornPosX = float.Parse(sTxt, System.Globalization.CultureInfo.InvariantCulture);				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_BossBornPosZ = float.Parse(sTxt, System.Globalization.CultureInfo.InvariantCulture);				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_BosssFacing = float.Parse(sTxt, System.Globalization.CultureInfo.InvariantCulture);				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_BornCameraAni = sTxt;				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_BornCameraKeepTime = Convert.ToInt32(sTxt);				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				
				element.m_BornEffect = sTxt;				
				j++;
				if ((szTableArray[1][j] == string.Empty) && (szTableArray[2][j] == string.Empty)) j++;
				if (j > szTableArray[1].Length) continue;
				
				sTxt = szTableArray[i][j];
				element.m_tip1 = CLanguage.getLanStr(sTxt);
				
				j++;
				// A duplicate ID stops the whole load, not just this row.
				if(!_addItem(element.m_BornCameraID, element))
				{
					break;
				}
			}
			catch( System.FormatException fe )
			{
				// Only FormatException is caught; it logs the header labels and the cell at column
				// j, then ends the load with earlier rows kept.
				string sError;
				string sData = szTableArray[i][j];
				string sRow = szTableArray[1][j];
				string sChange = szTableArray[2][j];
				
				sError = "error:table["+"BossBornCamera"+"]row["+sRow+"] line["+i+"] data["+sData+"] change["+sChange+"]error!";
				Debug.LogError(sError);
				sError = fe.Message;
				break;
			}
			// Checked after each row that gets this far: if nothing has been stored yet, an
			// empty-table error is logged and loading returns.
			if(m_Data.Count == 0)
			{
				string sError = "error:table["+"BossBornCamera"+" size =0 error!";
				Debug.LogError(sError);
				return;
			}

		}
	}

	/// <summary>
	/// A repeated ID is logged and returns false, leaving the first entry in place.
	/// </summary>
	private bool _addItem(int BornCameraID, CData_BossBornCamera_Element element)
	{
		if(m_Data.ContainsKey(BornCameraID))
		{
			string sError = "error:table["+"BossBornCamera"+"]BornCameraID["+BornCameraID+"] repeat error!";
			Debug.LogError(sError);
			return false;
		}
		m_Data[BornCameraID] = element;
		return true;
	}

	public Dictionary<int, CData_BossBornCamera_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// A missing ID yields a new element with m_bError still true, so callers test GetError instead
	/// of null.
	/// </summary>
	public CData_BossBornCamera_Element GetValue_ByBornCameraID(int BornCameraID)
	{
		if(m_Data.ContainsKey(BornCameraID))
			return m_Data[BornCameraID];

		return new CData_BossBornCamera_Element();
	}

	/// <summary>
	/// Reads elements until Position reaches Size; duplicates are logged and dropped by _addItem,
	/// but unlike the text path, reading continues.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		while(sPack.Position < sPack.Size)
		{				
			CData_BossBornCamera_Element element = new CData_BossBornCamera_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			_addItem(element.m_BornCameraID, element);
		}
	}

    /// <summary>
    /// Appends every element in dictionary enumeration order, with no count written ahead of them.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_BossBornCamera_Element> kvp in m_Data)
        {
            CData_BossBornCamera_Element element = kvp.Value;
            element.Serialize(ref sPack);
        }        
    }


}

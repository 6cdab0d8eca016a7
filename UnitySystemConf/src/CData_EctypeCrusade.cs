/*
 * Keeps the EctypeCrusade table as one shared dictionary keyed by m_ID. Each row holds three
 * integers: m_ID, m_EctypeID and m_PackageID. Init clears the data and requests
 * EctypeCrusade.unity3d from ConfFact, with the singleton's LoadData as the callback. Text rows
 * are parsed column by column; the binary form is read and written element by element.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_EctypeCrusade : CData_VirBase
{
    /// <summary>
    /// Made on the first GetInstance call and reused afterwards.
    /// </summary>
    static private CData_EctypeCrusade m_Instance = null;
    private Dictionary<int,CData_EctypeCrusade_Element> m_Data = new Dictionary<int,CData_EctypeCrusade_Element>();
    public CData_EctypeCrusade() {}

    static public CData_EctypeCrusade GetInstance()		
    {		
		if(m_Instance == null)		
		    m_Instance = new CData_EctypeCrusade();		
		return (m_Instance);		
	}		
	/// <summary>
	/// Clears first so that a repeated Init does not hit duplicate IDs from the previous load.
	/// </summary>
	public void Init()
	{
        m_Data.Clear();
		ConfFact.ReqConf("EctypeCrusade.unity3d", GetInstance().LoadData);
	}
    
    /// <summary>
    /// Starts at row 3; rows 1 and 2 supply header cells for each column. A column whose two header
    /// cells are both empty is skipped once before the next field, so the three values can sit in
    /// columns 0 to 2 or be shifted right.
    /// </summary>
    public override void LoadData(string szText)        //文本加载
	{
	    string[][] aaStr = SystemTextManager.GetTableArray(szText);	    
	    for(int i=3; i<aaStr.Length ;i++)		
	    {		
		    // Skips a row whose first cell is only a newline.
		    if(aaStr[i][0].Equals("\n"))		
                continue;	
            CData_EctypeCrusade_Element element = new CData_EctypeCrusade_Element();
            element.SetError(false);		
		    int iIndex = 0;		
		    try
		    {
		    string strcol0 = aaStr[1][iIndex];		
		    string strcol1 = aaStr[2][iIndex];		
		    if(strcol0 == string.Empty && strcol1 == string.Empty)		
		    {		
		        iIndex++;		
		     	if(iIndex > aaStr[1].Length)		
    			    continue;	
		    }
            string str = aaStr[i][iIndex];		
		    // Newlines are stripped from the first cell before it becomes m_ID.
		    str = str.Replace("\n", string.Empty); //去掉\n字符		
		    element.m_ID = Convert.ToInt32(str);		
		    iIndex++;		
		    strcol0 = aaStr[1][iIndex];		
		    strcol1 = aaStr[2][iIndex];		
		    if(strcol0 == string.Empty && strcol1 == string.Empty)		
		    {		
		        iIndex++;		
    		 	if(iIndex > aaStr[1].Length)		
				    continue;
		    }
		    str = aaStr[i][iIndex];		
		    element.m_EctypeID = Convert.ToInt32(str);		
		    iIndex++;		
		    strcol0 = aaStr[1][iIndex];		
		    strcol1 = aaStr[2][iIndex];		
		    if(strcol0 == string.Empty && strcol1 == string.Empty)		
		    {		
		        iIndex++;		
    		 	if(iIndex > aaStr[1].Length)		
				    continue;
		    }
		    str = aaStr[i][iIndex];		
		    element.m_PackageID = Convert.ToInt32(str);		
		    iIndex++;
            // A duplicate m_ID stops the load; rows stored before it are kept.
            if (_addItem(element.m_ID, element) == false)
			    break;
		}
		catch(FormatException e)
		{
		// A FormatException from any of the three conversions ends the load, after logging the
		// header and data cells at the failing column and the row index i.
		string strerr;		
		string strdata = aaStr[i][iIndex];		
		string strrow = aaStr[1][iIndex];		
		string strcol = aaStr[2][iIndex];		
		strerr = "error:table[EctypeCrusade]row["+strrow+"] line["+i+"] data["+strdata+"] change["+strcol+"]error!";		
		Debug.LogError(strerr);		
		strerr = e.Message;		
		break;		
		}		
		// Inside the row loop: if nothing has been stored yet, it logs and returns.
		if(m_Data.Count == 0)		
		{		
		string strerr;		
		strerr = "error:table[EctypeCrusade size =0 error!";		
		Debug.LogError(strerr);		
		return;		
		}		
	}		
}

	/// <summary>
	/// Returns false and logs without overwriting when the ID already exists.
	/// </summary>
	private bool _addItem(int ID, CData_EctypeCrusade_Element element)		
    {		
       if (m_Data.ContainsKey(ID) == true) 
       {		
			string strerr = "error:table[EctypeCrusade]ID[" + ID + "] repeat error!";		
			Debug.LogError(strerr);		
			return false;		
		}		
		m_Data[ID] = element;		
		return true;		
	}		
	
	////获取表里全部信息
    public Dictionary<int, CData_EctypeCrusade_Element> GetAll()		
    {		
		// Returns the live dictionary, so callers share its contents with the table.
		return (m_Data);		
    }
	
	//单个获取
    public CData_EctypeCrusade_Element GetValue_ByID(int ID)		
    {		
        if(m_Data.ContainsKey(ID) == true)
            return m_Data[ID];	        
        // The fallback element keeps m_bError true, so GetError on the result shows that no row
        // had this ID.
        return new CData_EctypeCrusade_Element();		
    }
	    
	 //二进制转换	
	public override void LoadData(byte[] bytes)
    {
        // Reads elements until the position reaches the packet size.
        Packet pPacket = new Packet(bytes);       
        while (pPacket.Position < pPacket.Size)
        {
            CData_EctypeCrusade_Element element = new CData_EctypeCrusade_Element();
            element.SetError(false);
            element.UnSerialize(pPacket);
            // Duplicates are logged but do not stop binary loading.
            _addItem(element.m_ID, element);
        }
    }
	
	public override void Serialize(ref Packet sPack)
    {        
        // Output order follows dictionary enumeration, with no count written.
        foreach (KeyValuePair<int, CData_EctypeCrusade_Element> KeyValue in m_Data)       
        {
            KeyValue.Value.Serialize(ref sPack);
        }
    }
}

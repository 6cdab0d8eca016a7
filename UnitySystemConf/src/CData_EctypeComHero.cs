/*
 * Keeps the EctypeComHero table as one shared dictionary keyed by m_ComHeroID, filled either from
 * table text or from a binary packet. Init empties the dictionary, then passes the singleton's
 * LoadData to ConfFact.ReqConf for the EctypeComHero.unity3d asset. The text loader walks data
 * rows from index 3 and reads one cell per field in a fixed column order. It steps past a column
 * whose two header rows are both empty. The binary loader reads elements back to back until the
 * packet is used up, and Serialize writes them in that same form. Callers read results through
 * GetAll or GetValue_ByComHeroID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_EctypeComHero : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call and returned unchanged on every later call.
    /// </summary>
    static private CData_EctypeComHero m_Instance = null;
    /// <summary>
    /// Rows keyed by m_ComHeroID; _addItem keeps each key unique, and Init empties it before a
    /// reload.
    /// </summary>
    private Dictionary<int,CData_EctypeComHero_Element> m_Data = new Dictionary<int,CData_EctypeComHero_Element>();
    public CData_EctypeComHero() {}

    static public CData_EctypeComHero GetInstance()		
    {		
		if(m_Instance == null)		
		    m_Instance = new CData_EctypeComHero();		
		return (m_Instance);		
	}		
	/// <summary>
	/// Clearing first keeps a reload from colliding in _addItem with keys left by an earlier load.
	/// The callback is bound to the singleton, so the data lands there even if Init is called on
	/// another instance.
	/// </summary>
	public void Init()
	{
        m_Data.Clear();
		ConfFact.ReqConf("EctypeComHero.unity3d", GetInstance().LoadData);
	}
    
    /// <summary>
    /// Rows 1 and 2 of aaStr serve as header rows that are checked per column, and data starts at
    /// row 3. Before each field, the column is skipped once if both header cells are empty. For
    /// example, if column 0 has empty headers, the ID comes from column 1 and the hero list from
    /// column 2.
    /// </summary>
    public override void LoadData(string szText)        //文本加载
	{
	    string[][] aaStr = SystemTextManager.GetTableArray(szText);	    
	    for(int i=3; i<aaStr.Length ;i++)		
	    {		
		    // A row whose first cell is only a newline counts as blank and is skipped.
		    if(aaStr[i][0].Equals("\n"))		
                continue;	
            CData_EctypeComHero_Element element = new CData_EctypeComHero_Element();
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
		    // Newline characters are removed from the first cell only, before it is converted to
		    // the ID.
		    str = str.Replace("\n", string.Empty); //去掉\n字符		
		    element.m_ComHeroID = Convert.ToInt32(str);		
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
		    // Each list field is passed through OnGetStringArray with ';' and then StringToIntArr,
		    // giving one int array per cell; every field from here to m_Relation follows this
		    // pattern.
		    element.m_HeroID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';' ));		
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
		    element.m_HeroLevel = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';' ));		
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
		    element.m_HeroQuality = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';' ));		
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
		    element.m_HeroState = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';' ));		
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
		    element.m_Equip = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';' ));		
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
		    element.m_GridLevel = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';' ));		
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
		    element.m_SkillLevel = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';' ));		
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
		    element.m_Relation = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';' ));		
		    iIndex++;
            // A repeated m_ComHeroID ends the load: later rows are not read, but rows already
            // added stay.
            if (_addItem(element.m_ComHeroID, element) == false)
			    break;
		}
		catch(FormatException e)
		{
		// A cell that fails Convert.ToInt32 stops the whole load. The log names the header cells
		// and data cell at the failing column, plus the row index i. Only FormatException is
		// handled here.
		string strerr;		
		string strdata = aaStr[i][iIndex];		
		string strrow = aaStr[1][iIndex];		
		string strcol = aaStr[2][iIndex];		
		strerr = "error:table[EctypeComHero]row["+strrow+"] line["+i+"] data["+strdata+"] change["+strcol+"]error!";		
		Debug.LogError(strerr);		
		strerr = e.Message;		
		break;		
		}		
		// Runs after each row that reaches this point; if nothing is stored it logs and leaves
		// LoadData.
		if(m_Data.Count == 0)		
		{		
		string strerr;		
		strerr = "error:table[EctypeComHero size =0 error!";		
		Debug.LogError(strerr);		
		return;		
		}		
	}		
}

	/// <summary>
	/// On a repeated key it logs and returns false without replacing the stored element, so the
	/// first row with that ID wins.
	/// </summary>
	private bool _addItem(int ComHeroID, CData_EctypeComHero_Element element)		
    {		
       if (m_Data.ContainsKey(ComHeroID) == true) 
       {		
			string strerr = "error:table[EctypeComHero]ComHeroID[" + ComHeroID + "] repeat error!";		
			Debug.LogError(strerr);		
			return false;		
		}		
		m_Data[ComHeroID] = element;		
		return true;		
	}		
	
	////获取表里全部信息
    public Dictionary<int, CData_EctypeComHero_Element> GetAll()		
    {		
		// Returns the stored dictionary itself, so changes a caller makes show up in the table.
		return (m_Data);		
    }
	
	//单个获取
    public CData_EctypeComHero_Element GetValue_ByComHeroID(int ComHeroID)		
    {		
        // A missing ID yields a fresh default element instead of null.
        if(m_Data.ContainsKey(ComHeroID) == true)
            return m_Data[ComHeroID];	        
        return new CData_EctypeComHero_Element();		
    }
	    
	 //二进制转换	
	public override void LoadData(byte[] bytes)
    {
        // Reads elements until the position reaches the packet size, so each UnSerialize must
        // consume exactly the bytes that Serialize wrote for it.
        Packet pPacket = new Packet(bytes);       
        while (pPacket.Position < pPacket.Size)
        {
            CData_EctypeComHero_Element element = new CData_EctypeComHero_Element();
            element.SetError(false);
            element.UnSerialize(pPacket);
            // Unlike the text loader, a repeated key here is only logged, and reading continues
            // with the next element.
            _addItem(element.m_ComHeroID, element);
        }
    }
	
	public override void Serialize(ref Packet sPack)
    {        
        // Elements are written in dictionary order with no count or separator, which the binary
        // LoadData handles by reading until the data ends.
        foreach (KeyValuePair<int, CData_EctypeComHero_Element> KeyValue in m_Data)       
        {
            KeyValue.Value.Serialize(ref sPack);
        }
    }
}

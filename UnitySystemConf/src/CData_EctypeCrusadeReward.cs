/*
 * Keeps the EctypeCrusadeReward table as one shared dictionary keyed by m_IndexID. Each row holds
 * eleven integers: diamond costs, two costs of different kinds with their amounts and display
 * values, and a reward item with its count. Init clears the dictionary and requests
 * EctypeCrusadeReward.unity3d, with the singleton's LoadData as the callback. The text loader
 * fills each element column by column; LoadData(byte[]) and Serialize move the same elements
 * through a packet in one fixed layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_EctypeCrusadeReward : CData_VirBase
{
    /// <summary>
    /// Shared instance, created lazily by GetInstance.
    /// </summary>
    static private CData_EctypeCrusadeReward m_Instance = null;
    /// <summary>
    /// m_IndexID to row; _addItem keeps each key unique.
    /// </summary>
    private Dictionary<int,CData_EctypeCrusadeReward_Element> m_Data = new Dictionary<int,CData_EctypeCrusadeReward_Element>();
    public CData_EctypeCrusadeReward() {}

    static public CData_EctypeCrusadeReward GetInstance()		
    {		
		if(m_Instance == null)		
		    m_Instance = new CData_EctypeCrusadeReward();		
		return (m_Instance);		
	}		
	/// <summary>
	/// The clear comes before the request so that keys from an earlier load cannot trigger
	/// duplicate errors.
	/// </summary>
	public void Init()
	{
        m_Data.Clear();
		ConfFact.ReqConf("EctypeCrusadeReward.unity3d", GetInstance().LoadData);
	}
    
    /// <summary>
    /// Data rows start at index 3; rows 1 and 2 hold the header cells checked for each column. When
    /// both header cells of a column are empty, the parser moves one column right before reading
    /// the field. For example, with an empty column 3, m_ShowDiamond comes from column 2,
    /// m_NeedCoin1 from column 4, and everything after shifts by one.
    /// </summary>
    public override void LoadData(string szText)        //文本加载
	{
	    string[][] aaStr = SystemTextManager.GetTableArray(szText);	    
	    for(int i=3; i<aaStr.Length ;i++)		
	    {		
		    // A first cell of just a newline marks a blank row, which is skipped.
		    if(aaStr[i][0].Equals("\n"))		
                continue;	
            CData_EctypeCrusadeReward_Element element = new CData_EctypeCrusadeReward_Element();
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
		    // Only this first cell has newlines removed before conversion.
		    str = str.Replace("\n", string.Empty); //去掉\n字符		
		    element.m_IndexID = Convert.ToInt32(str);		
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
		    // All eleven fields use Convert.ToInt32, so a blank or non-numeric cell in any of them
		    // throws FormatException and the catch ends the load.
		    element.m_NeedDiamond = Convert.ToInt32(str);		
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
		    element.m_ShowDiamond = Convert.ToInt32(str);		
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
		    element.m_NeedCoin1 = Convert.ToInt32(str);		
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
		    element.m_NeedCoinNum1 = Convert.ToInt32(str);		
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
		    element.m_ShowCoinNum1 = Convert.ToInt32(str);		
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
		    element.m_NeedCoin2 = Convert.ToInt32(str);		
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
		    element.m_NeedCoinNum2 = Convert.ToInt32(str);		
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
		    element.m_ShowCoinNum2 = Convert.ToInt32(str);		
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
		    element.m_RewardItem = Convert.ToInt32(str);		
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
		    element.m_RewardItemNum = Convert.ToInt32(str);		
		    iIndex++;
            // Stops at the first repeated m_IndexID, keeping the rows added before it.
            if (_addItem(element.m_IndexID, element) == false)
			    break;
		}
		catch(FormatException e)
		{
		// Builds the log from the header cells and data cell at the column where conversion
		// failed, plus the row index i, then breaks out of the row loop.
		string strerr;		
		string strdata = aaStr[i][iIndex];		
		string strrow = aaStr[1][iIndex];		
		string strcol = aaStr[2][iIndex];		
		strerr = "error:table[EctypeCrusadeReward]row["+strrow+"] line["+i+"] data["+strdata+"] change["+strcol+"]error!";		
		Debug.LogError(strerr);		
		strerr = e.Message;		
		break;		
		}		
		// Checked after each row that reaches it; an empty dictionary is logged and the method
		// returns.
		if(m_Data.Count == 0)		
		{		
		string strerr;		
		strerr = "error:table[EctypeCrusadeReward size =0 error!";		
		Debug.LogError(strerr);		
		return;		
		}		
	}		
}

	/// <summary>
	/// A key already present is logged and refused, so the earlier row stays in place.
	/// </summary>
	private bool _addItem(int IndexID, CData_EctypeCrusadeReward_Element element)		
    {		
       if (m_Data.ContainsKey(IndexID) == true) 
       {		
			string strerr = "error:table[EctypeCrusadeReward]IndexID[" + IndexID + "] repeat error!";		
			Debug.LogError(strerr);		
			return false;		
		}		
		m_Data[IndexID] = element;		
		return true;		
	}		
	
	////获取表里全部信息
    public Dictionary<int, CData_EctypeCrusadeReward_Element> GetAll()		
    {		
		// The caller gets the same dictionary object the table uses.
		return (m_Data);		
    }
	
	//单个获取
    public CData_EctypeCrusadeReward_Element GetValue_ByIndexID(int IndexID)		
    {		
        // Returns a new element on a miss; its m_bError stays true, so GetError marks it as not
        // loaded.
        if(m_Data.ContainsKey(IndexID) == true)
            return m_Data[IndexID];	        
        return new CData_EctypeCrusadeReward_Element();		
    }
	    
	 //二进制转换	
	public override void LoadData(byte[] bytes)
    {
        // Walks the packet until Position reaches Size, one element at a time.
        Packet pPacket = new Packet(bytes);       
        while (pPacket.Position < pPacket.Size)
        {
            CData_EctypeCrusadeReward_Element element = new CData_EctypeCrusadeReward_Element();
            element.SetError(false);
            element.UnSerialize(pPacket);
            // A duplicate is logged by _addItem but reading continues.
            _addItem(element.m_IndexID, element);
        }
    }
	
	public override void Serialize(ref Packet sPack)
    {        
        // Writes every element in dictionary order with no header, matching the binary loader.
        foreach (KeyValuePair<int, CData_EctypeCrusadeReward_Element> KeyValue in m_Data)       
        {
            KeyValue.Value.Serialize(ref sPack);
        }
    }
}

/*
 * Keeps the EctypeCondition table in one shared dictionary keyed by m_ConditionIndex, loaded from
 * table text or from a packet. Init clears the dictionary and asks ConfFact for
 * EctypeCondition.unity3d, with the singleton's LoadData as the callback. The text loader reads
 * each data row into a CData_EctypeCondition_Element: integers for the index, type and five
 * parameters, then three strings converted by CLanguage.getLanStr. The binary path reads elements
 * back to back, and Serialize writes them out in the form that path reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_EctypeCondition : CData_VirBase
{
    /// <summary>
    /// Lazily created by GetInstance and shared by every caller.
    /// </summary>
    static private CData_EctypeCondition m_Instance = null;
    /// <summary>
    /// Maps m_ConditionIndex to its row; duplicate indexes are refused by _addItem.
    /// </summary>
    private Dictionary<int,CData_EctypeCondition_Element> m_Data = new Dictionary<int,CData_EctypeCondition_Element>();
    public CData_EctypeCondition() {}

    static public CData_EctypeCondition GetInstance()		
    {		
		if(m_Instance == null)		
		    m_Instance = new CData_EctypeCondition();		
		return (m_Instance);		
	}		
	/// <summary>
	/// Emptying m_Data first lets a second Init load the same indexes without duplicate-key errors.
	/// </summary>
	public void Init()
	{
        m_Data.Clear();
		ConfFact.ReqConf("EctypeCondition.unity3d", GetInstance().LoadData);
	}
    
    /// <summary>
    /// Data rows begin at index 3, and rows 1 and 2 hold the per-column header cells. If both
    /// header cells of a column are empty, that column is skipped once before the field is read. So
    /// with empty headers at column 0, m_ConditionIndex is read from column 1 and m_ConditionType
    /// from column 2.
    /// </summary>
    public override void LoadData(string szText)        //文本加载
	{
	    string[][] aaStr = SystemTextManager.GetTableArray(szText);	    
	    for(int i=3; i<aaStr.Length ;i++)		
	    {		
		    // Rows whose first cell is exactly a newline are skipped as blank.
		    if(aaStr[i][0].Equals("\n"))		
                continue;	
            CData_EctypeCondition_Element element = new CData_EctypeCondition_Element();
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
		    str = str.Replace("\n", string.Empty); //去掉\n字符		
		    element.m_ConditionIndex = Convert.ToInt32(str);		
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
		    // The type and Param1 to Param5 are plain integers; an empty or non-numeric cell
		    // throws FormatException and ends the load in the catch below.
		    element.m_ConditionType = Convert.ToInt32(str);		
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
		    element.m_Param1 = Convert.ToInt32(str);		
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
		    element.m_Param2 = Convert.ToInt32(str);		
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
		    element.m_Param3 = Convert.ToInt32(str);		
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
		    element.m_Param4 = Convert.ToInt32(str);		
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
		    element.m_Param5 = Convert.ToInt32(str);		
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
		    // The three text fields are stored as the output of CLanguage.getLanStr, not as the
		    // raw cell text.
		    element.m_ConditionDescript = CLanguage.getLanStr(str);		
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
		    element.m_errmsg = CLanguage.getLanStr(str);		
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
		    element.m_UIShow = CLanguage.getLanStr(str);		
		    iIndex++;
            // A duplicate index stops reading further rows; rows added before it remain.
            if (_addItem(element.m_ConditionIndex, element) == false)
			    break;
		}
		catch(FormatException e)
		{
		// Logs the header cells and data cell at the column that failed, plus the row index i,
		// then abandons the remaining rows.
		string strerr;		
		string strdata = aaStr[i][iIndex];		
		string strrow = aaStr[1][iIndex];		
		string strcol = aaStr[2][iIndex];		
		strerr = "error:table[EctypeCondition]row["+strrow+"] line["+i+"] data["+strdata+"] change["+strcol+"]error!";		
		Debug.LogError(strerr);		
		strerr = e.Message;		
		break;		
		}		
		// Checked inside the row loop; with an empty dictionary it logs and returns.
		if(m_Data.Count == 0)		
		{		
		string strerr;		
		strerr = "error:table[EctypeCondition size =0 error!";		
		Debug.LogError(strerr);		
		return;		
		}		
	}		
}

	/// <summary>
	/// Refuses a key that is already present and logs it, keeping the first element stored for that
	/// index.
	/// </summary>
	private bool _addItem(int ConditionIndex, CData_EctypeCondition_Element element)		
    {		
       if (m_Data.ContainsKey(ConditionIndex) == true) 
       {		
			string strerr = "error:table[EctypeCondition]ConditionIndex[" + ConditionIndex + "] repeat error!";		
			Debug.LogError(strerr);		
			return false;		
		}		
		m_Data[ConditionIndex] = element;		
		return true;		
	}		
	
	////获取表里全部信息
    public Dictionary<int, CData_EctypeCondition_Element> GetAll()		
    {		
		// Hands out the live dictionary rather than a copy.
		return (m_Data);		
    }
	
	//单个获取
    public CData_EctypeCondition_Element GetValue_ByConditionIndex(int ConditionIndex)		
    {		
        // A miss returns a new element whose m_bError is still true, because only the loaders call
        // SetError(false); GetError therefore tells a miss apart from a loaded row.
        if(m_Data.ContainsKey(ConditionIndex) == true)
            return m_Data[ConditionIndex];	        
        return new CData_EctypeCondition_Element();		
    }
	    
	 //二进制转换	
	public override void LoadData(byte[] bytes)
    {
        // Consumes the packet element by element until Position reaches Size.
        Packet pPacket = new Packet(bytes);       
        while (pPacket.Position < pPacket.Size)
        {
            CData_EctypeCondition_Element element = new CData_EctypeCondition_Element();
            element.SetError(false);
            element.UnSerialize(pPacket);
            // The result of _addItem is ignored here, so a duplicate is logged and reading goes
            // on.
            _addItem(element.m_ConditionIndex, element);
        }
    }
	
	public override void Serialize(ref Packet sPack)
    {        
        // Writes elements in dictionary order, back to back, in the form the binary LoadData
        // reads.
        foreach (KeyValuePair<int, CData_EctypeCondition_Element> KeyValue in m_Data)       
        {
            KeyValue.Value.Serialize(ref sPack);
        }
    }
}

/*
 * Defines a row holding an ectype ID, a model string, a size, a float array and two state strings,
 * and a shared table of those rows keyed by m_EctypeID. Init clears m_Data and requests
 * HardChallengeCfg.unity3d. The text LoadData then reads each data row column by column, while the
 * byte LoadData reads rows from a Packet. Both insert through _addItem, which rejects a repeated
 * ID, and GetValue_ByEctypeID falls back to a new element when an ID is missing.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class CData_HardChallengeCfg_Element 
{
	public int m_EctypeID;
	public string m_Model;
	public float m_Size;
	public float[] m_Forward;
	public string m_NoPassState;
	public string m_PassState;
	/// <summary>
	/// Starts true, so a newly built element reports an error. Both loaders set it to false before
	/// filling the fields, and the fallback from GetValue_ByEctypeID keeps it true, which callers
	/// can check with GetError.
	/// </summary>
	public bool m_bError = true;
	
	public bool GetError()
	{
		return m_bError;
	}
	
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	
	
	//!按照流文件读取方法
	public void UnSerialize(Packet sPack)
	{
		// Field order here must match Serialize exactly, because the packet has no field tags;
		// reordering one side misreads this row and every row after it.
		m_EctypeID = sPack.GetInt();
		m_Model = sPack.GetString();
		m_Size = sPack.GetFloat();
		m_Forward = sPack.GetFloatAry1();
		m_NoPassState = sPack.GetString();
		m_PassState = sPack.GetString();
	}
	
	//!按照流文件存储方法
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_EctypeID);
		sPack.PutStringNoZeroEnd(m_Model);
		sPack.PutFloat(m_Size);
		sPack.PutFloatAry1(m_Forward);
		sPack.PutStringNoZeroEnd(m_NoPassState);
		sPack.PutStringNoZeroEnd(m_PassState);
	}
}

public class CData_HardChallengeCfg : CData_VirBase
{
	static CData_HardChallengeCfg m_Instance;

	Dictionary<int, CData_HardChallengeCfg_Element> m_Data = new Dictionary<int, CData_HardChallengeCfg_Element>();

	//初始方法
	public CData_HardChallengeCfg()
	{
	}
	
	public static CData_HardChallengeCfg GetInstance()
	{
		if (null == m_Instance)
		{
			m_Instance = new CData_HardChallengeCfg();
		}
		return m_Instance;
	}
	
	//!加载方法
    public void Init()
    {
		//清空数据
		m_Data.Clear();
		
		//加载数据
		ConfFact.ReqConf("HardChallengeCfg.unity3d", ((CData_HardChallengeCfg)GetInstance()).LoadData);
	} 
	
	override public void LoadData(string szText)
	{
        //==解析==//
		int iIndex;
		string[][] sStrList = SystemTextManager.GetTableArray(szText);
		for (iIndex = CConstanctValue.ZeroValue + CConstanctValue.ThreeValue; iIndex < sStrList.Length; ++iIndex)
		{
			if (sStrList[iIndex][CConstanctValue.ZeroValue].Equals("\n"))
				continue;
			
			CData_HardChallengeCfg_Element element = new CData_HardChallengeCfg_Element();
			element.SetError(false);
			
			//字段var和desc对比
			int iValueColumn = CConstanctValue.ZeroValue;
			try
			{
				string sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				string sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_EctypeID==//
				string sColumn = sStrList[iIndex][iValueColumn];
				sColumn = sColumn.Replace("\n", string.Empty);
				//不是枚举型、自定义型，直接转化。
                element.m_EctypeID = System.Convert.ToInt32(sColumn);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_Model==//
				sColumn = sStrList[iIndex][iValueColumn];
				// String fields keep the cell text as it is and cannot raise FormatException; only
				// m_EctypeID and m_Size can end the load that way.
				element.m_Model = sColumn;
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_Size==//
				sColumn = sStrList[iIndex][iValueColumn];
				// float.Parse uses the invariant culture, so the table must use '.' as the decimal
				// separator. A bad value throws FormatException and ends the load.
				element.m_Size = float.Parse(sColumn, System.Globalization.CultureInfo.InvariantCulture);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_Forward==//
				sColumn = sStrList[iIndex][iValueColumn];
                // The cell is split on ';' by OnGetStringArray and the parts go to
                // SystemOperation.StringToFloatArr, so the table stores this array as one
                // ';'-separated cell.
                element.m_Forward = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(sColumn, ';'));
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_NoPassState==//
				sColumn = sStrList[iIndex][iValueColumn];
				element.m_NoPassState = sColumn;
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_PassState==//
				sColumn = sStrList[iIndex][iValueColumn];
				element.m_PassState = sColumn;
				iValueColumn++;
			}
			catch(System.FormatException ex)
			{
				// As in the other tables, the failing column's var name, line and cell text are
				// logged, and the break ends the whole load, keeping rows already added.
				string s = sStrList[iIndex][iValueColumn];
				string sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				string sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				string str =  "error:table[HardChallengeCfg]" + @"row[" + sVar + "] line[" + iIndex + "] data[" + s + "] change[" + sDesc + "]error!";
				Debug.LogError(str);
				
				string strException = ex.Message;
				break;
			}
			
			//唯一标识判断
			if (!_addItem(element.m_EctypeID, element)) 
				break;
		}
		
		//检测数组长度是否为0
		if (m_Data.Count == 0)
		{
			string str = "error:table[HardChallengeCfg" + " size =0" + " error!";
			Debug.LogError(str);
			return;
		}
	}
	
	bool _addItem(int EctypeID, CData_HardChallengeCfg_Element element)
	{
		if (m_Data.ContainsKey(EctypeID))
		{
			string str = "error:table[HardChallengeCfg" + "]" + "EctypeID[" + EctypeID + "] repeat error!";
			Debug.LogError(str);
			return false;
		}
		m_Data[EctypeID] = element;
		return true;
	}
	
	//得到类型中的元素列表
	public Dictionary<int, CData_HardChallengeCfg_Element> GetAll()
	{
		return m_Data;
	}
	
	//根据变量值得到该类中的是否指定值
    public CData_HardChallengeCfg_Element GetValue_ByEctypeID(int EctypeID)
    {
		// An unknown ID returns a new element whose m_bError is still true, so GetError tells it
		// apart from a loaded row.
		if(m_Data.ContainsKey(EctypeID))
		{
			return m_Data[EctypeID];
		}
		else
		{
            return new CData_HardChallengeCfg_Element();
		}
    }
	
	//!按照流文件读取方法
	override public void LoadData(byte[] bytes)
	{
		Packet sReadPack = new Packet(bytes);
		while(sReadPack.Position < sReadPack.Size)
		{
			CData_HardChallengeCfg_Element element = new CData_HardChallengeCfg_Element();
			element.SetError(false);
			element.UnSerialize(sReadPack);
			// The result is not checked: a duplicate ID is logged and skipped, and reading goes
			// on.
			_addItem(element.m_EctypeID, element);
		}
	}
	
	//!按照流文件存储方法
	override public void Serialize(ref Packet sPack)
	{
		// Rows are written in dictionary order; the byte loader keys each one by its own
		// m_EctypeID, so order does not matter when reading them back.
		Dictionary<int, CData_HardChallengeCfg_Element>.Enumerator enumerator = m_Data.GetEnumerator();
		while(enumerator.MoveNext())
		{
			enumerator.Current.Value.Serialize(ref sPack);
		}
	}
}

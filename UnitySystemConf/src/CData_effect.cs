/*
 * Loads the effect table into a dictionary keyed by effect ID and serves lookups from one shared
 * instance. Init clears the map and requests the "effect.unity3d" text through ConfFact, with
 * LoadData(string) as the callback. That method walks the tab-like table row by row, parses each
 * cell into a CData_effect_Element, and stores it through _addItem, which rejects duplicate IDs.
 * The same map can also be filled from a binary Packet by LoadData(byte[]) and written back by
 * Serialize, which relies on the element's own UnSerialize and Serialize to keep the field order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime .InteropServices ;

/// <summary>
/// file: CData_effect
/// </summary>
public class CData_effect: CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call and reused afterwards; the constructor is public, so
    /// other instances can still exist beside this one.
    /// </summary>
    static private CData_effect m_Instance = null;
	/// <summary>
	/// Keyed by m_EffectID, and each ID appears at most once because _addItem refuses repeats.
	/// </summary>
	Dictionary<int, CData_effect_Element> m_Data = new Dictionary<int, CData_effect_Element>();

    public CData_effect()
		
	{
	}
	/// <summary>
	/// Creates the shared instance lazily with no locking, so the first call must not race with
	/// another thread's first call.
	/// </summary>
	static public CData_effect GetInstance()										
  	{												
    	if(m_Instance == null) m_Instance = new CData_effect();	
    	return m_Instance;
  	}	
	/// <summary>
	/// The map cleared here belongs to the instance Init is called on, while the callback is bound
	/// to the shared instance, so the two differ only when Init is called on a separately
	/// constructed object.
	/// </summary>
	public void Init()															
	{																
		m_Data .Clear ();
		ConfFact.ReqConf("effect.unity3d",GetInstance().LoadData);											
	}	
	/// <summary>
	/// Reads the fields column by column with the cursor j. Before each field, a column whose
	/// variable-name and label header cells are both empty is treated as a description column and
	/// skipped, one column at a time. If the cursor then runs past the header width, the row is
	/// abandoned without being stored.
	/// </summary>
	public override void LoadData( string szText )														
	{
		// The result is indexed as table[row][column]; rows 1 and 2 are the header rows that every
		// column check consults.
		string[][] table = SystemTextManager.GetTableArray(szText); 												
		//第1行注释，第2行变量，第3行中文标注，之后具体内容
		for (int i = 3; i < table.Length; ++i)										
		{																	
			// A row whose first cell is just a newline is taken as blank and skipped before any
			// parsing.
			if (table[i][0].Equals("\n"))															
			{											
				continue;													
			}	
			// A fresh element per row, marked as not in error; it reaches the map only if every
			// column parses and the bounds checks pass.
			CData_effect_Element element = new CData_effect_Element();								
			element.SetError( false );														
			// j is an absolute column index that includes skipped description columns, so header
			// rows and data rows must share the same column layout.
			int j = 0;												
			try														
			{		
				string strRow = table[1][j];
				string strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				// continue here leaves the try block and moves to the next table row, dropping the
				// partly filled element.
				if(j >= table[1].Length )
				{
					continue;
				}
				
				string data = table[i][j];		
                // Newlines are removed from the ID cell only, so a trailing line break in that
                // cell still converts, for example "1001\n" becomes 1001.
                data = data.Replace("\n", string.Empty);		
				element.m_EffectID = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				// The cell is passed through CLanguage.getLanStr instead of being stored as
				// written.
				element.m_tip1 = CLanguage.getLanStr(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				// Convert.ToInt32 on a string accepts only integer text, so "12" gives 12, while
				// "1.5" or an empty cell throws FormatException, which ends the load in the catch
				// below.
				element.m_Element = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_HurtType = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_EffectLV = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_OperEnum = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				// Parsed with the invariant culture, so a '.' decimal mark reads the same on every
				// machine.
				element.m_Value0 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Value1 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Value2 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Value3 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_ChanTatolTime = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_ChanIntTime = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_IsControlEff = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_IsHover = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_KoAddTime = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_CraneAddTime = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_IsPosition = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_IsStopSkill = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_EffType= Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				// The cell is split on ';' and the parts are turned into an int array by
				// SystemOperation.StringToIntArr.
				element.m_InterType = SystemOperation.StringToIntArr (SystemTextManager.OnGetStringArray(data, ';'));	//拆分int数组
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_InterIDList = SystemOperation.StringToIntArr (SystemTextManager.OnGetStringArray(data, ';'));	//拆分int数组				
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_OverMax = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				// Two separators are passed, ';' and '/', so the cell is split on two levels into
				// a nested string array.
				element.m_HitEff = SystemOperation.OnGetStringArray(data,';','/');	//拆分string二维数组
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_KeepEff = SystemOperation.OnGetStringArray(data,';','/');	//拆分string二维数组
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_LayerEff = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_BaseHit = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_IsHit = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				// Kept as the raw cell string with no conversion, so this column cannot raise a
				// parse error; the same holds for the other attribute-ID columns.
				element.m_Layer1AttrID1 = data;
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer1AttrValue1 = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer1AttrID2 = data;
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer1AttrValue2 = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer1AttrID3 = data;
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer1AttrValue3 = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer2AttrID1 = data;
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer2AttrValue1 = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer2AttrID2 = data;
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer2AttrValue2 = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer2AttrID3 = data;
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer2AttrValue3 = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer3AttrID1 = data;
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer3AttrValue1 = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer3AttrID2 = data;
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer3AttrValue2 = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer3AttrID3 = data;
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer3AttrValue3 = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_OperType = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_OperAttrID = data;
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_AttType = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_BaseNum = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				// Parsed as a float with the invariant culture, so "0.5" is read as one half on
				// every machine.
				element.m_LvupNum = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer1Para1 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer1Para2 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer1Para3 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer2Para1 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer2Para2 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer2Para3 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer3Para1 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer3Para2 = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Layer3Para3  = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_Shake= Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				// Stored as written, with no conversion.
				element.m_HitSound = data;
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				// Like m_tip1, this text is passed through CLanguage.getLanStr.
				element.m_EffectText = CLanguage.getLanStr(data );
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_MoveAfterimage = Convert.ToInt32(data);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				element.m_AfterimageInfo = float .Parse(data, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				strRow = table[1][j];
				strCol= table[2][j];
				if(strRow==string .Empty  && strCol== string .Empty )
				{
					//add Description
					j++;
				}
				if(j >= table[1].Length )
				{
					continue;
				}
				
				data = table[i][j];		
				// Last column of the row: the cell is split on ';' and converted to floats, and no
				// header check follows because no further field is read.
				element.m_AfterimageColor = SystemOperation.StringToFloatArr (SystemTextManager.OnGetStringArray(data, ';'));
				j++;											
				// A repeated ID is refused by _addItem, and break then stops reading every later
				// row, while rows already stored stay in the map.
				if(_addItem(element .m_EffectID,element )==false )								
					break;												
			}															
			catch (FormatException fe)									
			{															
				// Only FormatException is caught here; other exceptions, such as OverflowException
				// from an oversized integer, leave LoadData. j still points at the cell that
				// failed, so for a bad cell "abc" in data row 5 the log shows line[5] data[abc]
				// along with that column's two header cells. break ends the whole load, and rows
				// stored earlier are kept.
				string strError;											
				string str11 = table[i][j];										
				string str12 = table[1][j];										
				string str13 = table[2][j];										
				strError = "error:table[effect]row["+str12+"] line["+i+"] data["+str11+"] change["+str13+"]error!"; 
				Debug.LogError(strError);								
				strError = fe.Message;		    							
				break;														
			}															
			if(0 == m_Data.Count )											
			{															
				string strError = "error:table[effect size =0 error!" ; 
				Debug.LogError(strError);								
				return;									
			}	
		}																			
	}	
	
	/// <summary>
	/// Checks for an existing key first, so the first row with a given ID wins and every later
	/// duplicate is only logged. The false return lets the text loader stop at the duplicate.
	/// </summary>
	private bool _addItem(int EffectID,CData_effect_Element element ) 						
	{
		if (m_Data .ContainsKey (EffectID ))
		{
			string strError = "error:table[effect]EffectID["+EffectID +"] repeat error!"; 
			Debug.LogError(strError);								
			return false;
		}
		m_Data[EffectID] = element ;
		return true ;
	}														
	
	/// <summary>
	/// Returns the live dictionary rather than a copy, so changes made by a caller show up in every
	/// later lookup on this instance.
	/// </summary>
	public  Dictionary<int, CData_effect_Element> GetAll ()						
	{																
		return m_Data;											
	}	
	
	/// <summary>
	/// A missing ID gives a new default element each call; it is not added to the map, so changes
	/// to it are not kept.
	/// </summary>
	public CData_effect_Element GetValue_ByEffectID ( int EffectID )			
	{																
		if(m_Data .ContainsKey (EffectID ) )
			return m_Data[EffectID];	
		return new CData_effect_Element ();
	}																

	/// <summary>
	/// Reads elements back to back until the packet position reaches its size. The stream carries
	/// no count, so it must hold nothing but complete elements written by Serialize.
	/// </summary>
	public override void LoadData(byte[] bytes)													
	{																
		Packet sPack = new Packet(bytes);															
		while (sPack.Position < sPack.Size)										
		{																	
			CData_effect_Element element = new CData_effect_Element();							
			element.SetError( false );														
			element.UnSerialize(sPack);														
			// The _addItem result is ignored here, so a duplicate ID is logged and skipped and
			// reading goes on with the next element, unlike the text loader, which stops.
			_addItem(element .m_EffectID,element);												
		}																	
	}	
	/// <summary>
	/// Writes each element one after another in dictionary enumeration order with no count or
	/// separator. LoadData(byte[]) reads them back by consuming elements until the end of the
	/// packet.
	/// </summary>
	public override void Serialize(ref Packet sPack)														
	{																
		foreach (KeyValuePair<int, CData_effect_Element> kvp in m_Data)		
		{																
			kvp.Value.Serialize(ref sPack);
		}																
	}	
}

/*
 * Loads the monster model table into a singleton dictionary keyed by m_ModleID, from either a text
 * table or a binary packet. Init empties the dictionary and asks ConfFact for the table file,
 * passing this singleton's LoadData as the callback, so GetAll stays empty until that callback has
 * run. The text loader reads each data line column by column into one element and stores it
 * through _addItem, which refuses a repeated ID. Serialize writes every stored element into a
 * packet, and the binary LoadData reads such elements back until the packet is used up.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

/// <summary>
/// CData_MonsterModle类   
/// 怪物模型
/// </summary>

//--管理类
public class CData_MonsterModle : CData_VirBase
{

    public CData_MonsterModle() { }
    /// <summary>
    /// Creates the shared instance on the first call and returns that same object on every later
    /// call.
    /// </summary>
    public static CData_MonsterModle GetInstance()
    {
        if (m_Instance == null)
            m_Instance = new CData_MonsterModle();

        return m_Instance;
    }

    //初始化
    public void Init()
    {
        // Emptying first lets a second Init reload from scratch; otherwise every ID already held
        // would be refused as a repeat.
        m_Data.Clear();
        // The callback is bound to GetInstance() rather than to this object, so the loaded rows
        // always land in the singleton, whichever instance Init was called on.
        ConfFact.ReqConf("MonsterModle.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    //加载静态表字符串
    public override void LoadData(string szText)
    {
        //读表
        string[][] szTextData = SystemTextManager.GetTableArray(szText);
        // Lines 0 to 2 are headers: line 1 holds column titles and line 2 holds column types. Data
        // starts at line 3, so a table with only headers loads nothing.
        for (int line = 3; line < szTextData.Length; line++)
        {
            // A line whose first cell is exactly a newline counts as blank and is skipped.
            if (szTextData[line][0].Equals("\n") == true)
                continue;
            // SetError(false) marks the fresh element as one filled from the table.
            CData_MonsterModle_Element element = new CData_MonsterModle_Element();
            element.SetError(false);
            // row is the column index. It moves past each field that is read and past each spacer
            // column that is skipped, so the same header cells and data cell stay in step.
            int row = 0;
            try
            {
	    	// Example: titles {"ID", "", "Shader"} with types {"int", "", "int"}. m_ModleID is
	    	// read at column 0 and row becomes 1. The next check finds column 1 empty in both
	    	// header lines, so row moves to 2 and m_ShaderType is read from the Shader column.
	    	string title_str = szTextData[1][row];
			string type_str = szTextData[ 2 ][ row ];
			// A column with both an empty title and an empty type is a spacer. At most one spacer
			// is skipped before each field, so two spacers in a row misalign every later field.
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			string strValue = szTextData[ line ][ row ];
			// Strips the newline that can cling to the first cell of a line before it is parsed as
			// a number.
			strValue = strValue.Replace( "\n" , string.Empty );
			// Non-numeric text throws FormatException, which the catch below logs before it stops
			// the load. A number outside the int range throws OverflowException, which that catch
			// does not handle.
			element.m_ModleID = Convert.ToInt32( strValue );
			row++;
			

	    	// Both header lines are indexed before the data cell is read. A header with fewer
	    	// columns than there are fields therefore throws IndexOutOfRangeException, which is
	    	// not caught here.
	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_ShaderType = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_IsShowBlood = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_MonsterPose = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_HeroSing = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_Sex = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_CampType = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_Nation = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_Family = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_Element = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_Weapon = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			// The cell holds a language key, and the stored text is the string it resolves to.
			strValue = CLanguage.getLanStr( strValue );	
			element.m_Info = strValue;
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_HeadPic = strValue;
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			// The cell is split on ';' by OnGetStringArray, and the result of that split is stored
			// rather than the raw cell text.
			element.m_FootEffect = SystemTextManager.OnGetStringArray( strValue , ';' );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_UnitName = strValue;
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			// Parsed with the invariant culture, so the decimal separator is always a dot.
			element.m_Scale = float.Parse( strValue, CultureInfo.InvariantCulture );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_CraneProfeb = strValue;
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			// This field is parsed in the same invariant way as m_Scale.
			element.m_CraneScale = float.Parse( strValue, CultureInfo.InvariantCulture );
			row++;
			

	    	// The last field is already read. These two checks only step past trailing spacer
	    	// columns before the row is stored.
	    	title_str = row < szTextData[1].Length ? szTextData[1][row] : null;
			 // Past the last header column the ternaries yield null. Null never equals
			 // string.Empty, so row does not move.
			 type_str = row < szTextData[ 2 ].Length ? szTextData[ 2 ][ row ] : null;
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
			

	    	// After this second check the element is stored under m_ModleID. A repeated ID stops
	    	// the whole load at that line, and the lines stored before it are kept.
	    	title_str = row < szTextData[1].Length ? szTextData[1][row] : null;
			 type_str = row < szTextData[ 2 ].Length ? szTextData[ 2 ][ row ] : null;
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
	            //是否已经存在
	            if (_addItem(element.m_ModleID, element) == false)
	                break;     
            }
            catch (FormatException e)
            {
                //error 
                string szError;
		// row still holds the column that failed to parse, so the message names that column's
		// title, its type and the raw cell.
		string tmpValue = szTextData[ line ][ row ];
		string tmpTitle = szTextData[ 1 ][ row ];
		string tmpType = szTextData[ 2 ][ row ];
		szError = "error:table[MonsterModle]" + "row[" + tmpTitle + "] line[" + line + "] data[" + tmpValue + "] change[" + tmpType + "]error!";  
                Debug.LogError(szError);
                szError = e.Message;
                // Ending the loop drops every later line, while the elements added so far stay in
                // the table.
                break;
            }
            if (m_Data.Count == 0)
            {
                string szError = "error:table[MonsterModle size =0 error!";
                Debug.LogError(szError);                
                return;
            }
        }
    }

    //增加一条新数据
    bool _addItem(int ModleID, CData_MonsterModle_Element element)
    {
        // The first element stored for an ID wins, and a repeat is logged and never overwrites it.
        // The text loader stops on false, but the binary loader ignores the result and keeps
        // reading.
        if (m_Data.ContainsKey(ModleID) == true)
        {
            //出错
            string szError = "error:table[" + "MonsterModle" + "]" + "ModleID[" + ModleID + "] repeat error!";
            Debug.LogError(szError); 
            return false;
        }
        m_Data[ModleID] = element;
        return true;
    }


    //获取所有数据
    public Dictionary<int, CData_MonsterModle_Element> GetAll()
    {
        // This returns the live dictionary itself, so any change a caller makes alters the loaded
        // table.
        return m_Data;
    }

        //根据key获取该表值
    public CData_MonsterModle_Element GetValue_ByModleID( int ModleID )
    {
	// A missing ID yields a new default element rather than null, and that element is not added to
	// the table.
	if (m_Data.ContainsKey(ModleID))
        {
            //存在
            return m_Data[ModleID];
        } 
	
	return new CData_MonsterModle_Element(  );
    }

    //加载二进制
    public override void LoadData(byte[] bytes)
    {
        // The packet holds elements back to back with no count. Reading stops once Position
        // reaches Size, so each element's UnSerialize must consume exactly the bytes its Serialize
        // wrote.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_MonsterModle_Element element = new CData_MonsterModle_Element();
            element.SetError(false);

            element.UnSerialize(sPack);

            //是否已经存在
            _addItem(element.m_ModleID, element);       
        }
    }

    //序列化
    public override void Serialize(ref Packet sPack)
    {
        // Elements are written in dictionary enumeration order. The binary loader keys them by ID
        // again, so lookups do not depend on this order.
        foreach (KeyValuePair<int, CData_MonsterModle_Element> element in m_Data)
        {
            element.Value.Serialize(ref sPack);
        }
    }

    //数据成员
    static CData_MonsterModle m_Instance;
    /// <summary>
    /// This dictionary is shared by both loaders, the lookups and Serialize, and only Init empties
    /// it.
    /// </summary>
    Dictionary<int, CData_MonsterModle_Element> m_Data = new Dictionary<int, CData_MonsterModle_Element>(); 
    
}

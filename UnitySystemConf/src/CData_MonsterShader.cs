/*
 * Holds the monster shader table, each row a shader ID, a name, a rim width and two colours, in a
 * singleton dictionary keyed by the ID. Rows arrive either as text, parsed column by column with
 * spacer columns skipped, or as a packet of elements that UnSerialize reads in the order Serialize
 * writes them. Init empties the dictionary and requests the table file with this singleton's
 * LoadData as the callback. _addItem logs a repeated ID and refuses it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// CData_MonsterShader类   
/// 怪物材质
/// </summary>

//--元素数据存储类
public class CData_MonsterShader_Element 
{
    public int  m_ShaderID;//材质ID
    public string  m_ShaderName;//材质名字
    public float  m_RimWidth;//描边宽度
    /// <summary>
    /// Comes from a cell of three ';' separated numbers, or from three packed floats in binary
    /// form.
    /// </summary>
    public Vector3  m_RimColor;//描边颜色
    /// <summary>
    /// This value takes the same three-part form as m_RimColor.
    /// </summary>
    public Vector3  m_MainColor;//主要颜色
    /// <summary>
    /// The flag starts true through m_bError's initializer, and both loaders set it to false. A
    /// default element returned for a missing ID therefore still reports true.
    /// </summary>
    public bool GetError() { return m_bError; }//获取错误状态
    public void SetError(bool bError) { m_bError = bError; }//改变错误状态

    /// <summary>
    /// Fields are read as int, string, float, Vector3 and Vector3, the same order Serialize writes
    /// them. Changing one side without the other shifts every later field.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
	m_ShaderID = sPack.GetInt();
	m_ShaderName = sPack.GetString();
	m_RimWidth = sPack.GetFloat();
	m_RimColor = sPack.GetVector3();
	m_MainColor = sPack.GetVector3();
    }

    //数据打包
    public void Serialize(ref Packet sPack)
    {
	sPack.PutInt(m_ShaderID);
	sPack.PutStringNoZeroEnd(m_ShaderName);
	sPack.PutFloat(m_RimWidth);
	sPack.PutVector3(m_RimColor);
	sPack.PutVector3(m_MainColor);
    }

    //数据成员
    public bool m_bError = true;  //错误处理标志，最后配置不会出现错误
}




//--管理类
public class CData_MonsterShader : CData_VirBase
{

    public CData_MonsterShader() { }
    /// <summary>
    /// Creates the shared instance on the first call and returns that same object afterwards.
    /// </summary>
    public static CData_MonsterShader GetInstance()
    {
        if (m_Instance == null)
            m_Instance = new CData_MonsterShader();

        return m_Instance;
    }

    //初始化
    public void Init()
    {
        // Emptying first lets a reload succeed instead of refusing every ID already held.
        m_Data.Clear();
        ConfFact.ReqConf("MonsterShader.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    //加载静态表字符串
    public override void LoadData(string szText)
    {
        //读表
        string[][] szTextData = SystemTextManager.GetTableArray(szText);
        // Data starts after three header lines: line 1 holds titles and line 2 holds types.
        for (int line = 3; line < szTextData.Length; line++)
        {
            if (szTextData[line][0].Equals("\n") == true)
                continue;
            CData_MonsterShader_Element element = new CData_MonsterShader_Element();
            // SetError(false) marks the new element as filled from the table.
            element.SetError(false);
            // row is the column index. It advances past each field read and each spacer skipped.
            int row = 0;
            try
            {
	    	string title_str = szTextData[1][row];
			string type_str = szTextData[ 2 ][ row ];
			// Skips at most one spacer column, one with an empty title and type, before each
			// field.
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			string strValue = szTextData[ line ][ row ];
			strValue = strValue.Replace( "\n" , string.Empty );
			// A FormatException here ends the load through the catch below, and rows already
			// stored stay in the table.
			element.m_ShaderID = Convert.ToInt32( strValue );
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
			element.m_ShaderName = strValue;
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
			// The invariant culture fixes the decimal separator as a dot whatever the device
			// locale is.
			element.m_RimWidth = float.Parse( strValue, System.Globalization.CultureInfo.InvariantCulture );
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
			// The cell is split on ';' and turned into a Vector3, for example "1;0.5;0" becomes
			// (1, 0.5, 0).
			element.m_RimColor = SystemOperation.StringToVector3( SystemTextManager.OnGetStringArray( strValue , ';' ) );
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
			// A cell such as "0.2;0.2;0.2" becomes (0.2, 0.2, 0.2).
			element.m_MainColor = SystemOperation.StringToVector3( SystemTextManager.OnGetStringArray( strValue , ';' ) );
			row++;
			

	    	// The last field is already read. These checks only step past trailing spacer columns.
	    	title_str = szTextData[1][row];
			 // These trailing checks index the header directly, so the header needs a column
			 // beyond m_MainColor. Without one, IndexOutOfRangeException escapes LoadData.
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
	            //是否已经存在
	            if (_addItem(element.m_ShaderID, element) == false)
	                break;     
            }
            catch (FormatException e)
            {
                //error 
                string szError;
		// row still points at the failing column, so the log names its title, its type and the raw
		// value. The break that follows drops every later line.
		string tmpValue = szTextData[ line ][ row ];
		string tmpTitle = szTextData[ 1 ][ row ];
		string tmpType = szTextData[ 2 ][ row ];
		szError = "error:table[MonsterShader]" + "row[" + tmpTitle + "] line[" + line + "] data[" + tmpValue + "] change[" + tmpType + "]error!";  
                Debug.LogError(szError);
                szError = e.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string szError = "error:table[MonsterShader size =0 error!";
                Debug.LogError(szError);                
                return;
            }
        }
    }

    //增加一条新数据
    bool _addItem(int ShaderID, CData_MonsterShader_Element element)
    {
        // A repeated ShaderID is logged and refused, so the first row stored for that ID stays.
        // The text loader stops on false, and the binary loader keeps going.
        if (m_Data.ContainsKey(ShaderID) == true)
        {
            //出错
            string szError = "error:table[" + "MonsterShader" + "]" + "ShaderID[" + ShaderID + "] repeat error!";
            Debug.LogError(szError); 
            return false;
        }
        m_Data[ShaderID] = element;
        return true;
    }


    //获取所有数据
    public Dictionary<int, CData_MonsterShader_Element> GetAll()
    {
        // This returns the live dictionary, so a caller's edits change the table itself.
        return m_Data;
    }

        //根据key获取该表值
    public CData_MonsterShader_Element GetValue_ByShaderID( int ShaderID )
    {
	// A miss returns a new element whose error flag is still true, and that element is not stored.
	if (m_Data.ContainsKey(ShaderID))
        {
            //存在
            return m_Data[ShaderID];
        } 
	
	return new CData_MonsterShader_Element(  );
    }

    //加载二进制
    public override void LoadData(byte[] bytes)
    {
        // Whole elements are read back to back until Position reaches Size, since the packet
        // carries no row count.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_MonsterShader_Element element = new CData_MonsterShader_Element();
            element.SetError(false);

            element.UnSerialize(sPack);

            //是否已经存在
            _addItem(element.m_ShaderID, element);       
        }
    }

    //序列化
    public override void Serialize(ref Packet sPack)
    {
        // Each element writes itself with no separator between elements, which matches what the
        // binary LoadData reads.
        foreach (KeyValuePair<int, CData_MonsterShader_Element> element in m_Data)
        {
            element.Value.Serialize(ref sPack);
        }
    }

    //数据成员
    static CData_MonsterShader m_Instance;
    Dictionary<int, CData_MonsterShader_Element> m_Data = new Dictionary<int, CData_MonsterShader_Element>(); 
    
}

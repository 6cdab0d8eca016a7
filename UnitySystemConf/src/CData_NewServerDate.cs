/*
 * Keeps the new-server event table, one element per week number and event type, in a two-level
 * singleton dictionary keyed first by m_Weekend and then by m_Type. Text loading reads nine
 * columns per data line, turning four text cells into language strings through CLanguage and
 * keeping the picture name as written. Binary loading reads the packet that Serialize writes and
 * resolves the same four strings. _addItem builds the inner dictionary for a new week and refuses
 * a repeated week and type pair. The lookups return either one element or one week's events.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// CData_NewServerDate类   
/// 开服活动数据表
/// </summary>

//--元素数据存储类
public class CData_NewServerDate_Element 
{
    public int  m_Weekend;//对应开服周数
    public int  m_Type;//活动类型
    public int  m_StartDate;//开始日期
    public int  m_EndDate;//结束日期
    public string  m_LabelCount;//标签文本
    public string  m_RewardLabel;//奖励文本
    public string  m_ActivityDec;//活动说明
    public string  m_LableName;//标签名字
    public string  m_PicLogo;//图片Logo
    /// <summary>
    /// The flag starts true from its initializer, and loaders clear it. The default element
    /// returned for a missing pair therefore reports true.
    /// </summary>
    public bool GetError() { return m_bError; }//获取错误状态
    public void SetError(bool bError) { m_bError = bError; }//改变错误状态

    /// <summary>
    /// Reading resolves the four text fields through CLanguage, as the text loader does. The field
    /// order must match Serialize.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
	m_Weekend = sPack.GetInt();
	m_Type = sPack.GetInt();
	m_StartDate = sPack.GetInt();
	m_EndDate = sPack.GetInt();
	m_LabelCount = sPack.GetString();
	m_LabelCount = CLanguage.getLanStr( m_LabelCount );
	m_RewardLabel = sPack.GetString();
	m_RewardLabel = CLanguage.getLanStr( m_RewardLabel );
	m_ActivityDec = sPack.GetString();
	m_ActivityDec = CLanguage.getLanStr( m_ActivityDec );
	m_LableName = sPack.GetString();
	m_LableName = CLanguage.getLanStr( m_LableName );
	// m_PicLogo is stored as read, without language lookup.
	m_PicLogo = sPack.GetString();
    }

    //数据打包
    public void Serialize(ref Packet sPack)
    {
	// Text fields are written as currently held. After a text load, those values are the strings
	// already resolved by CLanguage.
	sPack.PutInt(m_Weekend);
	sPack.PutInt(m_Type);
	sPack.PutInt(m_StartDate);
	sPack.PutInt(m_EndDate);
	sPack.PutStringNoZeroEnd(m_LabelCount);
	sPack.PutStringNoZeroEnd(m_RewardLabel);
	sPack.PutStringNoZeroEnd(m_ActivityDec);
	sPack.PutStringNoZeroEnd(m_LableName);
	sPack.PutStringNoZeroEnd(m_PicLogo);
    }

    //数据成员
    public bool m_bError = true;  //错误处理标志，最后配置不会出现错误
}




//--管理类
public class CData_NewServerDate : CData_VirBase
{

    public CData_NewServerDate() { }
    public static CData_NewServerDate GetInstance()
    {
        // Creates the shared instance on the first call and returns that same object afterwards.
        if (m_Instance == null)
            m_Instance = new CData_NewServerDate();

        return m_Instance;
    }

    //初始化
    public void Init()
    {
        // Emptying first means a reload does not refuse every week and type pair already held. The
        // callback always loads into the singleton.
        m_Data.Clear();
        ConfFact.ReqConf("NewServerDate.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    //加载静态表字符串
    public override void LoadData(string szText)
    {
        //读表
        string[][] szTextData = SystemTextManager.GetTableArray(szText);
        // Lines 0 to 2 are headers, and each later line is one event.
        for (int line = 3; line < szTextData.Length; line++)
        {
            // A line whose first cell is exactly a newline is treated as blank and skipped.
            if (szTextData[line][0].Equals("\n") == true)
                continue;
            CData_NewServerDate_Element element = new CData_NewServerDate_Element();
            element.SetError(false);
            // row is the column index. It advances past each field read and each spacer skipped.
            int row = 0;
            try
            {
	    	string title_str = szTextData[1][row];
			string type_str = szTextData[ 2 ][ row ];
			// At most one spacer column, with an empty title and an empty type, is skipped before
			// each field. Example: titles {"Week", "", "Type"} read m_Weekend from column 0, skip
			// column 1, then read m_Type from column 2.
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			// Because this test is >=, a spacer in the header's last column leaves row at Length.
			// The line is then dropped by continue, and nothing is logged.
			if ( row >= szTextData[ 1 ].Length )
				continue;
									
			string strValue = szTextData[ line ][ row ];
			// A newline clinging to the first cell is removed before parsing.
			strValue = strValue.Replace( "\n" , string.Empty );
			// Non-numeric text throws FormatException, which ends the whole load in the catch
			// below.
			element.m_Weekend = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row >= szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			// m_Type is the inner key, so only the pair of m_Weekend and m_Type must be unique.
			element.m_Type = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row >= szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			element.m_StartDate = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row >= szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			// Both dates are parsed as plain ints, and no ordering between m_StartDate and
			// m_EndDate is checked here.
			element.m_EndDate = Convert.ToInt32( strValue );
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row >= szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			// Text cells hold language keys and are stored as resolved strings. m_PicLogo is
			// stored as written.
			strValue = CLanguage.getLanStr( strValue );	
			element.m_LabelCount = strValue;
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row >= szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			// As with the label above, the cell holds a language key and the resolved text is
			// stored.
			strValue = CLanguage.getLanStr( strValue );	
			element.m_RewardLabel = strValue;
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row >= szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			strValue = CLanguage.getLanStr( strValue );	
			element.m_ActivityDec = strValue;
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row >= szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			strValue = CLanguage.getLanStr( strValue );	
			element.m_LableName = strValue;
			row++;
			

	    	title_str = szTextData[1][row];
			 type_str = szTextData[ 2 ][ row ];
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row >= szTextData[ 1 ].Length )
				continue;
									
			strValue = szTextData[ line ][ row ];
			// This is the last field. The element is stored right after it, with no trailing
			// spacer check.
			element.m_PicLogo = strValue;
			row++;
	            //是否已经存在
	            if (_addItem(element.m_Weekend,element.m_Type, element) == false)
	                break;     
            }
            catch (FormatException e)
            {
                //error 
                string szError;
		// row still points at the failing column, so the log shows its title, its type and the raw
		// cell. The break that follows keeps earlier rows but drops the rest.
		string tmpValue = szTextData[ line ][ row ];
		string tmpTitle = szTextData[ 1 ][ row ];
		string tmpType = szTextData[ 2 ][ row ];
		szError = "error:table[NewServerDate]" + "row[" + tmpTitle + "] line[" + line + "] data[" + tmpValue + "] change[" + tmpType + "]error!";  
                Debug.LogError(szError);
                szError = e.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string szError = "error:table[NewServerDate size =0 error!";
                Debug.LogError(szError);                
                return;
            }
        }
    }

    //增加一条新数据
    bool _addItem(int Weekend, int Type, CData_NewServerDate_Element element)
    {
        // Example: loading (Weekend 1, Type 2) creates m_Data[1]. Loading (1, 3) adds to that same
        // week. Loading (1, 2) a second time is logged and refused.
        if (m_Data.ContainsKey(Weekend) == true)
        {
            //存在
            Dictionary<int,CData_NewServerDate_Element> Weekend_dic = m_Data[ Weekend ];
            if ( Weekend_dic.ContainsKey( Type ) == true )
            {
		//出错
		string szError = "error:table[" + "NewServerDate" + "]" + "Weekend[" + Weekend + "]Type[" + Type + "] repeat error!";
		Debug.LogError(szError); 
		return false;
	    }
        }
	else
	{
            // A new week gets its inner dictionary on its first row, so no stored week is left
            // empty.
            m_Data[ Weekend ] = new Dictionary<int,CData_NewServerDate_Element>();
        } 
	m_Data[ Weekend ][ Type ] = element;
        return true;
    }


    //获取所有数据
    public Dictionary<int,Dictionary<int, CData_NewServerDate_Element>> GetAll()
    {
        // This returns the live nested dictionaries, and edits made through them change the table.
        return m_Data;
    }

        //根据key获取该表值
    public CData_NewServerDate_Element GetValue_ByWeekendAndType( int Weekend,int Type )
    {
	// Both keys must match. Otherwise a new element is returned with its error flag still true,
	// and that element is not stored.
	if (m_Data.ContainsKey(Weekend))
        {
            //存在
            Dictionary<int,CData_NewServerDate_Element> Weekend_dic = m_Data[ Weekend ];
	    if ( Weekend_dic.ContainsKey( Type ) == true )
            {
		return Weekend_dic[ Type ];
	    }
        } 
	
	return new CData_NewServerDate_Element(  );
    }

        //根据key获取该表值
    public Dictionary<int, CData_NewServerDate_Element> GetValue_ByWeekend( int Weekend )
    {
	if (m_Data.ContainsKey(Weekend))
        {
            //存在
            return m_Data[Weekend];
        } 
	
	// A missing week gives a fresh empty dictionary that is not added to m_Data.
	return new Dictionary<int, CData_NewServerDate_Element>(  );
    }

    //加载二进制
    public override void LoadData(byte[] bytes)
    {
        // Elements are read back to back until Position reaches Size. A repeated pair is logged
        // and skipped, and reading continues.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_NewServerDate_Element element = new CData_NewServerDate_Element();
            element.SetError(false);

            element.UnSerialize(sPack);

            //是否已经存在
            _addItem(element.m_Weekend,element.m_Type, element);       
        }
    }

    //序列化
    public override void Serialize(ref Packet sPack)
    {
        // No week key or count is written. Each element carries m_Weekend and m_Type, which
        // _addItem uses to rebuild the nesting on load.
        foreach (KeyValuePair<int,Dictionary<int, CData_NewServerDate_Element>> element in m_Data)
        {
            foreach ( KeyValuePair<int,CData_NewServerDate_Element> element1 in element.Value )
            {
                element1.Value.Serialize(ref sPack);
            }
        }
    }

    //数据成员
    static CData_NewServerDate m_Instance;
    Dictionary<int,Dictionary<int, CData_NewServerDate_Element>> m_Data = new Dictionary<int,Dictionary<int, CData_NewServerDate_Element>>(); 
    
}

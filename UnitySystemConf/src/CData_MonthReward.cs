/*
 * Stores monthly-card reward rows in a two-level singleton dictionary: the outer key is m_Type,
 * the inner key is m_Days, and each pair holds one element. Rows come from a text table with three
 * header lines, or from a packet of seven ints per row that Serialize writes. _addItem creates the
 * inner dictionary the first time a type appears and refuses a repeated type and day pair. Lookups
 * take both keys to return one element, or the type alone to return all of its days.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// CData_MonthReward类   
/// 月卡特权 数据
/// </summary>

//--元素数据存储类
public class CData_MonthReward_Element 
{
    public int  m_Type;//月卡类型
    public int  m_Days;//领取天数
    public int  m_ItemID;//物品Item
    public int  m_ItemNum;//物品数量
    public int  m_DiamondReward;//金刚返利
    public int  m_VipLimit;//最低Vip限制
    public int  m_NeedNum;//需要购买月卡数量
    /// <summary>
    /// The flag starts true from its initializer, and loaders clear it. A default element returned
    /// on a failed lookup therefore reports true.
    /// </summary>
    public bool GetError() { return m_bError; }//获取错误状态
    public void SetError(bool bError) { m_bError = bError; }//改变错误状态

    /// <summary>
    /// The read order must mirror Serialize, since the packet holds seven bare ints per row.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
	m_Type = sPack.GetInt();
	m_Days = sPack.GetInt();
	m_ItemID = sPack.GetInt();
	m_ItemNum = sPack.GetInt();
	m_DiamondReward = sPack.GetInt();
	m_VipLimit = sPack.GetInt();
	m_NeedNum = sPack.GetInt();
    }

    //数据打包
    public void Serialize(ref Packet sPack)
    {
	sPack.PutInt(m_Type);
	sPack.PutInt(m_Days);
	sPack.PutInt(m_ItemID);
	sPack.PutInt(m_ItemNum);
	sPack.PutInt(m_DiamondReward);
	sPack.PutInt(m_VipLimit);
	sPack.PutInt(m_NeedNum);
    }

    //数据成员
    public bool m_bError = true;  //错误处理标志，最后配置不会出现错误
}




//--管理类
public class CData_MonthReward : CData_VirBase
{

    public CData_MonthReward() { }
    public static CData_MonthReward GetInstance()
    {
        // Creates the shared instance on the first call, and every later call returns that same
        // object.
        if (m_Instance == null)
            m_Instance = new CData_MonthReward();

        return m_Instance;
    }

    //初始化
    public void Init()
    {
        // Emptying first means a reload does not refuse each type and day pair already present.
        m_Data.Clear();
        // The callback is bound to the singleton, so rows always load into it.
        ConfFact.ReqConf("MonthReward.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    //加载静态表字符串
    public override void LoadData(string szText)
    {
        //读表
        string[][] szTextData = SystemTextManager.GetTableArray(szText);
        for (int line = 3; line < szTextData.Length; line++)
        {
            // A line whose first cell is exactly a newline counts as blank and is skipped.
            if (szTextData[line][0].Equals("\n") == true)
                continue;
            CData_MonthReward_Element element = new CData_MonthReward_Element();
            element.SetError(false);
            // row is the column index. It advances past each field read and each spacer column
            // skipped.
            int row = 0;
            try
            {
	    	// The first column is read as the outer key. Lines 0 to 2 are headers and data starts
	    	// at line 3.
	    	string title_str = szTextData[1][row];
			string type_str = szTextData[ 2 ][ row ];
			// At most one spacer column, one with an empty title and an empty type, is skipped
			// before each field.
			if ( title_str == string.Empty && type_str == string.Empty )
			{
				row++;
			}
			if ( row > szTextData[ 1 ].Length )
				continue;
									
			string strValue = szTextData[ line ][ row ];
			// The newline that can cling to the first cell is stripped before the number is
			// parsed.
			strValue = strValue.Replace( "\n" , string.Empty );
			element.m_Type = Convert.ToInt32( strValue );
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
			// m_Days is the inner key. Only the pair of m_Type and m_Days must be unique, so the
			// same day count can repeat under different types.
			element.m_Days = Convert.ToInt32( strValue );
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
			element.m_ItemID = Convert.ToInt32( strValue );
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
			element.m_ItemNum = Convert.ToInt32( strValue );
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
			element.m_DiamondReward = Convert.ToInt32( strValue );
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
			element.m_VipLimit = Convert.ToInt32( strValue );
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
			element.m_NeedNum = Convert.ToInt32( strValue );
			// No trailing spacer check follows the last field, so the element is stored as soon as
			// m_NeedNum is read.
			row++;
	            //是否已经存在
	            if (_addItem(element.m_Type,element.m_Days, element) == false)
	                break;     
            }
            catch (FormatException e)
            {
                //error 
                string szError;
		// row still names the column that failed to parse. The break that follows drops every
		// later line but keeps the rows already stored.
		string tmpValue = szTextData[ line ][ row ];
		string tmpTitle = szTextData[ 1 ][ row ];
		string tmpType = szTextData[ 2 ][ row ];
		szError = "error:table[MonthReward]" + "row[" + tmpTitle + "] line[" + line + "] data[" + tmpValue + "] change[" + tmpType + "]error!";  
                Debug.LogError(szError);
                szError = e.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string szError = "error:table[MonthReward size =0 error!";
                Debug.LogError(szError);                
                return;
            }
        }
    }

    //增加一条新数据
    bool _addItem(int Type, int Days, CData_MonthReward_Element element)
    {
        // Example: loading (Type 1, Days 30) creates m_Data[1] and stores the row. Loading (1, 7)
        // finds m_Data[1], sees 7 is free and adds it. Loading (1, 30) again is logged and
        // refused.
        if (m_Data.ContainsKey(Type) == true)
        {
            //存在
            Dictionary<int,CData_MonthReward_Element> Type_dic = m_Data[ Type ];
            if ( Type_dic.ContainsKey( Days ) == true )
            {
		//出错
		string szError = "error:table[" + "MonthReward" + "]" + "Type[" + Type + "]Days[" + Days + "] repeat error!";
		Debug.LogError(szError); 
		return false;
	    }
        }
	else
	{
            // The inner dictionary is created only when a type is first seen, so every stored type
            // has at least one day entry.
            m_Data[ Type ] = new Dictionary<int,CData_MonthReward_Element>();
        } 
	m_Data[ Type ][ Days ] = element;
        return true;
    }


    //获取所有数据
    public Dictionary<int,Dictionary<int, CData_MonthReward_Element>> GetAll()
    {
        // This returns the live nested dictionaries, so a caller's edits change the table.
        return m_Data;
    }

        //根据key获取该表值
    public CData_MonthReward_Element GetValue_ByTypeAndDays( int Type,int Days )
    {
	// Both keys must be present. Otherwise a new element is returned with its error flag still
	// true, and that element is not stored.
	if (m_Data.ContainsKey(Type))
        {
            //存在
            Dictionary<int,CData_MonthReward_Element> Type_dic = m_Data[ Type ];
	    if ( Type_dic.ContainsKey( Days ) == true )
            {
		return Type_dic[ Days ];
	    }
        } 
	
	return new CData_MonthReward_Element(  );
    }

        //根据key获取该表值
    public Dictionary<int, CData_MonthReward_Element> GetValue_ByType( int Type )
    {
	if (m_Data.ContainsKey(Type))
        {
            //存在
            return m_Data[Type];
        } 
	
	// A miss returns a new empty dictionary that is not stored, so adding entries to it does not
	// change the table.
	return new Dictionary<int, CData_MonthReward_Element>(  );
    }

    //加载二进制
    public override void LoadData(byte[] bytes)
    {
        // Rows of seven ints are read until Position reaches Size. A repeated pair is logged and
        // skipped, and reading continues.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_MonthReward_Element element = new CData_MonthReward_Element();
            element.SetError(false);

            element.UnSerialize(sPack);

            //是否已经存在
            _addItem(element.m_Type,element.m_Days, element);       
        }
    }

    //序列化
    public override void Serialize(ref Packet sPack)
    {
        // Each element is written with no per-type key or count. Every element carries its own
        // m_Type and m_Days, so _addItem rebuilds the nesting on load.
        foreach (KeyValuePair<int,Dictionary<int, CData_MonthReward_Element>> element in m_Data)
        {
            foreach ( KeyValuePair<int,CData_MonthReward_Element> element1 in element.Value )
            {
                element1.Value.Serialize(ref sPack);
            }
        }
    }

    //数据成员
    static CData_MonthReward m_Instance;
    Dictionary<int,Dictionary<int, CData_MonthReward_Element>> m_Data = new Dictionary<int,Dictionary<int, CData_MonthReward_Element>>(); 
    
}

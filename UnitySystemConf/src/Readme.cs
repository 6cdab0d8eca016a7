/*
 * Loads the game help table into one shared instance, keyed by a single integer ID. Init empties
 * the store and asks ConfFact for the resource, passing LoadData as the callback. The text path
 * reads header rows 1 and 2 and data from row 3, and splits the position cell into a float array.
 * The binary path reads whole CData_Readme_Element records until the packet ends. Both paths add
 * entries through _addItem, which rejects a repeated ID. GetValue_ByID returns the stored element,
 * or a new element still marked as an error when the ID is unknown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////////////////
// 游戏帮助
///////////////////////////////////////////////////////////////////////////////////////////
public class CData_Readme_Element
{
    //编号
    public int m_ID;
    //创造坐标
    public float[] m_CreatePos;
    //帮助标题
    public string m_ReadmeTitle;
    //帮助内容
    public string m_ReadmeContent;
    //参数1
    public int m_Param1;
    //参数2
    public int m_Param2;
    //参数3
    public int m_Param3;

    //数据是否错误
    public bool m_bError = true;

    //construct
    public CData_Readme_Element()
    {
    }      

    //GetError
    public bool GetError()
    {
        return m_bError;
    }

    //SetError
    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    //unserialize
    public void UnSerialize(Packet sPack)
    {
        // Fields are read in the same order that Serialize writes them. Title and content are kept
        // as read, with no language lookup.
        m_ID = sPack.GetInt();
        m_CreatePos = sPack.GetFloatAry1();
        m_ReadmeTitle = sPack.GetString();

        m_ReadmeContent = sPack.GetString();

        m_Param1 = sPack.GetInt();
        m_Param2 = sPack.GetInt();
        m_Param3 = sPack.GetInt();
    }

    //serialize
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutFloatAry1(m_CreatePos);
        sPack.PutStringNoZeroEnd(m_ReadmeTitle);

        sPack.PutStringNoZeroEnd(m_ReadmeContent);

        sPack.PutInt(m_Param1);
        sPack.PutInt(m_Param2);
        sPack.PutInt(m_Param3);
    }
}

/// <summary>
/// Single-key table: one element per ID, with no grouping level.
/// </summary>
public class CData_Readme : CData_VirBase
{
    /// <summary>
    /// Shared instance, created on the first GetInstance call.
    /// </summary>
    private static CData_Readme m_Instance;

    /// <summary>
    /// One element per ID. _addItem keeps IDs unique.
    /// </summary>
    private Dictionary<int, CData_Readme_Element > m_Data = new Dictionary<int, CData_Readme_Element>();

    //getInstance
    public static CData_Readme GetInstance()
    {
        if(m_Instance == null)
        {
            m_Instance = new CData_Readme();
        }

        return m_Instance;
    }

    ///////////////////////////////////////////////////////////////////////////////////////
    public void Init()
    {
        m_Data.Clear();

        // Entries appear only after ConfFact calls back into LoadData. The compiler binds the
        // overload that matches the delegate's signature.
        ConfFact.ReqConf("Readme.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    ///////////////////////////////////////////////////////////////////////////////////////
    //from *.unity3d
    public override void LoadData(string szText)
    {
        string[][] _mTable = SystemTextManager.GetTableArray(szText);
        string Next;
        string Next2;

        // Rows 0 to 2 are not data. Rows 1 and 2 act as header rows for the "tc"/"key" check and
        // for error labels.
        for (int _iIndex = 3; _iIndex < _mTable.Length; _iIndex++)
        {
            if (_mTable[_iIndex][0].Equals("\n")) {
                continue;
            }

            CData_Readme_Element _mElementInstance = new CData_Readme_Element();
            _mElementInstance.SetError(false);        //默认数据合法
            int _iCol = 0;

            try
            {
    
                //跳过第一列
                Next = _mTable[1][_iCol];
                Next2 = _mTable[2][_iCol];
                // A column whose row-1 header is "tc" and row-2 header is "key" is stepped over,
                // one column per check.
                if ("tc" == Next && "key" == Next2)
                {
                    _iCol++;
                }

                if (_iCol > _mTable[1].Length) {
                    continue;
                }
        
                //ID   
                string _szID = _mTable[_iIndex][_iCol];
                // Newlines are stripped from the ID cell before conversion, so "12\n" gives 12.
                _szID = _szID.Replace("\n", "");
                _mElementInstance.m_ID =  System.Convert.ToInt32(_szID);
                _iCol++;

                //跳过第一列
                Next = _mTable[1][_iCol];
                Next2 = _mTable[2][_iCol];
                if ("tc" == Next && "key" == Next2)
                {
                    _iCol++;
                }
        
                if (_iCol > _mTable[1].Length) {
                    continue;
                }
        
                //CreatePos   
                string _szCreatePos = _mTable[_iIndex][_iCol];
                // The position cell goes to OnGetStringArray with ';' as the separator argument.
                // StringToFloatArr then converts the pieces to the float array stored in
                // m_CreatePos.
                _mElementInstance.m_CreatePos =  SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(_szCreatePos, ';'));
                _iCol++;

                //跳过第一列
                Next = _mTable[1][_iCol];
                Next2 = _mTable[2][_iCol];
                if ("tc" == Next && "key" == Next2)
                {
                    _iCol++;
                }
        
                if (_iCol > _mTable[1].Length) {
                    continue;
                }
        
                //ReadmeTitle   
                string _szReadmeTitle = _mTable[_iIndex][_iCol];
                // Title and content are stored as they appear in the cell, without translation.
                _mElementInstance.m_ReadmeTitle = _szReadmeTitle;
                _iCol++;

                //跳过第一列
                Next = _mTable[1][_iCol];
                Next2 = _mTable[2][_iCol];
                if ("tc" == Next && "key" == Next2)
                {
                    _iCol++;
                }
        
                if (_iCol > _mTable[1].Length) {
                    continue;
                }
        
                //ReadmeContent   
                string _szReadmeContent = _mTable[_iIndex][_iCol];
                _mElementInstance.m_ReadmeContent = _szReadmeContent;
                _iCol++;

                //跳过第一列
                Next = _mTable[1][_iCol];
                Next2 = _mTable[2][_iCol];
                if ("tc" == Next && "key" == Next2)
                {
                    _iCol++;
                }
        
                if (_iCol > _mTable[1].Length) {
                    continue;
                }
        
                //Param1   
                string _szParam1 = _mTable[_iIndex][_iCol];
                _mElementInstance.m_Param1 =  System.Convert.ToInt32(_szParam1);
                _iCol++;

                //跳过第一列
                Next = _mTable[1][_iCol];
                Next2 = _mTable[2][_iCol];
                if ("tc" == Next && "key" == Next2)
                {
                    _iCol++;
                }
        
                if (_iCol > _mTable[1].Length) {
                    continue;
                }
        
                //Param2   
                string _szParam2 = _mTable[_iIndex][_iCol];
                _mElementInstance.m_Param2 =  System.Convert.ToInt32(_szParam2);
                _iCol++;

                //跳过第一列
                Next = _mTable[1][_iCol];
                Next2 = _mTable[2][_iCol];
                if ("tc" == Next && "key" == Next2)
                {
                    _iCol++;
                }
        
                if (_iCol > _mTable[1].Length) {
                    continue;
                }
        
                //Param3   
                string _szParam3 = _mTable[_iIndex][_iCol];
                _mElementInstance.m_Param3 =  System.Convert.ToInt32(_szParam3);
                _iCol++;
                
        
                //addItem
                if (false == _addItem(_mElementInstance.m_ID, _mElementInstance))
                {
                    // A repeated ID ends the text load. Entries added before it remain.
                    break;
                }

            }
            catch (FormatException err)
            {
                string errstring;

                // _iCol is the column that failed, so the log line names its two header cells, the
                // data row index and the bad value.
                string data = _mTable[_iIndex][_iCol];
                string row = _mTable[1][_iCol];
                string change = _mTable[2][_iCol];
                errstring = "error:table[Readme]" +
                    "row[" + row + "] " +
                    "line[" + _iIndex + "] " +
                    "data[" + data + "] " +
                    "change[" + change + "]" +
                    "error!";
                Debug.LogError(errstring);
                errstring = err.Message;
                // A single bad cell stops reading every row after it.
                break;
            }        
        }

        // An empty table after loading is logged but not treated as fatal, and lookups then fall
        // back to default elements.
        if(0 == m_Data.Count)
        {
            string errString = 
                "error:table[Readme size =0 error!";
            Debug.LogError(errString);
            return;
        }            
    }

    /// <summary>
    /// Returns false and logs when the ID is already present, so an existing entry is never
    /// replaced.
    /// </summary>
    private bool _addItem(
        int ID,
        CData_Readme_Element element)
    {
        //检查数据是否已存在
        if (m_Data.ContainsKey(ID)) {
            string errString = 
                "error:table[Readme]"+
                "ID[" + ID+
                "] repeat error!";
            Debug.LogError(errString);
            return false;
        }
        m_Data[ID] = element;
        return true;
    }
    ///////////////////////////////////////////////////////////////////////////////////////
    public Dictionary<int, CData_Readme_Element> GetAll()
    {
        return m_Data;
    }
    
    public CData_Readme_Element GetValue_ByID(
        int ID)
    {
        if (m_Data.ContainsKey(ID)) {
            return m_Data[ID];
        }
        
        // The fallback element keeps m_bError true while loaded ones have it set to false, so
        // GetError() tells a miss from a hit.
        return new CData_Readme_Element();
    }
    
    ///////////////////////////////////////////////////////////////////////////////////////
    //load
    public override void LoadData(byte[] bytes)
    {        
        Packet mPack = new Packet(bytes);

        // Records follow one another to the end of the packet, and no count is read.
        while(mPack.Position < mPack.Size)
        {
            CData_Readme_Element element = new CData_Readme_Element();
            element.SetError(false);
            element.UnSerialize(mPack);

            // A repeated ID is logged and skipped, and reading continues with the next record.
            _addItem(element.m_ID,element);
        }
    }

    //serialize      
    public override void Serialize(ref Packet sPack)
    {   
        // Writes every element in dictionary order with no ID or count, matching the
        // record-by-record read in LoadData(byte[]).
        foreach (KeyValuePair<int, CData_Readme_Element> _mID in m_Data)
        {
            _mID.Value.Serialize(ref sPack);
        }        
    }
}

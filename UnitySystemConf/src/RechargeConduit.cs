/*
 * Maps recharge entries to product-id strings, keeping the rows in one shared instance indexed
 * first by ID and then by RechargeID. Init empties the store and asks ConfFact for the resource,
 * with LoadData as the callback. The text path parses three columns per row from row 3 on, and the
 * binary path reads CData_RechargeConduit_Element records until the packet ends. Both hand the
 * elements to _addItem, which refuses a repeated (ID, RechargeID) pair. Lookups return the stored
 * element or group, or a new empty value on a miss.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////////////////
// 充值渠道配置
///////////////////////////////////////////////////////////////////////////////////////////
public class CData_RechargeConduit_Element
{
    //编号
    public int m_ID;
    //档位编号
    public int m_RechargeID;
    //商品编号(google Apple)
    public string m_productId;

    //数据是否错误
    public bool m_bError = true;

    //construct
    public CData_RechargeConduit_Element()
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
        // The read order is ID, RechargeID, productId, the same order Serialize writes.
        m_ID = sPack.GetInt();
        m_RechargeID = sPack.GetInt();
        m_productId = sPack.GetString();
    }

    //serialize
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutInt(m_RechargeID);
        sPack.PutStringNoZeroEnd(m_productId);
    }
}

/// <summary>
/// Two-level table: a group per ID, holding one element per RechargeID.
/// </summary>
public class CData_RechargeConduit : CData_VirBase
{
    private static CData_RechargeConduit m_Instance;

    /// <summary>
    /// m_Data[ID][RechargeID] holds one element. An ID with no rows has no inner dictionary.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_RechargeConduit_Element> > m_Data = new Dictionary<int, Dictionary<int, CData_RechargeConduit_Element> >();

    //getInstance
    public static CData_RechargeConduit GetInstance()
    {
        if(m_Instance == null)
        {
            m_Instance = new CData_RechargeConduit();
        }

        return m_Instance;
    }

    ///////////////////////////////////////////////////////////////////////////////////////
    public void Init()
    {
        m_Data.Clear();

        // Loading finishes in the callback, not in Init, so the table stays empty until ConfFact
        // calls LoadData.
        ConfFact.ReqConf("RechargeConduit.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    ///////////////////////////////////////////////////////////////////////////////////////
    //from *.unity3d
    public override void LoadData(string szText)
    {
        string[][] _mTable = SystemTextManager.GetTableArray(szText);
        string Next;
        string Next2;

        for (int _iIndex = 3; _iIndex < _mTable.Length; _iIndex++)
        {
            if (_mTable[_iIndex][0].Equals("\n"))
            {
                continue;
            }

            CData_RechargeConduit_Element _mElementInstance = new CData_RechargeConduit_Element();
            _mElementInstance.SetError(false);        //默认数据合法
            int _iCol = 0;

            try
            {
    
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
        
                //ID   
                string _szID = _mTable[_iIndex][_iCol];
                // The first key cell has its newlines removed before Convert.ToInt32. Non-numeric
                // text throws FormatException, which the catch below handles.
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
        
                //RechargeID   
                string _szRechargeID = _mTable[_iIndex][_iCol];
                _mElementInstance.m_RechargeID =  System.Convert.ToInt32(_szRechargeID);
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
        
                //productId   
                string _szproductId = _mTable[_iIndex][_iCol];
                // productId is kept as the raw cell text, with no conversion or translation.
                _mElementInstance.m_productId = _szproductId;
                _iCol++;
                
        
                //addItem
                if (false == _addItem(_mElementInstance.m_ID,_mElementInstance.m_RechargeID, _mElementInstance))
                {
                    // A repeated (ID, RechargeID) pair stops the text load. Earlier rows stay
                    // loaded.
                    break;
                }            
      
            }
            catch (FormatException err)
            {
                string errstring;

                string data = _mTable[_iIndex][_iCol];
                string row = _mTable[1][_iCol];
                string change = _mTable[2][_iCol];
                errstring = "error:table[RechargeConduit]" +
                    "row[" + row + "] " +
                    "line[" + _iIndex + "] " +
                    "data[" + data + "] " +
                    "change[" + change + "]" +
                    "error!";
                Debug.LogError(errstring);
                errstring = err.Message;
                // A format error in any cell ends the load after the failing column and row are
                // logged.
                break;             
            }           
        }

        // Count is the number of ID groups, so this fires only when no row was added.
        if(0 == m_Data.Count)
        {
            string errString = 
                "error:table[RechargeConduit size =0 error!";
            Debug.LogError(errString);
            return;
        }         
    }

    private bool _addItem(
        int ID,
        int RechargeID,
        CData_RechargeConduit_Element element)
    {
        //检查数据是否已存在
        if (m_Data.ContainsKey(ID)) {
            Dictionary<int, CData_RechargeConduit_Element> _mData1 = m_Data[ID];
            if (_mData1.ContainsKey(RechargeID)) {
                string errString = 
                    "error:table[RechargeConduit]"+
                    "ID[" + ID+
                    "]RechargeID[" + RechargeID+
                    "] repeat error!";
                Debug.LogError(errString);
                return false;
            }
        }
        else {
            // First RechargeID seen for this ID: its group is created before the store below.
            m_Data[ID] = new Dictionary<int, CData_RechargeConduit_Element>();
        }
        m_Data[ID][RechargeID] = element;
        return true;
    }
    ///////////////////////////////////////////////////////////////////////////////////////
    public Dictionary<int, Dictionary<int, CData_RechargeConduit_Element> > GetAll()
    {
        return m_Data;
    }
    
    public CData_RechargeConduit_Element GetValue_ByIDAndRechargeID(
        int ID,
        int RechargeID)
    {
        if (m_Data.ContainsKey(ID)) {
            Dictionary<int, CData_RechargeConduit_Element> _mData1 = m_Data[ID];
            if (_mData1.ContainsKey(RechargeID)) {
                return _mData1[RechargeID];
            }
        }
        
        // The miss result is not stored and has m_bError left true, so GetError() on it returns
        // true.
        CData_RechargeConduit_Element emptyElement = new CData_RechargeConduit_Element();
        return emptyElement;
    }
    
    public Dictionary<int, CData_RechargeConduit_Element> GetValue_ByID(
        int ID)
    {
        if (m_Data.ContainsKey(ID)) {
            // Returns the live group for this ID, keyed by RechargeID, so changes to it alter the
            // table.
            return m_Data[ID];
        }
        
        // An unknown ID gives a new empty dictionary that is not kept in m_Data.
        Dictionary<int, CData_RechargeConduit_Element> _mData1 = new Dictionary<int, CData_RechargeConduit_Element>();
        return _mData1;
    }
    
    ///////////////////////////////////////////////////////////////////////////////////////
    //load
    public override void LoadData(byte[] bytes)
    {        
        Packet mPack = new Packet(bytes);

        // Records are read until the packet position reaches its size, with no leading count.
        while(mPack.Position < mPack.Size)
        {
            CData_RechargeConduit_Element element = new CData_RechargeConduit_Element();
            element.SetError(false);
            element.UnSerialize(mPack);

            // The return value is ignored, so a repeated pair is logged and dropped while the rest
            // of the records still load.
            _addItem(element.m_ID,element.m_RechargeID,element);
        }
    }

    //serialize      
    public override void Serialize(ref Packet sPack)
    {   
        // Every element is written, group by group in dictionary order, with no keys or counts
        // around them.
        foreach (KeyValuePair<int, Dictionary<int, CData_RechargeConduit_Element> > _mID in m_Data)
        {
            foreach (KeyValuePair<int, CData_RechargeConduit_Element> _mRechargeID in _mID.Value)
            {
                (_mRechargeID.Value as CData_RechargeConduit_Element).Serialize(ref sPack);
            }
        }        
    }
}

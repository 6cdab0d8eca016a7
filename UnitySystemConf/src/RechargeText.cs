/*
 * Holds the recharge display text in one shared instance, grouped by Type and then ChargeID:
 * names, descriptions, icon paths, original price and discount. Init empties the store and asks
 * ConfFact for the resource, passing LoadData as the callback. The text path reads rows from index
 * 3 and uses header rows 1 and 2 to skip a "tc"/"key" column. The binary path reads
 * CData_RechargeText_Element records until the packet ends. Both paths pass the name and
 * description through CLanguage.getLanStr and store elements via _addItem, which rejects a
 * repeated (Type, ChargeID) pair. Lookups return the stored data or a new unstored default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////////////////
// 充值文本
///////////////////////////////////////////////////////////////////////////////////////////
public class CData_RechargeText_Element
{
    //类型
    public int m_Type;
    //数值
    public int m_ChargeID;
    //充值名称
    public string m_RechargeName;
    //充值描述
    public string m_Description;
    //图标路径
    public string m_Icon;
    //首冲图标路径
    public string m_FirstLogo;
    //原价
    public int m_PrimePrice;
    //折扣数
    public int m_Discount;

    //数据是否错误
    public bool m_bError = true;

    //construct
    public CData_RechargeText_Element()
    {
    }      

    //GetError
    public bool GetError()
    {
        // True for a new element and false for loaded ones, because the loaders call
        // SetError(false) before filling an element.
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
        m_Type = sPack.GetInt();
        m_ChargeID = sPack.GetInt();
        m_RechargeName = sPack.GetString();
        // The name and description are replaced with the getLanStr result of the string just read.
        m_RechargeName = CLanguage.getLanStr(m_RechargeName);

        m_Description = sPack.GetString();
        m_Description = CLanguage.getLanStr(m_Description);

        // Icon paths are stored as read, without a language lookup.
        m_Icon = sPack.GetString();
        m_FirstLogo = sPack.GetString();
        m_PrimePrice = sPack.GetInt();
        m_Discount = sPack.GetInt();
    }

    //serialize
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_Type);
        sPack.PutInt(m_ChargeID);
        // Writes the fields in the same order UnSerialize reads them. Name and description are
        // written as they currently hold, which after UnSerialize is the getLanStr result.
        sPack.PutStringNoZeroEnd(m_RechargeName);

        sPack.PutStringNoZeroEnd(m_Description);

        sPack.PutStringNoZeroEnd(m_Icon);
        sPack.PutStringNoZeroEnd(m_FirstLogo);
        sPack.PutInt(m_PrimePrice);
        sPack.PutInt(m_Discount);
    }
}

/// <summary>
/// Two-level table: a group per Type, holding one element per ChargeID.
/// </summary>
public class CData_RechargeText : CData_VirBase
{
    private static CData_RechargeText m_Instance;

    /// <summary>
    /// m_Data[Type][ChargeID] holds one element, and _addItem keeps each pair unique.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_RechargeText_Element> > m_Data = new Dictionary<int, Dictionary<int, CData_RechargeText_Element> >();

    //getInstance
    public static CData_RechargeText GetInstance()
    {
        if(m_Instance == null)
        {
            m_Instance = new CData_RechargeText();
        }

        return m_Instance;
    }

    ///////////////////////////////////////////////////////////////////////////////////////
    public void Init()
    {
        m_Data.Clear();

        // The table is filled later, when ConfFact invokes the bound LoadData overload. Until then
        // lookups return defaults.
        ConfFact.ReqConf("RechargeText.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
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

            CData_RechargeText_Element _mElementInstance = new CData_RechargeText_Element();
            _mElementInstance.SetError(false);        //默认数据合法
            int _iCol = 0;

            try
            {
    
                //跳过第一列
                Next = _mTable[1][_iCol];
                Next2 = _mTable[2][_iCol];
                // When the row-1 header is "tc" and the row-2 header is "key", this column is
                // skipped. Only one column is skipped per check.
                if ("tc" == Next && "key" == Next2)
                {
                    _iCol++;
                }

                if (_iCol > _mTable[1].Length) {
                    continue;
                }
        
                //Type   
                string _szType = _mTable[_iIndex][_iCol];
                // Newlines are stripped from the Type cell, so "2\n" converts to 2 and does not
                // raise FormatException.
                _szType = _szType.Replace("\n", "");
                _mElementInstance.m_Type =  System.Convert.ToInt32(_szType);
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
        
                //ChargeID   
                string _szChargeID = _mTable[_iIndex][_iCol];
                _mElementInstance.m_ChargeID =  System.Convert.ToInt32(_szChargeID);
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
        
                //RechargeName   
                string _szRechargeName = _mTable[_iIndex][_iCol];
                // The cell goes through getLanStr before it is stored, matching what UnSerialize
                // does for the binary path.
                _mElementInstance.m_RechargeName = CLanguage.getLanStr(_szRechargeName);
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
        
                //Description   
                string _szDescription = _mTable[_iIndex][_iCol];
                // The description is translated the same way as the name. The cells after it are
                // stored raw or converted to numbers.
                _mElementInstance.m_Description = CLanguage.getLanStr(_szDescription);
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
        
                //Icon   
                string _szIcon = _mTable[_iIndex][_iCol];
                // The icon path is kept as raw cell text.
                _mElementInstance.m_Icon = _szIcon;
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
        
                //FirstLogo   
                string _szFirstLogo = _mTable[_iIndex][_iCol];
                _mElementInstance.m_FirstLogo = _szFirstLogo;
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
        
                //PrimePrice   
                string _szPrimePrice = _mTable[_iIndex][_iCol];
                // Prices are whole numbers here. A decimal such as "9.99" makes Convert.ToInt32
                // throw FormatException and ends the load.
                _mElementInstance.m_PrimePrice =  System.Convert.ToInt32(_szPrimePrice);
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
        
                //Discount   
                string _szDiscount = _mTable[_iIndex][_iCol];
                _mElementInstance.m_Discount =  System.Convert.ToInt32(_szDiscount);
                _iCol++;
                
        
                //addItem
                if (false == _addItem(_mElementInstance.m_Type,_mElementInstance.m_ChargeID, _mElementInstance))
                {
                    // A repeated (Type, ChargeID) pair halts the text load. Rows added before it
                    // remain.
                    break;
                }

            }
            catch (FormatException err)
            {
                string errstring;

                // _iCol still indexes the failing column, so the message reports its headers, the
                // data row number and the bad cell.
                string data = _mTable[_iIndex][_iCol];
                string row = _mTable[1][_iCol];
                string change = _mTable[2][_iCol];
                errstring = "error:table[RechargeText]" +
                    "row[" + row + "] " +
                    "line[" + _iIndex + "] " +
                    "data[" + data + "] " +
                    "change[" + change + "]" +
                    "error!";
                Debug.LogError(errstring);
                errstring = err.Message;
                // After a format error no further rows are read. Whatever loaded before it stays
                // in m_Data.
                break;
            }        
        }

        // Counts Type groups. The error is logged only when not a single row was stored.
        if(0 == m_Data.Count)
        {
            string errString = 
                "error:table[RechargeText size =0 error!";
            Debug.LogError(errString);
            return;
        }            
    }

    /// <summary>
    /// Rejects and logs a repeated pair, returning false. Otherwise it creates the Type group on
    /// first use and stores the element.
    /// </summary>
    private bool _addItem(
        int Type,
        int ChargeID,
        CData_RechargeText_Element element)
    {
        //检查数据是否已存在
        if (m_Data.ContainsKey(Type)) {
            Dictionary<int, CData_RechargeText_Element> _mData1 = m_Data[Type];
            if (_mData1.ContainsKey(ChargeID)) {
                string errString = 
                    "error:table[RechargeText]"+
                    "Type[" + Type+
                    "]ChargeID[" + ChargeID+
                    "] repeat error!";
                Debug.LogError(errString);
                return false;
            }
        }
        else {
            m_Data[Type] = new Dictionary<int, CData_RechargeText_Element>();
        }
        // Runs only for a ChargeID not yet in this Type, so no stored element is replaced.
        m_Data[Type][ChargeID] = element;
        return true;
    }
    ///////////////////////////////////////////////////////////////////////////////////////
    public Dictionary<int, Dictionary<int, CData_RechargeText_Element> > GetAll()
    {
        return m_Data;
    }
    
    public CData_RechargeText_Element GetValue_ByTypeAndChargeID(
        int Type,
        int ChargeID)
    {
        if (m_Data.ContainsKey(Type)) {
            Dictionary<int, CData_RechargeText_Element> _mData1 = m_Data[Type];
            if (_mData1.ContainsKey(ChargeID)) {
                return _mData1[ChargeID];
            }
        }
        
        // The miss result is a new element with m_bError still true. It is not added to m_Data.
        CData_RechargeText_Element emptyElement = new CData_RechargeText_Element();
        return emptyElement;
    }
    
    public Dictionary<int, CData_RechargeText_Element> GetValue_ByType(
        int Type)
    {
        if (m_Data.ContainsKey(Type)) {
            // Returns the live ChargeID dictionary for this Type. An unknown Type gives a new
            // empty one that is not stored.
            return m_Data[Type];
        }
        
        Dictionary<int, CData_RechargeText_Element> _mData1 = new Dictionary<int, CData_RechargeText_Element>();
        return _mData1;
    }
    
    ///////////////////////////////////////////////////////////////////////////////////////
    //load
    public override void LoadData(byte[] bytes)
    {        
        Packet mPack = new Packet(bytes);

        // Reads records back to back until the packet position reaches its size. No count prefix
        // is expected.
        while(mPack.Position < mPack.Size)
        {
            CData_RechargeText_Element element = new CData_RechargeText_Element();
            element.SetError(false);
            element.UnSerialize(mPack);

            // The result is ignored, so a repeated pair is logged and skipped while the later
            // records still load.
            _addItem(element.m_Type,element.m_ChargeID,element);
        }
    }

    //serialize      
    public override void Serialize(ref Packet sPack)
    {   
        // Outputs every element, group by group in dictionary order, without keys or counts.
        foreach (KeyValuePair<int, Dictionary<int, CData_RechargeText_Element> > _mType in m_Data)
        {
            foreach (KeyValuePair<int, CData_RechargeText_Element> _mChargeID in _mType.Value)
            {
                (_mChargeID.Value as CData_RechargeText_Element).Serialize(ref sPack);
            }
        }        
    }
}

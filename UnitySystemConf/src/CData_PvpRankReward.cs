/*
 * Keeps the PvP rank reward table in one shared instance, filled either from a text table that
 * SystemTextManager splits into rows and cells or from packed binary records. Init empties the
 * store and asks ConfFact for the resource, passing LoadData as the callback, so the table has
 * entries only after that callback has run. Both load paths build CData_PvpRankReward_Element
 * objects and pass them to _addItem. _addItem files each one under PackType and then PackId, and
 * refuses a pair it already holds. The lookups read that two-level dictionary, and Serialize
 * writes the stored elements one after another into a Packet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////////////////
// 排名奖励
///////////////////////////////////////////////////////////////////////////////////////////
public class CData_PvpRankReward : CData_VirBase
{
    /// <summary>
    /// Shared instance, created on the first GetInstance call and returned on every later call.
    /// </summary>
    private static CData_PvpRankReward m_Instance;

    /// <summary>
    /// Outer key is PackType and inner key is PackId. An element sits at m_Data[PackType][PackId],
    /// and _addItem keeps each pair unique.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_PvpRankReward_Element> > m_Data = new Dictionary<int, Dictionary<int, CData_PvpRankReward_Element> >();

    //getInstance
    public static CData_PvpRankReward GetInstance()
    {
        // Lazy creation: the first caller builds the object, and later callers get the same one,
        // along with whatever m_Data it has loaded.
        if(m_Instance == null)
        {
            m_Instance = new CData_PvpRankReward();
        }

        return m_Instance;
    }

    ///////////////////////////////////////////////////////////////////////////////////////
    public void Init()
    {
        // Clearing first matters because _addItem rejects keys it already holds. A second load
        // without this step would report every row as a repeat and stop at the first one.
        m_Data.Clear();

        // The delegate type decides which LoadData overload is bound, since the compiler picks the
        // overload whose parameters match it. Loading happens when ConfFact invokes that callback,
        // not inside Init.
        ConfFact.ReqConf("PvpRankReward.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    ///////////////////////////////////////////////////////////////////////////////////////
    //from *.unity3d
    public override void LoadData(string szText)
    {
        // Rows 1 and 2 of this table are header rows that are read again for every data row. Row 1
        // is tested for "tc" and row 2 for "key", and both supply the labels in error messages.
        string[][] _mTable = SystemTextManager.GetTableArray(szText);
        string Next;
        string Next2;

        // Data starts at row 3, so rows 0 to 2 are never parsed as entries. A table with three or
        // fewer rows adds nothing and ends in the size-0 error below.
        for (int _iIndex = 3; _iIndex < _mTable.Length; _iIndex++)
        {
            // A row whose first cell is exactly "\n" is taken as blank and skipped without
            // creating an element.
            if (_mTable[_iIndex][0].Equals("\n"))
            {
                continue;
            }

            CData_PvpRankReward_Element _mElementInstance = new CData_PvpRankReward_Element();
            // Loaded entries are marked valid. This separates them from the fallback elements the
            // lookups return on a miss.
            _mElementInstance.SetError(false);        //默认数据合法
            int _iCol = 0;

            try
            {
    
                //跳过第一列
                Next = _mTable[1][_iCol];
                Next2 = _mTable[2][_iCol];
                // When the header cell in row 1 is "tc" and the one in row 2 is "key", that column
                // is stepped over. Only one column is skipped per check, and the same test runs
                // before every field below.
                if ("tc" == Next && "key" == Next2)
                {
                    _iCol++;
                }

                // continue abandons the current row and goes to the next one, so nothing from this
                // row is added. It is taken only when the column index is greater than the header
                // row's length.
                if (_iCol > _mTable[1].Length) {
                    continue;
                }
        
                //PackType   
                string _szPackType = _mTable[_iIndex][_iCol];
                // Newline characters are removed from the first key cell before conversion, so a
                // cell such as "3\n" parses as 3.
                _szPackType = _szPackType.Replace("\n", "");
                // Convert.ToInt32 throws FormatException on non-numeric text, and the catch below
                // handles that. Text beyond the Int32 range raises OverflowException, which that
                // catch does not handle.
                _mElementInstance.m_PackType =  System.Convert.ToInt32(_szPackType);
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
        
                //PackId   
                string _szPackId = _mTable[_iIndex][_iCol];
                // PackId is the second key. Together with PackType it decides where _addItem
                // stores the element.
                _mElementInstance.m_PackId =  System.Convert.ToInt32(_szPackId);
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
        
                //ShowName   
                string _szShowName = _mTable[_iIndex][_iCol];
                // The name cell is stored exactly as it appears in the table, with no trimming or
                // language lookup.
                _mElementInstance.m_ShowName = _szShowName;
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
                _mElementInstance.m_icon = _szIcon;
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
        
                //ItemID1   
                string _szItemID1 = _mTable[_iIndex][_iCol];
                _mElementInstance.m_ItemID1 =  System.Convert.ToInt32(_szItemID1);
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
        
                //ItemNums1   
                string _szItemNums1 = _mTable[_iIndex][_iCol];
                // Counts are parsed with float.Parse using the invariant culture, so "1.5" reads the
                // same in any locale.
                _mElementInstance.m_ItemNums1 =  float.Parse(_szItemNums1, System.Globalization.CultureInfo.InvariantCulture);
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
        
                //ItemID2   
                string _szItemID2 = _mTable[_iIndex][_iCol];
                _mElementInstance.m_ItemID2 =  System.Convert.ToInt32(_szItemID2);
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
        
                //ItemNums2   
                string _szItemNums2 = _mTable[_iIndex][_iCol];
                _mElementInstance.m_ItemNums2 =  float.Parse(_szItemNums2, System.Globalization.CultureInfo.InvariantCulture);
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
        
                //ItemID3   
                string _szItemID3 = _mTable[_iIndex][_iCol];
                _mElementInstance.m_ItemID3 =  System.Convert.ToInt32(_szItemID3);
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
        
                //ItemNums3   
                string _szItemNums3 = _mTable[_iIndex][_iCol];
                _mElementInstance.m_ItemNums3 =  float.Parse(_szItemNums3, System.Globalization.CultureInfo.InvariantCulture);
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
        
                //DiamondReward   
                string _szDiamondReward = _mTable[_iIndex][_iCol];
                // The reward amounts are read the same way as the item counts above, as floats
                // parsed with the invariant culture. A non-numeric cell raises FormatException and
                // ends the whole load.
                _mElementInstance.m_DiamondReward =  float.Parse(_szDiamondReward, System.Globalization.CultureInfo.InvariantCulture);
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
        
                //CoinReward   
                string _szCoinReward = _mTable[_iIndex][_iCol];
                _mElementInstance.m_CoinReward =  float.Parse(_szCoinReward, System.Globalization.CultureInfo.InvariantCulture);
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
        
                //BattleReward   
                string _szBattleReward = _mTable[_iIndex][_iCol];
                _mElementInstance.m_BattleReward =  float.Parse(_szBattleReward, System.Globalization.CultureInfo.InvariantCulture);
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
        
                //EmailTitle   
                string _szEmailTitle = _mTable[_iIndex][_iCol];
                _mElementInstance.m_EmailTitle = _szEmailTitle;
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
        
                //EmailDoc   
                string _szEmailDoc = _mTable[_iIndex][_iCol];
                _mElementInstance.m_EmailDoc = _szEmailDoc;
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
        
                //Time   
                string _szTime = _mTable[_iIndex][_iCol];
                // Time is the last column read. Any cells to its right in the row are ignored.
                _mElementInstance.m_Time =  System.Convert.ToInt32(_szTime);
                _iCol++;
                
        
                //addItem
                if (false == _addItem(_mElementInstance.m_PackType,_mElementInstance.m_PackId, _mElementInstance))
                {
                    // A repeated (PackType, PackId) pair stops the whole text load. Rows already
                    // added stay, and rows after the repeat are not read.
                    break;
                }

            }
            catch (FormatException err)
            {
                string errstring;

                // _iCol still points at the column that failed. The message therefore names that
                // column's row-1 and row-2 header cells, the data row index and the offending cell
                // text.
                string data = _mTable[_iIndex][_iCol];
                string row = _mTable[1][_iCol];
                string change = _mTable[2][_iCol];
                errstring = "error:table[PvpRankReward]" +
                    "row[" + row + "] " +
                    "line[" + _iIndex + "] " +
                    "data[" + data + "] " +
                    "change[" + change + "]" +
                    "error!";
                Debug.LogError(errstring);
                errstring = err.Message;
                // One malformed cell ends the load for the rest of the table, not just for its own
                // row.
                break;
            }        
        }

        // Count counts PackType groups, not single entries, so it is 0 only when no row at all was
        // added.
        if(0 == m_Data.Count)
        {
            string errString = 
                "error:table[PvpRankReward size =0 error!";
            Debug.LogError(errString);
            return;
        }            
    }

    /// <summary>
    /// Returns false, with a logged error, when the pair already exists. Otherwise it creates the
    /// PackType group if needed, stores the element and returns true.
    /// </summary>
    private bool _addItem(
        int PackType,
        int PackId,
        CData_PvpRankReward_Element element)
    {
        //检查数据是否已存在
        if (m_Data.ContainsKey(PackType)) {
            Dictionary<int, CData_PvpRankReward_Element> _mData1 = m_Data[PackType];
            if (_mData1.ContainsKey(PackId)) {
                string errString = 
                    "error:table[PvpRankReward]"+
                    "PackType[" + PackType+
                    "]PackId[" + PackId+
                    "] repeat error!";
                Debug.LogError(errString);
                return false;
            }
        }
        else {
            // First element of a new PackType: its inner dictionary is made here before the store
            // on the next line.
            m_Data[PackType] = new Dictionary<int, CData_PvpRankReward_Element>();
        }
        // Reached only when PackId is new within this PackType. Because of that, this assignment
        // never replaces an existing element.
        m_Data[PackType][PackId] = element;
        return true;
    }
    ///////////////////////////////////////////////////////////////////////////////////////
    public Dictionary<int, Dictionary<int, CData_PvpRankReward_Element> > GetAll()
    {
        // Returns the stored dictionary itself, not a copy, so any change a caller makes alters
        // the live table.
        return m_Data;
    }
    
    public CData_PvpRankReward_Element GetValue_ByPackTypeAndPackId(
        int PackType,
        int PackId)
    {
        // Both levels are checked so that a missing PackType or PackId yields the fallback below
        // rather than a KeyNotFoundException.
        if (m_Data.ContainsKey(PackType)) {
            Dictionary<int, CData_PvpRankReward_Element> _mData1 = m_Data[PackType];
            if (_mData1.ContainsKey(PackId)) {
                return _mData1[PackId];
            }
        }
        
        // On a miss the caller gets a new default element that is not added to m_Data. Because it
        // is not stored, changes to it are lost.
        return new CData_PvpRankReward_Element();
    }
    
    public Dictionary<int, CData_PvpRankReward_Element> GetValue_ByPackType(
        int PackType)
    {
        if (m_Data.ContainsKey(PackType)) {
            // The returned inner dictionary is the live one for this PackType, keyed by PackId.
            return m_Data[PackType];
        }
        
        // An unknown PackType gives a new empty dictionary that is not stored, so callers can
        // enumerate it without a null check.
        return new Dictionary<int, CData_PvpRankReward_Element>();
    }
    
    ///////////////////////////////////////////////////////////////////////////////////////
    //load
    public override void LoadData(byte[] bytes)
    {        
        // Binary path: the bytes are records written one after another, with no count in front.
        // Reading continues while the Packet position is below its size.
        Packet mPack = new Packet(bytes);

        while(mPack.Position < mPack.Size)
        {
            CData_PvpRankReward_Element element = new CData_PvpRankReward_Element();
            element.SetError(false);
            element.UnSerialize(mPack);

            // The result of _addItem is ignored here. A repeated pair is logged and dropped while
            // later records keep loading, unlike the text path, which stops at the first repeat.
            _addItem(element.m_PackType,element.m_PackId,element);
        }
    }

    //serialize      
    public override void Serialize(ref Packet sPack)
    {   
        // Every element is written group by group in dictionary enumeration order, with no count
        // or keys in front. This matches the binary loader, which reads records until the packet
        // ends.
        foreach (KeyValuePair<int, Dictionary<int, CData_PvpRankReward_Element> > _mPackType in m_Data)
        {
            foreach (KeyValuePair<int, CData_PvpRankReward_Element> _mPackId in _mPackType.Value)
            {
                (_mPackId.Value as CData_PvpRankReward_Element).Serialize(ref sPack);
            }
        }        
    }
}

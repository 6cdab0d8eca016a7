/*
 * Defines a VIP level record and a shared cache of those records keyed by VIP level, filled either
 * from the "Vip.unity3d" text table or from a binary Packet. Init clears the cache and requests
 * the asset from ConfFact with LoadData as the callback. The text loader fills a CData_Vip_Element
 * column by column from each data row, and the byte loader lets each element read itself. Every
 * element passes through _addItem, which refuses a second record for the same level, and a lookup
 * miss returns a new element whose error flag is still true.
 */
using System;
using System.Collections.Generic; 


/// <summary>
/// One row of the VIP table. The field order here is the order UnSerialize reads and Serialize
/// writes, so the two methods must change together.
/// </summary>
public class CData_Vip_Element
{
			 /// <summary>
			/// vip等级
			/// </summary>
		public int m_VipLv;
			 /// <summary>
			/// 充值数量
			/// </summary>
		public int m_RechargeValue;
			 /// <summary>
			/// 购买金币次数
			/// </summary>
		public int m_GetGoldTime;
			 /// <summary>
			/// 是否有探险食物
			/// </summary>
		public int m_FoodCount;
		public int m_BlessCount;
				 /// <summary>
			/// 当日可追溯日期
			/// </summary>
		public int m_Retroactive;
				 /// <summary>
			/// 体力最大值
			/// </summary>
		public int m_Fatigue;
				 /// <summary>
			/// 精力最大值
			/// </summary>
		public int m_Vortex;
				 /// <summary>
			/// 副本次数
			/// </summary>
		public int m_BuyEctype;
				 /// <summary>
			/// 竞技场次数
			/// </summary>
		public int m_BuyPKFight;
				 /// <summary>
			/// 购买的个数
			/// </summary>
		public int m_TerritorySpace;
		public int m_ItemId;
				 /// <summary>
			/// 原价
			/// </summary>
		public int m_Costprice;
				 /// <summary>
			/// 现价
			/// </summary>
		public int m_Agioprice;
				 /// <summary>
			/// 原价
			/// </summary>
		public int[] m_WeeklyOriPrice;
				 /// <summary>
			/// 现价
			/// </summary>
		public int[] m_WeeklySpePrice;
		public int m_IsResetPvpCD;
		/// <summary>
		/// Both loaders store this after passing it through CLanguage.getLanStr, not as the raw
		/// cell or packet string.
		/// </summary>
		public string m_Description;

	/// <summary>
	/// Starts true, so an element made by the bare constructor, as on a miss in
	/// CData_Vip.GetValue_ByVipLv, reports an error through GetError(). Both loaders set it to
	/// false before filling the element.
	/// </summary>
	public bool m_bError = true;

	public CData_Vip_Element()
	{

	}

	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}

	/// <summary>
	/// Reads in declaration order. The two weekly price arrays come from GetIntAry1, and the
	/// description is translated right after it is read.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		 m_VipLv= sPack.GetInt();
		 m_RechargeValue= sPack.GetInt();
		 m_GetGoldTime= sPack.GetInt();
		 m_FoodCount= sPack.GetInt();
		 m_BlessCount= sPack.GetInt();
		 m_Retroactive= sPack.GetInt();
		 m_Fatigue= sPack.GetInt();
		 m_Vortex= sPack.GetInt();
		 m_BuyEctype= sPack.GetInt();
		 m_BuyPKFight= sPack.GetInt();
		 m_TerritorySpace= sPack.GetInt();
		 m_ItemId= sPack.GetInt();
		 m_Costprice= sPack.GetInt();
		 m_Agioprice= sPack.GetInt();
		 m_WeeklyOriPrice= sPack.GetIntAry1();
		 m_WeeklySpePrice= sPack.GetIntAry1();
		 m_IsResetPvpCD= sPack.GetInt();
		 m_Description= sPack.GetString();
		m_Description = CLanguage.getLanStr(m_Description);
	}
	/// <summary>
	/// Mirrors UnSerialize field for field. m_Description is written as currently held, which for
	/// loaded elements is the already translated text.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		 sPack.PutInt(m_VipLv);
		 sPack.PutInt(m_RechargeValue);
		 sPack.PutInt(m_GetGoldTime);
		 sPack.PutInt(m_FoodCount);
		 sPack.PutInt(m_BlessCount);
		 sPack.PutInt(m_Retroactive);
		 sPack.PutInt(m_Fatigue);
		 sPack.PutInt(m_Vortex);
		 sPack.PutInt(m_BuyEctype);
		 sPack.PutInt(m_BuyPKFight);
		 sPack.PutInt(m_TerritorySpace);
		 sPack.PutInt(m_ItemId);
		 sPack.PutInt(m_Costprice);
		 sPack.PutInt(m_Agioprice);
		 sPack.PutIntAry1(m_WeeklyOriPrice);
		 sPack.PutIntAry1(m_WeeklySpePrice);
		 sPack.PutInt(m_IsResetPvpCD);
		 sPack.PutStringNoZeroEnd(m_Description);
	}

}
public class CData_Vip : CData_VirBase
{
    /// <summary>
    /// Created on first use by GetInstance and then reused. Init clears the m_Data of the object it
    /// is called on but sends the loaded data to this instance.
    /// </summary>
    static CData_Vip m_Instance = null;
    /// <summary>
    /// Single-level map from m_VipLv to its record; _addItem keeps at most one record per level.
    /// </summary>
    Dictionary<int, CData_Vip_Element> m_Data = new Dictionary<int, CData_Vip_Element>();

    public CData_Vip()
    {
    }
    public static CData_Vip GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Vip();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clearing first lets a repeated Init reload without every row tripping the repeat check in
    /// _addItem.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Vip.unity3d", GetInstance().LoadData);

    }
    /// <summary>
    /// Rows 1 and 2 hold property names and descriptions, and data starts at row 3. Before each of
    /// the 18 fields, one column with both header cells empty is skipped. A row whose first cell is
    /// only a newline is passed over, and a table with three or fewer rows leaves the cache empty
    /// without logging.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] data = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < data.Length; ++i )
        {
            if (data[i][0].Equals("\n"))
                continue;
            CData_Vip_Element element = new CData_Vip_Element();
            element.SetError(false);
            int index = 0;
            try
            {
                string propertyName = data[1][index];
                string description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                // When this holds, continue drops the row without adding it and moves to the next
                // row.
                if (index > data[1].Length)
                    continue;

                 string strVipLv = data[i][index];
                // Only the first cell is stripped of newlines. For example, "5\n" becomes "5",
                // which gives m_VipLv = 5. Other integer cells are converted as read.
                strVipLv = strVipLv.Replace("\n", string.Empty);
			     element.m_VipLv	= Convert.ToInt32(strVipLv);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strRechargeValue = data[i][index];
			     // A non-numeric cell here or in any integer column raises FormatException and
			     // ends loading in the catch below.
			     element.m_RechargeValue	= Convert.ToInt32(strRechargeValue);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strGetGoldTime = data[i][index];
			     element.m_GetGoldTime	= Convert.ToInt32(strGetGoldTime);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strFoodCount = data[i][index];
			     element.m_FoodCount	= Convert.ToInt32(strFoodCount);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strBlessCount = data[i][index];
			     element.m_BlessCount	= Convert.ToInt32(strBlessCount);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strRetroactive = data[i][index];
			     element.m_Retroactive	= Convert.ToInt32(strRetroactive);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strFatigue = data[i][index];
			     element.m_Fatigue	= Convert.ToInt32(strFatigue);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strVortex = data[i][index];
			     element.m_Vortex	= Convert.ToInt32(strVortex);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strBuyEctype = data[i][index];
			     element.m_BuyEctype	= Convert.ToInt32(strBuyEctype);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strBuyPKFight = data[i][index];
			     element.m_BuyPKFight	= Convert.ToInt32(strBuyPKFight);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strTerritorySpace = data[i][index];
			     element.m_TerritorySpace	= Convert.ToInt32(strTerritorySpace);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strItemId = data[i][index];
			     element.m_ItemId	= Convert.ToInt32(strItemId);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strCostprice = data[i][index];
			     element.m_Costprice	= Convert.ToInt32(strCostprice);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strAgioprice = data[i][index];
			     element.m_Agioprice	= Convert.ToInt32(strAgioprice);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                // This column holds a list rather than a single integer. The cell and ';' go to
                // OnGetStringArray, and its result is converted by SystemOperation.StringToIntArr.
                var arrWeeklyOriPrice = SystemTextManager.OnGetStringArray(data[i][index], ';');
			  element.m_WeeklyOriPrice = SystemOperation.StringToIntArr(arrWeeklyOriPrice);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                // Parsed the same way as the original weekly prices.
                var arrWeeklySpePrice = SystemTextManager.OnGetStringArray(data[i][index], ';');
			  element.m_WeeklySpePrice = SystemOperation.StringToIntArr(arrWeeklySpePrice);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strIsResetPvpCD = data[i][index];
			     element.m_IsResetPvpCD	= Convert.ToInt32(strIsResetPvpCD);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strDescription = data[i][index];
			     // Description is the last column read, and any further cells are ignored.
			     element.m_Description	= CLanguage.getLanStr(strDescription);
                ++index;

                // A second row with the same VIP level stops the load, leaving the first row's
                // record in place and later rows unread.
                if (!_addItem(element.m_VipLv, element))
                    break;
            }
			catch (FormatException ex)
			{
                // Logs the column's property name, the row number i, the raw cell and the column
                // description, then breaks out, so rows after a bad cell are never loaded. Rows
                // already added stay, and only FormatException is caught here.
                string debugMsg = string.Empty;
                string Content = data[i][index];
                string PropertyName = data[1][index];
                string Description = data[2][index];
                
                debugMsg = "error:table[Vip]row[" + PropertyName + "] line[" + i + 
                    "] data[" + Content + "] change[" + Description + "]error!";

                UnityEngine.Debug.LogError(debugMsg);
                debugMsg = ex.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string msg = "error:table[Vip size =0 error!";
                UnityEngine.Debug.LogError(msg);
                return;
            }
        }
    }
    /// <summary>
    /// Refuses to overwrite. A repeated level is logged and reported as false, which stops the text
    /// loader but is ignored by the byte loader.
    /// </summary>
    private bool _addItem(int VipLv, CData_Vip_Element element)
    {
        if (m_Data.ContainsKey(VipLv))
        {
            string debugMsg = "error:table[Vip]VipLv[" + VipLv
                    + "] repeat error!";
            UnityEngine.Debug.LogError(debugMsg);
            return false;
        }
        m_Data[VipLv] = element;

        return true;
    }

    /// <summary>
    /// Returns the live cache, so caller changes affect later lookups.
    /// </summary>
    public Dictionary<int, CData_Vip_Element> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// A miss returns a fresh unstored element whose m_bError is still true, so callers can tell it
    /// apart from a loaded record with GetError().
    /// </summary>
    public CData_Vip_Element GetValue_ByVipLv(int VipLv)
    {
        if (m_Data.ContainsKey(VipLv))
        {
            return m_Data[VipLv];
        }
        CData_Vip_Element element = new CData_Vip_Element();
        return element;
    }
    /// <summary>
    /// Reads records until the packet position reaches its size, keying each by the m_VipLv it
    /// carries. The cache is not cleared here, and duplicates are logged and skipped.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_Vip_Element element = new CData_Vip_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_VipLv, element);
        }
    }
    /// <summary>
    /// Writes every record through its own Serialize with no count or separator. LoadData(byte[])
    /// reads them back until the packet ends.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_Vip_Element> pair in this.m_Data)
        {
            pair.Value.Serialize(ref sPack);
        }
    }

}

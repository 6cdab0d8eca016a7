/*
 * Holds the achievement table in a singleton cache that is created on first use and keyed first by
 * type, then by index. Init clears the cache and asks ConfFact for "Achievement.unity3d", passing
 * LoadData as the callback. The text overload of LoadData parses table rows into
 * CData_Achievement_Element objects, and the byte overload reads the same records from a Packet.
 * Both store through _addItem, which refuses a repeated type/index pair. Serialize writes the
 * cached elements back in the field order UnSerialize reads.
 */
using UnityEngine;
using System.Collections.Generic;


	/// <summary>
	/// One achievement row. m_bError starts true and both loaders clear it, so the placeholder that
	/// lookups return for a missing key reports GetError() as true.
	/// </summary>
	public class CData_Achievement_Element
	{
		public bool GetError()
		{
			return m_bError;
		}
		public void SetError( bool bError )
		{
			m_bError = bError;
		}
	    /// <summary>
	    /// Reads fields in exactly the order Serialize writes them, so changing one without the
	    /// other shifts every later value. Name and description pass through CLanguage.getLanStr
	    /// after reading.
	    /// </summary>
	    public void UnSerialize(Packet sPack)
		{
			m_Type = sPack.GetInt();
			m_Index = sPack.GetInt();
			m_Value = sPack.GetInt();
			m_Name = sPack.GetString();
			m_Name = CLanguage.getLanStr( m_Name );
			m_Describe = sPack.GetString();
			m_Describe = CLanguage.getLanStr( m_Describe );
			m_RewardDiamond = sPack.GetInt();
			m_RewardItem = sPack.GetInt();
			m_RewardItemNum = sPack.GetInt();
			m_RewardItem2 = sPack.GetInt();
			m_RewardItemNum2 = sPack.GetInt();
			m_RewardItem3 = sPack.GetInt();
			m_RewardItemNum3 = sPack.GetInt();
			m_RewardItem4 = sPack.GetInt();
			m_RewardItemNum4 = sPack.GetInt();
			m_AchievePic = sPack.GetInt();
		}
	
		/// <summary>
		/// Writes the stored name and description, which already went through CLanguage.getLanStr
		/// when they were loaded.
		/// </summary>
		public void Serialize(ref Packet sPack)
		{
			sPack.PutInt(m_Type);
			sPack.PutInt(m_Index);
			sPack.PutInt(m_Value);
			sPack.PutStringNoZeroEnd(m_Name);
			sPack.PutStringNoZeroEnd(m_Describe);
			sPack.PutInt(m_RewardDiamond);
			sPack.PutInt(m_RewardItem);
			sPack.PutInt(m_RewardItemNum);
			sPack.PutInt(m_RewardItem2);
			sPack.PutInt(m_RewardItemNum2);
			sPack.PutInt(m_RewardItem3);
			sPack.PutInt(m_RewardItemNum3);
			sPack.PutInt(m_RewardItem4);
			sPack.PutInt(m_RewardItemNum4);
			sPack.PutInt(m_AchievePic);
		}
		public int  			 m_Type;
		public int  			 m_Index;
		public int  			 m_Value;
		public string 			 m_Name;
		public string 			 m_Describe;
		public int  			 m_RewardDiamond;
		public int  			 m_RewardItem;
		public int  			 m_RewardItemNum;
		public int  			 m_RewardItem2;
		public int  			 m_RewardItemNum2;
		public int  			 m_RewardItem3;
		public int  			 m_RewardItemNum3;
		public int  			 m_RewardItem4;
		public int  			 m_RewardItemNum4;
		public int  			 m_AchievePic;
		public bool m_bError = true;
	};
	
	public class CData_Achievement:CData_VirBase
	{
		private static CData_Achievement m_Instance = null;
		/// <summary>
		/// The outer key is m_Type and the inner key is m_Index, with one element per pair.
		/// </summary>
		private Dictionary<int, Dictionary<int, CData_Achievement_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Achievement_Element>>();
	
		
		/// <summary>
		/// Created on the first call, so every caller shares this one instance and its m_Data.
		/// </summary>
		public static CData_Achievement GetInstance()
		{
			if(m_Instance ==null)
			{
				m_Instance = new CData_Achievement();
			}
			return m_Instance;
		}	
			
		public void Init()
		{
			// Clearing first drops the old rows, and lookups see an empty table until ConfFact
			// invokes LoadData.
			m_Data.Clear();
			ConfFact.ReqConf("Achievement.unity3d", GetInstance().LoadData);
		}

		public override void LoadData(string szText)
		{
			// Rows 1 and 2 of the array are header rows, used to skip columns and to build error
			// text. Data starts at row 3.
			string[][] pArray = SystemTextManager.GetTableArray(szText);
			//类型 ，成就序号 ，成就次数值，成就名字 ，成就描述，奖励钻石,奖励物品ID,奖励物品数量,奖励物品ID2,奖励物品数量2,奖励物品ID3,奖励物品数量3,奖励物品ID4,奖励物品数量4
			for(int i=3;i<pArray.Length;i++)
			{
				// A row whose first cell is only a newline counts as blank and is skipped.
				if(pArray[i][0].Equals("\n"))
				    continue;
				CData_Achievement_Element element = new CData_Achievement_Element();
				element.SetError( false );
				int j=0;
				try{
				    // A column whose two header cells are both empty is skipped before reading.
				    // Only one column is skipped per field, so empty headers in column 0 make
				    // m_Type read column 1.
				    if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					// continue here abandons the row without storing it.
					if(j>pArray[1].Length)
						continue;
				string tempValue = pArray[i][j];
				
				// Only the first cell has newlines removed; later cells are converted as they are.
				tempValue = tempValue.Replace("\n",string.Empty);
				// Convert.ToInt32 throws FormatException for an empty or non-numeric cell, which
				// ends loading in the catch below. A number too large for int throws
				// OverflowException, which this catch does not handle.
				element.m_Type = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_Index = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_Value = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_Name = CLanguage.getLanStr( tempValue );
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_Describe = CLanguage.getLanStr( tempValue );
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_RewardDiamond = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_RewardItem = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_RewardItemNum = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_RewardItem2 = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_RewardItemNum2 = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_RewardItem3 = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_RewardItemNum3 = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_RewardItem4 = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_RewardItemNum4 = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_AchievePic = System.Convert.ToInt32(tempValue);
				j++;
				// A repeated type/index pair stops the whole load, and rows already added stay in
				// m_Data.
				if( _addItem(element.m_Type,element.m_Index,element)==false)
					break;
				}
				catch (System.FormatException e)
				{
					string szError;
					// j still points at the failing column, so the message names that column's two
					// header cells. The reported line value is the array row i, so the first data
					// row shows 3.
					string tempStr = pArray[i][j];
	                string colName = pArray[1][j];
	                string statusName = pArray[2][j];
	                szError = "error:table[Achievement]row[" +colName + "] line[" + i + "] data[" + tempStr + "] change["+ statusName +"]error!";

	                Debug.LogError(szError);
	                szError = e.Message;
	                // Parsing stops at the first bad cell, so later rows are not loaded.
	                break;
				}
				if(m_Data.Count==0)
				{
	                string szError = "error:table[Achievement size =0 error!";
	                Debug.LogError(szError);
					return;
				}
				
			}
		}
		
	    /// <summary>
	    /// Creates the inner dictionary the first time a type appears. A repeated index within a
	    /// type is logged and rejected, and the first element stays in place.
	    /// </summary>
	    private bool _addItem(int Type,int Index,CData_Achievement_Element element)
		{
			if(m_Data.ContainsKey(Type))
			{
				Dictionary<int, CData_Achievement_Element> pData1 = (Dictionary<int, CData_Achievement_Element>)m_Data[Type];
				if(pData1.ContainsKey(Index))
				{
	                string szError = "error:table[Achievement]Type[" + Type + "]Index[" + Index + "] repeat error!";

	                Debug.LogError(szError);
					return false;
				}
			}
			else
			{
				m_Data[Type] = new Dictionary<int, CData_Achievement_Element>();
			}
			m_Data[Type][Index] = element;
			return true;
		}
		
		/// <summary>
		/// Returns the live cache rather than a copy, so changes made by callers alter the shared
		/// table.
		/// </summary>
		public Dictionary<int, Dictionary<int, CData_Achievement_Element>> GetAll()
		{
			return m_Data;
		}
		/// <summary>
		/// A missing type or index returns a new element with default fields and m_bError true,
		/// never null.
		/// </summary>
		public CData_Achievement_Element GetValue_ByTypeAndIndex(int Type,int Index)
		{
			if(m_Data.ContainsKey(Type))
			{
				Dictionary<int, CData_Achievement_Element> pData1 = (Dictionary<int, CData_Achievement_Element>)m_Data[Type];
			    if(pData1.ContainsKey(Index))
				{
					 return (CData_Achievement_Element)pData1[Index];
				}
			}
			return new CData_Achievement_Element();
		}
		/// <summary>
		/// An unknown type returns a new empty dictionary, which is not stored in m_Data.
		/// </summary>
		public Dictionary<int, CData_Achievement_Element> GetValue_ByType(int Type)
		{
			if(m_Data.ContainsKey(Type))
			{
				 return (Dictionary<int, CData_Achievement_Element>)m_Data[Type];
			}
			return new Dictionary<int, CData_Achievement_Element>();
		}


		/// <summary>
		/// Reads elements until the packet position reaches its size. Unlike the text loader, a
		/// duplicate is logged and dropped and reading continues.
		/// </summary>
		public override void LoadData(byte[] bytes)
		{
			Packet pack = new Packet(bytes);
			while(pack.Position < pack.Size)
			{
				CData_Achievement_Element element = new CData_Achievement_Element();
				element.SetError( false );
                element.UnSerialize(pack);
				_addItem(element.m_Type,element.m_Index,element);
			}
		}

		/// <summary>
		/// Writes elements type by type in dictionary enumeration order, with no count or
		/// separator, so LoadData(byte[]) depends on the packet size to know when to stop.
		/// </summary>
		public override void Serialize(ref Packet sPack)
		{		
			foreach(KeyValuePair<int, Dictionary<int, CData_Achievement_Element>> pData1 in m_Data)
			{
				foreach(KeyValuePair<int, CData_Achievement_Element> element in pData1.Value)
				{
			        element.Value.Serialize(ref sPack);
				}
			}
		}
}

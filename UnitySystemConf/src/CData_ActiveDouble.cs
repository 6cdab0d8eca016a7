/*
 * Caches activity multiplier rows in a singleton, created on first use and keyed by activity ID.
 * Init clears the cache and requests "ActiveDouble.unity3d" with LoadData as the callback. The
 * text overload parses table rows and the byte overload reads Packet records; both store through
 * _addItem, which rejects repeated IDs. Serialize writes the cache back in the field order
 * UnSerialize reads.
 */
using UnityEngine;
using System.Collections.Generic;


	/// <summary>
	/// m_bError starts true and the loaders clear it, so the placeholder returned for an unknown ID
	/// reports GetError() as true.
	/// </summary>
	public class CData_ActiveDouble_Element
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
	    /// The field order must match Serialize, and m_Week is read as a single int array.
	    /// </summary>
	    public void UnSerialize(Packet sPack)
		{
			m_ActiveID = sPack.GetInt();
			m_ActiveName = sPack.GetString();
			m_ActiveName = CLanguage.getLanStr( m_ActiveName );
			m_ActiveDes = sPack.GetString();
			m_ActiveDes = CLanguage.getLanStr( m_ActiveDes );
			m_Multiple = sPack.GetFloat();
			m_Week = sPack.GetIntAry1();
		}
	
		public void Serialize(ref Packet sPack)
		{
			sPack.PutInt(m_ActiveID);
			sPack.PutStringNoZeroEnd(m_ActiveName);
			sPack.PutStringNoZeroEnd(m_ActiveDes);
			sPack.PutFloat(m_Multiple);
			sPack.PutIntAry1(m_Week);
		}
		public int  			 m_ActiveID; 		 //活动ID
		public string 			 m_ActiveName; 		 //活动名称
		public string 			 m_ActiveDes; 		 //活动描述
		public float  			 m_Multiple; 		 //倍数
		public int [] 			 m_Week; 		 //持续时间
		public bool m_bError = true;
	};
	
	public class CData_ActiveDouble:CData_VirBase
	{
		private static CData_ActiveDouble m_Instance = null;
		private Dictionary<int, CData_ActiveDouble_Element> m_Data = new Dictionary<int, CData_ActiveDouble_Element>();
	
		
		public static CData_ActiveDouble GetInstance()
		{
			if(m_Instance ==null)
			{
				m_Instance = new CData_ActiveDouble();
			}
			return m_Instance;
		}	
			
		public void Init()
		{
			m_Data.Clear();
			ConfFact.ReqConf("ActiveDouble.unity3d", GetInstance().LoadData);
		}

		public override void LoadData(string szText)
		{
			// Row 3 onward is data. Rows 1 and 2 supply the headers used to skip empty columns and
			// to build error text.
			string[][] pArray = SystemTextManager.GetTableArray(szText);
			//活动ID，活动名称，活动描述，倍数，持续时间,
			for(int i=3;i<pArray.Length;i++)
			{
				if(pArray[i][0].Equals("\n"))
				    continue;
				CData_ActiveDouble_Element element = new CData_ActiveDouble_Element();
				element.SetError( false );
				int j=0;
				try{
				    // If both header cells of a column are empty, that one column is skipped
				    // before the value is read.
				    if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				string tempValue = pArray[i][j];
				
				// Newlines are stripped only from the first cell.
				tempValue = tempValue.Replace("\n",string.Empty);
				element.m_ActiveID = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_ActiveName = CLanguage.getLanStr( tempValue );
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_ActiveDes = CLanguage.getLanStr( tempValue );
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				// Parsing uses the invariant culture, so the decimal point must be a dot, as in
				// "1.5", whatever the device locale.
				element.m_Multiple = float.Parse(tempValue, System.Globalization.CultureInfo.InvariantCulture);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];				
				// The cell is split on ';' and the pieces are turned into ints by
				// SystemOperation.StringToIntArr, so several values share one cell.
				element.m_Week = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray( tempValue, ';' ));
				j++;
				// A repeated ID stops the load, and earlier rows remain stored.
				if( _addItem(element.m_ActiveID,element)==false)
					break;
				}
				catch (System.FormatException e)
				{
					string szError;
					// j marks the failing column, so the log names its headers. The reported line
					// value counts the three header rows.
					string tempStr = pArray[i][j];
	                string colName = pArray[1][j];
	                string statusName = pArray[2][j];
	                szError = "error:table[ActiveDouble]row[" +colName + "] line[" + i + "] data[" + tempStr + "] change["+ statusName +"]error!";

	                Debug.LogError(szError);
	                szError = e.Message;
	                break;
				}
				if(m_Data.Count==0)
				{
	                string szError = "error:table[ActiveDouble size =0 error!";
	                Debug.LogError(szError);
					return;
				}
				
			}
		}
		
	    /// <summary>
	    /// Rejects a repeated ID and keeps the first element.
	    /// </summary>
	    private bool _addItem(int ActiveID,CData_ActiveDouble_Element element)
		{
			if(m_Data.ContainsKey(ActiveID))
			{
	                string szError = "error:table[ActiveDouble]ActiveID[" + ActiveID + "] repeat error!";

	                Debug.LogError(szError);
					return false;
			}
			m_Data[ActiveID] = element;
			return true;
		}
		
		/// <summary>
		/// Returns the live dictionary, not a copy.
		/// </summary>
		public Dictionary<int, CData_ActiveDouble_Element> GetAll()
		{
			return m_Data;
		}
		/// <summary>
		/// An unknown ID returns a fresh element with m_bError true, never null.
		/// </summary>
		public CData_ActiveDouble_Element GetValue_ByActiveID(int ActiveID)
		{
			if(m_Data.ContainsKey(ActiveID))
			{
				return (CData_ActiveDouble_Element)m_Data[ActiveID];
			}
			return new CData_ActiveDouble_Element();
		}


		/// <summary>
		/// Reads until the position reaches the size. Duplicates are dropped, but reading
		/// continues, unlike in the text loader.
		/// </summary>
		public override void LoadData(byte[] bytes)
		{
			Packet pack = new Packet(bytes);
			while(pack.Position < pack.Size)
			{
				CData_ActiveDouble_Element element = new CData_ActiveDouble_Element();
				element.SetError( false );
                element.UnSerialize(pack);
				_addItem(element.m_ActiveID,element);
			}
		}

		/// <summary>
		/// Output is in dictionary enumeration order, with no record count.
		/// </summary>
		public override void Serialize(ref Packet sPack)
		{		
			foreach(KeyValuePair<int, CData_ActiveDouble_Element> element in m_Data)
			{
			    element.Value.Serialize(ref sPack);
			}
		}
}

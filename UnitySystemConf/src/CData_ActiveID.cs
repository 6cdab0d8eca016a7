/*
 * Caches activity rows, each with its shop binding, picture, name and level limit, in a singleton
 * created on first use and keyed by activity ID. Init clears the cache and requests
 * "ActiveID.unity3d" with LoadData as the callback. The text loader parses table rows and the byte
 * loader reads Packet records, and both store through _addItem, which rejects repeated IDs.
 * Serialize writes the cache in the field order UnSerialize reads.
 */
using UnityEngine;
using System.Collections.Generic;


	/// <summary>
	/// m_bError starts true and the loaders clear it, so the placeholder for an unknown ID reports
	/// GetError() as true.
	/// </summary>
	public class CData_ActiveID_Element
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
	    /// The order must match Serialize. m_picture is kept as read, while m_ActiveName passes
	    /// through CLanguage.getLanStr.
	    /// </summary>
	    public void UnSerialize(Packet sPack)
		{
			m_ActiveID = sPack.GetInt();
			m_IsSHop = sPack.GetInt();
			m_ShopID = sPack.GetInt();
			m_picture = sPack.GetString();
			m_ActiveName = sPack.GetString();
			m_ActiveName = CLanguage.getLanStr( m_ActiveName );
			m_Limitelevel = sPack.GetInt();
		}
	
		public void Serialize(ref Packet sPack)
		{
			sPack.PutInt(m_ActiveID);
			sPack.PutInt(m_IsSHop);
			sPack.PutInt(m_ShopID);
			sPack.PutStringNoZeroEnd(m_picture);
			sPack.PutStringNoZeroEnd(m_ActiveName);
			sPack.PutInt(m_Limitelevel);
		}
		public int  			 m_ActiveID; 		 //活动ID
		public int  			 m_IsSHop; 		 //绑定商店活动
		public int  			 m_ShopID; 		 //绑定商店ID
		public string 			 m_picture; 		 //活动图片
		public string 			 m_ActiveName; 		 //活动名称
		public int  			 m_Limitelevel; 		 //活动限制等级
		public bool m_bError = true;
	};
	
	public class CData_ActiveID:CData_VirBase
	{
		private static CData_ActiveID m_Instance = null;
		private Dictionary<int, CData_ActiveID_Element> m_Data = new Dictionary<int, CData_ActiveID_Element>();
	
		
		public static CData_ActiveID GetInstance()
		{
			if(m_Instance ==null)
			{
				m_Instance = new CData_ActiveID();
			}
			return m_Instance;
		}	
			
		public void Init()
		{
			m_Data.Clear();
			ConfFact.ReqConf("ActiveID.unity3d", GetInstance().LoadData);
		}

		public override void LoadData(string szText)
		{
			// Data starts at row 3. Rows 1 and 2 are headers used to skip columns and to build
			// error messages.
			string[][] pArray = SystemTextManager.GetTableArray(szText);
			//活动ID，绑定商店活动，绑定商店ID，活动图片，活动名称，活动限制等级,
			for(int i=3;i<pArray.Length;i++)
			{
				if(pArray[i][0].Equals("\n"))
				    continue;
				CData_ActiveID_Element element = new CData_ActiveID_Element();
				element.SetError( false );
				int j=0;
				try{
				    // A column with both header cells empty is skipped, one column at a time.
				    if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				string tempValue = pArray[i][j];
				
				// Only this first cell has newlines removed.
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
				// The shop binding is an int column, so an empty cell throws FormatException and
				// ends the load.
				element.m_IsSHop = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				element.m_ShopID = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];
				// The picture cell is stored untouched, with no language lookup and no newline
				// removal.
				element.m_picture = tempValue;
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
				element.m_Limitelevel = System.Convert.ToInt32(tempValue);
				j++;
				// A repeated ID stops the load, and earlier rows remain stored.
				if( _addItem(element.m_ActiveID,element)==false)
					break;
				}
				catch (System.FormatException e)
				{
					string szError;
					// j is the failing column, so the message shows its headers. The reported line
					// value counts the header rows, so the first data row shows 3.
					string tempStr = pArray[i][j];
	                string colName = pArray[1][j];
	                string statusName = pArray[2][j];
	                szError = "error:table[ActiveID]row[" +colName + "] line[" + i + "] data[" + tempStr + "] change["+ statusName +"]error!";

	                Debug.LogError(szError);
	                szError = e.Message;
	                break;
				}
				if(m_Data.Count==0)
				{
	                string szError = "error:table[ActiveID size =0 error!";
	                Debug.LogError(szError);
					return;
				}
				
			}
		}
		
	    /// <summary>
	    /// Logs and rejects a repeated ID, keeping the first element.
	    /// </summary>
	    private bool _addItem(int ActiveID,CData_ActiveID_Element element)
		{
			if(m_Data.ContainsKey(ActiveID))
			{
	                string szError = "error:table[ActiveID]ActiveID[" + ActiveID + "] repeat error!";

	                Debug.LogError(szError);
					return false;
			}
			m_Data[ActiveID] = element;
			return true;
		}
		
		/// <summary>
		/// Returns the live dictionary, not a copy.
		/// </summary>
		public Dictionary<int, CData_ActiveID_Element> GetAll()
		{
			return m_Data;
		}
		/// <summary>
		/// An unknown ID returns a new element with m_bError true, never null.
		/// </summary>
		public CData_ActiveID_Element GetValue_ByActiveID(int ActiveID)
		{
			if(m_Data.ContainsKey(ActiveID))
			{
				return (CData_ActiveID_Element)m_Data[ActiveID];
			}
			return new CData_ActiveID_Element();
		}


		/// <summary>
		/// Reads until the position reaches the size. Duplicates are dropped without stopping.
		/// </summary>
		public override void LoadData(byte[] bytes)
		{
			Packet pack = new Packet(bytes);
			while(pack.Position < pack.Size)
			{
				CData_ActiveID_Element element = new CData_ActiveID_Element();
				element.SetError( false );
                element.UnSerialize(pack);
				_addItem(element.m_ActiveID,element);
			}
		}

		/// <summary>
		/// Writes in dictionary enumeration order, with no count.
		/// </summary>
		public override void Serialize(ref Packet sPack)
		{		
			foreach(KeyValuePair<int, CData_ActiveID_Element> element in m_Data)
			{
			    element.Value.Serialize(ref sPack);
			}
		}
}

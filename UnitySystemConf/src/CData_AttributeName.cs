/*
 * Caches attribute display names in a singleton created on first use, keyed by the attribute index
 * kept as a string. Init clears the cache and requests "AttributeName.unity3d" with LoadData as
 * the callback. The text loader parses table rows, the byte loader reads Packet records, and both
 * store through _addItem, which rejects repeated keys.
 */
using UnityEngine;
using System.Collections.Generic;


	/// <summary>
	/// m_bError starts true and the loaders clear it, so the placeholder returned for an unknown
	/// index reports GetError() as true.
	/// </summary>
	public class CData_AttributeName_Element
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
	    /// The order must match Serialize, and only the name goes through CLanguage.getLanStr.
	    /// </summary>
	    public void UnSerialize(Packet sPack)
		{
			m_Index = sPack.GetString();
			m_Name = sPack.GetString();
			m_Name = CLanguage.getLanStr( m_Name );
		}
	
		public void Serialize(ref Packet sPack)
		{
			sPack.PutStringNoZeroEnd(m_Index);
			sPack.PutStringNoZeroEnd(m_Name);
		}
		public string 			 m_Index; 		 //属性序号
		public string 			 m_Name; 		 //属性名称
		public bool m_bError = true;
	};
	
	public class CData_AttributeName:CData_VirBase
	{
		private static CData_AttributeName m_Instance = null;
		private Dictionary<string, CData_AttributeName_Element> m_Data = new Dictionary<string, CData_AttributeName_Element>();
	
		
		public static CData_AttributeName GetInstance()
		{
			if(m_Instance ==null)
			{
				m_Instance = new CData_AttributeName();
			}
			return m_Instance;
		}	
			
		public void Init()
		{
			m_Data.Clear();
			ConfFact.ReqConf("AttributeName.unity3d", GetInstance().LoadData);
		}

		public override void LoadData(string szText)
		{
			// Data starts at row 3. Rows 1 and 2 are headers used for column skipping and error
			// text.
			string[][] pArray = SystemTextManager.GetTableArray(szText);
			//属性序号 ，属性名称，
			for(int i=3;i<pArray.Length;i++)
			{
				if(pArray[i][0].Equals("\n"))
				    continue;
				CData_AttributeName_Element element = new CData_AttributeName_Element();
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
				
				tempValue = tempValue.Replace("\n",string.Empty);
				// The key stays a string with only newlines removed and no numeric check, so "01"
				// and "1" would be two different keys.
				element.m_Index = tempValue;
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
				// A repeated index stops the load, and earlier rows remain stored.
				if( _addItem(element.m_Index,element)==false)
					break;
				}
				catch (System.FormatException e)
				{
					string szError;
					// j is the failing column, so the message shows that column's headers and the
					// array row i.
					string tempStr = pArray[i][j];
	                string colName = pArray[1][j];
	                string statusName = pArray[2][j];
	                szError = "error:table[AttributeName]row[" +colName + "] line[" + i + "] data[" + tempStr + "] change["+ statusName +"]error!";

	                Debug.LogError(szError);
	                szError = e.Message;
	                break;
				}
				if(m_Data.Count==0)
				{
	                string szError = "error:table[AttributeName size =0 error!";
	                Debug.LogError(szError);
					return;
				}
				
			}
		}
		
	    /// <summary>
	    /// Logs and rejects a repeated index, keeping the first element.
	    /// </summary>
	    private bool _addItem(string Index,CData_AttributeName_Element element)
		{
			if(m_Data.ContainsKey(Index))
			{
	                string szError = "error:table[AttributeName]Index[" + Index + "] repeat error!";

	                Debug.LogError(szError);
					return false;
			}
			m_Data[Index] = element;
			return true;
		}
		
		/// <summary>
		/// Returns the live dictionary, not a copy.
		/// </summary>
		public Dictionary<string, CData_AttributeName_Element> GetAll()
		{
			return m_Data;
		}
		/// <summary>
		/// An unknown index returns a new element with m_bError true, never null.
		/// </summary>
		public CData_AttributeName_Element GetValue_ByIndex(string Index)
		{
			if(m_Data.ContainsKey(Index))
			{
				return (CData_AttributeName_Element)m_Data[Index];
			}
			return new CData_AttributeName_Element();
		}


		/// <summary>
		/// Reads until the position reaches the size. Duplicates are dropped but reading continues.
		/// </summary>
		public override void LoadData(byte[] bytes)
		{
			Packet pack = new Packet(bytes);
			while(pack.Position < pack.Size)
			{
				CData_AttributeName_Element element = new CData_AttributeName_Element();
				element.SetError( false );
                element.UnSerialize(pack);
				_addItem(element.m_Index,element);
			}
		}

		/// <summary>
		/// Writes in dictionary enumeration order, with no count.
		/// </summary>
		public override void Serialize(ref Packet sPack)
		{		
			foreach(KeyValuePair<string, CData_AttributeName_Element> element in m_Data)
			{
			    element.Value.Serialize(ref sPack);
			}
		}
}

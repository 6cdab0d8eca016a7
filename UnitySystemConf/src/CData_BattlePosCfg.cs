/*
 * Loads the battle-formation table, each entry a position ID plus a flat float list, into a lazily
 * created singleton keyed by that ID. Init clears the map and passes LoadData to ConfFact.ReqConf
 * as its callback. The text overload skips three header rows, parses each row's ID and
 * ';'-separated float cell, and stops at the first bad cell or repeated ID. The byte overload
 * reads elements back in the order Serialize wrote them. Lookups on a missing ID return a fresh,
 * unstored element whose GetError() is true.
 */
using UnityEngine;
using System.Collections.Generic;


	/// <summary>
	/// A formation layout: an ID and a flat list of unit position values.
	/// </summary>
	public class CData_BattlePosCfg_Element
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
	    /// Must read in the same order Serialize writes.
	    /// </summary>
	    public void UnSerialize(Packet sPack)
		{
			m_PosID = sPack.GetInt();
			m_UnitPos = sPack.GetFloatAry1();
		}
	
		public void Serialize(ref Packet sPack)
		{
			sPack.PutInt(m_PosID);
			sPack.PutFloatAry1(m_UnitPos);
		}
		public int  			 m_PosID; 		 //布阵ID
		public float[] 			 m_UnitPos; 		 //斗士站位
		public bool m_bError = true;
	};
	
	public class CData_BattlePosCfg:CData_VirBase
	{
		private static CData_BattlePosCfg m_Instance = null;
		private Dictionary<int, CData_BattlePosCfg_Element> m_Data = new Dictionary<int, CData_BattlePosCfg_Element>();
	
		
		public static CData_BattlePosCfg GetInstance()
		{
			if(m_Instance ==null)
			{
				m_Instance = new CData_BattlePosCfg();
			}
			return m_Instance;
		}	
			
		public void Init()
		{
			// Clearing first keeps a repeated Init from logging every position ID as a duplicate.
			m_Data.Clear();
			ConfFact.ReqConf("BattlePosCfg.unity3d", GetInstance().LoadData);
		}

		public override void LoadData(string szText)
		{
			// Rows 0 to 2 are headers. Row 1 holds column names and row 2 a label used in error
			// messages, so data starts at row 3.
			string[][] pArray = SystemTextManager.GetTableArray(szText);
			//布阵ID，斗士站位1，
			for(int i=3;i<pArray.Length;i++)
			{
				if(pArray[i][0].Equals("\n"))
				    continue;
				CData_BattlePosCfg_Element element = new CData_BattlePosCfg_Element();
				element.SetError( false );
				int j=0;
				try{
				    // A column whose row 1 and row 2 headers are both empty is skipped, and at
				    // most one such column is skipped before each field.
				    if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				string tempValue = pArray[i][j];
				
				// Only the ID cell has newlines removed; the position cell is split exactly as
				// read.
				tempValue = tempValue.Replace("\n",string.Empty);
				element.m_PosID = System.Convert.ToInt32(tempValue);
				j++;
				if(pArray[1][j]==string.Empty&&pArray[2][j]==string.Empty)
					{
					     j++;
					}
					if(j>pArray[1].Length)
						continue;
				tempValue = pArray[i][j];				
				// The cell is split on ';' and each piece converted, e.g. "0.5;-1;2" gives {0.5,
				// -1, 2}.
				element.m_UnitPos = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray( tempValue, ';' ));
				j++;
				// A repeated position ID stops the text load here.
				if( _addItem(element.m_PosID,element)==false)
					break;
				}
				catch (System.FormatException e)
				{
					// Logs the column name, row number, cell text and row-2 label, then stops
					// loading the rest of the table. Only FormatException is caught, so an
					// OverflowException from Convert.ToInt32 is not handled here.
					string szError;
					string tempStr = pArray[i][j];
	                string colName = pArray[1][j];
	                string statusName = pArray[2][j];
	                szError = "error:table[BattlePosCfg]row[" +colName + "] line[" + i + "] data[" + tempStr + "] change["+ statusName +"]error!";

	                Debug.LogError(szError);
	                szError = e.Message;
	                break;
				}
				if(m_Data.Count==0)
				{
	                string szError = "error:table[BattlePosCfg size =0 error!";
	                Debug.LogError(szError);
					return;
				}
				
			}
		}
		
	    private bool _addItem(int PosID,CData_BattlePosCfg_Element element)
		{
			if(m_Data.ContainsKey(PosID))
			{
	                string szError = "error:table[BattlePosCfg]PosID[" + PosID + "] repeat error!";

	                Debug.LogError(szError);
					return false;
			}
			// Each ID is stored once, so the first element loaded for it stays.
			m_Data[PosID] = element;
			return true;
		}
		
		public Dictionary<int, CData_BattlePosCfg_Element> GetAll()
		{
			return m_Data;
		}
		/// <summary>
		/// Never returns null. A miss gives a fresh element with GetError() true and m_UnitPos
		/// null, so check before indexing.
		/// </summary>
		public CData_BattlePosCfg_Element GetValue_ByPosID(int PosID)
		{
			if(m_Data.ContainsKey(PosID))
			{
				return (CData_BattlePosCfg_Element)m_Data[PosID];
			}
			return new CData_BattlePosCfg_Element();
		}


		public override void LoadData(byte[] bytes)
		{
			Packet pack = new Packet(bytes);
			// Each pass reads one int and one float array, and the loop ends only when UnSerialize
			// has moved Position up to Size.
			while(pack.Position < pack.Size)
			{
				CData_BattlePosCfg_Element element = new CData_BattlePosCfg_Element();
				element.SetError( false );
                element.UnSerialize(pack);
				// Duplicates are logged and skipped, and reading continues.
				_addItem(element.m_PosID,element);
			}
		}

		public override void Serialize(ref Packet sPack)
		{		
			// Elements are written in dictionary enumeration order. The binary loader rekeys each
			// one by m_PosID, so that order does not matter on reload.
			foreach(KeyValuePair<int, CData_BattlePosCfg_Element> element in m_Data)
			{
			    element.Value.Serialize(ref sPack);
			}
		}
}

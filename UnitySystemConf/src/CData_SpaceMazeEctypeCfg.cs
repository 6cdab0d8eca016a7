/*
 * Loads the space-maze floor table into one shared cache keyed by floor number, from a text table
 * or a binary Packet, and writes it back as a Packet. Each floor maps to an element holding an int
 * array. Init clears the cache and passes LoadData to ConfFact as the callback. Lookups go through
 * GetAll or GetValue_ByFloor.
 */
using System;
using System.Collections.Generic;

public class CData_SpaceMazeEctypeCfg_Element
{
		///层数
		public int m_Floor;
		///副本ID
		public int[] m_EctypeID;
		public bool m_bError = true;

		public bool GetError()
		{
				return this.m_bError;
		}

		public void SetError(bool bError)
		{
				this.m_bError = bError;
		}

		/// <summary>
		/// The floor is read first and the array second, matching Serialize. Both methods must
		/// change together.
		/// </summary>
		public void UnSerialize(Packet sPack)
		{
				this.m_Floor = sPack.GetInt();
				this.m_EctypeID = sPack.GetIntAry1();
		}

		public void Serialize(ref Packet sPack)
		{
				sPack.PutInt(this.m_Floor);
				sPack.PutIntAry1(this.m_EctypeID);
		}
}

public class CData_SpaceMazeEctypeCfg : CData_VirBase
{
		private static CData_SpaceMazeEctypeCfg m_Instance;
		private Dictionary<int, CData_SpaceMazeEctypeCfg_Element> m_Data = new Dictionary<int, CData_SpaceMazeEctypeCfg_Element>();

		public static CData_SpaceMazeEctypeCfg GetInstance()
		{
				if (m_Instance == null) {
						m_Instance = new CData_SpaceMazeEctypeCfg();
				}

				return m_Instance;
		}

		public void Init()
		{
				m_Data.Clear();
				ConfFact.ReqConf("SpaceMazeEctypeCfg.unity3d", GetInstance().LoadData);
				return;
		}

		public override void LoadData(string szText)
		{
				string[][] cfgTable = SystemTextManager.GetTableArray(szText);
				for (int i = 3; i < cfgTable.Length; i++) {
						// Data starts at row 3, after the header rows. A row whose first cell is
						// only a newline is skipped.
						if ((cfgTable[i][0].Equals("\n"))) {
								continue;
						}

						CData_SpaceMazeEctypeCfg_Element element = new CData_SpaceMazeEctypeCfg_Element();
						element.SetError(false);

						int index = 0;

						try {
								string tableName = cfgTable[1][index];
								string varName = cfgTable[2][index];
								// Both header cells empty marks a spacer column, which is stepped
								// over once before the value is read.
								if ((tableName == string.Empty) && (varName == string.Empty)) {
										index++;
								}

								if (index > cfgTable[1].Length) {
										continue;
								}

								string str = cfgTable[i][index];
								//如果是最后一列，需要去掉换行符
								str = str.Replace("\n", string.Empty);
								element.m_Floor = Convert.ToInt32(str);
								index++;
								tableName = cfgTable[1][index];
								varName = cfgTable[2][index];

								if ((tableName == string.Empty) && (varName == string.Empty)) {
										index++;
								}

								if (index > cfgTable[1].Length) {
										continue;
								}

								str = cfgTable[i][index];
								// The cell is split with ';' as the separator and converted to
								// ints, so one cell holds the whole list for the floor.
								element.m_EctypeID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
								index++;
								// A repeated floor is logged by _addItem and stops reading all
								// later rows.
								bool ret = _addItem(element.m_Floor, element);
								if (ret == false) {
										break;
								}
						} catch (FormatException FormatEx) {

								// Only FormatException is caught. It logs the column headers, the
								// cell and the row number, then ends the load.
								string logHint;
								string strData = cfgTable[i][index];
								string rowName = cfgTable[1][index];
								string columName = cfgTable[2][index];
								logHint = "error:table[SpaceMazeEctypeCfg]row[" + rowName + "] line[" + i + "] data[" + strData + "] change[" + columName + "]error!";
								UnityEngine.Debug.LogError(logHint);
								logHint = FormatEx.Message;
								break;
						}
				}

				if (m_Data.Count == 0) {

						string logHint = "error:table[SpaceMazeEctypeCfg size =0 error!";
						UnityEngine.Debug.LogError(logHint);
						return;
				}
		}

		private bool _addItem(int Floor, CData_SpaceMazeEctypeCfg_Element element)
		{
				if (m_Data.ContainsKey(Floor)) {
						string hint = "error:table[SpaceMazeEctypeCfg]Floor[" + Floor + "] repeat error!";
						UnityEngine.Debug.LogError(hint);
						return false;
				}

				m_Data[Floor] = element;
				return true;
		}

		public Dictionary<int, CData_SpaceMazeEctypeCfg_Element> GetAll()
		{
				return m_Data;
		}

		public CData_SpaceMazeEctypeCfg_Element GetValue_ByFloor(int Floor)
		{
				if (m_Data.ContainsKey(Floor)) {
						return m_Data[Floor];
				}

				// A missing floor gives a new element with m_EctypeID null and m_bError true, so
				// check GetError before using the array.
				return new CData_SpaceMazeEctypeCfg_Element();
		}

		public override void LoadData(byte[] bytes)
		{
				Packet sPack = new Packet(bytes);
				// Records are read until Position reaches Size. This path does not clear the
				// cache, and a repeated floor is logged and skipped while reading continues.
				while (sPack.Position < sPack.Size) {
						CData_SpaceMazeEctypeCfg_Element element = new CData_SpaceMazeEctypeCfg_Element();
						element.SetError(false);
						element.UnSerialize(sPack);
						_addItem(element.m_Floor, element);
				}
				return;
		}

		public override void Serialize(ref Packet sPack)
		{
				Dictionary<int, CData_SpaceMazeEctypeCfg_Element>.Enumerator it = m_Data.GetEnumerator();
				while (it.MoveNext()) {
						it.Current.Value.Serialize(ref sPack);
				}
		}
}

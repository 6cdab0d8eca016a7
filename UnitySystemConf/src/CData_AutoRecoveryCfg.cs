/*
 * Loads the auto-recovery table into one shared cache keyed by ID, from either a text table or a
 * binary Packet, and can write it back out as a Packet. Init clears the cache and hands LoadData
 * to ConfFact as the callback. Each text row or binary record becomes one
 * CData_AutoRecoveryCfg_Element, and _addItem rejects IDs already present. Callers then read
 * through GetAll or GetValue_ByID.
 */
using System;
using System.Collections.Generic;

public class CData_AutoRecoveryCfg_Element
{
		///编号
		public int m_ID;
		///名称
		public string m_Title;
		///初始值
		public int m_InitValue;
		///最低值
		public int m_MinValue;
		///最高值
		public int m_MaxValue;
		///上限
		public int m_OverflowLimit;
		///间隔时间（秒）
		public int m_IntervalSec;
		///恢复值
		public int m_RecoveryValue;
		/// <summary>
		/// Starts true, so an element never filled from data reports an error. Both loaders clear
		/// it before parsing, and GetValue_ByID returns a fresh, still-flagged element for a
		/// missing ID.
		/// </summary>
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
		/// Fields are read in exactly the order Serialize writes them. Changing one method without
		/// the other shifts every later field in the stream.
		/// </summary>
		public void UnSerialize(Packet sPack)
		{
				this.m_ID = sPack.GetInt();
				this.m_Title = sPack.GetString();
				this.m_InitValue = sPack.GetInt();
				this.m_MinValue = sPack.GetInt();
				this.m_MaxValue = sPack.GetInt();
				this.m_OverflowLimit = sPack.GetInt();
				this.m_IntervalSec = sPack.GetInt();
				this.m_RecoveryValue = sPack.GetInt();
		}

		public void Serialize(ref Packet sPack)
		{
				sPack.PutInt(this.m_ID);
				sPack.PutStringNoZeroEnd(this.m_Title);
				sPack.PutInt(this.m_InitValue);
				sPack.PutInt(this.m_MinValue);
				sPack.PutInt(this.m_MaxValue);
				sPack.PutInt(this.m_OverflowLimit);
				sPack.PutInt(this.m_IntervalSec);
				sPack.PutInt(this.m_RecoveryValue);
		}
}

public class CData_AutoRecoveryCfg : CData_VirBase
{
		private static CData_AutoRecoveryCfg m_Instance;
		private Dictionary<int, CData_AutoRecoveryCfg_Element> m_Data = new Dictionary<int, CData_AutoRecoveryCfg_Element>();

		public static CData_AutoRecoveryCfg GetInstance()
		{
				if (m_Instance == null) {
						m_Instance = new CData_AutoRecoveryCfg();
				}

				return m_Instance;
		}

		public void Init()
		{
				// Clears first so that a repeated Init does not make _addItem treat the old IDs as
				// duplicates.
				m_Data.Clear();
				ConfFact.ReqConf("AutoRecoveryCfg.unity3d", GetInstance().LoadData);
				return;
		}

		public override void LoadData(string szText)
		{
				string[][] cfgTable = SystemTextManager.GetTableArray(szText);
				// Rows 0 to 2 are headers, and rows 1 and 2 are read per column below. Data starts
				// at row 3, and a row whose first cell is only a newline is skipped.
				for (int i = 3; i < cfgTable.Length; i++) {
						if ((cfgTable[i][0].Equals("\n"))) {
								continue;
						}

						CData_AutoRecoveryCfg_Element element = new CData_AutoRecoveryCfg_Element();
						element.SetError(false);

						int index = 0;

						try {
								string tableName = cfgTable[1][index];
								string varName = cfgTable[2][index];
								// A column whose row-1 and row-2 headers are both empty is stepped
								// over once. For example, empty headers in column 0 make the ID
								// come from column 1 and every later field shift right by one.
								if ((tableName == string.Empty) && (varName == string.Empty)) {
										index++;
								}

								if (index > cfgTable[1].Length) {
										continue;
								}

								string str = cfgTable[i][index];
								//如果是最后一列，需要去掉换行符
								str = str.Replace("\n", string.Empty);
								element.m_ID = Convert.ToInt32(str);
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
								element.m_Title = str;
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
								element.m_InitValue = Convert.ToInt32(str);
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
								element.m_MinValue = Convert.ToInt32(str);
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
								element.m_MaxValue = Convert.ToInt32(str);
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
								element.m_OverflowLimit = Convert.ToInt32(str);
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
								element.m_IntervalSec = Convert.ToInt32(str);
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
								element.m_RecoveryValue = Convert.ToInt32(str);
								index++;
								// A row is added only after all eight fields parse. If the ID
								// repeats, _addItem logs it and break stops reading every later
								// row, while rows already added stay.
								bool ret = _addItem(element.m_ID, element);
								if (ret == false) {
										break;
								}
						} catch (FormatException FormatEx) {

								// Only FormatException is caught. It logs the failing column's
								// headers, the cell and the row number, then stops the whole load.
								// Any other exception, such as an index past a short row, leaves
								// the method.
								string logHint;
								string strData = cfgTable[i][index];
								string rowName = cfgTable[1][index];
								string columName = cfgTable[2][index];
								logHint = "error:table[AutoRecoveryCfg]row[" + rowName + "] line[" + i + "] data[" + strData + "] change[" + columName + "]error!";
								UnityEngine.Debug.LogError(logHint);
								logHint = FormatEx.Message;
								break;
						}
				}

				if (m_Data.Count == 0) {

						string logHint = "error:table[AutoRecoveryCfg size =0 error!";
						UnityEngine.Debug.LogError(logHint);
						return;
				}
		}

		private bool _addItem(int ID, CData_AutoRecoveryCfg_Element element)
		{
				if (m_Data.ContainsKey(ID)) {
						string hint = "error:table[AutoRecoveryCfg]ID[" + ID + "] repeat error!";
						UnityEngine.Debug.LogError(hint);
						return false;
				}

				m_Data[ID] = element;
				return true;
		}

		public Dictionary<int, CData_AutoRecoveryCfg_Element> GetAll()
		{
				return m_Data;
		}

		/// <summary>
		/// Never returns null. A missing ID gives a new element with default fields and m_bError
		/// still true, so callers should check GetError.
		/// </summary>
		public CData_AutoRecoveryCfg_Element GetValue_ByID(int ID)
		{
				if (m_Data.ContainsKey(ID)) {
						return m_Data[ID];
				}

				return new CData_AutoRecoveryCfg_Element();
		}

		/// <summary>
		/// Records are read back to back until Position reaches Size, with no count in front. This
		/// path does not clear the cache and ignores _addItem's result, so a repeated ID is logged
		/// and skipped while reading goes on.
		/// </summary>
		public override void LoadData(byte[] bytes)
		{
				Packet sPack = new Packet(bytes);
				while (sPack.Position < sPack.Size) {
						CData_AutoRecoveryCfg_Element element = new CData_AutoRecoveryCfg_Element();
						element.SetError(false);
						element.UnSerialize(sPack);
						_addItem(element.m_ID, element);
				}
				return;
		}

		public override void Serialize(ref Packet sPack)
		{
				// Elements are written in the dictionary's enumeration order with nothing between
				// them. This is the layout LoadData(byte[]) reads back.
				Dictionary<int, CData_AutoRecoveryCfg_Element>.Enumerator it = m_Data.GetEnumerator();
				while (it.MoveNext()) {
						it.Current.Value.Serialize(ref sPack);
				}
		}
}

/*
 * Loads the maze quality table into a lazily created singleton keyed by quality ID, either from a
 * text table or from a binary packet. Init clears the dictionary and registers LoadData with
 * ConfFact.ReqConf, so the table is filled when that request calls back. The text loader reads
 * twelve fields per row from row 3 on and turns ';'-separated cells into int arrays. It stores
 * each element through _addItem, which rejects repeated IDs. UnSerialize and Serialize share one
 * fixed field order, so rows written by Serialize can be read back by the binary loader.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One quality tier: its success rate, per-reward-kind floor lists, and display title and info
/// text.
/// </summary>
public class CData_SpaceMazeQualityCfg_Element
{
		///基础值
		public int m_QualityID;
		///成功概率
		public int m_QualityRate;
		///奖励奖励1奖励层数
		public int[] m_RewardTotal1;
		///奖励奖励2奖励层数
		public int[] m_RewardTotal2;
		///奖励奖励3奖励层数
		public int[] m_RewardTotal3;
		///奖励奖励4奖励层数
		public int[] m_RewardTotal4;
		///神秘人奖励层数
		public int[] m_MysticalTotal;
		///宝物奖励层数
		public int[] m_WishTotal;
		///铲子奖励层数
		public int[] m_ShovelTotal;
		///怪物奖励层数
		public int[] m_MonsterTotal1;
		/// <summary>
		/// Copied from its column as raw text, with no newline stripping or trimming.
		/// </summary>
		public string m_QualityTitle;
		/// <summary>
		/// The last field the text loader reads in each row.
		/// </summary>
		public string m_QualityInfo;
		/// <summary>
		/// True until a loader clears it, marking fallback elements from GetValue_ByQualityID.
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
		/// Two ints, eight arrays, then two strings; this must stay in step with Serialize.
		/// </summary>
		public void UnSerialize(Packet sPack)
		{
				// Each read moves the packet position forward, and the binary loader's loop
				// depends on this method consuming exactly one row.
				this.m_QualityID = sPack.GetInt();
				this.m_QualityRate = sPack.GetInt();
				this.m_RewardTotal1 = sPack.GetIntAry1();
				this.m_RewardTotal2 = sPack.GetIntAry1();
				this.m_RewardTotal3 = sPack.GetIntAry1();
				this.m_RewardTotal4 = sPack.GetIntAry1();
				this.m_MysticalTotal = sPack.GetIntAry1();
				this.m_WishTotal = sPack.GetIntAry1();
				this.m_ShovelTotal = sPack.GetIntAry1();
				this.m_MonsterTotal1 = sPack.GetIntAry1();
				this.m_QualityTitle = sPack.GetString();
				this.m_QualityInfo = sPack.GetString();
		}

		public void Serialize(ref Packet sPack)
		{
				sPack.PutInt(this.m_QualityID);
				sPack.PutInt(this.m_QualityRate);
				// Each array written with PutIntAry1 must be read back with GetIntAry1 in
				// UnSerialize, in the same slot order.
				sPack.PutIntAry1(this.m_RewardTotal1);
				sPack.PutIntAry1(this.m_RewardTotal2);
				sPack.PutIntAry1(this.m_RewardTotal3);
				sPack.PutIntAry1(this.m_RewardTotal4);
				sPack.PutIntAry1(this.m_MysticalTotal);
				sPack.PutIntAry1(this.m_WishTotal);
				sPack.PutIntAry1(this.m_ShovelTotal);
				sPack.PutIntAry1(this.m_MonsterTotal1);
				// Strings are written without a zero terminator, matching GetString on read.
				sPack.PutStringNoZeroEnd(this.m_QualityTitle);
				sPack.PutStringNoZeroEnd(this.m_QualityInfo);
		}
}

/// <summary>
/// Singleton of quality tiers keyed by m_QualityID.
/// </summary>
public class CData_SpaceMazeQualityCfg : CData_VirBase
{
		/// <summary>
		/// Set on the first GetInstance call; every later call returns the same instance and
		/// dictionary.
		/// </summary>
		private static CData_SpaceMazeQualityCfg m_Instance;
		/// <summary>
		/// Holds at most one element per quality ID, because _addItem checks before storing.
		/// </summary>
		private Dictionary<int, CData_SpaceMazeQualityCfg_Element> m_Data = new Dictionary<int, CData_SpaceMazeQualityCfg_Element>();

		public static CData_SpaceMazeQualityCfg GetInstance()
		{
				if (m_Instance == null) {
						m_Instance = new CData_SpaceMazeQualityCfg();
				}

				return m_Instance;
		}

		/// <summary>
		/// Clears existing rows first so a reload does not keep rows from an earlier load.
		/// </summary>
		public void Init()
		{
				m_Data.Clear();
				// The singleton's own LoadData is the callback, so lookups see an empty table
				// between the Clear and the callback.
				ConfFact.ReqConf("SpaceMazeQualityCfg.unity3d", GetInstance().LoadData);
				return;
		}

		/// <summary>
		/// Same header layout as the other tables; the ten numeric and list columns come before the
		/// two text columns.
		/// </summary>
		public override void LoadData(string szText)
		{
				string[][] cfgTable = SystemTextManager.GetTableArray(szText);
				for (int i = 3; i < cfgTable.Length; i++) {
						// Only a first cell equal to a newline marks a blank row. An empty first
						// cell instead fails ID parsing and stops the load.
						if ((cfgTable[i][0].Equals("\n"))) {
								continue;
						}

						CData_SpaceMazeQualityCfg_Element element = new CData_SpaceMazeQualityCfg_Element();
						// Marked valid before any column is read. A row dropped by continue or cut
						// off by an exception is never stored, so the flag only matters for stored
						// rows.
						element.SetError(false);

						int index = 0;

						try {
								string tableName = cfgTable[1][index];
								string varName = cfgTable[2][index];
								// If both header cells of column 0 are empty, m_QualityID is read
								// from column 1 and every later field shifts right by one column.
								if ((tableName == string.Empty) && (varName == string.Empty)) {
										index++;
								}

								if (index > cfgTable[1].Length) {
										continue;
								}

								string str = cfgTable[i][index];
								//如果是最后一列，需要去掉换行符
								str = str.Replace("\n", string.Empty);
								// Example: a first cell "5\n" becomes "5" after the newline is
								// stripped and parses to 5. An empty cell throws FormatException
								// instead.
								element.m_QualityID = Convert.ToInt32(str);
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
								// The rate is stored exactly as read, with no range check here.
								element.m_QualityRate = Convert.ToInt32(str);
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
								// Each reward-floor cell is ';'-separated; for example "3;6;9"
								// becomes {3, 6, 9}.
								element.m_RewardTotal1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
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
								element.m_RewardTotal2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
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
								element.m_RewardTotal3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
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
								element.m_RewardTotal4 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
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
								element.m_MysticalTotal = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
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
								element.m_WishTotal = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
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
								element.m_ShovelTotal = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
								index++;
								tableName = cfgTable[1][index];
								varName = cfgTable[2][index];

								if ((tableName == string.Empty) && (varName == string.Empty)) {
										index++;
								}

								if (index > cfgTable[1].Length) {
										continue;
								}

								// m_MonsterTotal1 is the last list column; the two text columns
								// follow it.
								str = cfgTable[i][index];
								element.m_MonsterTotal1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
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
								// Text cells are stored raw, so a newline left at the end of the
								// row's last cell can stay in m_QualityInfo.
								element.m_QualityTitle = str;
								index++;
								tableName = cfgTable[1][index];
								varName = cfgTable[2][index];

								if ((tableName == string.Empty) && (varName == string.Empty)) {
										index++;
								}

								// If this leads to continue, the row is dropped with nothing
								// logged, and loading goes on with the next row.
								if (index > cfgTable[1].Length) {
										continue;
								}

								str = cfgTable[i][index];
								element.m_QualityInfo = str;
								index++;
								// A duplicate quality ID stops the load at this row.
								bool ret = _addItem(element.m_QualityID, element);
								if (ret == false) {
										break;
								}
						} catch (FormatException FormatEx) {

								string logHint;
								// index still points at the column that failed, so the log shows
								// that cell together with its header names from rows 1 and 2.
								string strData = cfgTable[i][index];
								string rowName = cfgTable[1][index];
								string columName = cfgTable[2][index];
								logHint = "error:table[SpaceMazeQualityCfg]row[" + rowName + "] line[" + i + "] data[" + strData + "] change[" + columName + "]error!";
								UnityEngine.Debug.LogError(logHint);
								logHint = FormatEx.Message;
								// Stops reading any further rows; elements already added stay in
								// m_Data.
								break;
						}
				}

				// Reached after a normal finish or after a break, so a failure on the first data
				// row ends here with an empty table.
				if (m_Data.Count == 0) {

						string logHint = "error:table[SpaceMazeQualityCfg size =0 error!";
						UnityEngine.Debug.LogError(logHint);
						return;
				}
		}

		private bool _addItem(int QualityID, CData_SpaceMazeQualityCfg_Element element)
		{
				// Keeps the first element for a repeated ID and returns false, which the text
				// loader treats as the signal to stop.
				if (m_Data.ContainsKey(QualityID)) {
						string hint = "error:table[SpaceMazeQualityCfg]QualityID[" + QualityID + "] repeat error!";
						UnityEngine.Debug.LogError(hint);
						return false;
				}

				m_Data[QualityID] = element;
				return true;
		}

		/// <summary>
		/// Hands out the live dictionary, not a copy.
		/// </summary>
		public Dictionary<int, CData_SpaceMazeQualityCfg_Element> GetAll()
		{
				return m_Data;
		}

		/// <summary>
		/// A missing ID gives an element with null arrays and null strings.
		/// </summary>
		public CData_SpaceMazeQualityCfg_Element GetValue_ByQualityID(int QualityID)
		{
				// Fallbacks are built fresh on each miss and never stored in m_Data.
				if (m_Data.ContainsKey(QualityID)) {
						return m_Data[QualityID];
				}

				return new CData_SpaceMazeQualityCfg_Element();
		}

		/// <summary>
		/// Binary load skips duplicates after logging them and does not stop.
		/// </summary>
		public override void LoadData(byte[] bytes)
		{
				Packet sPack = new Packet(bytes);
				// Loops until Position reaches Size, relying on each UnSerialize call to consume
				// one full row.
				while (sPack.Position < sPack.Size) {
						CData_SpaceMazeQualityCfg_Element element = new CData_SpaceMazeQualityCfg_Element();
						element.SetError(false);
						element.UnSerialize(sPack);
						_addItem(element.m_QualityID, element);
				}
				return;
		}

		public override void Serialize(ref Packet sPack)
		{
				// Elements are written back to back with no count, which matches the size-bounded
				// loop in LoadData(byte[]).
				Dictionary<int, CData_SpaceMazeQualityCfg_Element>.Enumerator it = m_Data.GetEnumerator();
				while (it.MoveNext()) {
						it.Current.Value.Serialize(ref sPack);
				}
		}
}

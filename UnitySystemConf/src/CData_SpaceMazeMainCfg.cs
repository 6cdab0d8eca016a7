/*
 * Holds the maze area table in a lazily created singleton keyed by area ID, and fills it either
 * from a text table or from a binary packet. Init empties the dictionary and hands LoadData to
 * ConfFact.ReqConf, so rows appear only when that request calls back. The text loader walks the
 * data rows from row 3, reads sixteen columns in field order into a fresh element, and adds it
 * through _addItem. The binary loader reads elements back to back with UnSerialize until the
 * packet ends. Serialize writes every stored element in the field order UnSerialize expects, so
 * its output can be read back by the binary loader.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One maze area row: the floors it covers, weights for each reward kind and the reward packages
/// they map to.
/// </summary>
public class CData_SpaceMazeMainCfg_Element
{
		///编号ID
		public int m_AreaID;
		///层数范围
		public int[] m_FloorRange;
		///奖励权重1
		public int m_RewardWeight1;
		///奖励权重2
		public int m_RewardWeight2;
		///奖励权重3
		public int m_RewardWeight3;
		///奖励权重4
		public int m_RewardWeight4;
		///神秘人权重
		public int m_MysticalWeight;
		///宝物权重
		public int m_WishWeight;
		///铲子权重
		public int m_ShovelWeight;
		///怪物权重
		public int m_MonsterWeight1;
		///奖励道具组1
		public int m_RewardPackage1;
		///奖励道具组2
		public int m_RewardPackage2;
		///奖励道具组3
		public int m_RewardPackage3;
		///奖励道具组4
		public int m_RewardPackage4;
		///神秘人道具组
		public int m_MysticalPackage;
		///铲子奖励
		public int m_ShovelReward;
		/// <summary>
		/// Defaults to true so the fallback from GetValue_ByAreaID can be told apart from real
		/// rows.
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
		/// Sixteen values in fixed order; any change here must be made in Serialize too.
		/// </summary>
		public void UnSerialize(Packet sPack)
		{
				// Each read moves the packet position forward, and the binary loader's loop relies
				// on this method consuming exactly one whole row.
				this.m_AreaID = sPack.GetInt();
				this.m_FloorRange = sPack.GetIntAry1();
				this.m_RewardWeight1 = sPack.GetInt();
				this.m_RewardWeight2 = sPack.GetInt();
				this.m_RewardWeight3 = sPack.GetInt();
				this.m_RewardWeight4 = sPack.GetInt();
				this.m_MysticalWeight = sPack.GetInt();
				this.m_WishWeight = sPack.GetInt();
				this.m_ShovelWeight = sPack.GetInt();
				this.m_MonsterWeight1 = sPack.GetInt();
				this.m_RewardPackage1 = sPack.GetInt();
				this.m_RewardPackage2 = sPack.GetInt();
				this.m_RewardPackage3 = sPack.GetInt();
				this.m_RewardPackage4 = sPack.GetInt();
				this.m_MysticalPackage = sPack.GetInt();
				this.m_ShovelReward = sPack.GetInt();
		}

		public void Serialize(ref Packet sPack)
		{
				// Nothing here marks where a row starts or ends, so a reader finds the next row
				// only by consuming these sixteen values in this same order.
				sPack.PutInt(this.m_AreaID);
				sPack.PutIntAry1(this.m_FloorRange);
				sPack.PutInt(this.m_RewardWeight1);
				sPack.PutInt(this.m_RewardWeight2);
				sPack.PutInt(this.m_RewardWeight3);
				sPack.PutInt(this.m_RewardWeight4);
				sPack.PutInt(this.m_MysticalWeight);
				sPack.PutInt(this.m_WishWeight);
				sPack.PutInt(this.m_ShovelWeight);
				sPack.PutInt(this.m_MonsterWeight1);
				sPack.PutInt(this.m_RewardPackage1);
				sPack.PutInt(this.m_RewardPackage2);
				sPack.PutInt(this.m_RewardPackage3);
				sPack.PutInt(this.m_RewardPackage4);
				sPack.PutInt(this.m_MysticalPackage);
				sPack.PutInt(this.m_ShovelReward);
		}
}

/// <summary>
/// Singleton of area rows keyed by m_AreaID.
/// </summary>
public class CData_SpaceMazeMainCfg : CData_VirBase
{
		/// <summary>
		/// Created on the first GetInstance call and never replaced, so every caller shares one
		/// dictionary.
		/// </summary>
		private static CData_SpaceMazeMainCfg m_Instance;
		/// <summary>
		/// Keyed by m_AreaID. _addItem is the only place that inserts, so each area ID appears at
		/// most once; Init is the only place that empties it.
		/// </summary>
		private Dictionary<int, CData_SpaceMazeMainCfg_Element> m_Data = new Dictionary<int, CData_SpaceMazeMainCfg_Element>();

		public static CData_SpaceMazeMainCfg GetInstance()
		{
				if (m_Instance == null) {
						m_Instance = new CData_SpaceMazeMainCfg();
				}

				return m_Instance;
		}

		/// <summary>
		/// Clears existing rows first so a reload does not keep rows from an earlier load.
		/// </summary>
		public void Init()
		{
				m_Data.Clear();
				// The singleton's own LoadData is the callback, so the data lands in the instance
				// that GetAll and GetValue_ByAreaID read. Until the callback runs, every lookup
				// finds an empty table.
				ConfFact.ReqConf("SpaceMazeMainCfg.unity3d", GetInstance().LoadData);
				return;
		}

		/// <summary>
		/// Columns are read positionally in field order; inserting a column in the table without
		/// matching code shifts every later field.
		/// </summary>
		public override void LoadData(string szText)
		{
				// Rows 0 to 2 of the parsed table are headers. Only rows 1 and 2 are consulted, to
				// spot spacer columns and to name the failing column in error logs.
				string[][] cfgTable = SystemTextManager.GetTableArray(szText);
				// Starts at row 3, the first data row. A table with three rows or fewer adds
				// nothing and goes straight to the size check.
				for (int i = 3; i < cfgTable.Length; i++) {
						// A row is treated as blank only when its first cell is exactly a newline.
						// A row whose first cell is empty still goes on, fails ID parsing, and
						// ends the load.
						if ((cfgTable[i][0].Equals("\n"))) {
								continue;
						}

						CData_SpaceMazeMainCfg_Element element = new CData_SpaceMazeMainCfg_Element();
						// Cleared at once so a stored row reads as valid. A row abandoned through
						// continue is simply dropped and never stored.
						element.SetError(false);

						// index is the current column and only moves forward. Each field advances
						// it by one, plus one more when the column holds a spacer.
						int index = 0;

						try {
								string tableName = cfgTable[1][index];
								string varName = cfgTable[2][index];
								// Example: if both header cells of column 0 are empty, index
								// becomes 1 and m_AreaID is read from column 1. The check runs
								// once per field, so only one spacer column is stepped over before
								// each field.
								if ((tableName == string.Empty) && (varName == string.Empty)) {
										index++;
								}

								// If this check leads to continue, only this row is dropped; the
								// loop goes on to the next row without logging anything.
								if (index > cfgTable[1].Length) {
										continue;
								}

								string str = cfgTable[i][index];
								//如果是最后一列，需要去掉换行符
								str = str.Replace("\n", string.Empty);
								// An empty or non-numeric ID cell throws FormatException, which
								// ends the whole load in the catch below. Rows already added stay
								// in the table.
								element.m_AreaID = Convert.ToInt32(str);
								index++;
								// These two header cells belong to the next column. With no spacer
								// columns, field k (counting m_AreaID as 0) comes from column k,
								// so m_ShovelReward is read from column 15.
								tableName = cfgTable[1][index];
								varName = cfgTable[2][index];

								if ((tableName == string.Empty) && (varName == string.Empty)) {
										index++;
								}

								if (index > cfgTable[1].Length) {
										continue;
								}

								str = cfgTable[i][index];
								// A floor range such as "1;10" becomes {1, 10}; the loader does
								// not check order or count.
								element.m_FloorRange = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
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
								// Weights are read as plain ints; nothing here checks that they
								// are non-negative or that their sum is non-zero.
								element.m_RewardWeight1 = Convert.ToInt32(str);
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
								element.m_RewardWeight2 = Convert.ToInt32(str);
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
								element.m_RewardWeight3 = Convert.ToInt32(str);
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
								element.m_RewardWeight4 = Convert.ToInt32(str);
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
								element.m_MysticalWeight = Convert.ToInt32(str);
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
								element.m_WishWeight = Convert.ToInt32(str);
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
								element.m_ShovelWeight = Convert.ToInt32(str);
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
								element.m_MonsterWeight1 = Convert.ToInt32(str);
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
								// Package columns hold IDs only; whether they exist in another
								// table is not checked here.
								element.m_RewardPackage1 = Convert.ToInt32(str);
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
								element.m_RewardPackage2 = Convert.ToInt32(str);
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
								element.m_RewardPackage3 = Convert.ToInt32(str);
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
								element.m_RewardPackage4 = Convert.ToInt32(str);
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
								element.m_MysticalPackage = Convert.ToInt32(str);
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
								element.m_ShovelReward = Convert.ToInt32(str);
								index++;
								// The first duplicate AreaID stops the load and later rows are
								// dropped.
								bool ret = _addItem(element.m_AreaID, element);
								if (ret == false) {
										break;
								}
						} catch (FormatException FormatEx) {

								string logHint;
								// index has not yet moved past the failing column, because it is
								// only advanced after a successful read. A bad m_RewardWeight1
								// cell therefore logs that cell and the two header names of its
								// own column.
								string strData = cfgTable[i][index];
								string rowName = cfgTable[1][index];
								string columName = cfgTable[2][index];
								logHint = "error:table[SpaceMazeMainCfg]row[" + rowName + "] line[" + i + "] data[" + strData + "] change[" + columName + "]error!";
								UnityEngine.Debug.LogError(logHint);
								logHint = FormatEx.Message;
								// Ends the row loop, so later rows are not loaded even if they are
								// valid. Only FormatException is caught here; exceptions from a
								// short row or an out-of-range number leave LoadData.
								break;
						}
				}

				// This check runs after a normal finish and also after an early break, so a
				// failure on the first data row ends here with an empty table.
				if (m_Data.Count == 0) {

						string logHint = "error:table[SpaceMazeMainCfg size =0 error!";
						UnityEngine.Debug.LogError(logHint);
						return;
				}
		}

		private bool _addItem(int AreaID, CData_SpaceMazeMainCfg_Element element)
		{
				// The first row with a given area ID is kept. On a repeat the text loader stops,
				// while the binary loader ignores the false result.
				if (m_Data.ContainsKey(AreaID)) {
						string hint = "error:table[SpaceMazeMainCfg]AreaID[" + AreaID + "] repeat error!";
						UnityEngine.Debug.LogError(hint);
						return false;
				}

				m_Data[AreaID] = element;
				return true;
		}

		/// <summary>
		/// Returns the stored dictionary itself, not a copy, so a caller that adds or removes
		/// entries changes the table every other caller reads.
		/// </summary>
		public Dictionary<int, CData_SpaceMazeMainCfg_Element> GetAll()
		{
				return m_Data;
		}

		/// <summary>
		/// Unknown area IDs yield a default element with a null m_FloorRange and all weights zero.
		/// </summary>
		public CData_SpaceMazeMainCfg_Element GetValue_ByAreaID(int AreaID)
		{
				// Each miss builds a new element, so writing to a returned fallback never changes
				// m_Data.
				if (m_Data.ContainsKey(AreaID)) {
						return m_Data[AreaID];
				}

				return new CData_SpaceMazeMainCfg_Element();
		}

		/// <summary>
		/// Binary load keeps going after a duplicate; only the first row with a given ID is kept.
		/// </summary>
		public override void LoadData(byte[] bytes)
		{
				Packet sPack = new Packet(bytes);
				// Stops once Position reaches Size. If a row is cut short, UnSerialize runs on
				// whatever bytes remain.
				while (sPack.Position < sPack.Size) {
						CData_SpaceMazeMainCfg_Element element = new CData_SpaceMazeMainCfg_Element();
						element.SetError(false);
						element.UnSerialize(sPack);
						_addItem(element.m_AreaID, element);
				}
				return;
		}

		/// <summary>
		/// Enumeration order of the dictionary defines the output order.
		/// </summary>
		public override void Serialize(ref Packet sPack)
		{
				// No row count is written before the elements. LoadData(byte[]) finds the end by
				// comparing Position with Size instead.
				Dictionary<int, CData_SpaceMazeMainCfg_Element>.Enumerator it = m_Data.GetEnumerator();
				while (it.MoveNext()) {
						it.Current.Value.Serialize(ref sPack);
				}
		}
}

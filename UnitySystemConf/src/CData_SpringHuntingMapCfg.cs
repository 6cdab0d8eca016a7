using System;
using System.Collections.Generic;

/// <summary>
/// One map row of the hunting event: the road group it uses, plus model, scale and facing for the
/// player, three monsters and a chest.
/// </summary>
public class CData_SpringHuntingMapCfg_Element
{
	public int m_ID;

	public int m_RoadGroup;

	public string m_RoadMapName;

	public float m_PlayerScale;

	/// <summary>
	/// Facing arrays come from ';' separated text, for example "0;180;0" gives {0, 180, 0}; their
	/// length is whatever the cell holds.
	/// </summary>
	public float[] m_PlayerFaceTo;

	public string m_MonModel1;

	public float m_MonScale1;

	public float[] m_MonFaceTo1;

	public float m_MonBaseScale1;

	public string m_MonModel2;

	public float m_MonScale2;

	public float[] m_MonFaceTo2;

	public float m_MonBaseScale2;

	public string m_MonModel3;

	public float m_MonScale3;

	public float[] m_MonFaceTo3;

	public float m_MonBaseScale3;

	public string m_ChestModel;

	public float m_ChestScale;

	public float[] m_ChestFaceTo;

	/// <summary>
	/// Starts true so a default element made for a missing id reports an error; loaders set it to
	/// false before filling the row.
	/// </summary>
	public bool m_bError = true;

	public bool GetError()
	{
		return m_bError;
	}

	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	/// <summary>
	/// Field order here is the binary layout and must stay in step with Serialize and with the text
	/// column order.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_ID = sPack.GetInt();

		m_RoadGroup = sPack.GetInt();

		m_RoadMapName = sPack.GetString();

		m_PlayerScale = sPack.GetFloat();

		m_PlayerFaceTo = sPack.GetFloatAry1();

		m_MonModel1 = sPack.GetString();

		m_MonScale1 = sPack.GetFloat();

		m_MonFaceTo1 = sPack.GetFloatAry1();

		m_MonBaseScale1 = sPack.GetFloat();

		m_MonModel2 = sPack.GetString();

		m_MonScale2 = sPack.GetFloat();

		m_MonFaceTo2 = sPack.GetFloatAry1();

		m_MonBaseScale2 = sPack.GetFloat();

		m_MonModel3 = sPack.GetString();

		m_MonScale3 = sPack.GetFloat();

		m_MonFaceTo3 = sPack.GetFloatAry1();

		m_MonBaseScale3 = sPack.GetFloat();

		m_ChestModel = sPack.GetString();

		m_ChestScale = sPack.GetFloat();

		m_ChestFaceTo = sPack.GetFloatAry1();

	}
	/// <summary>
	/// Writes the fields in the same order UnSerialize reads them; reordering either side breaks
	/// every pack written before.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ID);

		sPack.PutInt(m_RoadGroup);

		sPack.PutStringNoZeroEnd(m_RoadMapName);

		sPack.PutFloat(m_PlayerScale);

		sPack.PutFloatAry1(m_PlayerFaceTo);

		sPack.PutStringNoZeroEnd(m_MonModel1);

		sPack.PutFloat(m_MonScale1);

		sPack.PutFloatAry1(m_MonFaceTo1);

		sPack.PutFloat(m_MonBaseScale1);

		sPack.PutStringNoZeroEnd(m_MonModel2);

		sPack.PutFloat(m_MonScale2);

		sPack.PutFloatAry1(m_MonFaceTo2);

		sPack.PutFloat(m_MonBaseScale2);

		sPack.PutStringNoZeroEnd(m_MonModel3);

		sPack.PutFloat(m_MonScale3);

		sPack.PutFloatAry1(m_MonFaceTo3);

		sPack.PutFloat(m_MonBaseScale3);

		sPack.PutStringNoZeroEnd(m_ChestModel);

		sPack.PutFloat(m_ChestScale);

		sPack.PutFloatAry1(m_ChestFaceTo);

	}

}
/// <summary>
/// Holds the hunting map rows keyed by m_ID; a single shared instance is filled from text or
/// binary.
/// </summary>
public class CData_SpringHuntingMapCfg : CData_VirBase
{
    private static CData_SpringHuntingMapCfg m_Instance;
    private Dictionary<int, CData_SpringHuntingMapCfg_Element> m_Data = new Dictionary<int, CData_SpringHuntingMapCfg_Element>();
    public static CData_SpringHuntingMapCfg GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_SpringHuntingMapCfg();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clears old rows first so a reload replaces the table instead of merging into it.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("SpringHuntingMapCfg.unity3d", GetInstance().LoadData);
    }
	/// <summary>
	/// Text layout: row 1 column names, row 2 column types, data from row 3 on, in the field order
	/// of the element.
	/// </summary>
	public override void  LoadData(string szText)
	{
		String[][] szLineArray =  SystemTextManager.GetTableArray(szText);
                
        // Rows 0 to 2 are headers and are never parsed as data.
        for (int i = 3; i < szLineArray.Length; i++)
		{
			//ignore empty line
			String strFirst = szLineArray[i][0];
			// A row whose first cell is only a newline counts as blank.
			if (strFirst.Equals("\n"))
			{
				continue;
			}
			CData_SpringHuntingMapCfg_Element pTableNode = new CData_SpringHuntingMapCfg_Element();
			
			pTableNode.SetError(false);
            int index = 0;
			
			try
			{
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        // A column with an empty name and an empty type is a spacer and is skipped
                        // once.
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						// Leaving here with continue drops the whole row before it is added.
						if (index > szLineArray[1].Length)
						{
							continue;
						}
                        
                        // @desc: read the data begin
                        string strData = szLineArray[i][index];

                        // The id cell alone has newlines removed, since the row break can stay
                        // attached to the first cell.
                        strData = strData.Replace("\n", String.Empty);
						pTableNode.m_ID =  System.Convert.ToInt32(strData);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_RoadGroup =  System.Convert.ToInt32(strData);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						// String columns are stored as read, with no trimming, so the cell text
						// must match the asset name exactly.
						pTableNode.m_RoadMapName = (strData);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_PlayerScale = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						// A ';' separated list becomes a float array, for example "1.5;0;-2" gives
						// {1.5, 0, -2}.
						pTableNode.m_PlayerFaceTo = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonModel1 = (strData);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonScale1 = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonFaceTo1 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonBaseScale1 = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonModel2 = (strData);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonScale2 = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonFaceTo2 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonBaseScale2 = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonModel3 = (strData);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonScale3 = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonFaceTo3 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_MonBaseScale3 = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_ChestModel = (strData);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_ChestScale = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

                        index++;
					}
					
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						if (index > szLineArray[1].Length)
						{
							continue;
						}

                        // @desc: read the data begin
                        string strData = szLineArray[i][index];
						pTableNode.m_ChestFaceTo = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

                        index++;
					}
					
						
				// A repeated id ends the text load; rows read before it are kept.
				if (!_addItem( pTableNode.m_ID, pTableNode))
				{
					// read error, over
					break;
				}
			}
			catch (System.FormatException e1)
			{
					String szErrorMsg;
					String szTemp = szLineArray[i][index];
					String szTemp2 = szLineArray[1][index];
					String szTemp3 = szLineArray[2][index]; 
						
					szErrorMsg = "error:table["+ "SpringHuntingMapCfg" + "]" + "row["+szTemp2+"]" + " line["+i+"]" +" data["+szTemp+"]"+" change["+szTemp3+"]"+"error!";
					UnityEngine.Debug.LogError(szErrorMsg);
					szErrorMsg = e1.Message;
					// exit we readline
					break;
			}
			if (m_Data.Count == 0)
			{
				String szErrorMsg = "error:table[" + "SpringHuntingMapCfg" + " size =0 " + "error!";
				UnityEngine.Debug.LogError(szErrorMsg);
				return;
			}
		}
	}

    /// <summary>
    /// The first row with a given id is kept; a later one with the same id is logged and refused.
    /// </summary>
    private bool _addItem(int ID, CData_SpringHuntingMapCfg_Element element)
    {
        // check the item the is hava in the table
        if (m_Data.ContainsKey(ID))
        {
            String szErrorMsg = "error:table["+"SpringHuntingMapCfg"+"]"+"ID[" + ID +"] repeat error!";
            UnityEngine.Debug.LogError(szErrorMsg);
            return false;
        }

        m_Data[ID] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary; changes by callers show up in the table itself.
    /// </summary>
    public Dictionary<int, CData_SpringHuntingMapCfg_Element> GetAll()
    {
        return m_Data;
    }

            
    /// <summary>
    /// A missing id yields a new default element with m_bError true and null arrays and strings,
    /// never null itself.
    /// </summary>
    public CData_SpringHuntingMapCfg_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new CData_SpringHuntingMapCfg_Element();
    }

	/// <summary>
	/// Rows are read back to back until the pack is used up; the data holds no row count.
	/// </summary>
	public override void  LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_SpringHuntingMapCfg_Element pTableNode = new CData_SpringHuntingMapCfg_Element();
            pTableNode.SetError(false);

            pTableNode.UnSerialize(sPack);
            // A repeated id is only logged here and reading goes on, unlike the text loader.
            _addItem(pTableNode.m_ID, pTableNode);
        }
    }
    /// <summary>
    /// Writes every row in dictionary order, using the same field layout the binary loader expects.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_SpringHuntingMapCfg_Element> m_DataElement in m_Data)
        {
            m_DataElement.Value.Serialize(ref sPack);
        }
    }
}

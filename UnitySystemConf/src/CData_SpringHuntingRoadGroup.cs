/*
 * Loads the SpringHuntingRoadGroup table into a dictionary keyed by ID, either from a text table
 * or from a packed byte stream, and can write it back as bytes. Each
 * CData_SpringHuntingRoadGroup_Element holds one row: an ID, an animation group string and ten
 * float arrays. Init clears the shared instance from GetInstance and hands LoadData to
 * ConfFact.ReqConf. Both LoadData overloads store rows through _addItem, which rejects repeated
 * IDs. Callers read rows with GetAll or GetValue_ByID, and Serialize writes every element in the
 * same field order that UnSerialize reads.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One table row; its fields are declared in the same order as the text columns LoadData(string)
/// reads and the byte fields UnSerialize and Serialize use.
/// </summary>
public class CData_SpringHuntingRoadGroup_Element
{
	public int m_ID;

	public string m_AnimationGroup;

	public float[] m_PlayerNode0;

	public float[] m_PlayerNode1;

	public float[] m_PlayerNode2;

	public float[] m_PlayerNode3;

	public float[] m_PlayerNode4;

	public float[] m_PlayerNode5;

	public float[] m_MonsterPos1;

	public float[] m_MonsterPos2;

	public float[] m_MonsterPos3;

	public float[] m_ChestPos;

	/// <summary>
	/// Starts true; both LoadData paths clear it before filling. Only the blank element that
	/// GetValue_ByID returns for an unknown ID keeps it true.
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
	/// Reads the fields strictly in declaration order, with no tags of its own. The order must stay
	/// identical to Serialize, or every later field and every later element in the stream is
	/// misread.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_ID = sPack.GetInt();

		m_AnimationGroup = sPack.GetString();

		m_PlayerNode0 = sPack.GetFloatAry1();

		m_PlayerNode1 = sPack.GetFloatAry1();

		m_PlayerNode2 = sPack.GetFloatAry1();

		m_PlayerNode3 = sPack.GetFloatAry1();

		m_PlayerNode4 = sPack.GetFloatAry1();

		m_PlayerNode5 = sPack.GetFloatAry1();

		m_MonsterPos1 = sPack.GetFloatAry1();

		m_MonsterPos2 = sPack.GetFloatAry1();

		m_MonsterPos3 = sPack.GetFloatAry1();

		m_ChestPos = sPack.GetFloatAry1();

	}
	/// <summary>
	/// Mirror of UnSerialize: adding, removing or reordering a field here needs the same change
	/// there and in the text column order.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ID);

		sPack.PutStringNoZeroEnd(m_AnimationGroup);

		sPack.PutFloatAry1(m_PlayerNode0);

		sPack.PutFloatAry1(m_PlayerNode1);

		sPack.PutFloatAry1(m_PlayerNode2);

		sPack.PutFloatAry1(m_PlayerNode3);

		sPack.PutFloatAry1(m_PlayerNode4);

		sPack.PutFloatAry1(m_PlayerNode5);

		sPack.PutFloatAry1(m_MonsterPos1);

		sPack.PutFloatAry1(m_MonsterPos2);

		sPack.PutFloatAry1(m_MonsterPos3);

		sPack.PutFloatAry1(m_ChestPos);

	}

}
public class CData_SpringHuntingRoadGroup : CData_VirBase
{
    private static CData_SpringHuntingRoadGroup m_Instance;
    /// <summary>
    /// Rows keyed by m_ID, filled only through _addItem, so within one load no two entries share an
    /// ID.
    /// </summary>
    private Dictionary<int, CData_SpringHuntingRoadGroup_Element> m_Data = new Dictionary<int, CData_SpringHuntingRoadGroup_Element>();
    /// <summary>
    /// Creates the single shared instance on first call; Init binds the loader to that same
    /// instance.
    /// </summary>
    public static CData_SpringHuntingRoadGroup GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_SpringHuntingRoadGroup();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clearing first matters: without it, a reload would find every old ID already present and
    /// _addItem would reject each one as a repeat.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("SpringHuntingRoadGroup.unity3d", GetInstance().LoadData);
    }
	/// <summary>
	/// Rows 0 to 2 are headers. The cells of rows 1 and 2 decide which columns are skipped and
	/// appear in error messages. Each later row becomes one element whose cells are read left to
	/// right into the twelve fields, each converted by its field type.
	/// </summary>
	public override void  LoadData(string szText)
	{
		String[][] szLineArray =  SystemTextManager.GetTableArray(szText);
                
        // Data starts at row index 3, so a text with three or fewer rows leaves m_Data empty
        // without any log.
        for (int i = 3; i < szLineArray.Length; i++)
		{
			//ignore empty line
			String strFirst = szLineArray[i][0];
			// A row whose first cell is only a newline counts as blank and is skipped before any
			// parsing.
			if (strFirst.Equals("\n"))
			{
				continue;
			}
			CData_SpringHuntingRoadGroup_Element pTableNode = new CData_SpringHuntingRoadGroup_Element();
			
			pTableNode.SetError(false);
            // index is the column cursor shared by all twelve blocks. Each block may first step
            // over one column whose two header cells are empty, then reads its cell and steps past
            // it. For example, if column 1 has empty headers, m_AnimationGroup is read from column
            // 2 and every later field shifts one column right.
            int index = 0;
			
			try
			{
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        // Only one empty-header column is stepped over here. With two such columns
                        // in a row, this field reads the second of them.
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						// When the cursor has passed the header width, continue abandons the whole
						// row: the loop moves to the next row without adding the element or
						// logging.
						if (index > szLineArray[1].Length)
						{
							continue;
						}
                        
                        // @desc: read the data begin
                        string strData = szLineArray[i][index];

                        // Newlines are removed from the ID cell before Convert.ToInt32, so a cell
                        // of 7 followed by a newline parses as 7 instead of throwing
                        // FormatException.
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
						pTableNode.m_AnimationGroup = (strData);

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
						// The cell is split on ';' before conversion to a float array; all ten
						// array columns use this same form.
						pTableNode.m_PlayerNode0 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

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
						pTableNode.m_PlayerNode1 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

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
						pTableNode.m_PlayerNode2 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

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
						pTableNode.m_PlayerNode3 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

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
						pTableNode.m_PlayerNode4 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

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
						pTableNode.m_PlayerNode5 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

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
						pTableNode.m_MonsterPos1 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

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
						pTableNode.m_MonsterPos2 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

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
						pTableNode.m_MonsterPos3 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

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
						pTableNode.m_ChestPos = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));

                        index++;
					}
					
						
				// Reached only when all twelve columns parsed. A repeated ID stops the load at
				// this row, keeping the rows added before it and dropping every row after.
				if (!_addItem( pTableNode.m_ID, pTableNode))
				{
					// read error, over
					break;
				}
			}
			catch (System.FormatException e1)
			{
					String szErrorMsg;
					// index still points at the failing column, because the conversion threw
					// before index++. The logged header cells and data cell are therefore those of
					// the bad cell, and i is the row index counted with the header rows.
					String szTemp = szLineArray[i][index];
					String szTemp2 = szLineArray[1][index];
					String szTemp3 = szLineArray[2][index]; 
						
					szErrorMsg = "error:table["+ "SpringHuntingRoadGroup" + "]" + "row["+szTemp2+"]" + " line["+i+"]" +" data["+szTemp+"]"+" change["+szTemp3+"]"+"error!";
					// A malformed cell ends the whole load after this log: its row and every later
					// row are left out, while earlier rows stay.
					UnityEngine.Debug.LogError(szErrorMsg);
					szErrorMsg = e1.Message;
					// exit we readline
					break;
			}
			if (m_Data.Count == 0)
			{
				String szErrorMsg = "error:table[" + "SpringHuntingRoadGroup" + " size =0 " + "error!";
				UnityEngine.Debug.LogError(szErrorMsg);
				return;
			}
		}
	}

    /// <summary>
    /// Returns false and logs when the ID is already stored, leaving the first element in place.
    /// The text loader stops on false, while the byte loader ignores the result.
    /// </summary>
    private bool _addItem(int ID, CData_SpringHuntingRoadGroup_Element element)
    {
        // check the item the is hava in the table
        if (m_Data.ContainsKey(ID))
        {
            String szErrorMsg = "error:table["+"SpringHuntingRoadGroup"+"]"+"ID[" + ID +"] repeat error!";
            UnityEngine.Debug.LogError(szErrorMsg);
            return false;
        }

        m_Data[ID] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so a caller's changes alter the table every other
    /// reader sees.
    /// </summary>
    public Dictionary<int, CData_SpringHuntingRoadGroup_Element> GetAll()
    {
        return m_Data;
    }

            
    /// <summary>
    /// An unknown ID yields a new blank element with m_bError still true, never null, and that
    /// element is not added to m_Data. GetError tells it apart from a real row.
    /// </summary>
    public CData_SpringHuntingRoadGroup_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new CData_SpringHuntingRoadGroup_Element();
    }

	public override void  LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        // Reads elements back to back until the position reaches the size. The stream has no
        // element count, so it must contain only whole elements as Serialize writes them.
        while (sPack.Position < sPack.Size)
        {
            CData_SpringHuntingRoadGroup_Element pTableNode = new CData_SpringHuntingRoadGroup_Element();
            pTableNode.SetError(false);

            pTableNode.UnSerialize(sPack);
            // The return value is dropped: a duplicate ID is logged and skipped, and reading goes
            // on with the next element.
            _addItem(pTableNode.m_ID, pTableNode);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        // Writes the elements in dictionary enumeration order with nothing between them;
        // LoadData(byte[]) reads them back by position alone.
        foreach (KeyValuePair<int, CData_SpringHuntingRoadGroup_Element> m_DataElement in m_Data)
        {
            m_DataElement.Value.Serialize(ref sPack);
        }
    }
}

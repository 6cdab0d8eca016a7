using System;
using System.Collections.Generic;

/// <summary>
/// Holds the skill camera effect rows keyed by m_SkillCameraID; a single shared instance is filled
/// from either a text table or a binary pack.
/// </summary>
public class CData_SkillCameraEffect : CData_VirBase
{
    private static CData_SkillCameraEffect m_Instance;
    private Dictionary<int, CData_SkillCameraEffect_Element> m_Data = new Dictionary<int, CData_SkillCameraEffect_Element>();
    /// <summary>
    /// Lazily creates the shared instance; there is no locking, so the first call is expected from
    /// one thread.
    /// </summary>
    public static CData_SkillCameraEffect GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_SkillCameraEffect();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clears old rows before requesting the pack, so rows from an earlier load never mix with the
    /// new ones.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to the shared instance, so the rows land in GetInstance() even if
        // Init is called on another object.
        ConfFact.ReqConf("SkillCameraEffect.unity3d", GetInstance().LoadData);
    }
	/// <summary>
	/// Text layout: row 1 holds column names, row 2 column types, data starts at row 3. Columns are
	/// read in a fixed order and must match the sheet.
	/// </summary>
	public override void  LoadData(string szText)
	{
		String[][] szLineArray =  SystemTextManager.GetTableArray(szText);
                
        // Rows 0 to 2 are headers, so a table with three or fewer rows yields no data.
        for (int i = 3; i < szLineArray.Length; i++)
		{
			//ignore empty line
			String strFirst = szLineArray[i][0];
			// A row whose first cell is only a newline is treated as blank and skipped.
			if (strFirst.Equals("\n"))
			{
				continue;
			}
			CData_SkillCameraEffect_Element pTableNode = new CData_SkillCameraEffect_Element();
			
			pTableNode.SetError(false);
            // index walks the columns of row i; each block below moves it past at most one empty
            // header column and then one data column.
            int index = 0;
			
			try
			{
					// skip a column whose name and type are both empty
					{
						//  @desc: read the CName
                        string s1 = szLineArray[1][index];
                        string s2 = szLineArray[2][index];
                        // A column with both an empty name and an empty type is a spacer, so it is
                        // skipped once; two spacers in a row are not skipped.
                        if ((s1 == string.Empty) && (s2 == string.Empty))
                        {
                            index++;
                        }
						
						// This continue leaves the whole row, not just the column, so the row is
						// never added.
						if (index > szLineArray[1].Length)
						{
							continue;
						}
                        
                        // @desc: read the data begin
                        string strData = szLineArray[i][index];

                        // Only the first column has newlines stripped, because the row's leading
                        // newline can stick to the id cell.
                        strData = strData.Replace("\n", String.Empty);
						pTableNode.m_SkillCameraID =  System.Convert.ToInt32(strData);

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
						pTableNode.m_SkillCameraType =  System.Convert.ToInt32(strData);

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
						pTableNode.m_SkillCameraAngle = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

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
						pTableNode.m_SkillCameraDistance = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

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
						pTableNode.m_SkillCameraHight = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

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
						pTableNode.m_SkillCameraKeepTime =  System.Convert.ToInt32(strData);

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
						// The colour is a ';' separated list of ints, for example "255;128;0"
						// gives {255, 128, 0}.
						pTableNode.m_SkillCameraClr = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strData, ';'));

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
						pTableNode.m_SkillCameraFollow =  System.Convert.ToInt32(strData);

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
						pTableNode.m_RotCameraSpeed = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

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
						pTableNode.m_RotCameraAngle = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);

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
						pTableNode.m_RotCameraDistance = System.Convert.ToInt32(strData);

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
						pTableNode.m_RotCameraKeepTime =  System.Convert.ToInt32(strData);

                        index++;
					}
					
						
				// A repeated id stops reading all later rows; rows already added stay.
				if (!_addItem( pTableNode.m_SkillCameraID, pTableNode))
				{
					// read error, over
					break;
				}
			}
			catch (System.FormatException e1)
			{
					String szErrorMsg;
					// index still points at the column that failed to parse, so the log names that
					// exact cell.
					String szTemp = szLineArray[i][index];
					String szTemp2 = szLineArray[1][index];
					String szTemp3 = szLineArray[2][index]; 
						
					szErrorMsg = "error:table["+ "SkillCameraEffect" + "]" + "row["+szTemp2+"]" + " line["+i+"]" +" data["+szTemp+"]"+" change["+szTemp3+"]"+"error!";
					UnityEngine.Debug.LogError(szErrorMsg);
					szErrorMsg = e1.Message;
					// exit we readline
					break;
			}
			if (m_Data.Count == 0)
			{
				String szErrorMsg = "error:table[" + "SkillCameraEffect" + " size =0 " + "error!";
				UnityEngine.Debug.LogError(szErrorMsg);
				return;
			}
		}
	}

    /// <summary>
    /// Rejects a repeated id and keeps the first row, so the earlier entry wins.
    /// </summary>
    private bool _addItem(int SkillCameraID, CData_SkillCameraEffect_Element element)
    {
        // check the item the is hava in the table
        if (m_Data.ContainsKey(SkillCameraID))
        {
            String szErrorMsg = "error:table["+"SkillCameraEffect"+"]"+"SkillCameraID[" + SkillCameraID +"] repeat error!";
            UnityEngine.Debug.LogError(szErrorMsg);
            return false;
        }

        m_Data[SkillCameraID] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy; callers that change it change the table.
    /// </summary>
    public Dictionary<int, CData_SkillCameraEffect_Element> GetAll()
    {
        return m_Data;
    }

            
    /// <summary>
    /// An unknown id gives a fresh default element, never null; its m_bError stays true, so callers
    /// can test GetError() to tell a miss from a real row.
    /// </summary>
    public CData_SkillCameraEffect_Element GetValue_BySkillCameraID(int SkillCameraID)
    {
        if (m_Data.ContainsKey(SkillCameraID))
        {
            return m_Data[SkillCameraID];
        }
        return new CData_SkillCameraEffect_Element();
    }

	/// <summary>
	/// The binary pack is a plain run of rows with no count; reading stops when the position
	/// reaches the end of the data.
	/// </summary>
	public override void  LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_SkillCameraEffect_Element pTableNode = new CData_SkillCameraEffect_Element();
            pTableNode.SetError(false);

            pTableNode.UnSerialize(sPack);
            // Unlike the text path, a repeated id here is logged and reading goes on with the next
            // row.
            _addItem(pTableNode.m_SkillCameraID, pTableNode);
        }
    }
    /// <summary>
    /// Writes rows in dictionary order; each row's layout must match UnSerialize so the pack can be
    /// read back.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_SkillCameraEffect_Element> m_DataElement in m_Data)
        {
            m_DataElement.Value.Serialize(ref sPack);
        }
    }
}

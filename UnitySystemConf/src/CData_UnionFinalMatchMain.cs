/*
 * Keeps one configuration row per area type: point values, two sets of localized names and
 * pictures, three item rewards and two currency rewards. Rows come either from a text sheet parsed
 * column by column or from a binary packet read record by record. Both paths store the names after
 * passing them through CLanguage.getLanStr, and Serialize writes them back as stored. Init empties
 * the dictionary and requests the sheet through ConfFact.ReqConf with the singleton's LoadData as
 * callback. The text load halts at the first bad number or repeated area type, and elements added
 * before that point are kept.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Seventeen fields per row. The item rewards are stored as three id/count pairs rather than
/// arrays.
/// </summary>
public class CData_UnionFinalMatchMain_Element
{
    //赛区id
    public int m_AreaType;
    //积分额度
    public int m_PointValue;
    //获取积分数
    public int m_PointNum;
    //服务器区名1
    public string m_AreaName1;
    //服务器按钮图片1
    public string m_AreaButtonPic1;
    //服务器图片1
    public string m_AreaPic1;
    //服务器区名2
    public string m_AreaName2;
    //服务器按钮图片2
    public string m_AreaButtonPic2;
    //服务器图片2
    public string m_AreaPic2;
    //奖励道具ID1
    public int m_ItemID1;
    //奖励道具个数1
    public int m_ItemNums1;
    //奖励道具ID2
    public int m_ItemID2;
    //奖励道具个数2
    public int m_ItemNums2;
    //奖励道具ID3
    public int m_ItemID3;
    //奖励道具个数3
    public int m_ItemNums3;
    //钻石奖励
    public float m_DiamondReward;
    //铜钱奖励
    public int m_CoinReward;
	
	/// <summary>
	/// Default true, marking elements that no loader filled, such as the fallback from
	/// GetValue_ByAreaType.
	/// </summary>
	public bool	m_bError = true;
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}

    
	/// <summary>
	/// Reads three ints, six strings, six ints, a float and a final int. This sequence must match
	/// Serialize exactly, or every later field and record is misread.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
	    m_AreaType = sPack.GetInt();
		
		
	    m_PointValue = sPack.GetInt();
		
		
	    m_PointNum = sPack.GetInt();
		
		
	    m_AreaName1 = sPack.GetString();
		// The name is replaced by the result of CLanguage.getLanStr right after reading, so the
		// element holds the translated text. The second name gets the same treatment.
		m_AreaName1 = CLanguage.getLanStr(m_AreaName1);
		
	    m_AreaButtonPic1 = sPack.GetString();
		
		
	    m_AreaPic1 = sPack.GetString();
		
		
	    m_AreaName2 = sPack.GetString();
		m_AreaName2 = CLanguage.getLanStr(m_AreaName2);
		
	    m_AreaButtonPic2 = sPack.GetString();
		
		
	    m_AreaPic2 = sPack.GetString();
		
		
	    m_ItemID1 = sPack.GetInt();
		
		
	    m_ItemNums1 = sPack.GetInt();
		
		
	    m_ItemID2 = sPack.GetInt();
		
		
	    m_ItemNums2 = sPack.GetInt();
		
		
	    m_ItemID3 = sPack.GetInt();
		
		
	    m_ItemNums3 = sPack.GetInt();
		
		
	    // Read as a float, unlike the other numeric reward fields.
	    m_DiamondReward = sPack.GetFloat();
		
		
	    m_CoinReward = sPack.GetInt();
		

	}

	/// <summary>
	/// Writes the names as they are held after translation, not the raw keys.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
	    sPack.PutInt( m_AreaType);
	    sPack.PutInt( m_PointValue);
	    sPack.PutInt( m_PointNum);
	    sPack.PutStringNoZeroEnd( m_AreaName1);
	    sPack.PutStringNoZeroEnd( m_AreaButtonPic1);
	    sPack.PutStringNoZeroEnd( m_AreaPic1);
	    sPack.PutStringNoZeroEnd( m_AreaName2);
	    sPack.PutStringNoZeroEnd( m_AreaButtonPic2);
	    sPack.PutStringNoZeroEnd( m_AreaPic2);
	    sPack.PutInt( m_ItemID1);
	    sPack.PutInt( m_ItemNums1);
	    sPack.PutInt( m_ItemID2);
	    sPack.PutInt( m_ItemNums2);
	    sPack.PutInt( m_ItemID3);
	    sPack.PutInt( m_ItemNums3);
	    // The float is written between the last item count and the coin reward, matching the read
	    // order.
	    sPack.PutFloat( m_DiamondReward);
	    sPack.PutInt( m_CoinReward);
	}

}

public class CData_UnionFinalMatchMain : CData_VirBase//数据类名
{

	//需CData_物件 : CData_VirBase
	
	static private CData_UnionFinalMatchMain m_Instance = null;
	/// <summary>
	/// Keyed by m_AreaType; each area type appears once.
	/// </summary>
	private Dictionary<int, CData_UnionFinalMatchMain_Element>	m_Data = new Dictionary<int, CData_UnionFinalMatchMain_Element>();//数据
	public CData_UnionFinalMatchMain(){}

	/// <summary>
	/// Creates the shared instance on first use.
	/// </summary>
	static public CData_UnionFinalMatchMain GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionFinalMatchMain();
		}
		
        return m_Instance;
    }
	
	/// <summary>
	/// Clears this instance, while the loaded rows go to GetInstance().
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("UnionFinalMatchMain.unity3d", GetInstance().LoadData);
	}
	
	public override void LoadData(string szText)
	{
		string[][] strArray = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are headers. Row 1 and row 2 cells decide whether a column is a spacer and
		// appear in error logs.
		for (int row = 3; row < strArray.Length; row++)
		{
			// Skips a row whose first cell is only a newline.
			if (strArray[row][0].Equals("\n"))
				continue;

		    CData_UnionFinalMatchMain_Element element = new CData_UnionFinalMatchMain_Element();
			element.SetError(false);
			
			int i = 0;
			try
			{
				string sFColumn = strArray[1][i];
				string sSColumn = strArray[2][i];
				// A column with both header cells empty is skipped once before reading. For
				// example, empty headers at column 0 shift m_AreaType to column 1, m_PointValue to
				// column 2, and so on.
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				string sData = strArray[row][i];
				// Newlines are removed only from this first cell; later cells are converted as
				// read.
				sData = sData.Replace("\n", string.Empty);
		        element.m_AreaType = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_PointValue = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_PointNum = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        // Translated during parsing, the same as in UnSerialize, so both load paths store
		        // translated names.
		        element.m_AreaName1 = CLanguage.getLanStr(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        // Picture names are stored as raw cell text.
		        element.m_AreaButtonPic1 = sData;
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_AreaPic1 = sData;
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_AreaName2 = CLanguage.getLanStr(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_AreaButtonPic2 = sData;
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_AreaPic2 = sData;
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        // Item ids and counts alternate across six columns: id1, count1, id2, count2, id3,
		        // count3.
		        element.m_ItemID1 = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_ItemNums1 = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_ItemID2 = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_ItemNums2 = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_ItemID3 = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_ItemNums3 = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        // Parsed with the invariant culture, so a sheet value like "1.5" does not depend on
		        // the decimal separator in use.
		        element.m_DiamondReward = float.Parse(sData, System.Globalization.CultureInfo.InvariantCulture);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        // Last column read. Any columns after it in the sheet are ignored.
		        element.m_CoinReward = System.Convert.ToInt32(sData);
				i++;

			    
			    
				// A duplicate area type stops the load for all remaining rows.
				if( false == _addItem(element.m_AreaType, element) )
				{
				    break;
				}
				
			}
			catch (System.FormatException ex)
			{
				// Logs both header cells of the failing column and the row index, then stops. Only
				// FormatException is handled here; a float that fails to parse raises that same
				// exception.
				string sValue = strArray[row][i];
				string sNumber = strArray[1][i];
				string sChange = strArray[2][i];
				string strEx = "error:table[UnionFinalMatchMain]row[" + sNumber + "] line[" + row + "] data[" + sValue + "] change[" + sChange + "]error!";
				Debug.LogError(strEx);
				strEx = ex.Message;
				break;
			}
			
			if (m_Data.Count == 0)
            {
				string strEx = "error:table[UnionFinalMatchMain size =0 error!";
				Debug.LogError(strEx);
                return;
            }
		}
	}
	
	/// <summary>
	/// Adds only new keys. A repeat is logged and reported as false.
	/// </summary>
	private bool _addItem(int AreaType, CData_UnionFinalMatchMain_Element element)
	{
	    if ( m_Data.ContainsKey(AreaType) )
	    {
    		string strEx = "error:table[UnionFinalMatchMain]AreaType[" + AreaType + "] repeat error!";
    		Debug.LogError(strEx);
		    return false;
	    }
	    m_Data[AreaType] = element;
		return true;
	}
	
	/// <summary>
	/// Returns the shared dictionary, so callers that modify it change the table for everyone.
	/// </summary>
	public Dictionary<int, CData_UnionFinalMatchMain_Element> GetAll()
	{
		return m_Data;
	}
	
	/// <summary>
	/// Falls back to a new element with GetError() true, null strings and zero rewards instead of
	/// returning null.
	/// </summary>
	public CData_UnionFinalMatchMain_Element GetValue_ByAreaType(int AreaType)
	{
	    if (m_Data.ContainsKey(AreaType))
	        return m_Data[AreaType];
	    else
	    {
	        return new CData_UnionFinalMatchMain_Element();
	    }
	}

	/// <summary>
	/// Consumes records until Position reaches Size. The return value of _addItem is ignored, so
	/// duplicates are logged and then skipped.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while(packet.Position<packet.Size)
		{
			CData_UnionFinalMatchMain_Element element = new CData_UnionFinalMatchMain_Element();
			element.SetError(false);
			element.UnSerialize(packet);
			_addItem(element.m_AreaType, element);
		}
	}
	
	/// <summary>
	/// Writes each element with its own Serialize, with no record count in front.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_UnionFinalMatchMain_Element> kvp in m_Data)
		{
			kvp.Value.Serialize(ref sPack);
		}
	}

}

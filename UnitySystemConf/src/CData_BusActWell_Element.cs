/*
 * Describes one activity record as thirty-four ints: six leading values followed by four groups,
 * each of three item ID and count pairs plus a diamond amount. UnSerialize and Serialize read and
 * write every field in declaration order with GetInt and PutInt. The binary record is therefore a
 * fixed run of 34 ints, and any added field must go into both methods at the same position. There
 * are no strings, so no localization step applies.
 */
using UnityEngine;
using ResMgr;

/// <summary>
/// Only the record type appears here; no table class or loader accompanies it in this file.
/// </summary>
public class CData_BusActWell_Element
{
	public int m_WellType = 0;
	public int m_WellID = 0;
	public int m_WellTime = 0;
	public int m_ConNum = 0;
	public int m_BuyVipLimit = 0;
	public int m_ViewVipLimit = 0;
	public int m_ItemID1 = 0;
	public int m_ItemNum1 = 0;
	public int m_ItemID2 = 0;
	public int m_ItemNum2 = 0;
	public int m_ItemID3 = 0;
	public int m_ItemNum3 = 0;
	public int m_WellDiamond = 0;
	public int m_W2ItemID1 = 0;
	public int m_W2ItemNum1 = 0;
	public int m_W2ItemID2 = 0;
	public int m_W2ItemNum2 = 0;
	public int m_W2ItemID3 = 0;
	public int m_W2ItemNum3 = 0;
	public int m_W2WellDiamond = 0;
	public int m_W3ItemID1 = 0;
	public int m_W3ItemNum1 = 0;
	public int m_W3ItemID2 = 0;
	public int m_W3ItemNum2 = 0;
	public int m_W3ItemID3 = 0;
	public int m_W3ItemNum3 = 0;
	public int m_W3WellDiamond = 0;
	public int m_W4ItemID1 = 0;
	public int m_W4ItemNum1 = 0;
	public int m_W4ItemID2 = 0;
	public int m_W4ItemNum2 = 0;
	public int m_W4ItemID3 = 0;
	public int m_W4ItemNum3 = 0;
	public int m_W4WellDiamond = 0;
	/// <summary>
	/// Starts true and changes only through SetError.
	/// </summary>
	public bool m_bError = true;

	public CData_BusActWell_Element()
	{
	}
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	
	/// <summary>
	/// Consumes 34 ints from the Packet's current position, leaving it at the start of whatever
	/// follows.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_WellType = sPack.GetInt();
		m_WellID = sPack.GetInt();
		m_WellTime = sPack.GetInt();
		m_ConNum = sPack.GetInt();
		m_BuyVipLimit = sPack.GetInt();
		m_ViewVipLimit = sPack.GetInt();
		m_ItemID1 = sPack.GetInt();
		m_ItemNum1 = sPack.GetInt();
		m_ItemID2 = sPack.GetInt();
		m_ItemNum2 = sPack.GetInt();
		m_ItemID3 = sPack.GetInt();
		m_ItemNum3 = sPack.GetInt();
		m_WellDiamond = sPack.GetInt();
		// The W2, W3 and W4 groups repeat the first group's layout: three ID and count pairs, then
		// a diamond value.
		m_W2ItemID1 = sPack.GetInt();
		m_W2ItemNum1 = sPack.GetInt();
		m_W2ItemID2 = sPack.GetInt();
		m_W2ItemNum2 = sPack.GetInt();
		m_W2ItemID3 = sPack.GetInt();
		m_W2ItemNum3 = sPack.GetInt();
		m_W2WellDiamond = sPack.GetInt();
		m_W3ItemID1 = sPack.GetInt();
		m_W3ItemNum1 = sPack.GetInt();
		m_W3ItemID2 = sPack.GetInt();
		m_W3ItemNum2 = sPack.GetInt();
		m_W3ItemID3 = sPack.GetInt();
		m_W3ItemNum3 = sPack.GetInt();
		m_W3WellDiamond = sPack.GetInt();
		m_W4ItemID1 = sPack.GetInt();
		m_W4ItemNum1 = sPack.GetInt();
		m_W4ItemID2 = sPack.GetInt();
		m_W4ItemNum2 = sPack.GetInt();
		m_W4ItemID3 = sPack.GetInt();
		m_W4ItemNum3 = sPack.GetInt();
		m_W4WellDiamond = sPack.GetInt();

	}

	/// <summary>
	/// Emits the same 34 ints in the order UnSerialize reads them.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_WellType);
		sPack.PutInt(m_WellID);
		sPack.PutInt(m_WellTime);
		sPack.PutInt(m_ConNum);
		sPack.PutInt(m_BuyVipLimit);
		sPack.PutInt(m_ViewVipLimit);
		sPack.PutInt(m_ItemID1);
		sPack.PutInt(m_ItemNum1);
		sPack.PutInt(m_ItemID2);
		sPack.PutInt(m_ItemNum2);
		sPack.PutInt(m_ItemID3);
		sPack.PutInt(m_ItemNum3);
		sPack.PutInt(m_WellDiamond);
		sPack.PutInt(m_W2ItemID1);
		sPack.PutInt(m_W2ItemNum1);
		sPack.PutInt(m_W2ItemID2);
		sPack.PutInt(m_W2ItemNum2);
		sPack.PutInt(m_W2ItemID3);
		sPack.PutInt(m_W2ItemNum3);
		sPack.PutInt(m_W2WellDiamond);
		sPack.PutInt(m_W3ItemID1);
		sPack.PutInt(m_W3ItemNum1);
		sPack.PutInt(m_W3ItemID2);
		sPack.PutInt(m_W3ItemNum2);
		sPack.PutInt(m_W3ItemID3);
		sPack.PutInt(m_W3ItemNum3);
		sPack.PutInt(m_W3WellDiamond);
		sPack.PutInt(m_W4ItemID1);
		sPack.PutInt(m_W4ItemNum1);
		sPack.PutInt(m_W4ItemID2);
		sPack.PutInt(m_W4ItemNum2);
		sPack.PutInt(m_W4ItemID3);
		sPack.PutInt(m_W4ItemNum3);
		sPack.PutInt(m_W4WellDiamond);
	}
}

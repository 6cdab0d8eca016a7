/*
 * Describes one dungeon entry as an ID, a difficulty, a level range and five reward groups; each
 * group is a hit-region int array, a random-award int and a two-level show-reward array.
 * UnSerialize and Serialize use the same field order, so a record written by one can be read back
 * by the other.
 */
using UnityEngine;
using LuaInterface;
using ICSharpCode.SharpZipLib.Zip;

public class CData_EctypeActIndex_Element
{
	public int m_EctypeID;
	public int m_EctypeDifficulty;
	public int m_LevLimitLower;
	public int m_LevLimitUp;
	public int[] m_HitRegion1;
	public int m_RandomAward1;
	public int[][] m_ShowReward1;
	public int[] m_HitRegion2;
	public int m_RandomAward2;
	public int[][] m_ShowReward2;
	public int[] m_HitRegion3;
	public int m_RandomAward3;
	public int[][] m_ShowReward3;
	public int[] m_HitRegion4;
	public int m_RandomAward4;
	public int[][] m_ShowReward4;
	public int[] m_HitRegion5;
	public int m_RandomAward5;
	public int[][] m_ShowReward5;
	/// <summary>
	/// Starts true for an element that was never filled; a loader is expected to set it to false.
	/// </summary>
	public bool m_bError = true;


	public CData_EctypeActIndex_Element()
	{
	}

	public bool GetError()
	{
		return m_bError;
	}

	public void SetError( bool bError )
	{
		m_bError = bError;
	}

	/// <summary>
	/// The packet has no field names, so this order must match Serialize. For each of the five
	/// groups it reads an int array, one int and then a two-level array through GetIntAry2.
	/// </summary>
	public void UnSerialize ( Packet sPack )
	{
		m_EctypeID = sPack.GetInt();
		m_EctypeDifficulty = sPack.GetInt();
		m_LevLimitLower = sPack.GetInt();
		m_LevLimitUp = sPack.GetInt();
		m_HitRegion1 = sPack.GetIntAry1();
		m_RandomAward1 = sPack.GetInt();
		m_ShowReward1 = sPack.GetIntAry2();
		m_HitRegion2 = sPack.GetIntAry1();
		m_RandomAward2 = sPack.GetInt();
		m_ShowReward2 = sPack.GetIntAry2();
		m_HitRegion3 = sPack.GetIntAry1();
		m_RandomAward3 = sPack.GetInt();
		m_ShowReward3 = sPack.GetIntAry2();
		m_HitRegion4 = sPack.GetIntAry1();
		m_RandomAward4 = sPack.GetInt();
		m_ShowReward4 = sPack.GetIntAry2();
		m_HitRegion5 = sPack.GetIntAry1();
		m_RandomAward5 = sPack.GetInt();
		m_ShowReward5 = sPack.GetIntAry2();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_EctypeID);
		sPack.PutInt(m_EctypeDifficulty);
		sPack.PutInt(m_LevLimitLower);
		sPack.PutInt(m_LevLimitUp);
		sPack.PutIntAry1(m_HitRegion1);
		sPack.PutInt(m_RandomAward1);
		sPack.PutIntAry2(m_ShowReward1);
		sPack.PutIntAry1(m_HitRegion2);
		sPack.PutInt(m_RandomAward2);
		sPack.PutIntAry2(m_ShowReward2);
		sPack.PutIntAry1(m_HitRegion3);
		sPack.PutInt(m_RandomAward3);
		sPack.PutIntAry2(m_ShowReward3);
		sPack.PutIntAry1(m_HitRegion4);
		sPack.PutInt(m_RandomAward4);
		sPack.PutIntAry2(m_ShowReward4);
		sPack.PutIntAry1(m_HitRegion5);
		sPack.PutInt(m_RandomAward5);
		sPack.PutIntAry2(m_ShowReward5);
	}

}

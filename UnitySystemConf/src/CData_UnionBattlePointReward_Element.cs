/*
 * Holds one reward row with an ID, a required point amount and four int arrays, and moves it to
 * and from a Packet.
 */
using UnityEngine;
using System;

public class CData_UnionBattlePointReward_Element
{
	public 			Int32	m_RewardID;
	
	public 			Int32	m_NeedUnionBattlePoint;
	
	public          int[]           m_RewardItem1;
	
	public          int[]           m_RewardItem2;
	
	public          int[]           m_RewardItem3;
	
	public          int[]           m_RewardItem4;
	
	/// <summary>
	/// Starts true; the code that fills an element is expected to clear it, so GetError reports
	/// elements that were never loaded.
	/// </summary>
	public bool 	m_bError = true;
	
	public 	bool	GetError()
	{
		return m_bError; 
	}
	
	public void		SetError(bool bError)
	{
		m_bError = bError;
	}
	
	/// <summary>
	/// Reads the two ints, then the four arrays, in the same order that Serialize writes them.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_RewardID = sPack.GetInt();
		
		m_NeedUnionBattlePoint = sPack.GetInt();
		
		m_RewardItem1 = sPack.GetIntAry1();
		
		m_RewardItem2 = sPack.GetIntAry1();
		
		m_RewardItem3 = sPack.GetIntAry1();
		
		m_RewardItem4 = sPack.GetIntAry1();
	}
	
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_RewardID);
		
		sPack.PutInt(m_NeedUnionBattlePoint);
		
		sPack.PutIntAry1(m_RewardItem1);
		
		sPack.PutIntAry1(m_RewardItem2);
		
		sPack.PutIntAry1(m_RewardItem3);
		
		sPack.PutIntAry1(m_RewardItem4);
	}
}

/*
 * Holds one crusade reward row of eleven integers and moves it to and from a packet, with
 * Serialize and UnSerialize using the same field order.
 */
using System;

public class CData_EctypeCrusadeReward_Element
{
    public Int32 m_IndexID;  //条件索引
    public Int32 m_NeedDiamond;  //所需钻石
    public Int32 m_ShowDiamond;  //UI显示钻石
    public Int32 m_NeedCoin1;  //资源1
    public Int32 m_NeedCoinNum1;  //资源1数量
    public Int32 m_ShowCoinNum1;  //UI显示資源1
    public Int32 m_NeedCoin2;  //资源2
    public Int32 m_NeedCoinNum2;  //资源2数量
    public Int32 m_ShowCoinNum2;  //UI显示資源2
    public Int32 m_RewardItem;  //奖励道具
    public Int32 m_RewardItemNum;  //奖励道具数量
	/// <summary>
	/// True until a loader calls SetError(false), so an element not filled by a loader reports an
	/// error.
	/// </summary>
	public bool m_bError = true;
    public CData_EctypeCrusadeReward_Element() {}
	
	
	public bool GetError()		
	{		
		return m_bError;		
	}		
		
	public void SetError(bool bError)		
	{		
		m_bError = bError;		
	}		
	
	/// <summary>
	/// Reads the eleven integers in the exact order Serialize writes them; changing one side
	/// without the other misreads every later field.
	/// </summary>
	public void UnSerialize(Packet sPack)		
	{
	   m_IndexID = sPack.GetInt();
	   m_NeedDiamond = sPack.GetInt();
	   m_ShowDiamond = sPack.GetInt();
	   m_NeedCoin1 = sPack.GetInt();
	   m_NeedCoinNum1 = sPack.GetInt();
	   m_ShowCoinNum1 = sPack.GetInt();
	   m_NeedCoin2 = sPack.GetInt();
	   m_NeedCoinNum2 = sPack.GetInt();
	   m_ShowCoinNum2 = sPack.GetInt();
	   m_RewardItem = sPack.GetInt();
	   m_RewardItemNum = sPack.GetInt();
	}
	
	/// <summary>
	/// Writes the fields in the order UnSerialize expects.
	/// </summary>
	public void Serialize(ref Packet sPack)		
	{
	   sPack.PutInt(m_IndexID);
	   sPack.PutInt(m_NeedDiamond);
	   sPack.PutInt(m_ShowDiamond);
	   sPack.PutInt(m_NeedCoin1);
	   sPack.PutInt(m_NeedCoinNum1);
	   sPack.PutInt(m_ShowCoinNum1);
	   sPack.PutInt(m_NeedCoin2);
	   sPack.PutInt(m_NeedCoinNum2);
	   sPack.PutInt(m_ShowCoinNum2);
	   sPack.PutInt(m_RewardItem);
	   sPack.PutInt(m_RewardItemNum);
	}
}

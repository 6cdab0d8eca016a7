/*
 * Mail record with IDs, times, four currency amounts, item ID and count arrays, a title and
 * content; both serialization methods are empty, so no packet data moves through it.
 */
using UnityEngine;

public class CMail : Wrapper
{
	public uint m_uiMailID;          //邮件ID
	public uint m_uiSenderID;        //邮件发送者
	public uint m_uirecverID;        //邮件接收者
	public uint m_uiCreateTime;      //创建时间
	public int m_iDiamondMoney;
	public int m_iCoinMoney;
	public int m_iMedalMoney;
	public int m_iBattleMoney;
	/// <summary>
	/// Paired with m_usItemNum by index, and left null by the constructor.
	/// </summary>
	public uint[] m_uiItemID;
	public ushort[] m_usItemNum;
	public string m_szTitle;         // 邮件标题
	public string m_szContent;       // 邮件内容
	public uint m_uiLiveTime;        // 存活时间
	public bool m_bIsRead;           // 是否已读
	public uint m_uiUserID;          // 玩家AccoutnID(只用作服务器查询)
	
	public CMail()
	{}
	
	//序列化
	public override void Serialize(Packet pack)
	{
		
	}
	
	//反序列化
	public override void UnSerialize(Packet pack)
	{
		
		
	}
}

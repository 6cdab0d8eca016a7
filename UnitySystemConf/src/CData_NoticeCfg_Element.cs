/*
 * Holds one notice config record, a dungeon ID with boss and map names, read from a Packet in
 * fixed order with names localized through CLanguage, then written back in that order.
 */
using UnityEngine;

/// <summary>
/// CData_NoticeCfg类   
/// 极品跑马灯文本
/// </summary>

//--元素数据存储类
public class CData_NoticeCfg_Element 
{
    public int  m_EctypeID;//副本ID
    public string  m_BossName;//Boss名字
    public string  m_WorldName;//世界表中地图名字
    public bool GetError() { return m_bError; }//获取错误状态
    public void SetError(bool bError) { m_bError = bError; }//改变错误状态

    public void UnSerialize(Packet sPack)
    {
	m_EctypeID = sPack.GetInt();
	m_BossName = sPack.GetString();
	// The localized text overwrites the read value, so Serialize writes translated names, not the
	// raw ones.
	m_BossName = CLanguage.getLanStr( m_BossName );
	m_WorldName = sPack.GetString();
	m_WorldName = CLanguage.getLanStr( m_WorldName );
    }

    //数据打包
    public void Serialize(ref Packet sPack)
    {
	sPack.PutInt(m_EctypeID);
	sPack.PutStringNoZeroEnd(m_BossName);
	sPack.PutStringNoZeroEnd(m_WorldName);
    }

    //数据成员
    public bool m_bError = true;  //错误处理标志，最后配置不会出现错误
}

/*
 * World notice reply that reads a type byte, a source name, exactly three unsigned values into the
 * preallocated m_uiValue array, and then a content string.
 */
using System;
using System.Text;

internal class CWorldNotice : Wrapper
{
    
    public byte m_ucNoticeType;
    public string m_szSrcName;
    public UInt32[] m_uiValue = new UInt32[3];
    public string m_strContent;
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_ucNoticeType = pack.GetByte();
        m_szSrcName = pack.GetString();
        m_uiValue[0] = pack.GetUInt();
        m_uiValue[1] = pack.GetUInt();
        m_uiValue[2] = pack.GetUInt();
        m_strContent = pack.GetString();
        
    }
}

/*
 * Sends one mail id for deletion and decodes three replies: two head bytes, a ushort base point
 * followed by an int point, and a delete result. Each reply reads its fields in a fixed order,
 * which must match the sender's write order or every later field shifts.
 */
using System;

internal class CSMsgDeleteMail : Wrapper
{
    public UInt32 m_uiMailID;
    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiMailID);
    }
    public override void UnSerialize(Packet pack)
    {
        
    }
}
public class S2CMsgChangeHead_Ret : Wrapper
{
    public byte m_ucHeadType;
    public byte m_ucHeadID;

    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        m_ucHeadType = pack.GetByte();
        m_ucHeadID = pack.GetByte();
    }
}
public class CSMsgNotifyGPChange : Wrapper
{
    public ushort m_usGroupBasePoint;
    public int m_iGroupPoint;
    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        m_usGroupBasePoint = pack.GetUShort();
        m_iGroupPoint = pack.GetInt();
    }
}  
public class SCMsgResponseDelMail : Wrapper
{
    //成功
    public byte m_usResultID;
    //请求删除的ID
    public UInt32 m_uiMailID;
    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetByte();
        // A nonzero result stops the read, so on failure m_uiMailID keeps whatever value it held
        // before.
        if (m_usResultID != 0)
        {
            return;
        }
        m_uiMailID = pack.GetUInt();
    }
} 

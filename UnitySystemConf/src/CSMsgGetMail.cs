/*
 * Sends a mail list request with no body, and decodes the reply into a new CMailData holding one
 * CMail per entry. The reply reads a result byte and then a byte count, so one message carries at
 * most 255 mails. Each mail's fields are then read in a fixed order.
 */
using System.Text;

internal class CSMsgReqGetMail : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        
    }
}
public class SCMsgResponseGetMail : Wrapper
{
    public byte MailNum;
    //成功
    public byte m_usResultID;
    public CMailData m_stAllMailData;
    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetByte();
        m_stAllMailData = new CMailData();
        MailNum = pack.GetByte();
        // Because the count is a byte, an empty list gives a zero-length array and both loops
        // below do nothing.
        m_stAllMailData.m_arrMails = new CMail[MailNum];
        for (byte i = 0; i < MailNum; i++)
        {
            m_stAllMailData.m_arrMails[i] = new CMail();
        }

        for (byte i = 0; i < MailNum; i++)
        {
            m_stAllMailData.m_arrMails[i].m_uiMailID = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_uiSenderID = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_uirecverID = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_uiCreateTime = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_iDiamondMoney = pack.GetInt();
            m_stAllMailData.m_arrMails[i].m_iCoinMoney = pack.GetInt();
            m_stAllMailData.m_arrMails[i].m_iMedalMoney = pack.GetInt();
            m_stAllMailData.m_arrMails[i].m_iBattleMoney = pack.GetInt();
            // Each mail always carries exactly three item slots, each read as an unsigned id
            // followed by an unsigned short count.
            m_stAllMailData.m_arrMails[i].m_uiItemID = new uint[3];
            m_stAllMailData.m_arrMails[i].m_usItemNum = new ushort[3];
            m_stAllMailData.m_arrMails[i].m_uiItemID[0] = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_usItemNum[0] = pack.GetUShort();
            m_stAllMailData.m_arrMails[i].m_uiItemID[1] = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_usItemNum[1] = pack.GetUShort();
            m_stAllMailData.m_arrMails[i].m_uiItemID[2] = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_usItemNum[2] = pack.GetUShort();
             m_stAllMailData.m_arrMails[i].m_uiLiveTime = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_szTitle = pack.GetString();
            m_stAllMailData.m_arrMails[i].m_szContent = pack.GetString();
            // Read state and owner are not in the packet: every mail starts unread and is tagged
            // with the current user's id from SystemData.
            m_stAllMailData.m_arrMails[i].m_bIsRead = false;
            m_stAllMailData.m_arrMails[i].m_uiUserID = UnitySystemConf.SystemData.uID;            
        }
    }
}

using System.Collections.Generic;
using LitJson;

/// <summary>
/// Holds the player's mail. Mail the server sends stays "unsaved" until the mail screen takes it
/// (no attachment left); it is then "saved", kept on the device per account under
/// JsonHashIDs.sysMail, and the server is asked to delete it. War reports (sender 1) are held
/// apart. A mail is known by its m_uiMailID, so no list holds the same ID twice.
/// </summary>
public class CMailMgr
{
    public enum MailType
    {
        CommonMail,
    }

    private static CMailMgr m_Instance;

    private List<CMail> m_SavedMail = new List<CMail>();
    private List<CMail> m_UnSavedMail = new List<CMail>();
    private List<CMail> m_UnSavedWarReport = new List<CMail>();

    public static CMailMgr GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CMailMgr();
        }
        return m_Instance;
    }

    public List<CMail> GetSavedMail()
    {
        return m_SavedMail;
    }

    public List<CMail> GetUnSavedMail()
    {
        return m_UnSavedMail;
    }

    /// <summary>
    /// A mail already held, saved or not, is not added again.
    /// </summary>
    public void AddUnSavedMail(CMail mail)
    {
        if (IndexOf(m_UnSavedMail, mail) < 0 && IndexOf(m_SavedMail, mail) < 0)
        {
            m_UnSavedMail.Add(mail);
        }
    }

    public void AddUnSavedWarReport(CMail mail)
    {
        if (IndexOf(m_UnSavedWarReport, mail) < 0)
        {
            m_UnSavedWarReport.Add(mail);
        }
    }

    public void AddSavedMail(CMail mail)
    {
        if (IndexOf(m_SavedMail, mail) < 0)
        {
            m_SavedMail.Add(mail);
        }
    }

    public void DelUnSavedMail(CMail mail)
    {
        int index = IndexOf(m_UnSavedMail, mail);
        if (index >= 0)
        {
            m_UnSavedMail.RemoveAt(index);
        }
    }

    /// <summary>
    /// Marks the saved copy read as well as the mail given; StoreSavedMailToClient keeps it.
    /// </summary>
    public void SetSavedMailToRead(CMail mail)
    {
        mail.m_bIsRead = true;
        int index = IndexOf(m_SavedMail, mail);
        if (index >= 0)
        {
            m_SavedMail[index].m_bIsRead = true;
        }
    }

    /// <summary>
    /// Replaces the saved mail with what the device holds for this account; none gives an empty
    /// list. JsonMgr.Init must have run.
    /// </summary>
    public void GetSavedMailFromClient(MailType type)
    {
        string json = JsonMgr.ReadJsonData(StoreKey(type));
        if (string.IsNullOrEmpty(json))
        {
            m_SavedMail = new List<CMail>();
            return;
        }
        m_SavedMail = JsonMapper.ToObject<List<CMail>>(json);
    }

    public void StoreSavedMailToClient(MailType type)
    {
        JsonMgr.SetJsonData(StoreKey(type), JsonMapper.ToObject(JsonMapper.ToJson(m_SavedMail)));
    }

    /// <summary>
    /// Asks the server for the mail it holds; the reply comes to GameAllEx.SystemEmail_ReceiveEvent.
    /// </summary>
    public void ReqNewMail()
    {
        AppInvoker.CallServer((int)MessageKind.ID_C2S_GET_MAIL, new object[] { new CSMsgReqGetMail() });
    }

    /// <summary>
    /// Forgets all mail held in memory (on logout); what the device stores stays.
    /// </summary>
    public void DelAllMail()
    {
        m_SavedMail.Clear();
        m_UnSavedMail.Clear();
        m_UnSavedWarReport.Clear();
    }

    private static string StoreKey(MailType type)
    {
        return JsonHashIDs.sysMail + UnitySystemConf.SystemData.uID;
    }

    private static int IndexOf(List<CMail> mails, CMail mail)
    {
        for (int i = 0; i < mails.Count; i++)
        {
            if (mails[i].m_uiMailID == mail.m_uiMailID)
            {
                return i;
            }
        }
        return -1;
    }
}

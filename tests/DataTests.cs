using System;
using System.Linq;
using UnityEngine;
using UnitySystemConf;
using Xunit;

// The game's data: the bag as the server's ChangeBag message changes it, and the mail the server
// sends and the device keeps per account.
[Collection("Player")]
public class DataTests
{
    readonly GameAllEx m_game;

    public DataTests()
    {
        TestPlayer.Reset();
        // As the start does: GameMain adds GameAllEx and Mgr to "GameAll", the logout reset empties
        // SystemData, and Mgr.UI.Init registers the screens after the login scene. Mgr is internal.
        new GameObject("GameAll");
        new GameMain().StartUp();
        m_game = GameObject.Find("GameAll").GetComponent<GameAllEx>();
        object ui = typeof(GameAllEx).Assembly.GetType("Mgr").GetProperty("UI").GetValue(null);
        ui.GetType().GetMethod("Init").Invoke(ui, null);
        SystemData.Init();
        CMailMgr.GetInstance().DelAllMail();
    }

    /// <summary>The payload as ReceiveMessage hands it to a handler: a new Packet of the bytes.</summary>
    static Packet Answer(Action<Packet> fill)
    {
        Packet pack = new Packet();
        fill(pack);
        return new Packet(pack.GetData());
    }

    /// <summary>One mail in the order SCMsgResponseGetMail reads it.</summary>
    static void PutMail(Packet p, uint id, uint sender, uint itemID, string title)
    {
        p.PutUInt(id);
        p.PutUInt(sender);
        p.PutUInt(5);
        p.PutUInt(1000);
        p.PutInt(0);
        p.PutInt(0);
        p.PutInt(0);
        p.PutInt(0);
        p.PutUInt(itemID); p.PutUShort((ushort)(itemID == 0 ? 0 : 2));
        p.PutUInt(0); p.PutUShort(0);
        p.PutUInt(0); p.PutUShort(0);
        p.PutUInt(86400);
        p.PutString(title);
        p.PutString("text");
    }

    static uint[] Ids(System.Collections.Generic.List<CMail> mails)
    {
        return mails.Select(m => m.m_uiMailID).OrderBy(i => i).ToArray();
    }

    [Fact]
    public void MailArrivesOnceByIdAndTheSavedMailIsKeptOnTheDevicePerAccount()
    {
        SystemData.uID = 11;
        // Mail 7 comes twice, 8 is a war report (sender 1); the handler sorts them into CMailMgr.
        SCMsgResponseGetMail answer = new SCMsgResponseGetMail();
        answer.UnSerialize(Answer(p =>
        {
            p.PutByte(0);
            p.PutByte(3);
            PutMail(p, 7, 20, 0, "seven");
            PutMail(p, 7, 20, 0, "seven");
            PutMail(p, 8, 1, 3001, "report");
        }));
        foreach (CMail mail in answer.m_stAllMailData.m_arrMails)
        {
            if (mail.m_uiSenderID == 1)
            {
                CMailMgr.GetInstance().AddUnSavedWarReport(mail);
            }
            else
            {
                CMailMgr.GetInstance().AddUnSavedMail(mail);
            }
        }
        Assert.Equal(new uint[] { 7 }, Ids(CMailMgr.GetInstance().GetUnSavedMail()));

        // The mail screen takes mail 7 (no attachment) and stores the saved list, as AddEmailInfo does.
        typeof(GameAllEx).Assembly.GetType("JsonMgr").GetMethod("Init").Invoke(null, null);
        CMail taken = CMailMgr.GetInstance().GetUnSavedMail()[0];
        CMailMgr.GetInstance().AddSavedMail(taken);
        CMailMgr.GetInstance().DelUnSavedMail(taken);
        CMailMgr.GetInstance().StoreSavedMailToClient(CMailMgr.MailType.CommonMail);

        // After a logout, another account has no saved mail; the first one finds its own again,
        // and the server's copy of a saved mail is not held as unsaved a second time.
        CMailMgr.GetInstance().DelAllMail();
        SystemData.uID = 12;
        CMailMgr.GetInstance().GetSavedMailFromClient(CMailMgr.MailType.CommonMail);
        Assert.Empty(CMailMgr.GetInstance().GetSavedMail());
        SystemData.uID = 11;
        CMailMgr.GetInstance().GetSavedMailFromClient(CMailMgr.MailType.CommonMail);
        Assert.Equal(new uint[] { 7 }, Ids(CMailMgr.GetInstance().GetSavedMail()));
        Assert.StartsWith("seven", CMailMgr.GetInstance().GetSavedMail()[0].m_szTitle);
        CMailMgr.GetInstance().AddUnSavedMail(answer.m_stAllMailData.m_arrMails[1]);
        Assert.Empty(CMailMgr.GetInstance().GetUnSavedMail());
    }

    [Fact]
    public void ChangeBagAddsAndRemovesBagCountsAndDropsEmptiedItems()
    {
        SystemData.m_BagData[3001] = 5;
        SystemData.m_BagData[3002] = 2;
        m_game.ChangeBag_ReceiveEvent(Answer(p =>
        {
            p.PutByte((byte)ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Sel);
            p.PutShort(3);
            p.PutUShort(3001); p.PutInt(4);
            p.PutUShort(3002); p.PutInt(-2);
            p.PutUShort(3003); p.PutInt(1);
        }));
        Assert.Equal(9, SystemData.m_BagData[3001]);
        Assert.False(SystemData.m_BagData.ContainsKey(3002));
        Assert.Equal(1, SystemData.m_BagData[3003]);
    }
}

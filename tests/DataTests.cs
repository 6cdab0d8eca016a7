using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnitySystemConf;
using Xunit;

// The game's data: the shipped config tables as the build makes them, the bag as the server's ChangeBag
// message changes it, and the mail the server sends and the device keeps per account.
[Collection("Player")]
public class DataTests
{
    readonly GameAllEx m_game;

    public DataTests()
    {
        TestPlayer.Reset();
        // As the start does: GameMain adds GameAllEx and Mgr to "GameAll", the logout reset empties
        // SystemData, and Mgr.UI.Init registers the screens after the login scene.
        new GameObject("GameAll");
        new GameMain().StartUp();
        m_game = GameObject.Find("GameAll").GetComponent<GameAllEx>();
        Mgr.UI.Init();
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

    /// <summary>The rows the mail screen lists (m_EmailInfo), by mail ID.</summary>
    static uint[] Rows(BaseFrame panel)
    {
        // m_EmailInfo is private to UIEmailPanel.
        object rows = typeof(UIEmailPanel).GetField("m_EmailInfo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
        return Ids(((System.Collections.Generic.Dictionary<GameObject, CMail>)rows).Values.ToList());
    }

    [Fact]
    public void TheMailAnswerListsEachMailOnceAndKeepsEveryMailWithoutAttachmentOnTheDevicePerAccount()
    {
        SystemData.uID = 11;
        // The first scene's UI root and Mgr.Instance.Init as the start runs them; then the home screen
        // and the mail screen as the player opens them (UI_CityMainLogic.OpenMail).
        PlayerLoop.SceneObject("uiRoot");
        PlayerLoop.SceneObject("UI_BG_Camera");
        GUIRoot.Instance.InitUIRoot();
        ResMgr.Resource.UFResource.DeInit();
        Mgr.Instance.Init();
        // The prefabs the mail screen copies, which the start's preloading (GameAllEx) keeps.
        UIPrefabPool pool = UIPrefabPool.Instance();
        foreach (Enum_PrefabName name in new[] { Enum_PrefabName.UI_ItemIcon, Enum_PrefabName.UI_EmailInfo, Enum_PrefabName.UI_EMailContent, Enum_PrefabName.UI_GetItem })
        {
            pool.LoadUIPrefab(name, true);
        }
        TestPlayer.RunUntil(() => pool.bInternational);
        BaseFrame city = Mgr.UI.Active(FrameID.FRAME_CITYMAIN, null, true, eUIPrioType.Prio_Default);
        TestPlayer.RunUntil(() => city.FrameObj != null && city.FrameObj.activeSelf);
        BaseFrame mail = Mgr.UI.Active(FrameID.FRAME_SYSMAIL, null, true, eUIPrioType.Prio_Default);
        TestPlayer.RunUntil(() => mail.FrameObj != null && mail.FrameObj.activeSelf);

        // The server's answer: 7 twice, 8 and 9 without attachment, 10 with one, 6 a war report (sender 1).
        Packet answer = Answer(p =>
        {
            p.PutByte(0);
            p.PutByte(6);
            PutMail(p, 7, 20, 0, "seven");
            PutMail(p, 7, 20, 0, "seven");
            PutMail(p, 8, 20, 0, "eight");
            PutMail(p, 9, 20, 0, "nine");
            PutMail(p, 10, 20, 3001, "ten");
            PutMail(p, 6, 1, 3001, "report");
        });
        m_game.SystemEmail_ReceiveEvent(answer);
        Assert.Equal(new uint[] { 7, 8, 9, 10 }, Rows(mail));
        Assert.Equal(new uint[] { 10 }, Ids(CMailMgr.GetInstance().GetUnSavedMail()));

        // After a logout, another account has no saved mail; the first one finds its own again,
        // and the server's copy of a saved mail is not held as unsaved a second time.
        CMailMgr.GetInstance().DelAllMail();
        SystemData.uID = 12;
        CMailMgr.GetInstance().GetSavedMailFromClient(CMailMgr.MailType.CommonMail);
        Assert.Empty(CMailMgr.GetInstance().GetSavedMail());
        SystemData.uID = 11;
        CMailMgr.GetInstance().GetSavedMailFromClient(CMailMgr.MailType.CommonMail);
        Assert.Equal(new uint[] { 7, 8, 9 }, Ids(CMailMgr.GetInstance().GetSavedMail()));
        m_game.SystemEmail_ReceiveEvent(new Packet(answer.GetData()));
        Assert.Equal(new uint[] { 10 }, Ids(CMailMgr.GetInstance().GetUnSavedMail()));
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

    [Fact]
    public void EveryShippedTableBuildsThroughItsOwnParserAndLoadsBackWithItsRows()
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Game.sln")))
        {
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        }
        string tables = Path.Combine(root, "UnitySystemConf/Tables");
        string bundles = Path.Combine(TestPlayer.Root, "table-bundles");
        Assert.Empty(BuildTables.Build(tables, bundles));

        string[] files = Directory.GetFiles(tables, "*.txt");
        Assert.NotEmpty(files);
        foreach (string file in files)
        {
            // As ConfFact.ReqConf hands it over: the bundle's main asset's bytes to the table's LoadData(byte[]).
            string name = Path.GetFileNameWithoutExtension(file);
            TextAsset asset = (TextAsset)new WWW(Path.Combine(bundles, name + ".unity3d")).assetBundle.mainAsset;
            CData_VirBase table = CData_VirBase.CreateInsByName("CData_" + name);
            table.LoadData(asset.bytes);
            Assert.True(BuildTables.DataRows(File.ReadAllText(file)) == BuildTables.Rows(table), name);
        }
    }
}

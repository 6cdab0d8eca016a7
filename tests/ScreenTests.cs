using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using ResMgr.Resource;
using UnityEngine;
using Xunit;

// The UI frame: Mgr.UI (UIMgr) opens and closes the screens it registers, each loading its prefab
// (a blank placeholder here), binding its view (UI_*UI) and running its lifecycle; and the config
// tables, loaded through ConfFact.ReqConf and UFResource.ReqBytes.
[Collection("Player")]
public class ScreenTests
{
    public ScreenTests()
    {
        TestPlayer.Reset();
        UFResource.DeInit();
        // The first scene's UI root, then the game's Mgr on "GameAll" as GameMain adds it.
        PlayerLoop.SceneObject("uiRoot");
        PlayerLoop.SceneObject("UI_BG_Camera");
        GUIRoot.Instance.InitUIRoot();
        Mgr mgr = new GameObject("GameAll").AddComponent<Mgr>();
        mgr.Init();
        Mgr.UI.Init();
    }

    static BaseFrame Active(FrameID id, object arg = null)
    {
        return Mgr.UI.Active(id, arg, true, eUIPrioType.Prio_Default);
    }

    /// <summary>Makes the prefab pool forget a screen's prefab, so that the next Active loads it.</summary>
    static UIPrefabPool ForgetPrefab(Enum_PrefabName name)
    {
        UIPrefabPool pool = UIPrefabPool.Instance();
        pool.UnLoadUIPrefab(name, false);
        return pool;
    }

    static BaseFrame Open(FrameID id, object arg = null)
    {
        BaseFrame frame = Active(id, arg);
        TestPlayer.RunUntil(() => frame.FrameObj != null && frame.FrameObj.activeSelf);
        return frame;
    }

    /// <summary>A config bundle as the build packs it: a zip whose first entry, the main asset, holds the table's bytes.</summary>
    static void WriteConf(string fileName, byte[] table)
    {
        string path = Application.streamingAssetsPath + "/" + ResPathMgr.ConfigPath + fileName;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.Delete(path);
        using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
        using (Stream s = zip.CreateEntry(Path.GetFileNameWithoutExtension(fileName) + ".bytes").Open())
        {
            s.Write(table, 0, table.Length);
        }
    }

    /// <summary>Table rows in the binary form LoadData(byte[]) reads: each string a 2-byte length, then its UTF-8 bytes.</summary>
    static byte[] Strings(params string[] cells)
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        foreach (string c in cells)
        {
            byte[] b = Encoding.UTF8.GetBytes(c);
            w.Write((short)b.Length);
            w.Write(b);
        }
        return ms.ToArray();
    }

    [Fact]
    public void ActiveOpensTheScreenWithItsViewBoundAndDeActiveHidesIt()
    {
        BaseFrame frame = Open(FrameID.FRAME_BUSPRESENTCODE);

        Assert.True(frame.Actived);
        Assert.True(frame.FrameObj.activeSelf);
        Assert.Same(GUIRoot.Instance.gameObject.transform, frame.FrameObj.transform.parent);
        UIBasePanel panel = (UIBasePanel)frame;
        Assert.True(panel.BeCreate);
        UI_BusPresentCodeUI view = Assert.IsType<UI_BusPresentCodeUI>(panel.m_UIScriptComponent);
        Assert.NotNull(view.m_Button_Enter);
        Assert.True(((CBusPresentCode)frame).bViewShow);
        Assert.False(view.m_CodeOk.activeSelf);

        Mgr.UI.DeActive(FrameID.FRAME_BUSPRESENTCODE);
        Assert.False(frame.Actived);
        Assert.False(frame.FrameObj.activeSelf);
        Assert.False(((CBusPresentCode)frame).bViewShow);
    }

    [Fact]
    public void AConfigTableLoadsFromItsBundleAndAnswersByKey()
    {
        WriteConf("UIButtonCloseList.unity3d", Strings("UI_BusPresentCode", "m_Button_Close", "UI_Bag", "m_Button_Back"));
        CData_UIButtonCloseList table = CData_UIButtonCloseList.GetInstance();
        table.Init();
        TestPlayer.RunUntil(() => table.GetAll().Count > 0);

        CData_UIButtonCloseList_Element row = table.GetValue_ByFramName("UI_Bag");
        Assert.False(row.GetError());
        Assert.Equal("m_Button_Back", row.m_CloseName);
        Assert.Equal("m_Button_Close", table.GetValue_ByFramName("UI_BusPresentCode").m_CloseName);
        Assert.True(table.GetValue_ByFramName("UI_Missing").GetError());
    }

    [Fact]
    public void TheGiftCodeButtonSendsTheCodeToTheServer()
    {
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        GameObject allEx = new GameObject("GameAllEx");
        allEx.SetActive(false);
        GameAllEx.Instance = allEx.AddComponent<GameAllEx>();
        try
        {
            UnitySystemConf.GameBaseAll.mjfSorket = UnitySystemConf.UnitySocket.GetSocket("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
            UnitySystemConf.GameBaseAll.mjfSorket.ConnectServer(ok => { });
            using (TcpClient client = server.AcceptTcpClient())
            {
                TestPlayer.RunUntil(() => UnitySystemConf.GameBaseAll.mjfSorket.IsConnet(), 1000);
                BaseFrame frame = Open(FrameID.FRAME_BUSPRESENTCODE);
                UI_BusPresentCodeUI view = (UI_BusPresentCodeUI)((UIBasePanel)frame).m_UIScriptComponent;
                view.m_Label_CodeInput.text = "GIFT42";
                UIEventListener.Get(view.m_Button_Enter).onClick(view.m_Button_Enter);

                client.ReceiveTimeout = 2000;
                byte[] got = new byte[64];
                int n = 0;
                while (n < 15 + 2 + 7)
                {
                    int r = client.GetStream().Read(got, n, got.Length - n);
                    Assert.True(r > 0);
                    n += r;
                }
                Assert.Equal(15 + 2 + 7, BitConverter.ToInt32(got, 0));
                Assert.Equal((ushort)MessageKind.ID_C2S_REQ_CARD_VERIFY, BitConverter.ToUInt16(got, 8));
                Assert.Equal(7, BitConverter.ToInt16(got, 15));
                Assert.Equal("GIFT42\0", Encoding.UTF8.GetString(got, 17, 7));
            }
        }
        finally
        {
            if (UnitySystemConf.GameBaseAll.mjfSorket != null)
            {
                UnitySystemConf.GameBaseAll.mjfSorket.Closed();
            }
            UnitySystemConf.GameBaseAll.mjfSorket = null;
            GameAllEx.Instance = null;
            server.Stop();
        }
    }

    [Fact]
    public void AScreenActivatedTwiceLoadsAndBuildsOneView()
    {
        UIPrefabPool pool = ForgetPrefab(Enum_PrefabName.UI_BusPresentCode);
        int asked = pool.m_count;

        BaseFrame frame = Active(FrameID.FRAME_BUSPRESENTCODE);
        Active(FrameID.FRAME_BUSPRESENTCODE);
        TestPlayer.RunUntil(() => frame.FrameObj != null && frame.FrameObj.activeSelf);
        GameObject view = frame.FrameObj;
        Assert.True(view.activeSelf);
        Assert.Equal(asked + 1, pool.m_count);

        // Opened again while shown: the same view, shown again.
        Active(FrameID.FRAME_BUSPRESENTCODE);
        Assert.Same(view, frame.FrameObj);
        Transform root = GUIRoot.Instance.gameObject.transform;
        int views = 0;
        for (int i = 0; i < root.childCount; i++)
        {
            if (root.GetChild(i).name == "UI_BusPresentCode") { views++; }
        }
        Assert.Equal(1, views);
    }

    [Fact]
    public void DeActiveOfAScreenNeverOpenedOrStillLoadingLeavesItHidden()
    {
        BaseFrame never = (BaseFrame)Mgr.UI.DeActive(FrameID.FRAME_BAG);
        Assert.False(never.Actived);
        Assert.Null(never.FrameObj);

        ForgetPrefab(Enum_PrefabName.UI_BusPresentCode);
        BaseFrame frame = Active(FrameID.FRAME_BUSPRESENTCODE);
        Mgr.UI.DeActive(FrameID.FRAME_BUSPRESENTCODE);
        TestPlayer.RunUntil(() => frame.FrameObj != null);

        // The prefab arrived after the close: the view is built but stays hidden.
        Assert.NotNull(frame.FrameObj);
        Assert.False(frame.FrameObj.activeSelf);
        Assert.False(((UIBasePanel)frame).BeCreate);
        Assert.False(Mgr.UI.Actived(FrameID.FRAME_BUSPRESENTCODE));
    }

    [Fact]
    public void TheSystemTipsConfirmClosesItAndCallsBackWithItsData()
    {
        // As GameAllEx does: the tip registers itself with Mgr.UI, then opens with its data. Its
        // private _install is cleared so that Instance registers a new tip with this test's Mgr.UI.
        typeof(CSystemTip).GetField("_install", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        CSystemTip tip = CSystemTip.Instance;
        tip.ResetView();

        object confirmed = null;
        bool cancelled = false;
        SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, "Quit?", o => confirmed = o, o => cancelled = true);
        data.data = "payload";
        BaseFrame frame = Open(FrameID.FRAME_SYSTEMTIP, data);
        Assert.Same(tip, frame);
        UI_SystemTipUI view = frame.FrameObj.GetComponent<UI_SystemTipUI>();
        Assert.Equal("Quit?", view.m_Label_Tip.text);
        Assert.False(view.m_Button_cancel.activeSelf);

        UIEventListener.Get(view.m_Button_confirm).onClick(view.m_Button_confirm);
        Assert.False(frame.Actived);
        Assert.False(frame.FrameObj.activeSelf);
        Assert.Equal("payload", confirmed);
        Assert.False(cancelled);
    }

    [Fact]
    public void ATableKeepsTheFirstOfARepeatedKeyAndTheRowsBeforeACutOffRow()
    {
        byte[] rows = Strings("UI_Bag", "first", "UI_Bag", "second", "UI_Task", "task");
        byte[] cut = new byte[rows.Length + 4];
        rows.CopyTo(cut, 0);
        cut[rows.Length] = 9;                            // a name of 9 bytes, of which 2 are there
        cut[rows.Length + 2] = (byte)'U';
        cut[rows.Length + 3] = (byte)'I';
        WriteConf("UIButtonCloseList.unity3d", cut);
        CData_UIButtonCloseList table = CData_UIButtonCloseList.GetInstance();
        table.Init();
        TestPlayer.RunUntil(() => table.GetAll().Count > 0);

        Assert.Equal(2, table.GetAll().Count);
        Assert.Equal("first", table.GetValue_ByFramName("UI_Bag").m_CloseName);
        Assert.Equal("task", table.GetValue_ByFramName("UI_Task").m_CloseName);
    }

    [Fact]
    public void EachRowOfTheShippedCloseListNamesAScreenItsViewBindingAndAControlOfIt()
    {
        // The shipped rows, read by the table's own parser, as CTools.Back reads them: the screen by its object's name,
        // its view binding (the name plus UI, in any case) and the row's field of it, the control whose click closes the screen (a
        // name that misses any of them stops the back key with an exception).
        CData_UIButtonCloseList table = new CData_UIButtonCloseList();
        table.LoadData(File.ReadAllText(Path.Combine(TestPlayer.Repo, "UnitySystemConf/Tables/UIButtonCloseList.txt")));
        Assert.Contains("UI_herolist", table.GetAll().Keys);
        Assert.Contains("UI_Bag", table.GetAll().Keys);
        foreach (CData_UIButtonCloseList_Element row in table.GetAll().Values)
        {
            BaseFrame frame = Mgr.UI.GetOpenFrame(row.m_FramName) as BaseFrame;
            Assert.True(frame != null, row.m_FramName + ": no screen of that name");
            Type view = Type.GetType(row.m_FramName + "UI, " + typeof(CTools).Assembly.FullName, false, true);
            Assert.True(view != null && view.IsSubclassOf(typeof(UIScriptInfo)), row.m_FramName + ": no view binding");
            FieldInfo field = view.GetField(row.m_CloseName);
            Assert.True(field != null && field.FieldType == typeof(GameObject), row.m_FramName + ": no control " + row.m_CloseName);
        }
    }

    [Fact]
    public void AListedScreenThatClosesItselfLeavesTheBackKeysList()
    {
        WriteConf("UIButtonCloseList.unity3d", Strings("UI_BusPresentCode", "m_Button_Close"));
        CData_UIButtonCloseList table = CData_UIButtonCloseList.GetInstance();
        table.Init();
        TestPlayer.RunUntil(() => table.GetAll().Count > 0);

        BaseFrame frame = Open(FrameID.FRAME_BUSPRESENTCODE);
        Assert.Equal(FrameID.FRAME_BUSPRESENTCODE, Mgr.UI.GetCurOpenFrame());
        // As the hero list's and the bag's close controls do: the screen's own DeActive, not Mgr.UI.DeActive.
        frame.DeActive();
        Assert.False(Mgr.UI.IsHasFrameBack());
        Assert.Equal(FrameID.UNKNOWN, Mgr.UI.GetCurOpenFrame());
    }

    /// <summary>A model as the art gives it (not a stand-in, which makes any clip asked for) with one clip, and its RoleAnimation.</summary>
    static RoleAnimation Model()
    {
        GameObject model = new GameObject("model");
        model.AddComponent<Animation>().AddClip(new AnimationClip { length = 1f }, "idle");
        return model.AddComponent<RoleAnimation>();
    }

    [Fact]
    public void AOnceAnimationThatTheModelLacksPlaysNothing()
    {
        // As the union's sacred beast and the hero draw name a clip: one the model lacks.
        RoleAnimation role = Model();
        role.PlayOnceAnimation("touch");
        Assert.False(role.animation.IsPlaying("touch"));
    }

    [Fact]
    public void TheShopLoopGoesOnWhenTheModelLacksItsSecondClip()
    {
        // As the shop's PlayIdle starts it, with a second clip the model lacks; the loop holds the first clip.
        RoleAnimation role = Model();
        string thrown = null;
        Application.RegisterLogCallback((message, stack, type) => { if (type == LogType.Exception) thrown = message; });
        role.PlaySpecialAnimation("idle", "special");
        TestPlayer.RunUntil(() => thrown != null, 150);
        Assert.Null(thrown);
        Assert.True(role.animation.IsPlaying("idle"));
    }
}

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using ResMgr.Resource;
using UnityEngine;
using UnitySystemConf;
using Xunit;

// The network: the server list comes from the update XML (InitServerConfig.ParseServerData through
// XMLParser), GameBaseAll.InitSocket/StartLogin connect UnitySocket to the chosen server, requests go
// out as a 15-byte Msgheader plus the message's Serialize bytes, and answers come back through the
// socket's framing, SystemData.m_msgQueue, ReceiveMessage.Resg (GameAllEx.Update) and DisPatch.
[Collection("Player")]
public class NetworkTests : IDisposable
{
    const int HeadSize = 15;

    readonly GameAllEx m_game;
    readonly Mgr m_mgr;
    readonly eAccountType m_accountType = SdkConector.g_AccountType;
    readonly string m_gameUid = SdkConector.g_strGameUid;
    readonly string m_token = SdkConector.g_strToken;
    readonly int m_channel = SdkConector.g_channelID;
    TcpListener m_listener;
    TcpClient m_server;

    public NetworkTests()
    {
        TestPlayer.Reset();
        UFResource.DeInit();
        UFResource.Init();
        SystemData.Init();
        GameBaseAll.m_bStartReconnect = false;
        GameBaseAll.m_bIsReconnect = false;
        GameBaseAll.IsSignCD = false;
        ReceiveMessage.m_bVersionInvalid = false;
        // Handlers stay registered across tests (first registration wins), bound to the old object.
        DisPatch.m_EventList.Clear();
        // As the start does: GameMain adds GameAllEx and Mgr to "GameAll"; the frames are those that
        // Mgr.UI.Init registers.
        new GameObject("GameAll");
        new GameMain().StartUp();
        m_game = GameObject.Find("GameAll").GetComponent<GameAllEx>();
        m_mgr = Mgr.Instance;
        Mgr.UI.Init();
        // GameAllEx.Start sets Instance and the receive pump.
        PlayerLoop.RunFrame();
        Assert.Same(m_game, GameAllEx.Instance);
    }

    public void Dispose()
    {
        if (GameBaseAll.mjfSorket != null)
        {
            // Its pending read ends on the socket's thread later; without the callback it cannot
            // flag a reconnect into the next test.
            GameBaseAll.mjfSorket.SetCloseCallback(null);
            GameBaseAll.mjfSorket.Closed();
            GameBaseAll.mjfSorket = null;
        }
        if (m_server != null)
        {
            m_server.Close();
        }
        if (m_listener != null)
        {
            m_listener.Stop();
        }
        GameBaseAll.m_bStartReconnect = false;
        DisPatch.m_EventList.Clear();
        SdkConector.g_AccountType = m_accountType;
        SdkConector.g_strGameUid = m_gameUid;
        SdkConector.g_strToken = m_token;
        SdkConector.g_channelID = m_channel;
    }

    static string UpdateInfoXml(int port)
    {
        return "\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<Root>\n" +
            "  <LimitVersion> 100 </LimitVersion>\n" +
            "  <LatestVersion isIosReview=\"0\" startVersion=\"102\">\n    105\n  </LatestVersion>\n" +
            "  <AreaList>\n    <Area>\n" +
            "      <PatchServer url=\"http://127.0.0.1:1/patch/\" />\n" +
            "      <PatchServer url=\"http://127.0.0.1:2/patch/\" />\n" +
            "      <Loginserver zoneid=\"6\" ip=\"127.0.0.1\" port=\"1\" name=\"Old\" type=\"1\" recommend=\"0\" />\n" +
            "      <Loginserver zoneid=\"7\" ip=\"127.0.0.1\" port=\"" + port + "\" name=\"New &amp; Hot\" type=\"2\" recommend=\"1\" />\n" +
            "    </Area>\n  </AreaList>\n" +
            "  <InstallPackage>\n" +
            "    <item platform=\"sanxing\" url=\"http://127.0.0.1:3/s.apk\" />\n" +
            "    <item platform=\"laohuap\" url=\"http://127.0.0.1:3/l.apk\" />\n" +
            "  </InstallPackage>\n" +
            "</Root>\n";
    }

    /// <summary>The server list as the update does it, then the login screen's choice of zone 7 and
    /// the login button's StartLogin; returns once the server has accepted the game's connection.</summary>
    void ConnectToServer(string token = "tok")
    {
        m_listener = new TcpListener(IPAddress.Loopback, 0);
        m_listener.Start();
        int port = ((IPEndPoint)m_listener.LocalEndpoint).Port;

        InitServerConfig init = m_mgr.initServer;
        init.Init();
        init.ParseLocalVersion("<root version=\"105\" />");
        init.ParseServerData(UpdateInfoXml(port));
        SdkConector.g_AccountType = eAccountType.eAccount_Guest;
        SdkConector.g_strGameUid = "guest01";
        SdkConector.g_strToken = token;
        SdkConector.g_channelID = 3;

        m_game.InitSocket(7);
        m_game.StartLogin();
        Task<TcpClient> accept = m_listener.AcceptTcpClientAsync();
        Assert.True(accept.Wait(3000), "the game did not connect");
        m_server = accept.Result;
        m_server.ReceiveTimeout = 3000;
    }

    byte[] ReadExactly(int count)
    {
        byte[] bytes = new byte[count];
        int got = 0;
        NetworkStream stream = m_server.GetStream();
        while (got < count)
        {
            int n = stream.Read(bytes, got, count - got);
            Assert.True(n > 0, "the game closed the link");
            got += n;
        }
        return bytes;
    }

    /// <summary>One message as the server would write it: header then body.</summary>
    static byte[] Frame(ushort type, uint uid, short dialog, byte[] body)
    {
        Packet p = new Packet();
        p.PutUInt((uint)(HeadSize + body.Length));
        p.PutUInt(uid);
        p.PutUShort(type);
        p.PutShort(dialog);
        p.PutShort(0);
        p.PutByte(0);
        p.PutBytes(body);
        return p.GetData();
    }

    void Send(byte[] bytes)
    {
        m_server.GetStream().Write(bytes, 0, bytes.Length);
    }

    /// <summary>Waits (without stepping frames) for the socket's thread.</summary>
    static void WaitFor(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(3);
        while (!done() && DateTime.Now < end)
        {
            System.Threading.Thread.Yield();
        }
        Assert.True(done(), "timed out");
    }

    /// <summary>Bytes the socket holds, not yet a whole message.</summary>
    static int HeldBytes()
    {
        FieldInfo fi = typeof(UnitySocket).GetField("m_msgBuffer", BindingFlags.NonPublic | BindingFlags.Instance);
        return ((MsgRecvBuffer)fi.GetValue(GameBaseAll.mjfSorket)).RecvBytes;
    }

    static byte[] Join(params byte[][] parts)
    {
        MemoryStream m = new MemoryStream();
        foreach (byte[] part in parts)
        {
            m.Write(part, 0, part.Length);
        }
        return m.ToArray();
    }

    static byte[] Slice(byte[] bytes, int start, int end)
    {
        byte[] ret = new byte[end - start];
        Array.Copy(bytes, start, ret, 0, ret.Length);
        return ret;
    }

    static byte[] Sign(string sign, uint timeOut, uint validTime)
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write((short)sign.Length); w.Write(Encoding.ASCII.GetBytes(sign));
        w.Write(timeOut);
        w.Write(validTime);
        return Frame((ushort)MessageKind.ID_S2C_NOTIFYSIGN, 0, 0, m.ToArray());
    }

    [Fact]
    public void ServerUpdateXmlFillsVersionsPatchServersTheServerListAndTheInstallUrl()
    {
        InitServerConfig init = m_mgr.initServer;
        init.Init();
        init.ParseServerData(UpdateInfoXml(4321));

        Assert.Equal("100", init.limitVersion);
        Assert.Equal("105", InitServerConfig.LastVersion);
        Assert.Equal(105, InitServerConfig.m_nLastVersion);
        Assert.Equal("102", InitServerConfig.StartVersion);
        Assert.False(InitServerConfig.bIosReview);
        Assert.Equal(new[] { "http://127.0.0.1:1/patch/", "http://127.0.0.1:2/patch/" }, init.patchServers);
        Assert.Equal("http://127.0.0.1:3/l.apk", InitServerConfig.g_InstallPackageUrl);
        Assert.Equal("http://127.0.0.1:3/s.apk", InitServerConfig.g_InstallPackageUrl_sanxing);

        Assert.Equal(2, init.serverConfig.GetGameServerList().Count);
        GameServerObj zone = init.serverConfig.GetGameServerDic()[7];
        Assert.Equal("127.0.0.1", zone.ser_ip);
        Assert.Equal(4321, zone.ser_port);
        Assert.Equal("New & Hot", zone.ser_name);
        Assert.Equal("1", zone.ser_recommend);
        Assert.Equal("Old", init.serverConfig.GetServerNameByID(6));
    }

    [Fact]
    public void LoginRequestGoesOutAsHeaderPlusSerializedFieldsToTheChosenServer()
    {
        ConnectToServer();

        // On connect the guest login (1008, CCSMsgRequestVerifyToken) goes out by itself.
        byte[] head = ReadExactly(HeadSize);
        uint length = BitConverter.ToUInt32(head, 0);
        Assert.Equal(0u, BitConverter.ToUInt32(head, 4));
        Assert.Equal(1008, BitConverter.ToUInt16(head, 8));
        Assert.Equal(-1, BitConverter.ToInt16(head, 10));
        Assert.Equal(1, BitConverter.ToInt16(head, 12));
        Assert.Equal(1, head[14]);

        // Strings go as a short length counting a closing zero, the UTF-8 bytes, then the zero.
        MemoryStream expected = new MemoryStream();
        BinaryWriter w = new BinaryWriter(expected);
        w.Write(105u * 10000 + 7);   // local version and zone
        w.Write(3u);                 // channel
        w.Write((short)8); w.Write(Encoding.ASCII.GetBytes("guest01")); w.Write((byte)0);
        w.Write(0ul);
        w.Write((short)4); w.Write(Encoding.ASCII.GetBytes("tok")); w.Write((byte)0);
        w.Write((short)1); w.Write((byte)0);
        w.Write(2u);                 // OS
        w.Write((short)1); w.Write((byte)0);
        byte[] body = expected.ToArray();
        Assert.Equal((uint)(HeadSize + body.Length), length);
        Assert.Equal(body, ReadExactly(body.Length));
    }

    /// <summary>The start registers the game's handlers (GameAllEx.CreatEvent) before the login screen.</summary>
    void RegisterHandlers()
    {
        typeof(GameAllEx).GetMethod("CreatEvent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_game, null);
    }

    /// <summary>The login answer's body: flag 0 (not a failed login), times, name, then the level,
    /// experience and money fields; every later count is zero.</summary>
    static byte[] LoginAnswer()
    {
        byte[] body = new byte[200];
        BinaryWriter w = new BinaryWriter(new MemoryStream(body));
        w.Write((short)0);
        w.Write(1700000000u);            // server time
        w.Write(8);                      // time zone
        w.Write((short)4); w.Write(Encoding.ASCII.GetBytes("Hero"));
        w.Write((byte)23);               // level
        w.Write(400);                    // exp
        w.Write((byte)2);                // command level
        w.Write(10);                     // command exp
        w.Write((byte)1);                // vip level
        w.Write(50);                     // vip exp
        w.Write(500);                    // diamonds
        w.Write(12345);                  // gold
        return body;
    }

    void ReadLoginRequest()
    {
        byte[] head = ReadExactly(HeadSize);
        Assert.Equal(1008, BitConverter.ToUInt16(head, 8));
        ReadExactly((int)BitConverter.ToUInt32(head, 0) - HeadSize);
    }

    [Fact]
    public void LoginAnswerBytesReachTheLoginHandlerAndSetTheSessionAndPlayerData()
    {
        RegisterHandlers();
        ConnectToServer();
        ReadLoginRequest();

        Send(Frame((ushort)MessageKind.ID_S2C_RESPONSELOGIN, 4242, 3, LoginAnswer()));
        WaitFor(() => SystemData.m_msgQueue.Count() == 1);
        TestPlayer.RunUntil(() => SystemData.m_ucLevel == 23);

        Assert.Equal(4242u, SystemData.uID);
        Assert.Equal(3, SystemData.shDialogID);
        Assert.True(SystemData.g_bIsBigLoginOk);
        Assert.Equal(1700000000u, SystemData.m_uiServerTime);
        Assert.Equal(23, SystemData.m_ucLevel);
        Assert.Equal(500, SystemData.m_uiDamond);
        Assert.Equal(12345, SystemData.m_uiGold);

        // The handler's next request (the elite flags, 1192) carries the session from that answer.
        byte[] head = ReadExactly(HeadSize);
        Assert.Equal(1192, BitConverter.ToUInt16(head, 8));
        Assert.Equal(4242u, BitConverter.ToUInt32(head, 4));
        Assert.Equal(3, BitConverter.ToInt16(head, 10));
    }

    [Fact]
    public void ReceiveFramingJoinsSplitReadsSplitsJoinedOnesSkipsEmptyAndGatesOnLogin()
    {
        RegisterHandlers();
        ConnectToServer();
        ReadLoginRequest();
        m_game.m_szSign = "none";

        byte[] login = Frame((ushort)MessageKind.ID_S2C_RESPONSELOGIN, 4242, 3, LoginAnswer());
        // Before the login answer only login, verify-sign and kick are queued: this sign is dropped.
        // The login answer then comes in three reads, the first too short even for its length.
        Send(Join(Sign("early", 1, 1), Slice(login, 0, 3)));
        WaitFor(() => HeldBytes() == 3);
        Send(Slice(login, 3, 40));
        WaitFor(() => HeldBytes() == 40);
        Assert.Equal(0, SystemData.m_msgQueue.Count());
        // The rest of it, a kind nobody handles, a header-only message and a sign in one read.
        Send(Join(Slice(login, 40, login.Length),
            Frame(65000, 0, 0, new byte[] { 1, 2, 3, 4, 5 }),
            Frame((ushort)MessageKind.ID_S2C_NOTIFYSIGN, 0, 0, new byte[0]),
            Sign("late", 30, 3600)));
        WaitFor(() => HeldBytes() == 0 && SystemData.m_msgQueue.Count() == 3);

        TestPlayer.RunUntil(() => SystemData.m_msgQueue.Count() == 0 && m_game.m_szSign != "none");
        Assert.Equal(23, SystemData.m_ucLevel);
        Assert.Equal("late", m_game.m_szSign);
        Assert.Equal(30u, m_game.m_uiTimeOut);
        Assert.Equal(3600u, m_game.m_uiValidTime);
    }

    [Fact]
    public void CountedListsReadTheirOwnCountsAndACorruptCountIsRefused()
    {
        // A world chapter: type, four counted byte lists, then the two award masks.
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write((byte)2);
        w.Write((short)3); w.Write(new byte[] { 3, 2, 1 });
        w.Write((short)0);
        w.Write((short)1); w.Write((byte)5);
        w.Write((short)2); w.Write(new byte[] { 7, 8 });
        w.Write(0x11u);
        w.Write(0x22u);
        CCSMsgResponseWorld world = new CCSMsgResponseWorld();
        Packet pack = new Packet(m.ToArray());
        world.UnSerialize(pack);
        Assert.Equal(new byte[] { 3, 2, 1 }, world.m_ucNormalPass);
        Assert.Empty(world.m_ucElitePass);
        Assert.Equal(new byte[] { 5 }, world.m_ucEliteCount);
        Assert.Equal(new byte[] { 7, 8 }, world.m_ucEliteBuy);
        Assert.Equal(0x11u, world.m_uiNormalAward);
        Assert.Equal(0x22u, world.m_uiEliteAward);
        Assert.True(pack.End());

        // A negative count, or one larger than the bytes left, is refused before any allocation.
        Assert.ThrowsAny<Exception>(() => new CCSMsgResponseWorld().UnSerialize(new Packet(new byte[] { 2, 0xFF, 0xFF })));
        Assert.ThrowsAny<Exception>(() => new CCSMsgResponseWorld().UnSerialize(new Packet(new byte[] { 2, 0x10, 0x27, 1, 2 })));
    }

    [Fact]
    public void ALoginTokenLongerThanThePacketsFirstKilobyteStillGoesOutWhole()
    {
        // SDK tokens can run past the 1024 bytes a new Packet starts with; the packet must grow.
        string token = new string('t', 1500);
        ConnectToServer(token);

        byte[] head = ReadExactly(HeadSize);
        Assert.Equal(1008, BitConverter.ToUInt16(head, 8));
        byte[] body = ReadExactly((int)BitConverter.ToUInt32(head, 0) - HeadSize);
        // version, channel, "guest01" (2 + 8 bytes), account id, then the token's length and text.
        int at = 4 + 4 + 10 + 8;
        Assert.Equal(1501, BitConverter.ToInt16(body, at));
        Assert.Equal(token, Encoding.ASCII.GetString(body, at + 2, 1500));
        Assert.Equal(0, body[at + 2 + 1500]);
    }
}

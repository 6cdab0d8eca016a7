using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>An account's connection to the stand-in as a client holds it: frames in the client's header (Session.HeaderSize), replies read by kind.</summary>
internal sealed class Peer : IDisposable
{
    static uint s_next = 100;
    readonly TcpClient m_client;
    readonly NetworkStream m_stream;
    /// <summary>The messages read and not yet taken, in the order they came.</summary>
    readonly List<KeyValuePair<MessageKind, Packet>> m_unread = new List<KeyValuePair<MessageKind, Packet>>();
    GameServer m_server;
    /// <summary>The session at the other end, when Direct made it.</summary>
    Session m_session;
    public Account Account;

    Peer(TcpClient client)
    {
        m_client = client;
        m_stream = client.GetStream();
        m_stream.ReadTimeout = 5000;
    }

    /// <summary>A new connection to the server's listener; its session has no account until Attach or a login gives it one.</summary>
    public Peer(GameServer server) : this(new TcpClient("127.0.0.1", server.TcpPort))
    {
        m_server = server;
    }

    /// <summary>A new account with a player of that name, logged in on a new connection.</summary>
    public static Peer Connect(GameServer server, string name)
    {
        Account account = new Account { Name = name, Id = ++s_next, Key = "1:" + name + s_next, Zone = 1, CreateTime = 1, Level = 1 };
        lock (server.Lock) { server.Accounts[account.Key] = account; }
        Peer peer = new Peer(server);
        peer.Attach(account);
        return peer;
    }

    /// <summary>
    /// A new account signed in as the client does (the sign-in's token, 1008 on zone 1), whose player of that name it
    /// creates (1004): the login's own path to the city's records.
    /// </summary>
    public static Peer Login(GameServer server, string name)
    {
        string uid = "peer-" + name + "-" + (++s_next);
        string json;
        using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient())
        {
            json = http.GetStringAsync("http://127.0.0.1:" + server.HttpPort + "/login?uid=" + uid + "&channel=1").Result;
        }
        Peer peer = new Peer(server);
        Packet verify = new Packet();
        new CCSMsgRequestVerifyToken { m_uiClientVersion = 1000 * 10000 + 1, m_strPlatformAccName = uid, m_strToken = (string)LitJson.JsonMapper.ToObject(json)["msg"], m_uiOS = 2 }.Serialize(verify);
        peer.Send(MessageKind.ID_C2S_REQUESTVERIFYTOKEN, verify);
        peer.Read(MessageKind.ID_S2C_NOTIFYSHOWMSG);
        Packet register = new Packet();
        register.PutByte(1);
        byte[] raw = new byte[ClientComm.m_MAXNAMELENGTH];
        System.Text.Encoding.UTF8.GetBytes(name).CopyTo(raw, 0);
        register.PutBytes(raw);
        peer.Send(MessageKind.ID_C2S_REQUESTREGISTER, register);
        Assert.Equal(0, peer.Read(MessageKind.ID_S2C_RESPONSEREGISTER).GetUShort());
        peer.Read(MessageKind.ID_S2C_NOTIFYSIGN);
        lock (server.Lock) { peer.Account = server.Accounts["1:" + uid]; }
        return peer;
    }

    /// <summary>
    /// A connection to a session made here for the account (not one the server's listener took, so the server need not
    /// be started): Ask(kind, write) hands each request to the server's Dispatch at once.
    /// </summary>
    public static Peer Direct(GameServer server, Account account)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        TcpClient client = new TcpClient();
        client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
        Peer peer = new Peer(client) { m_server = server, Account = account };
        peer.m_session = new Session(server, listener.AcceptTcpClient()) { Account = account };
        listener.Stop();
        return peer;
    }

    /// <summary>Gives this connection's session the account (as the login would).</summary>
    public void Attach(Account account)
    {
        // A session is named by its remote end point, this connection's local one, until it signs in.
        string me = ":" + ((IPEndPoint)m_client.Client.LocalEndPoint).Port;
        for (int i = 0; i < 300; i++)
        {
            Session session = m_server.Sessions.Find(s => s.Account == null && s.Name.EndsWith(me));
            if (session != null)
            {
                session.Account = account;
                session.Name = account.Name;
                Account = account;
                return;
            }
            Thread.Sleep(10);
        }
        throw new InvalidOperationException("no session");
    }

    public void Send(MessageKind kind, Packet body)
    {
        byte[] data = body.GetData();
        byte[] frame = new byte[Session.HeaderSize + data.Length];
        BitConverter.GetBytes((uint)frame.Length).CopyTo(frame, 0);
        BitConverter.GetBytes((ushort)kind).CopyTo(frame, 8);
        BitConverter.GetBytes((short)1).CopyTo(frame, 12);
        frame[14] = 1;
        data.CopyTo(frame, Session.HeaderSize);
        m_stream.Write(frame, 0, frame.Length);
    }

    /// <summary>Sends a request made of the arguments as the client packs them (PackUtil); none, an empty body.</summary>
    public void Send(MessageKind kind, params object[] args)
    {
        Send(kind, PackUtil.CreatePacket((short)kind, args));
    }

    /// <summary>The next message of that kind (others that come first are kept for later reads).</summary>
    public Packet Read(MessageKind kind)
    {
        return Take(kind, false);
    }

    /// <summary>The next message of that kind (those that come before it are skipped).</summary>
    public Packet Expect(MessageKind kind)
    {
        return Take(kind, true);
    }

    Packet Take(MessageKind kind, bool skipEarlier)
    {
        int at;
        while ((at = m_unread.FindIndex(m => m.Key == kind)) < 0)
        {
            ReadFrame();
        }
        Packet body = m_unread[at].Value;
        m_unread.RemoveRange(skipEarlier ? 0 : at, skipEarlier ? at + 1 : 1);
        return body;
    }

    /// <summary>Sends the request and returns the body of the next answer of that kind (those before it are skipped).</summary>
    public Packet Ask(MessageKind request, MessageKind answer, params object[] args)
    {
        Send(request, args);
        return Expect(answer);
    }

    /// <summary>
    /// On a Direct connection: the request (its body written by write) handled by the server's Dispatch on the session;
    /// returns all the replies (kind, body) it answered with, in order.
    /// </summary>
    public List<KeyValuePair<MessageKind, Packet>> Ask(MessageKind kind, Action<Packet> write)
    {
        Packet body = new Packet();
        write(body);
        m_server.Dispatch(m_session, (ushort)kind, new Packet(body.GetData()));
        while (m_stream.DataAvailable || m_unread.Count == 0)
        {
            ReadFrame();
            Thread.Sleep(5);
        }
        List<KeyValuePair<MessageKind, Packet>> replies = new List<KeyValuePair<MessageKind, Packet>>(m_unread);
        m_unread.Clear();
        return replies;
    }

    /// <summary>Whether a message of that kind came (all sent so far have arrived once a reply to a later request did).</summary>
    public bool Has(MessageKind kind)
    {
        Packet ping = new Packet();
        ping.PutString(string.Empty);
        Send(MessageKind.ID_C2S_REQ_SEARCH_FRIEND_INFO, ping);
        Read(MessageKind.ID_S2C_RES_SEARCH_FRIEND_INFO);
        return m_unread.Exists(m => m.Key == kind);
    }

    void ReadFrame()
    {
        byte[] header = ReadBytes(Session.HeaderSize);
        m_unread.Add(new KeyValuePair<MessageKind, Packet>((MessageKind)BitConverter.ToUInt16(header, 8), new Packet(ReadBytes((int)BitConverter.ToUInt32(header, 0) - Session.HeaderSize))));
    }

    byte[] ReadBytes(int count)
    {
        byte[] data = new byte[count];
        for (int read = 0; read < count;)
        {
            int n = m_stream.Read(data, read, count - read);
            if (n <= 0) { throw new IOException("connection closed"); }
            read += n;
        }
        return data;
    }

    public byte AddFriend(uint id)
    {
        return Friendly(MessageKind.ID_C2S_REQ_ADD_NEW_FRIEND, MessageKind.ID_S2C_RES_ADD_NEW_FRIEND, id);
    }

    /// <summary>A request of one account id whose reply starts with a result byte; expected messages that come first are read too.</summary>
    public byte Friendly(MessageKind request, MessageKind reply, uint id, params MessageKind[] first)
    {
        Packet body = new Packet();
        body.PutUInt(id);
        Send(request, body);
        foreach (MessageKind kind in first) { Read(kind); }
        return Read(reply).GetByte();
    }

    public List<FriendAccDataClient> FriendList()
    {
        Send(MessageKind.ID_C2S_REQ_FRIENDS_LIST, new Packet());
        CCSMsgResFriendsList list = new CCSMsgResFriendsList();
        list.UnSerialize(Read(MessageKind.ID_S2C_RES_FRIENDS_LIST));
        return list.m_vecPlayerFriendsList;
    }

    public ushort KTalk(ChatInfoType type, uint to, string text)
    {
        Packet body = new Packet();
        new CCSMsgRequestKTalk { m_ucType = (byte)type, m_uiDstAccID = to, m_usContentLen = (ushort)text.Length, m_szContent = text }.Serialize(body);
        Send(MessageKind.ID_C2S_REQ_KTALK, body);
        CCSMsgResponseKTalk echo = new CCSMsgResponseKTalk();
        echo.UnSerialize(Read(MessageKind.ID_S2C_RES_KTALK));
        return echo.m_usResultID;
    }

    public void Dispose()
    {
        m_client.Close();
        if (m_session != null) { m_session.Close(); }
    }
}

// Stand-in for the game's server and its sign-in service: a plain stand-in, not the real server, for tests
// and tries on this machine. It listens on 127.0.0.1 only: HTTP for the update info and the sign-in
// (WebSide.cs), TCP for the game's messages in the client's 15-byte header framing (Session.cs). Each job
// group's requests are answered by its own file, which registers its handlers with On.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public delegate void MessageHandler(Session session, Packet body);

public sealed partial class GameServer : IDisposable
{
    public const int DefaultHttpPort = 18080;
    public const int DefaultTcpPort = 18081;

    readonly Dictionary<ushort, MessageHandler> m_handlers = new Dictionary<ushort, MessageHandler>();
    readonly List<Session> m_sessions = new List<Session>();
    TcpListener m_tcp;
    TcpListener m_http;
    bool m_stopped;

    /// <summary>Held while a message is handled: the records are shared by every connection.</summary>
    public readonly object Lock = new object();
    /// <summary>Where the log lines go (the console by default).</summary>
    public Action<string> Log = Console.WriteLine;
    /// <summary>The folder holding updateinfo/ (the program's own folder by default).</summary>
    public readonly string DataFolder;
    public int HttpPort { get; private set; }
    /// <summary>The server's clock in unix seconds, UTC (the zone 5001 gives the client); a test may set another.</summary>
    public static Func<uint> Now = () => (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

    /// <summary>The server's clock as a UTC date and time.</summary>
    public static DateTime Time
    {
        get { return DateTimeOffset.FromUnixTimeSeconds(Now()).UtcDateTime; }
    }
    public int TcpPort { get; private set; }

    /// <summary>Every account's record, by Account.Key; guarded by Lock.</summary>
    public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
    /// <summary>The identities bound to an account (1299), by the same "zone:name" key: a second way in, not a second account.</summary>
    public readonly Dictionary<string, Account> Bindings = new Dictionary<string, Account>();

    public GameServer(string dataFolder)
    {
        DataFolder = dataFolder;
        // Each job group answers its own requests.
        Login.Register(this);
        Campaign.Register(this);
        Heroes.Register(this);
        Items.Register(this);
        Tasks.Register(this);
        Pvp.Register(this);
        Union.Register(this);
        Social.Register(this);
        Modes.Register(this);
        Tutorial.Register(this);
    }

    /// <summary>Answers a client message with handler; a message without one is only logged.</summary>
    public void On(MessageKind kind, MessageHandler handler)
    {
        m_handlers[(ushort)kind] = handler;
    }

    /// <summary>Listens on 127.0.0.1 at these ports (0 takes a free one; the ports taken are in HttpPort and TcpPort).</summary>
    public void Start(int httpPort, int tcpPort)
    {
        m_http = new TcpListener(IPAddress.Loopback, httpPort);
        m_http.Start();
        HttpPort = ((IPEndPoint)m_http.LocalEndpoint).Port;
        m_tcp = new TcpListener(IPAddress.Loopback, tcpPort);
        m_tcp.Start();
        TcpPort = ((IPEndPoint)m_tcp.LocalEndpoint).Port;
        StartThread(() => AcceptLoop(m_http, ServeHttp));
        StartThread(() => AcceptLoop(m_tcp, client => new Session(this, client).Run()));
        Log("game server stand-in: http 127.0.0.1:" + HttpPort + ", tcp 127.0.0.1:" + TcpPort);
    }

    public void Dispose()
    {
        m_stopped = true;
        if (m_http != null) { m_http.Stop(); }
        if (m_tcp != null) { m_tcp.Stop(); }
        lock (m_sessions)
        {
            foreach (Session s in m_sessions.ToArray()) { s.Close(); }
        }
    }

    /// <summary>The connections open now.</summary>
    public List<Session> Sessions
    {
        get { lock (m_sessions) { return new List<Session>(m_sessions); } }
    }

    internal void Opened(Session s) { lock (m_sessions) { m_sessions.Add(s); } }
    internal void Closed(Session s) { lock (m_sessions) { m_sessions.Remove(s); } }

    /// <summary>Logs the message and hands it to its handler, one message at a time.</summary>
    internal void Dispatch(Session session, ushort kind, Packet body)
    {
        MessageHandler handler;
        bool known = m_handlers.TryGetValue(kind, out handler);
        Log("<- " + kind + " " + Enum.GetName(typeof(MessageKind), (int)kind) + " (" + body.Size + " bytes) " + session.Name + (known ? string.Empty : " (not answered)"));
        if (!known) { return; }
        lock (Lock)
        {
            try
            {
                handler(session, body);
            }
            catch (Exception e)
            {
                Log("!! " + kind + " failed: " + e);
            }
        }
    }

    static void StartThread(ThreadStart run)
    {
        Thread t = new Thread(run);
        t.IsBackground = true;
        t.Start();
    }

    void AcceptLoop(TcpListener listener, Action<TcpClient> serve)
    {
        while (!m_stopped)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (Exception)
            {
                return;
            }
            StartThread(() => serve(client));
        }
    }
}

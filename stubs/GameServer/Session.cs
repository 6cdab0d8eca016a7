// Stand-in for the game's server: one client connection, read and written in the client's framing
// (protocol.md 1.3): a 15-byte little-endian header (u32 length of header and body, u32 uID, u16 message
// kind, i16 dialog id, i16 object id, u8 line), then the body.
using System;
using System.IO;
using System.Net.Sockets;

public sealed class Session
{
    public const int HeaderSize = 15;

    readonly GameServer m_server;
    readonly TcpClient m_client;
    readonly NetworkStream m_stream;

    /// <summary>The account's name once it signed in (for the log), else the remote end point.</summary>
    public string Name;
    /// <summary>The uID and dialog id that the client takes from 5001's header (its session).</summary>
    public uint PlayerId;
    public short DialogId = -1;
    /// <summary>The account's record once its login was accepted.</summary>
    public Account Account;

    internal Session(GameServer server, TcpClient client)
    {
        m_server = server;
        m_client = client;
        m_stream = client.GetStream();
        Name = client.Client.RemoteEndPoint.ToString();
    }

    public GameServer Server { get { return m_server; } }

    internal void Run()
    {
        m_server.Opened(this);
        m_server.Log("connection from " + Name);
        try
        {
            byte[] header = new byte[HeaderSize];
            while (ReadFully(header, HeaderSize))
            {
                uint length = BitConverter.ToUInt32(header, 0);
                ushort kind = BitConverter.ToUInt16(header, 8);
                if (length < HeaderSize) { break; }
                byte[] body = new byte[length - HeaderSize];
                if (!ReadFully(body, body.Length)) { break; }
                m_server.Dispatch(this, kind, new Packet(body));
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
        m_server.Closed(this);
        m_server.Log("connection closed: " + Name);
        Close();
    }

    bool ReadFully(byte[] buffer, int count)
    {
        int read = 0;
        while (read < count)
        {
            int n = m_stream.Read(buffer, read, count - read);
            if (n <= 0) { return false; }
            read += n;
        }
        return true;
    }

    /// <summary>
    /// 5028 ids of the refusals' ShowMessage rows that say why: the client's own 31 (and Heroes' 15, 18, 19, 20), the rest
    /// this stand-in's rows 21-46 and 150-151; 0 shows nothing.
    /// </summary>
    public const byte TipNotOpen = 21, TipLevel = 22, TipNoStamina = 23, TipHeroes = 24, TipNotThreeStars = 25, TipNoneLeft = 26,
        TipWonToday = 27, TipNoDiamond = 28, TipSoldOut = 29, TipNotSwept = 30, TipNoHunts = 31, TipTreasureDone = 32, TipTreasureFirst = 33,
        TipGunTop = 34, TipNoGun = 35, TipNoPatrol = 36, TipCommandLevel = 37, TipPatrolling = 38, TipHeroBusy = 39, TipPatrolNotBack = 40,
        TipRestartOnce = 41, TipNothingToSweep = 42, TipNoChest = 43, TipOpponentGone = 44, TipBoxTaken = 45, TipBoxTasks = 46,
        TipHeadLocked = 150, TipLordTop = 151;

    /// <summary>5028: a tip of the ShowMessage table by its id; it also closes the client's waiting panel.</summary>
    public void Tip(byte id)
    {
        Packet p = new Packet();
        p.PutByte(id);
        Send(MessageKind.ID_S2C_SHOWMSG, p);
    }

    /// <summary>5023: one of the player's data (a ChangeType) changed: u8 type, u8 hero, u32 the old value, i32 the change.</summary>
    public void ChangeData(ChangeType type, byte hero, int old, int change)
    {
        Packet p = new Packet();
        p.PutByte((byte)type);
        p.PutByte(hero);
        p.PutUInt((uint)old);
        p.PutInt(change);
        Send(MessageKind.ID_S2C_CHANGE_DATA, p);
        if (type == ChangeType.ChangeType_Fatigue) { Tasks.Spent(Account, 52, change); }
    }

    /// <summary>
    /// Sends one message. The client skips a frame without a body, so an empty body goes as one zero byte.
    /// </summary>
    public void Send(MessageKind kind, Packet body)
    {
        byte[] data = body == null || body.Size == 0 ? new byte[1] : body.GetData();
        byte[] frame = new byte[HeaderSize + data.Length];
        BitConverter.GetBytes((uint)frame.Length).CopyTo(frame, 0);
        BitConverter.GetBytes(PlayerId).CopyTo(frame, 4);
        BitConverter.GetBytes((ushort)kind).CopyTo(frame, 8);
        BitConverter.GetBytes(DialogId).CopyTo(frame, 10);
        BitConverter.GetBytes((short)1).CopyTo(frame, 12);
        frame[14] = 1;
        data.CopyTo(frame, HeaderSize);
        lock (m_stream)
        {
            try
            {
                m_stream.Write(frame, 0, frame.Length);
            }
            catch (Exception e)
            {
                m_server.Log("!! send " + (int)kind + " to " + Name + " failed: " + e.Message);
                return;
            }
        }
        m_server.Log("-> " + (int)kind + " " + kind + " (" + data.Length + " bytes) " + Name);
    }

    /// <summary>A string as the client writes it (Packet.PutString: a length that counts a closing zero byte, which is dropped here).</summary>
    public static string ReadString(Packet body)
    {
        return body.GetString().TrimEnd('\0');
    }

    public void Close()
    {
        m_client.Close();
    }
}

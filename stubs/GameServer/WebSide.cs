// Stand-in for the game's server: its HTTP side on 127.0.0.1, one GET per connection. It serves
// updateinfo.zip, made from its own updateinfo/ folder with its TCP port in each Loginserver, and stands in
// for the sign-in service: GET /login?uid=...&channel=... (or token=... for a platform account) answers
// {"code":0,"msg":"<token>"} and keeps the token for the account's 1008 (or a binding's 1299) of that identity.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;

public sealed partial class GameServer
{
    /// <summary>The token the sign-in gave each account (the latest one).</summary>
    readonly Dictionary<string, string> m_tokens = new Dictionary<string, string>();

    /// <summary>True when token is the one the sign-in last gave this account.</summary>
    public bool CheckToken(string account, string token)
    {
        lock (m_tokens)
        {
            string given;
            return !string.IsNullOrEmpty(token) && m_tokens.TryGetValue(account, out given) && given == token;
        }
    }

    /// <summary>Every token the sign-in gave, with the identity it was given to.</summary>
    readonly Dictionary<string, string> m_identities = new Dictionary<string, string>();

    void ServeHttp(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            string request = ReadRequestHead(stream);
            string[] line = request.Split('\r', '\n')[0].Split(' ');
            int status = 404;
            string type = "text/plain";
            byte[] body = Encoding.UTF8.GetBytes("not found");
            if (line.Length >= 2 && line[0] == "GET")
            {
                Uri uri = new Uri(new Uri("http://127.0.0.1/"), line[1]);
                Dictionary<string, string> query = ParseQuery(uri.Query);
                if (uri.AbsolutePath == "/updateinfo.zip")
                {
                    status = 200;
                    type = "application/zip";
                    body = UpdateInfoZip();
                }
                else if (uri.AbsolutePath == "/login" && ((query.ContainsKey("uid") && query["uid"].Length > 0) || (query.ContainsKey("token") && query["token"].Length > 0)))
                {
                    // A guest by its uid, a platform account (FBLoginServerAdd) by a token: the platform's or one the sign-in gave.
                    string identity = query.ContainsKey("uid") ? query["uid"] : IdentityOf(query["token"]);
                    status = 200;
                    type = "application/json";
                    body = Encoding.UTF8.GetBytes(identity == null ? "{\"code\":1,\"msg\":\"\"}" : "{\"code\":0,\"msg\":\"" + SignIn(identity) + "\"}");
                }
            }
            Log("http " + (line.Length >= 2 ? line[0] + " " + line[1] : "?") + " -> " + status);
            string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type +
                "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
        }
    }

    /// <summary>A new token for the account, which replaces its last one.</summary>
    string SignIn(string account)
    {
        string token = Guid.NewGuid().ToString("N");
        lock (m_tokens)
        {
            m_tokens[account] = token;
            m_identities[token] = account;
        }
        Log("sign-in: " + account + " gets a token");
        return token;
    }

    /// <summary>
    /// The identity a token was given to: one the sign-in gave (the game keeps it on the device), else the platform's,
    /// which names its identity before its last '.' (the platform's stand-in, stubs/UnityEngine/Plain/Android.cs); null
    /// for neither.
    /// </summary>
    string IdentityOf(string token)
    {
        string identity;
        lock (m_tokens)
        {
            if (m_identities.TryGetValue(token, out identity)) { return identity; }
        }
        int dot = token.LastIndexOf('.');
        return dot > 0 ? token.Substring(0, dot) : null;
    }

    static string ReadRequestHead(NetworkStream stream)
    {
        StringBuilder sb = new StringBuilder();
        int b;
        while (sb.Length < 8192 && (b = stream.ReadByte()) >= 0)
        {
            sb.Append((char)b);
            if (sb.Length >= 4 && sb.ToString(sb.Length - 4, 4) == "\r\n\r\n") { break; }
        }
        return sb.ToString();
    }

    static Dictionary<string, string> ParseQuery(string query)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        foreach (string pair in query.TrimStart('?').Split('&'))
        {
            int eq = pair.IndexOf('=');
            if (eq > 0) { values[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1)); }
        }
        return values;
    }

    /// <summary>The zip of the updateinfo/ folder (its files at the top: the client unzips it into updateinfo/), with this server's TCP port in every Loginserver.</summary>
    byte[] UpdateInfoZip()
    {
        string folder = Path.Combine(DataFolder, "updateinfo");
        using (MemoryStream ms = new MemoryStream())
        {
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    byte[] bytes = File.ReadAllBytes(file);
                    if (Path.GetFileName(file) == "NewUpdateInfo.xml")
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(file);
                        foreach (XmlElement server in doc.GetElementsByTagName("Loginserver")) { server.SetAttribute("port", TcpPort.ToString()); }
                        bytes = Encoding.UTF8.GetBytes(doc.OuterXml);
                    }
                    ZipArchiveEntry entry = zip.CreateEntry(Path.GetFileName(file));
                    using (Stream s = entry.Open()) { s.Write(bytes, 0, bytes.Length); }
                }
            }
            return ms.ToArray();
        }
    }
}

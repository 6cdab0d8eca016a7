using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Where the Lua scripts live: the package copy under the streaming assets, extracted by
/// LuaGameMain into the data folder under the persistent data path, and read from there.
/// </summary>
public class Util
{
    /// <summary>
    /// Writable data folder, with a trailing '/'.
    /// </summary>
    public static string DataPath
    {
        get { return Application.persistentDataPath + "/"; }
    }

    /// <summary>
    /// Folder of the extracted Lua scripts, with a trailing '/'.
    /// </summary>
    public static string LuaPath()
    {
        return DataPath + "lua/";
    }

    /// <summary>
    /// The package's copy of the files that LuaGameMain extracts, with a trailing '/'.
    /// </summary>
    public static string AppContentPath()
    {
        return Application.streamingAssetsPath + "/";
    }

    /// <summary>
    /// Lower-case hex MD5 of the UTF-8 bytes of source.
    /// </summary>
    public static string md5(string source)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(source));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }
}

// Stand-in for the game's server: the game rules it needs (prices, costs, drops, pools) come from the same
// table texts that the client ships (UnitySystemConf/Tables, copied beside the program), read with the
// game's own parsers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

public static class ServerTables
{
    static readonly Dictionary<Type, CData_VirBase> s_tables = new Dictionary<Type, CData_VirBase>();

    /// <summary>The folder of the table texts (Tables/ beside the program by default).</summary>
    public static string Folder = Path.Combine(AppContext.BaseDirectory, "Tables");

    /// <summary>The table of that class (CData_Item reads Item.txt), loaded the first time it is asked for; empty if it is not shipped.</summary>
    public static T Get<T>() where T : CData_VirBase, new()
    {
        lock (s_tables)
        {
            CData_VirBase table;
            if (!s_tables.TryGetValue(typeof(T), out table))
            {
                table = new T();
                string file = Path.Combine(Folder, typeof(T).Name.Substring("CData_".Length) + ".txt");
                if (File.Exists(file))
                {
                    CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                    Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                    try
                    {
                        table.LoadData(File.ReadAllText(file));
                    }
                    finally
                    {
                        Thread.CurrentThread.CurrentCulture = culture;
                    }
                }
                s_tables[typeof(T)] = table;
            }
            return (T)table;
        }
    }
}

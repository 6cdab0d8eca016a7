// The editor's bundle build for the config tables: each table's text, <Name>.txt in its LoadData(string) form
// (tab cells, CRLF rows, rows 0-2 headers), goes through the game's own parser and writer into the bundle
// that the game reads, <Name>.unity3d: a zip whose one entry <Name>.bytes holds the table's rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using UnityEngine;

public static class BuildTables
{
    /// <summary>BuildTables tablesFolder outFolder: 0 when every table built, 1 on any error (each printed as an MSBuild error line).</summary>
    public static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: BuildTables <tables folder> <output folder>");
            return 2;
        }
        List<string> errors = Build(args[0], args[1]);
        foreach (string error in errors)
        {
            Console.WriteLine(error);
        }
        if (errors.Count > 0)
        {
            return 1;
        }
        Console.WriteLine("BuildTables: " + Directory.GetFiles(args[0], "*.txt").Length + " tables -> " + args[1]);
        return 0;
    }

    /// <summary>
    /// Builds every <Name>.txt of tablesFolder into outFolder/<Name>.unity3d under the invariant culture.
    /// Returns the errors, one line each ("<file>: error BT1: ..."); a table with an error writes no bundle.
    /// </summary>
    public static List<string> Build(string tablesFolder, string outFolder)
    {
        List<string> errors = new List<string>();
        string[] files = Directory.GetFiles(tablesFolder, "*.txt");
        Array.Sort(files, StringComparer.Ordinal);
        Directory.CreateDirectory(outFolder);
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            foreach (string file in files)
            {
                string name = Path.GetFileNameWithoutExtension(file);
                List<string> tableErrors = new List<string>();
                byte[] bytes = TableBytes(name, File.ReadAllText(file), tableErrors);
                foreach (string error in tableErrors)
                {
                    errors.Add(Path.GetFullPath(file) + ": error BT1: " + name + ": " + error);
                }
                if (tableErrors.Count == 0)
                {
                    WriteBundle(Path.Combine(outFolder, name + ".unity3d"), name, bytes);
                }
            }
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        return errors;
    }

    /// <summary>
    /// The table's bytes as its Serialize writes them after its LoadData(string) read the text. Each error or
    /// exception that the game logs meanwhile, an exception, an unknown table, and a row count that differs
    /// from the text's data rows are added to errors.
    /// </summary>
    public static byte[] TableBytes(string name, string text, List<string> errors)
    {
        Application.RegisterLogCallback(delegate (string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Error || type == LogType.Exception)
            {
                errors.Add(condition);
            }
        });
        try
        {
            CData_VirBase table = CData_VirBase.CreateInsByName("CData_" + name);
            if (table == null)
            {
                errors.Add("no table class CData_" + name);
                return null;
            }
            table.LoadData(text);
            Packet pack = new Packet();
            table.Serialize(ref pack);
            int rows = DataRows(text);
            int read = Rows(table);
            if (rows == 0)
            {
                errors.Add("no data rows (rows are CRLF-separated, data from row 3)");
            }
            else if (read != rows)
            {
                errors.Add(rows + " data rows, but the parser kept " + read);
            }
            return pack.GetData();
        }
        catch (Exception e)
        {
            errors.Add(e.GetType().Name + ": " + e.Message);
            return null;
        }
        finally
        {
            Application.RegisterLogCallback(null);
        }
    }

    /// <summary>The data rows of a table's text as the parsers see them: after row 2, every row but a blank one.</summary>
    public static int DataRows(string text)
    {
        string[] lines = text.Split('\r');
        int rows = 0;
        for (int i = 3; i < lines.Length; i++)
        {
            if (lines[i] != "\n" && lines[i] != string.Empty)
            {
                rows++;
            }
        }
        return rows;
    }

    /// <summary>The rows that a table holds: the elements of its GetAll() dictionary, nested ones counted through.</summary>
    public static int Rows(CData_VirBase table)
    {
        MethodInfo getAll = table.GetType().GetMethod("GetAll", Type.EmptyTypes);
        if (getAll == null)
        {
            return 0;
        }
        return Count(getAll.Invoke(table, null));
    }

    static int Count(object value)
    {
        IDictionary dictionary = value as IDictionary;
        if (dictionary == null)
        {
            return 1;
        }
        int count = 0;
        foreach (object element in dictionary.Values)
        {
            count += Count(element);
        }
        return count;
    }

    /// <summary>An asset bundle as the stand-in reads one: a zip whose first entry is the main asset, here <Name>.bytes.</summary>
    static void WriteBundle(string path, string name, byte[] bytes)
    {
        using (FileStream stream = new FileStream(path, FileMode.Create))
        using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create))
        {
            ZipArchiveEntry entry = zip.CreateEntry(name + ".bytes");
            using (Stream s = entry.Open())
            {
                s.Write(bytes, 0, bytes.Length);
            }
        }
    }
}

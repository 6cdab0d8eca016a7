using System;
using System.Text;

/// <summary>
/// Text helpers for the config tables and the language strings.
/// </summary>
class SystemTextManager
{
    /// <summary>
    /// Splits a table's text into rows and cells. Rows end with "\r\n" and cells are separated by
    /// tabs. The text is cut at each '\r', so every row after the first keeps the '\n' at the start
    /// of its first cell (the LoadData methods strip it), and the end of the text gives a last row
    /// whose only cell is "\n", which they skip as blank. Rows 0 to 2 are the headers.
    /// </summary>
    public static string[][] GetTableArray(string szText)
    {
        if (szText == null)
            return new string[0][];
        string[] lines = szText.Split('\r');
        string[][] table = new string[lines.Length][];
        for (int i = 0; i < lines.Length; i++)
        {
            table[i] = lines[i].Split('\t');
        }
        return table;
    }

    /// <summary>
    /// Splits one cell holding a list, e.g. "1;2;3" with ';'. Empty entries are dropped: the saved
    /// hero lists end with their separator ("1/2/", SelHeroFrame.SaveHeroList, UIMainCity).
    /// </summary>
    public static string[] OnGetStringArray(string szText, char separator)
    {
        if (string.IsNullOrEmpty(szText))
            return new string[0];
        return szText.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Replaces the occurrences of mark in src, in order, with the values; marks beyond the values
    /// are left as they are.
    /// </summary>
    public static string ModifyString(string src, string mark, params object[] values)
    {
        if (src == null || string.IsNullOrEmpty(mark) || values == null)
            return src;
        StringBuilder sb = new StringBuilder();
        int pos = 0;
        for (int i = 0; i < values.Length; i++)
        {
            int found = src.IndexOf(mark, pos, StringComparison.Ordinal);
            if (found < 0)
                break;
            sb.Append(src, pos, found - pos);
            sb.Append(values[i] == null ? string.Empty : values[i].ToString());
            pos = found + mark.Length;
        }
        sb.Append(src, pos, src.Length - pos);
        return sb.ToString();
    }
}

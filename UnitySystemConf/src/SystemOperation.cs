/*
 * Static parsers turn config strings into Vector3 values, numeric arrays and jagged two-level
 * arrays. Float parsing uses the invariant culture, so "1.5" parses the same on every device
 * locale, while the integer conversions use Convert and int.Parse. The two-level splitters split
 * on c1 first and then on c2, pad each row to at least two entries, and treat exactly "0" or empty
 * text as no data.
 */
using System;
using UnityEngine;


public class SystemOperation
{
    /// <summary>
    /// Missing components stay 0, so ["1","2"] gives (1,2,0). float.Parse uses the invariant
    /// culture and throws on bad text.
    /// </summary>
    public static  Vector3 StringToVector3(string[] str)
    {
        Vector3 ret = Vector3.zero;
        // A null array throws at this Length access, and extra entries beyond three are ignored.
        if (str.Length > 0)
        {
            ret.x = float.Parse(str[0], System.Globalization.CultureInfo.InvariantCulture);
        }
        if (str.Length > 1)
        {
            ret.y = float.Parse(str[1], System.Globalization.CultureInfo.InvariantCulture);
        }
        if (str.Length > 2)
        {
            ret.z = float.Parse(str[2], System.Globalization.CultureInfo.InvariantCulture);
        }
        return ret;
    }


    /// <summary>
    /// Throws on non-numeric entries. A null entry converts to 0.
    /// </summary>
    public static int[] StringToIntArr(string[] str)
    {
        int[] ret = new int[str.Length];
        for (int i = 0; i < str.Length; i++)
        {
            ret[i] = Convert.ToInt32(str[i]);
        }
        return ret;
    }

    public static uint[] StringToUIntArr(string[] str)
    {
        uint[] ret = new uint[str.Length];
        for (int i = 0; i < str.Length; i++)
        {
            // Text such as "-1" makes Convert.ToUInt32 throw OverflowException.
            ret[i] = Convert.ToUInt32(str[i]);
        }
        return ret;
    }

    public static float[] StringToFloatArr(string[] str)
    {
        float[] ret = new float[str.Length];
        for (int i = 0; i < str.Length; i++)
        {
            // Unlike the Convert-based methods, a null entry here throws instead of becoming 0.
            ret[i] = float.Parse(str[i], System.Globalization.CultureInfo.InvariantCulture);
        }
        return ret;
    }
    /// <summary>
    /// 从Excel中获取的配表类似与：1:2;3:4;5:6,解析成 { { 1, 2},{3,4},{5,6 }}
    /// </summary>
    /// <param name="text">Excel中配置的字符串</param>
    /// <param name="c1">第一个分隔符</param>
    /// <param name="c2">第二个分隔符</param>
    /// <returns></returns>
    public static int[][] OnGetIntArrya(string text, char c1, char c2)
    {
        // Only an exact "0" or an empty string counts as no data. Null text passes this test and
        // throws at Split.
        if (text== "0" || text == string.Empty)
        {
            return new int[0][];
        }
        //以分号分隔成数组，得到数组
        string[] str = text.Split(new char[] { c1 });
        //当前大数组的长度，数据个数
        int count = str.Length;
        //如果长度不是0，且切割开以后，数组1的最后一个还是为0,则当前计数减1
        if (str[str.Length - 1].Length <= 0)
        {
            count--;
        }

        //小数组的长度，数据个数
        int count1 = 1;
        //生成返回的数组，长度为count
        int[][] iArraya = new int[count][];
        for (int i = 0; i < count; i++)
        {
            //再次分割子数组[类似于1:2分割为：1，2两个数据]
            string[] str1 = str[i].Split(new char[] { c2 });
            //小数组的长度，即，分割开有几个，即数据个数
            count1 = str1.Length;
            count1 = str1.Length;

            // Each row's length is the larger of the piece count and 2. For example, "3" becomes
            // {3,0} and "1:2:5" becomes {1,2,5}.
            iArraya[i] = new int[count1 > 2 ? count1 : 2];
            //如果长度大于2，说明配置的数据正确，直接转化成int后，添加到返回数组中
            if (count1 >= 2)
            {
                for (int j = 0; j < str1.Length; j++)
                {
                    // Every piece must be an integer. "1:" splits into "1" and "", so the empty
                    // piece throws FormatException.
                    iArraya[i][j] = int.Parse(str1[j]);
                }
            }
            else//如果长度为1，即，只有类似：3这种情况,则不知道第二个数据的具体值，因此，给的默认值为0
            {
                iArraya[i][0] = int.Parse(str1[0]);
                iArraya[i][1] = 0;
            }
        }

        return iArraya;
    }

    /// <summary>
    /// 从Excel中获取的配表类似与：1:2;3:4;5:6,解析成 { { 1, 2},{3,4},{5,6 }}
    /// </summary>
    /// <param name="text">Excel中配置的字符串</param>
    /// <param name="c1">第一个分隔符</param>
    /// <param name="c2">第二个分隔符</param>
    /// <returns></returns>
    public static string[][] OnGetStringArray(string szString, char c1, char c2)
    {
        if (szString == "0" || szString == string.Empty)
        {
            return new string[0][];
        }
        //以分号分隔成数组，得到数组
        string[] str = szString.Split(new char[] { c1 });
        //当前大数组的长度，数据个数
        int count = str.Length;
        //如果长度不是0，且切割开以后，数组1的最后一个还是为0,则当前计数减1
        if (str[str.Length - 1].Length <= 0)
        {
            // Uses the same trailing-separator rule as OnGetIntArrya, so "a:b;" gives a single
            // row.
            count--;
        }

        //小数组的长度，数据个数
        int count1 = 1;
        //生成返回的数组，长度为count
        string[][] strArray = new string[count][];
        for (int i = 0; i < count; i++)
        {
            //再次分割子数组[类似于1:2分割为：1，2两个数据]
            string[] str1 = str[i].Split(new char[] { c2 });
            //小数组的长度，即，分割开有几个，即数据个数
            count1 = str1.Length;
            // No parsing happens here, so "a:" gives {"a",""}, and a single piece is padded with
            // the string "0".
            strArray[i] = new string[count1 > 2 ? count1 : 2];
            //如果长度大于一，说明配置的数据正确，直接转化成int后，添加到返回数组中
            if (count1 > 1)
            {
                for (int j = 0; j < str1.Length; j++)
                {
                    strArray[i][j] = str1[j];
                }
            }
            else//如果长度为1，即，只有类似：3这种情况,则不知道第二个数据的具体值，因此，给的默认值为0
            {
                strArray[i][0] = str1[0];
                strArray[i][1] = "0";
            }
        }

        return strArray;
    }

    //生成len个长度的字符串，所有字符都是"0"
    public static string[] StringArray(int len)
    {
        // A len of 0 gives an empty array, and a negative len throws OverflowException.
        string[] str = new string[len];
        for (int i = 0; i < len; i++)
        {
            str[i] = "0";
        }

        return str;
    }
}

/*
 * Defines a notice-type record and a singleton table that maps each NoticeType to one.
 * LoadData(String) builds elements from text rows, and LoadData(byte[]) builds them from a packet
 * through UnSerialize. Serialize concatenates every element's own Serialize output. Init must run
 * to empty the map before data is requested from ConfFact as NoticeText.unity3d. Only the
 * description is localized; the picture name is kept as given.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// Holds one notice type. Serialize and UnSerialize must keep the same field order because records
/// carry no field markers.
/// </summary>
public class CData_NoticeText_Element
{
    //公告类型
    public int m_NoticeType;
    //公告描述
    public string m_NoticeDepict;
    //公告图片
    public string m_NoticePic;
    //类型数值
    public int[] m_TypeVaule;
    //是否启用0不启用1启用
    public int m_IsEnabled;
    /// <summary>
    /// Defaults to true, so the fallback element from GetValue_ByNoticeType reports an error, while
    /// loaded elements are set to false.
    /// </summary>
    public bool m_bError = true;
    //--------------------------------------
    public CData_NoticeText_Element()
    {
    }
    //--------------------------------------
    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    //--------------------------------------
    public void UnSerialize(Packet sPack)
    {
        m_NoticeType = sPack.GetInt();
        m_NoticeDepict = sPack.GetString();
        // The description is localized after reading, but the picture name on the next line is
        // not.
        m_NoticeDepict = CLanguage.getLanStr(m_NoticeDepict);
        m_NoticePic = sPack.GetString();
        m_TypeVaule = sPack.GetIntAry1();
        m_IsEnabled = sPack.GetInt();
    }
    //--------------------------------------
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_NoticeType);
        sPack.PutStringNoZeroEnd(m_NoticeDepict);
        sPack.PutStringNoZeroEnd(m_NoticePic);
        sPack.PutIntAry1(m_TypeVaule);
        sPack.PutInt(m_IsEnabled);
    }
    //--------------------------------------
}
public class CData_NoticeText : CData_VirBase
{
    //--------------------------------------
    //表中NoticeType的值做为主键作为索引！对应的类是 CData_NoticeText_Element。
    private Dictionary<int, CData_NoticeText_Element> m_Data = new Dictionary<int, CData_NoticeText_Element>();
    //--------------------------------------
    private static CData_NoticeText m_Instance;
    public static CData_NoticeText GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_NoticeText();
        }
        return m_Instance;
    }
    //--------------------------------------
    //初始化表
    public void Init()
    {
        // The map is cleared so that a reload does not run into _addItem's repeat check.
        m_Data.Clear();
        ConfFact.ReqConf("NoticeText.unity3d", GetInstance().LoadData);
    }
    //从文本初始化
    public override void LoadData(String szText)
    {
        string[][] strArray = SystemTextManager.GetTableArray(szText);
        // Data starts at row 3 because row 1 holds column names and row 2 holds column flags.
        for (int i = 3; i < strArray.Length; i++)
        {
            if (strArray[i][0].Equals("\n"))
            {
                continue;
            }

            CData_NoticeText_Element element = new CData_NoticeText_Element();
            element.SetError(false);
            int nCol = 0;
            try
            {
                string strColName = strArray[1][nCol];
                string strColFlag = strArray[2][nCol];
                // A column whose name and flag are both empty is skipped as a spacer, at most once
                // per field. For example, a spacer at column 2 makes m_NoticePic come from column
                // 3.
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                string strRowData = strArray[i][nCol];
                // Newlines are removed only from the key before it is converted. A non-numeric key
                // throws FormatException and ends the load.
                strRowData = strRowData.Replace("\n", String.Empty);
                element.m_NoticeType = Convert.ToInt32(strRowData);
                nCol++;
                strColName = strArray[1][nCol];
                strColFlag = strArray[2][nCol];
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                strRowData = strArray[i][nCol];
                element.m_NoticeDepict = CLanguage.getLanStr(strRowData);
                nCol++;
                strColName = strArray[1][nCol];
                strColFlag = strArray[2][nCol];
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                strRowData = strArray[i][nCol];
                element.m_NoticePic = strRowData;
                nCol++;
                strColName = strArray[1][nCol];
                strColFlag = strArray[2][nCol];
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                strRowData = strArray[i][nCol];
                // The cell is split on ';' and the parts are converted to an int array by
                // StringToIntArr.
                element.m_TypeVaule = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strRowData, ';'));
                nCol++;
                strColName = strArray[1][nCol];
                strColFlag = strArray[2][nCol];
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                strRowData = strArray[i][nCol];
                // Per the field comment, 0 means disabled and 1 means enabled. The number is
                // stored as it is, with no range check.
                element.m_IsEnabled = Convert.ToInt32(strRowData);
                nCol++;
                // These checks past the last field read only header cells, so rows 1 and 2 must
                // reach this column or an IndexOutOfRangeException, which the handler below does
                // not catch, leaves the method.
                strColName = strArray[1][nCol];
                strColFlag = strArray[2][nCol];
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                strColName = strArray[1][nCol];
                strColFlag = strArray[2][nCol];
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                // A repeated NoticeType stops the text load, and earlier rows stay.
                if (!_addItem(element.m_NoticeType, element))
                {
                    break;
                }

            }
            catch (System.FormatException e)
            {
                String debugString;
                string strRowData = strArray[i][nCol];
                string strColName = strArray[1][nCol];
                string strColFlag = strArray[2][nCol];
                debugString = "error:table[NoticeText]row[" + strColName + "] line[" + i + "] data[" + strRowData + "] change[" + strColFlag + "]error!";
                Debug.LogError(debugString);
                debugString = e.Message;
                break;
            }

            if (m_Data.Count == 0)
            {
                String debugString = "error:table[NoticeText size =0 error!";
                Debug.LogError(debugString);
                return;
            }
        }
    }
    //--------------------------------------
    //内部Add函数

    private bool _addItem(int NoticeType, CData_NoticeText_Element element)
    {
        if (m_Data.ContainsKey(NoticeType))
        {
            String debugString = "error:table[NoticeText]NoticeType[" + NoticeType + "] repeat error!";
            Debug.LogError(debugString);
            return false;
        }
        m_Data[NoticeType] = element;
        return true;
    }

    public Dictionary<int, CData_NoticeText_Element> GetAll()
    {
        return m_Data;
    }
    public CData_NoticeText_Element GetValue_ByNoticeType(int NoticeType)
    {
        // A miss returns a fresh element with m_bError still true, not null.
        if (m_Data.ContainsKey(NoticeType))
        {
            return m_Data[NoticeType];
        }
        return new CData_NoticeText_Element();
    }

    //从BIN中初始化
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);

        // Reads until Position reaches Size. A duplicate type is logged by _addItem and dropped,
        // and reading continues.
        while (sPack.Position < sPack.Size)
        {
            CData_NoticeText_Element element = new CData_NoticeText_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_NoticeType, element);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        // Writes in dictionary order with no record count, the layout the byte loader reads to the
        // end of the packet.
        foreach (KeyValuePair<int, CData_NoticeText_Element> var in m_Data)
        {
            var.Value.Serialize(ref sPack);
        }
    }
}

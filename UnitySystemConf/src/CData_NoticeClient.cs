/*
 * Defines a client notice record and a singleton table that maps each NoticeID to one. Records
 * come either from text rows parsed by LoadData(String) or from packed bytes read by
 * LoadData(byte[]) through each element's UnSerialize. Serialize writes every element back through
 * the element's own Serialize. Init clears the map and requests NoticeClient.unity3d from ConfFact
 * with LoadData as the callback. Notice text goes through CLanguage.getLanStr on both load paths.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// Holds one notice row. The packet has no field tags, so UnSerialize and Serialize must keep
/// exactly the same field order.
/// </summary>
public class CData_NoticeClient_Element
{
    //编号
    public int m_NoticeID;
    //显示时间
    public int[] m_NoticeTime;
    //显示周期
    public int[] m_NoticeDay;
    //客户端登陆显示
    public int m_LogInShow;
    //公告显示间隔(分钟)
    public int m_ShowSpace;
    //内容
    public string m_NoticeText;
    /// <summary>
    /// Starts as true, so an element built outside a load, such as the miss result of
    /// GetValue_ByNoticeID, reports an error. Both loaders set it to false.
    /// </summary>
    public bool m_bError = true;
    //--------------------------------------
    public CData_NoticeClient_Element()
    {
    }
    //--------------------------------------
    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    //--------------------------------------
    public void UnSerialize(Packet sPack)
    {
        m_NoticeID = sPack.GetInt();
        m_NoticeTime = sPack.GetIntAry1();
        m_NoticeDay = sPack.GetIntAry1();
        m_LogInShow = sPack.GetInt();
        m_ShowSpace = sPack.GetInt();
        m_NoticeText = sPack.GetString();
        // The packed string is replaced by the result of CLanguage.getLanStr, so a later Serialize
        // writes that result and not the value that was read.
        m_NoticeText = CLanguage.getLanStr(m_NoticeText);
    }
    //--------------------------------------
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_NoticeID);
        sPack.PutIntAry1(m_NoticeTime);
        sPack.PutIntAry1(m_NoticeDay);
        sPack.PutInt(m_LogInShow);
        sPack.PutInt(m_ShowSpace);
        sPack.PutStringNoZeroEnd(m_NoticeText);
    }
    //--------------------------------------
}
public class CData_NoticeClient : CData_VirBase
{
    //--------------------------------------
    //表中NoticeID的值做为主键作为索引！对应的类是 CData_NoticeClient_Element。
    private Dictionary<int, CData_NoticeClient_Element> m_Data = new Dictionary<int, CData_NoticeClient_Element>();
    //--------------------------------------
    private static CData_NoticeClient m_Instance;
    public static CData_NoticeClient GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_NoticeClient();
        }
        return m_Instance;
    }
    //--------------------------------------
    //初始化表
    public void Init()
    {
        m_Data.Clear();
        // The map is cleared first because _addItem would reject every NoticeID still present from
        // an earlier load.
        ConfFact.ReqConf("NoticeClient.unity3d", GetInstance().LoadData);
    }
    //从文本初始化
    public override void LoadData(String szText)
    {
        string[][] strArray = SystemTextManager.GetTableArray(szText);
        // Row 1 holds column names and row 2 holds column flags, so data begins at row 3. A row
        // whose first cell is only a newline is skipped.
        for (int i = 3; i < strArray.Length; i++)
        {
            if (strArray[i][0].Equals("\n"))
            {
                continue;
            }

            CData_NoticeClient_Element element = new CData_NoticeClient_Element();
            element.SetError(false);
            int nCol = 0;
            try
            {
                string strColName = strArray[1][nCol];
                string strColFlag = strArray[2][nCol];
                // An empty name together with an empty flag marks a spacer column, which is
                // skipped once for each field. For example, a spacer at column 0 makes NoticeID
                // come from column 1, and the following fields continue from there.
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                string strRowData = strArray[i][nCol];
                strRowData = strRowData.Replace("\n", String.Empty);
                element.m_NoticeID = Convert.ToInt32(strRowData);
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
                // The cell is split on ';' by OnGetStringArray, and StringToIntArr turns the
                // pieces into ints. m_NoticeDay below is parsed the same way.
                element.m_NoticeTime = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strRowData, ';'));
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
                element.m_NoticeDay = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strRowData, ';'));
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
                // Unlike the key, this cell keeps any newline. Convert.ToInt32 throws
                // FormatException on a non-numeric cell, which ends the whole load.
                element.m_LogInShow = Convert.ToInt32(strRowData);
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
                element.m_ShowSpace = Convert.ToInt32(strRowData);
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
                element.m_NoticeText = CLanguage.getLanStr(strRowData);
                nCol++;
                // A repeated NoticeID stops the text load, and the rows before it stay loaded.
                if (!_addItem(element.m_NoticeID, element))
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
                debugString = "error:table[NoticeClient]row[" + strColName + "] line[" + i + "] data[" + strRowData + "] change[" + strColFlag + "]error!";
                Debug.LogError(debugString);
                debugString = e.Message;
                break;
            }

            if (m_Data.Count == 0)
            {
                String debugString = "error:table[NoticeClient size =0 error!";
                Debug.LogError(debugString);
                return;
            }
        }
    }
    //--------------------------------------
    //内部Add函数

    private bool _addItem(int NoticeID, CData_NoticeClient_Element element)
    {
        if (m_Data.ContainsKey(NoticeID))
        {
            String debugString = "error:table[NoticeClient]NoticeID[" + NoticeID + "] repeat error!";
            Debug.LogError(debugString);
            return false;
        }
        m_Data[NoticeID] = element;
        return true;
    }

    public Dictionary<int, CData_NoticeClient_Element> GetAll()
    {
        return m_Data;
    }
    public CData_NoticeClient_Element GetValue_ByNoticeID(int NoticeID)
    {
        // A miss returns a new element whose m_bError is still true, rather than null.
        if (m_Data.ContainsKey(NoticeID))
        {
            return m_Data[NoticeID];
        }
        return new CData_NoticeClient_Element();
    }

    //从BIN中初始化
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);

        // Records are read back to back until Position reaches Size. Duplicates are logged and
        // dropped, but reading goes on.
        while (sPack.Position < sPack.Size)
        {
            CData_NoticeClient_Element element = new CData_NoticeClient_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_NoticeID, element);
        }
    }
    public override void Serialize(ref Packet sPack)
    {

        // The records are written in dictionary enumeration order with no count, which suits the
        // byte loader's read-to-end loop.
        foreach (KeyValuePair<int, CData_NoticeClient_Element> var in m_Data)
        {
            var.Value.Serialize(ref sPack);
        }
    }
}

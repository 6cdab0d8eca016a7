/*
 * Loads the lucky-draw hero table into a dictionary keyed by HotID and answers lookups from it.
 * Init clears the dictionary and asks ConfFact for the config file, passing a LoadData method as
 * the callback. The text overload parses a table whose rows 1 and 2 are column headers and whose
 * data starts at row 3. The byte overload reads packed records with
 * CData_LuckDrawHero_Element.UnSerialize. Both routes insert through _addItem, which rejects a
 * repeated HotID, and Serialize writes every stored element back in the layout UnSerialize reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

/// <summary>
/// One table row. UnSerialize and Serialize must keep the same field order, since records in a
/// packet carry no field names.
/// </summary>
public class CData_LuckDrawHero_Element
{
    public int m_HotID;
    public int[] m_HotHero1;
    public int[] m_HotSp1;
    public int m_SoulNum;
    public int[] m_HotPer;
    public int[] m_HotHeroPer;
    public int[] m_HotSoulPer;
    public int m_ProtectNum;
    /// <summary>
    /// Starts true. Both LoadData overloads set it false before filling a row, so an element still
    /// marked true is the empty default that GetValue_ByHotID builds for a missing key.
    /// </summary>
    public bool m_bError = true;

    public CData_LuckDrawHero_Element()
    {
    }
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    public void UnSerialize(Packet sPack)
    {
        m_HotID = sPack.GetInt();
        m_HotHero1 = sPack.GetIntAry1();
        m_HotSp1 = sPack.GetIntAry1();
        m_SoulNum = sPack.GetInt();
        m_HotPer = sPack.GetIntAry1();
        m_HotHeroPer = sPack.GetIntAry1();
        m_HotSoulPer = sPack.GetIntAry1();
        m_ProtectNum = sPack.GetInt();
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_HotID);
        sPack.PutIntAry1(m_HotHero1);
        sPack.PutIntAry1(m_HotSp1);
        sPack.PutInt(m_SoulNum);
        sPack.PutIntAry1(m_HotPer);
        sPack.PutIntAry1(m_HotHeroPer);
        sPack.PutIntAry1(m_HotSoulPer);
        sPack.PutInt(m_ProtectNum);
    }
}
public class CData_LuckDrawHero : CData_VirBase
{
    /// <summary>
    /// Rows keyed by HotID. Both LoadData overloads add to this without clearing it; only Init
    /// empties it.
    /// </summary>
    private Dictionary<int, CData_LuckDrawHero_Element> m_Data = new Dictionary<int, CData_LuckDrawHero_Element>();
    private static CData_LuckDrawHero m_Instance;
    public CData_LuckDrawHero()
    {
        
    }

    /// <summary>
    /// Creates the single shared instance on the first call and returns that same object
    /// afterwards.
    /// </summary>
    public static CData_LuckDrawHero GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_LuckDrawHero();
        }
        return m_Instance;
    }

    
    public void Init()
    {
        m_Data.Clear();
        string strFileName = "LuckDrawHero.unity3d";
        // Which LoadData overload is bound depends on the delegate type ReqConf takes; either one
        // fills m_Data.
        ConfFact.ReqConf(strFileName, CData_LuckDrawHero.GetInstance().LoadData);
    }
        
    public override void LoadData(string szText)
    {
        string[][] array = SystemTextManager.GetTableArray(szText);
        // Row 0 is not read. Rows 1 and 2 give each column's type and local type, and data rows
        // start at index 3.
        for (int i = 3; i < array.Length; i++)
        {
            // A row whose first cell is exactly a line break is skipped.
            if (array[i][0].Equals("\n")) continue;
            CData_LuckDrawHero_Element element = new CData_LuckDrawHero_Element();		
            element.SetError(false);			
            int index = 0;
               
            try
            {
                // A column whose type and local-type headers are both empty is skipped by moving
                // index on by one. For example, if both headers of column 0 are empty, HotID is
                // read from column 1 and every later field shifts right by one. Only one empty
                // column is skipped per field.
                string sType = array[1][index];
                string sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index > array[1].Length) 
                {
                    continue;
                }  
                string strValue = array[i][index];
                // Only this first cell has line breaks removed before parsing. Other integer cells
                // go to Convert.ToInt32 as they are, and an empty one throws FormatException.
                strValue = strValue.Replace("\n",string.Empty);
                element.m_HotID = Convert.ToInt32(strValue); 
                index++;
                    
                sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index > array[1].Length)
                {
                    continue;
                }
                strValue = array[i][index];
                
                // The cell goes through OnGetStringArray with ';' and then StringToIntArr to
                // become an int array.
                element.m_HotHero1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
                index++;
                    
                sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index > array[1].Length)
                {
                    continue;
                }
                strValue = array[i][index];
                
                element.m_HotSp1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
                index++;
                    
                sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index > array[1].Length)
                {
                    continue;
                }
                strValue = array[i][index];
                
                element.m_SoulNum = Convert.ToInt32(strValue);
                index++;
                    
                sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index > array[1].Length)
                {
                    continue;
                }
                strValue = array[i][index];
                
                element.m_HotPer = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
                index++;
                    
                sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index > array[1].Length)
                {
                    continue;
                }
                strValue = array[i][index];
                
                element.m_HotHeroPer = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
                index++;
                    
                sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index > array[1].Length)
                {
                    continue;
                }
                strValue = array[i][index];
                
                element.m_HotSoulPer = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
                index++;
                    
                sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index > array[1].Length)
                {
                    continue;
                }
                strValue = array[i][index];
                
                element.m_ProtectNum = Convert.ToInt32(strValue);
                index++;
        
                // A repeated HotID stops the whole load. Rows after the duplicate are not added,
                // while rows before it stay in m_Data.
                if(!_addItem(element.m_HotID, element))
                {	
                    break;
                }
            }
            catch (FormatException e)
            {
                string sEx;
                // index still points at the column that failed, so the log names that cell and its
                // two header values.
                string sData = array[i][index];
                string sRow = array[1][index].ToString();
                string sChangeType = array[2][index].ToString();
                sEx = "error:table[LuckDrawHero]row[" + sRow +"] line[" + i.ToString() + "] data[" + sData + "] change["+sChangeType+"]error!";
                Debug.LogError(sEx);
                sEx = e.Message;
                // A bad cell ends the whole load rather than skipping just that row.
                break;
            }	
            if (m_Data.Count ==0)
            {
                string sSize = "error:table[LuckDrawHero size =0 error!";
                Debug.LogError(sSize);
                return ;
            }

        }	

    }
    
    private bool _addItem(int HotID, CData_LuckDrawHero_Element element)
    {
        if (m_Data.ContainsKey(HotID))
        {
            string str = "error:table[LuckDrawHero]HotID[" + HotID + "] repeat error!";
            Debug.LogError(str);
            return false;
        }
        m_Data[HotID] = element;			
        return true;
    }
    
    public Dictionary<int, CData_LuckDrawHero_Element> GetAll()
    {
        return m_Data;
    }
        
    public CData_LuckDrawHero_Element GetValue_ByHotID(int HotID)
    {
        if (m_Data.ContainsKey(HotID))
        {
            return m_Data[HotID];
        }
        // A missing key returns a new element with m_bError true and null arrays, never null.
        // Callers should check GetError before using the result.
        return new CData_LuckDrawHero_Element();
    }
    

    /// <summary>
    /// Reads records one after another until the packet's Position reaches its Size. Each
    /// UnSerialize call must consume exactly one record.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while(packet.Position < packet.Size)
        {
            CData_LuckDrawHero_Element element = new CData_LuckDrawHero_Element();
            element.SetError(false);		
            element.UnSerialize(packet);
            // Unlike the text loader, a duplicate key here is logged and skipped, reading
            // continues, and the first record for that key is kept.
            _addItem(element.m_HotID,element);
        }
    }

    public override void Serialize(ref Packet sPack)
    {		
        // Writes records one after another in dictionary enumeration order, in the layout
        // LoadData(byte[]) reads.
        foreach(var v in m_Data)
        {
            v.Value.Serialize(ref sPack);	
        }
    }
}

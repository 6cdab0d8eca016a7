/*
 * Loads the translated string table for the current language and resolves "#id" keys against it.
 * initLanguage picks a language ID (the saved preference, else the system language, else the first
 * configured entry) and requests that language's XML asynchronously. The load callbacks fill
 * s_id2str and set s_isInitOk. getLanStr reads the table, so any lookup made before loading
 * finishes returns the key unchanged. isInitOk turns true after either callback, so it reports
 * that loading ended, not that it succeeded.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;
using LitJson;
public class CLanguage
{
    public static int m_CurLanguageID           = 10;
    public static byte m_curFontIndex           = 0;
	static Dictionary<uint, string> s_id2str    = new Dictionary<uint, string>();
    static bool s_isInitOk                      = false;

	public static void initLanguage()
	{
		// Clearing first lets a repeated call switch languages without keeping strings from the
		// previous table.
		s_id2str.Clear();
        string strCurLanguageID = PlayerPrefs.GetString(JsonHashIDs.languageid); //返回上次的PlayerPrefs语言所设置的ID

        if (strCurLanguageID == string.Empty)
        {
            strCurLanguageID = ((int)Application.systemLanguage).ToString();
        }
        //初始化为英文
        string strLanResXmlFile = "transedchstr-en.xml";
        // The saved or system value must parse as an int here.
        m_CurLanguageID = int.Parse(strCurLanguageID);
        
        CData_LanguageChange_Element item = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(m_CurLanguageID);
        if (!item.GetError())
        {
            strLanResXmlFile = item.m_LanguageXml;
            m_curFontIndex = (byte)item.m_FontIndex;
        }
        else
        {
            Dictionary<int, CData_LanguageChange_Element> allCfg = CData_LanguageChange.GetInstance().GetAll();
            // Dictionary enumeration order decides which entry is used, because the loop takes
            // only the first one.
            foreach(KeyValuePair<int, CData_LanguageChange_Element> itor in allCfg)
            {
                m_CurLanguageID = itor.Value.m_LanguageID;
                strLanResXmlFile = itor.Value.m_LanguageXml;
                m_curFontIndex = (byte)itor.Value.m_FontIndex;
                break;
            }            
        }
        string path = string.Empty;
        path = ResPathMgr.GetRemoteAssetPath(ResPathMgr.VersionPath, strLanResXmlFile);

		ResMgr.Resource.UFResource.ReqText(path, 
            new ResMgr.Resource.OnReqTextCallback(LoadLanresCompelte), 
            new ResMgr.Resource.OnReqTextCallback(LoadLanresFailed), 
            true);
	}

    static void LoadLanresFailed(string strXml)
    {
        s_isInitOk = true;
    }

    static void LoadLanresCompelte(string strXml)
	{
		try
		{
			XmlDocument xmlDoc = new XmlDocument();
			// A null resolver stops the XML loader from fetching external DTDs or entities.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(strXml);
			
			XmlNode rootNode = xmlDoc.SelectSingleNode("root");
			if (null == rootNode) { s_isInitOk = true; return; }
			
			XmlNodeList rootChildNodeLists = rootNode.ChildNodes;
			uint count = 0;
			// IDs are positions among chstr elements only. For chstr A, then a node with another
			// name, then chstr B, A gets 0 and B gets 1, so "#1" later returns B.
			foreach(XmlNode xmlNode in rootChildNodeLists)
			{
				if(xmlNode.Name != "chstr") continue;
				
				XmlElement chStr = (XmlElement)xmlNode;
                string tmpCHStr = chStr.GetAttribute("value");
				
				s_id2str.Add(count, tmpCHStr);
				count++;
			}
		}
		catch (System.IO.IOException e)
		{
			Debug.LogError(e.Message);
		}
		catch (XmlException e)
		{
			Debug.LogError(e.Message);
		}
        s_isInitOk = true;
    }

    public static string getLanStr(string str)
	{
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
		// A lone "#" is returned as is. "#abc", or an ID too large for uint, makes uint.Parse
		// throw; the exception is logged and the key comes back unchanged.
		if (str.Length > 1 && str[0] == '#')
		{
			try
			{
				string strId = str.Substring(1);
				uint id = uint.Parse(strId);
				if (s_id2str.ContainsKey(id))
				{
					return s_id2str[id];
				}
			}
			catch (ArgumentException e)
			{
				Debug.Log(e.Message);
			}
			catch (ArithmeticException e)
			{
				Debug.Log(e.Message);
			}
			catch (FormatException e)
			{
				Debug.Log(e.Message);
			}
		}
		return str;
	}

    public static bool isInitOk()
    {
        return s_isInitOk;
    }


    public static int GetCurLanguageID()
    {
        return m_CurLanguageID;
    }
}

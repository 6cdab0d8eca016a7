/*
 * Reads game_config.xml to choose the update-info zip name and its download URLs, and holds the
 * login server list that InitServerConfig fills from NewUpdateInfo.xml. bUpdateInfoConfig is the
 * signal InitServerConfig's File_Init state waits for. Servers are first appended with AddServer,
 * then indexed by zone id with UpdateServerData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class ServerConfig
{
    private List<GameServerObj> serverList;
    private Dictionary<int, GameServerObj> serverDict;

    /// <summary>
    /// Set from game_config.xml; when true, the testupdateinfo entry is used instead of updateinfo.
    /// </summary>
    public static bool bIntranet = false;

    /// <summary>
    /// Empties both collections so the next server parse starts fresh.
    /// </summary>
    public void ReUpdateVersion()
    {
        serverList.Clear();
        serverDict.Clear();
    }

    /// <summary>
    /// Must run before ReUpdateVersion and the lookups, which use the collections without null
    /// checks.
    /// </summary>
    public void Init()
    {
        updateInfoList = new List<string>();
        serverList = new List<GameServerObj>();
        serverDict = new Dictionary<int, GameServerObj>();
        OnInitGameConifg();
    }

    #region GameConifg

    public string strUpdateInfoName = "updateinfo.zip";
    public bool bUpdateInfoConfig = false;
    public List<string> updateInfoList;

    void OnInitGameConifg()
    {
        string url = ResPathMgr.GetRemoteAssetPath(ResPathMgr.VersionPath, "game_config.xml");
        ResMgr.Resource.UFResource.ReqText(url, LoadGameConfigCompelte);
    }

    void LoadGameConfigCompelte(string strXml)
    {
        XMLParser xmlParser = new XMLParser();
        XMLNode xmlNode = xmlParser.Parse(strXml);
        XMLNode node = xmlNode.GetNode("root>0>internet>0");

        if (node != null)
        {
            string strIntranet = node.GetValue("@value");
            // An internet value of "0" selects the intranet. A missing node leaves bIntranet as it
            // was.
            bIntranet = strIntranet == "0" ? true : false;
        }

        string str = bIntranet ? "testupdateinfo" : "updateinfo";

        node = xmlNode.GetNode("root>0>" + str + ">0");

        // Without the chosen node the method returns before setting bUpdateInfoConfig, so the
        // startup flow keeps waiting in File_Init.
        if (node == null) { return; }
        strUpdateInfoName = node.GetValue("@name");

        XMLNodeList nodeList = node.GetNodeList("item");
        for (int i = 0, max = nodeList.Count; i < max; i++)
        {
            node = nodeList[i] as XMLNode;
            if (node == null)
                continue;

            string url = node.GetValue("@url");
            updateInfoList.Add(url);
        }
        bUpdateInfoConfig = true;
        GameAllEx.Instance.UpdateShowBugList(bIntranet);

    }

    #endregion

    public void AddServer(XMLNode element)
    {
        // Initialises lazily when called before Init, which also sends the game_config.xml request
        // again.
        if (serverList == null)
        {
            Init();
        }
        var info = new GameServerObj();
        // zoneid and port must be integers, otherwise Int32.Parse throws.
        info.ser_id = Int32.Parse(element.GetValue("@zoneid"));
        info.ser_ip = element.GetValue("@ip");
        info.ser_port = Int32.Parse(element.GetValue("@port"));
        info.ser_name = element.GetValue("@name");
        info.ser_type = element.GetValue("@type");
        info.ser_recommend = element.GetValue("@recommend");
        serverList.Add(info);
    }

    public void UpdateServerData()
    {
        for (int i = 0; i < serverList.Count; i++)
        {
            // The dictionary keeps the first server for each id, while the list keeps every entry.
            if (!serverDict.ContainsKey(serverList[i].ser_id))
            {
                serverDict.Add(serverList[i].ser_id, serverList[i]);
            }
        }
    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public List<GameServerObj> GetGameServerList()
    {
        return serverList;
    }

    public Dictionary<int, GameServerObj> GetGameServerDic()
    {
        return serverDict;
    }

    public string GetServerNameByID(int nServerID)
    {
        if (serverDict.ContainsKey(nServerID))
        {
            return serverDict[nServerID].ser_name;
        }

        // An unknown id falls back to the number as text: 42 gives "42".
        return nServerID.ToString();
    }


}

/// <summary>
/// Plain holder for one login server's fields; each constructor fills a subset of them.
/// </summary>
public class GameServerObj
{
    public int ser_id;
    public string ser_ip;
    public int ser_port;
    public string ser_name;
    public string ser_type;
    public string ser_recommend;

    public GameServerObj()
    {
    }

    public GameServerObj(string serip, int serport)
    {
        ser_ip = serip;
        ser_port = serport;
    }

    public GameServerObj(int idt, string serip, int serport, string sname)
    {
        ser_id = idt;
        ser_ip = serip;
        ser_port = serport;
        ser_name = sname;
    }
}

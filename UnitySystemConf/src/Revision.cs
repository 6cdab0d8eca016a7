/*
 * Reads a version-chain XML and finds the sequence of upgrade or downgrade packages that leads
 * from a local resource version to the server's. ParseData stores each Version element in
 * revisionDict under its prevversion, so following publicversion from a key walks forward one
 * release at a time. GetUpdateVersionFiles first walks forward, marking records as upgrades. If
 * that cannot reach the server version, it walks backward and marks them as downgrades. Each
 * RevisionData then exposes the matching RevisionFile.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class Revision
{
    public List<string> versions = new List<string>();

    public Dictionary<string, RevisionData> revisionDict = new Dictionary<string, RevisionData>();

    public Revision()
    {
    }

    public void Init(string path)
    {
        // A missing file leaves revisionDict empty, so a later GetUpdateVersionFiles call returns
        // null.
        if (!File.Exists(path))
        {
            return;
        }

        StreamReader sr = new StreamReader(path);
        string strAllXmlText = sr.ReadToEnd();
        sr.Close();

        string strXmlData = strAllXmlText;
        ParseData(strXmlData);
    }

    // 拉取比当前资源版本更高的版本资源
    public List<RevisionData> GetUpdateVersionFiles(string startVersion, string serviceVersion)
    {
        List<RevisionData> files = new List<RevisionData>();

        if( !revisionDict.ContainsKey(startVersion) )
        {
            if( startVersion == string.Empty )
                return null;

            // 取该版本的大版本
            startVersion = startVersion.Substring(0, startVersion.Length - 1) + "0";            
        }
               
        RevisionData rvd;
        revisionDict.TryGetValue(startVersion, out rvd);
        if (rvd == null)
        {
            ILog.Warn("未能找到初始的版本：" + startVersion);
            return null;
        }

        // 首先从当前版本往后推，尽量升级到服务器的资源
        rvd.bUpgrade = true; // 从当前版本到服务器版本需要的操作是提升资源
        files.Add(rvd);
        // Example: with records keyed 1.0 (to 1.1) and 1.1 (to 1.2), start 1.0 and server 1.2 add
        // both records and stop once publicversion equals 1.2. A gap in the chain empties the
        // list, so the backward search runs.
        while (rvd.publicversion != serviceVersion)
        {
            if( !revisionDict.ContainsKey(rvd.publicversion) )
            {
                files.Clear();
                break;
            }

            rvd = revisionDict[rvd.publicversion];
            // The flag is written on the shared record in revisionDict, so it persists until a
            // later call sets it again.
            rvd.bUpgrade = true;
            files.Add(rvd);
        }

        if( files.Count > 0 )
            return files;
       
        //从当前版本往前推，尽量拉取到服务器的资源
        string tmpverion = startVersion;
        while (tmpverion != serviceVersion)
        {
            if (tmpverion == string.Empty)
            {
                files.Clear();
                break;
            }

            // Each step finds the record whose publicversion is the current version and moves to
            // its prevversion; the record keyed by that prevversion is the same step taken in
            // reverse. From 1.2 to server 1.0, this adds the 1.1 record, then the 1.0 record.
            tmpverion = GetPreRevision(tmpverion);  
            revisionDict.TryGetValue(tmpverion, out rvd);
            if (rvd == null)
            {
                files.Clear();
                break;
            }
            rvd.bUpgrade = false;
            files.Add(rvd);
        }

        if(files.Count > 0)
            return files;

        UnityEngine.Debug.LogWarning("未能匹配最新服务器资源版本");
        // Both failed searches end here with an empty list, whereas an empty or unresolvable start
        // version returns null earlier.
        return files;
    }

    private string GetPreRevision(string verion)
    {
        foreach (KeyValuePair<string, RevisionData> iter in revisionDict)
        {
            if (iter.Value.publicversion == verion)
            {
                return iter.Value.prevversion;
            }
        }
        return string.Empty;
    }

    public void ParseData(string strXmlData)
    {
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(strXmlData);
        XMLNode revisionNode = node.GetNode("Revision>0");
        string lastVersion = string.Empty;
        XMLNodeList revisionList = revisionNode.GetNodeList("Version");
        int nVersionCount = revisionList.Count;
        for (int i = 0; i < nVersionCount; ++i)
        {
            XMLNode versionNode = revisionList[i] as XMLNode;
            RevisionData rdata = new RevisionData();
            rdata.interversion = versionNode.GetValue("@interversion");
            rdata.publicversion = versionNode.GetValue("@publicversion");
            rdata.prevversion = versionNode.GetValue("@prevversion");
            // Elements without a prevversion are skipped, since they cannot become a key.
            if (rdata.prevversion == string.Empty)
            {
                continue;
            }

            XMLNode element = versionNode.GetNode("upgrade>0");
            rdata.upgrade = RevisionFile.ParseData(element); //升级操作
            element = versionNode.GetNode("degrade>0");
            rdata.degrade = RevisionFile.ParseData(element); //降级操作
            lastVersion = rdata.publicversion;

            // When prevversion values repeat, the later element replaces the earlier one.
            if (revisionDict.ContainsKey(rdata.prevversion))
            {
                ILog.Warn("版本号冲突：" + rdata.prevversion.ToString());
                revisionDict[rdata.prevversion] = rdata;
            }
            else
            {
                revisionDict.Add(rdata.prevversion, rdata);
            }
        }

       // 确保最后一个版本也有一个以它为key的起始记录
        if (!revisionDict.ContainsKey(lastVersion))
        {
            RevisionData rdata = new RevisionData();
            rdata.interversion = lastVersion;
            rdata.prevversion = lastVersion;
            rdata.publicversion = string.Empty;
            revisionDict.Add(lastVersion, rdata);
        }
    }
}


/// <summary>
/// 版本信息
/// </summary>
public class RevisionData
{
    public bool bUpgrade;
    // 由首版本到此版本需要中间经过的版本，比如当前版本为1.1.1，则此版本经过1.1.0，最终由1.1.1到1.2.0
    public string interversion;
    // 请求升级或降级的公版本
    public string publicversion;
    // 前一个版本
    public string prevversion;
    // 升级档
    public RevisionFile upgrade;
    // 降级档
    public RevisionFile degrade;

    public RevisionData()
    {
    }

    public string fileName
    {
        // Picks the package by the direction that GetUpdateVersionFiles set.
        get { return bUpgrade ? upgrade.filename : degrade.filename; }
    }
    public RevisionFile revisionFile
    {
        get { return bUpgrade ? upgrade : degrade; }
    }
}

/// <summary>
/// 下载版本文件
/// </summary>
public struct RevisionFile
{
    public string filename;
    public long size;
    public string checktype;
    public string checksum;
    public string path;

    public static RevisionFile ParseData(XMLNode element)
    {
        RevisionFile ret = new RevisionFile();
        ret.filename = element.GetValue("@filename");
        if (ret.filename == string.Empty || ret.filename == null)
        {
            ret.filename = element.GetValue("@name");
        }
        // The size attribute must be present and numeric, or long.Parse throws.
        ret.size = long.Parse(element.GetValue("@size"));
        ret.checksum = element.GetValue("@checksum");
        ret.checktype = element.GetValue("@checktype");
        ret.path = string.Empty;
        string path = element.GetValue("@path");
        if (path != string.Empty && path != null)
        {
            ret.path = path.Replace("\\", "/");
        }
        return ret;
    }
}

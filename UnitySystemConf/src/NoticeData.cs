/*
 * Holds the text and image settings for the activity and bulletin notices, starting from built-in
 * defaults that ParseData overwrites from an XML document. Node paths are written with '>' between
 * names and indexes, and only parts present in the XML replace the defaults. For the activity it
 * reads the background name, one url per PatchServer entry and the content items; for the bulletin
 * it reads only the content items.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class NoticeData
{
    public string strActBgName = "active_1.jpg";            // 活动背景图片
    public string strBulletBgName = "bulletin_1.jpg";       // 公告背景图片

    public string strActBgUrl = "http://patch.example/res/";            // 活动图片url
	/// <summary>
	/// Every activity image server url in document order; ParseData appends to it and never clears
	/// it.
	/// </summary>
	public List<string> actBgUrlList = new List<string>();			//多个服务器路径
    public string strActContent = "精彩活动";               // 活动内容

    public string strBulletinBgUrl = "http://patch.example/res/";       // 公告图片url     
    public string strBulletinContent = "更新公告";          // 公告内容

    public NoticeData()
    {       
        
    }

    public void Init()
    {

    }

    public void ParseData(string strXmlData)
    {
        StringBuilder SBAct = null;
        StringBuilder SBBul = null;

        XMLParser xml = new XMLParser();
        XMLNode host = xml.Parse(strXmlData);

        // 活动公告
        XMLNode act = host.GetNode("root>0>active>0");
        if (act != null)
        {
            string strImgXmlPath = "bgimage>0";
            XMLNode bgimage = act.GetNode(strImgXmlPath);
            strActBgName	= bgimage.GetValue("@name");

			XMLNodeList urllist = act.GetNodeList(strImgXmlPath+">PatchServer");
			int count = urllist.Count;				
			for(int i=0; i<count; ++i)
			{				
                XMLNode url = urllist[i] as XMLNode;
                // After the loop, strActBgUrl holds the last listed url.
                strActBgUrl		= url.GetValue("@url");                
				actBgUrlList.Add(strActBgUrl);
			}			
			// With no PatchServer entries the list still gets one url, the current strActBgUrl.
			if(actBgUrlList.Count == 0)
			{
				actBgUrlList.Add(strActBgUrl);
			}
			
            XMLNodeList list = act.GetNodeList("content>0>item");
            int num = list.Count;               
            // Items are joined with newlines, and a literal backslash followed by n inside a value
            // also becomes a newline; items 'A\nB' (backslash and n as text) and 'C' give three
            // lines A, B and C.
            for (int i = 0; i < num; ++i)
            {                
                XMLNode tmp = list[i] as XMLNode;
                if(SBAct == null)
                    SBAct = new StringBuilder(tmp.GetValue("@value").Replace("\\n", "\n"));
                else
                    SBAct.Append("\n"+tmp.GetValue("@value").Replace("\\n", "\n"));
            }
        }
        
        // Without any item the default activity text stays.
        if (SBAct != null)
            strActContent = SBAct.ToString();
        
        // 系统公告
        XMLNode bul = host.GetNode("root>0>bulletin>0");
        if (bul != null)
        {
            XMLNodeList list = bul.GetNodeList("content>0>item");          
            int num = list.Count;
            for (int i = 0; i < num; ++i)
            {
                XMLNode tmp = list[i] as XMLNode;
                if(SBBul == null)                   
                    SBBul = new StringBuilder(tmp.GetValue("@value").Replace("\\n", "\n"));
                else
                    SBBul.Append("\n"+tmp.GetValue("@value").Replace("\\n", "\n"));
            }
        }        

        if (SBBul != null)
            strBulletinContent = SBBul.ToString();
    }
}

/*
 * Holds one shop's display and purchase settings and moves them to and from a Packet. UnSerialize
 * reads the fields in exactly the order Serialize writes them, passing the title text and the
 * three random talk lines through CLanguage.getLanStr as they are read. Those four fields
 * therefore hold localized text, while the other strings keep what was read.
 */
using UnityEngine;
using System.Security;

public class CData_ShopBrush_Element
{
    public int m_ShopType = new int();
    public int m_ShopEntrance = new int();

    public string m_MasterModel;
    public float m_Modelcicun = new float();
    public float m_Model360 = new float();

    public int m_EntranceOrder = new int();
    public string m_EntrancePic;

    public string m_TitlePic;
    public string m_TitleText;
    public string m_TitlePaperText;
    public string m_ShopConfirmTips;
    public string m_ShopRefreshTips;

    public string m_TalkRandom1;
    public string m_TalkRandom2;
    public string m_TalkRandom3;

    public int[] m_Time;
    public int m_MoneyID = new int();
    public int[] m_Money;
    public int m_VIPLvLimitShow = new int();
    public int m_VIPLvLimit = new int();

    public int m_ShopAchievementType = new int();
    public int m_ShopCoinType = new int();
    /// <summary>
    /// Starts true and is not part of the packet data; only SetError changes it.
    /// </summary>
    public bool m_bError = true;

    public CData_ShopBrush_Element()
    {
    }

    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }

    /// <summary>
    /// Ints, floats, strings and int arrays are interleaved, so one read out of order would shift
    /// every field after it; keep this list matched to Serialize.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ShopType = sPack.GetInt();
        m_ShopEntrance = sPack.GetInt();
        m_MasterModel = sPack.GetString();
        m_Modelcicun = sPack.GetFloat();
        m_Model360 = sPack.GetFloat();
        m_EntranceOrder = sPack.GetInt();
        m_EntrancePic = sPack.GetString();
        m_TitlePic = sPack.GetString();
        m_TitleText = sPack.GetString();
        // Only m_TitleText and the three talk strings are localized; m_TitlePaperText and both
        // tips strings keep the packet text.
        m_TitleText = CLanguage.getLanStr(m_TitleText);
        m_TitlePaperText = sPack.GetString();
        m_ShopConfirmTips = sPack.GetString();
        m_ShopRefreshTips = sPack.GetString();
        m_TalkRandom1 = sPack.GetString();
        m_TalkRandom1 = CLanguage.getLanStr(m_TalkRandom1);
        m_TalkRandom2 = sPack.GetString();
        m_TalkRandom2 = CLanguage.getLanStr(m_TalkRandom2);
        m_TalkRandom3 = sPack.GetString();
        m_TalkRandom3 = CLanguage.getLanStr(m_TalkRandom3);
        m_Time = sPack.GetIntAry1();
        m_MoneyID = sPack.GetInt();
        m_Money = sPack.GetIntAry1();
        m_VIPLvLimitShow = sPack.GetInt();
        m_VIPLvLimit = sPack.GetInt();
        m_ShopAchievementType = sPack.GetInt();
        m_ShopCoinType = sPack.GetInt();
    }
	
	/// <summary>
	/// Writes the four localized strings as they are held, so a later UnSerialize passes them
	/// through getLanStr again.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ShopType);
		sPack.PutInt(m_ShopEntrance);
		sPack.PutStringNoZeroEnd(m_MasterModel);
		sPack.PutFloat(m_Modelcicun);
		sPack.PutFloat(m_Model360);
		sPack.PutInt(m_EntranceOrder);
		sPack.PutStringNoZeroEnd(m_EntrancePic);
		sPack.PutStringNoZeroEnd(m_TitlePic);
		sPack.PutStringNoZeroEnd(m_TitleText);
        sPack.PutStringNoZeroEnd(m_TitlePaperText);
		sPack.PutStringNoZeroEnd(m_ShopConfirmTips);
        sPack.PutStringNoZeroEnd(m_ShopRefreshTips);
		sPack.PutStringNoZeroEnd(m_TalkRandom1);
		sPack.PutStringNoZeroEnd(m_TalkRandom2);
		sPack.PutStringNoZeroEnd(m_TalkRandom3);
		sPack.PutIntAry1(m_Time);
		sPack.PutInt(m_MoneyID);
		sPack.PutIntAry1(m_Money);
		sPack.PutInt(m_VIPLvLimitShow);
		sPack.PutInt(m_VIPLvLimit);
		sPack.PutInt(m_ShopAchievementType);
        sPack.PutInt(m_ShopCoinType);
	}
}

/*
 * Holds one rank reward entry and converts it to and from a Packet. The entry has a pack type and
 * id, a display name and icon, three item id and float count pairs, float diamond, coin and battle
 * rewards, an email title and text, and an integer time.
 */
using UnityEngine;

public class CData_PvpRankReward_Element
{
    public int m_PackType;
    public int m_PackId;
    public string m_ShowName;
    public string m_icon;
    public int m_ItemID1;
    public float m_ItemNums1;
    public int m_ItemID2;
    public float m_ItemNums2;
    public int m_ItemID3;
    public float m_ItemNums3;
    public float m_DiamondReward;
    public float m_CoinReward;
    public float m_BattleReward;
    public string m_EmailTitle;
    public string m_EmailDoc;
    public int m_Time;
    /// <summary>
    /// Defaults to true until SetError(false) is called.
    /// </summary>
    public bool m_bError = true;
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// Item counts and the three rewards are floats, so these reads must stay GetFloat at the same
    /// positions where Serialize uses PutFloat.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        this.m_PackType = sPack.GetInt();
        this.m_PackId = sPack.GetInt();
        this.m_ShowName = sPack.GetString();
        this.m_icon = sPack.GetString();
        this.m_ItemID1 = sPack.GetInt();
        this.m_ItemNums1 = sPack.GetFloat();
        this.m_ItemID2 = sPack.GetInt();
        this.m_ItemNums2 = sPack.GetFloat();
        this.m_ItemID3 = sPack.GetInt();
        this.m_ItemNums3 = sPack.GetFloat();
        this.m_DiamondReward = sPack.GetFloat();
        this.m_CoinReward = sPack.GetFloat();
        this.m_BattleReward = sPack.GetFloat();
        this.m_EmailTitle = sPack.GetString();
        this.m_EmailDoc = sPack.GetString();
        this.m_Time = sPack.GetInt();
    }
    /// <summary>
    /// Writes fields in the exact sequence UnSerialize reads them, since the packet has no field
    /// tags.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_PackType);
        sPack.PutInt(this.m_PackId);
        sPack.PutStringNoZeroEnd(this.m_ShowName);
        sPack.PutStringNoZeroEnd(this.m_icon);
        sPack.PutInt(this.m_ItemID1);
        sPack.PutFloat(this.m_ItemNums1);
        sPack.PutInt(this.m_ItemID2);
        sPack.PutFloat(this.m_ItemNums2);
        sPack.PutInt(this.m_ItemID3);
        sPack.PutFloat(this.m_ItemNums3);
        sPack.PutFloat(this.m_DiamondReward);
        sPack.PutFloat(this.m_CoinReward);
        sPack.PutFloat(this.m_BattleReward);
        sPack.PutStringNoZeroEnd(this.m_EmailTitle);
        sPack.PutStringNoZeroEnd(this.m_EmailDoc);
        sPack.PutInt(this.m_Time);
    }
};

/*
 * Holds one poster record (an ID, atlas and picture icon names, and two int arrays for level and
 * region) and moves it to and from a Packet in one fixed field order.
 */
using UnityEngine;
using System.Text;

public class CData_Poster_Element
{
    public int m_ID;//ID
    public string m_PosterAtlas;//海报图集Icon
    public string m_PosterPic;//海报图Icon
    public int[] m_PosterLvl;//海报的等级限制
    public int[] m_PosterReg;//活动开放的区域及所属服务器（海报）

    /// <summary>
    /// Starts true. Only code that calls SetError(false) marks the record as real data.
    /// </summary>
    public bool m_bError = true;

    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        this.m_bError = bError;
    }

    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_PosterAtlas = sPack.GetString();
        m_PosterPic = sPack.GetString();
        m_PosterLvl = sPack.GetIntAry1();
        m_PosterReg = sPack.GetIntAry1();
    }

    /// <summary>
    /// Writes the fields in the order UnSerialize reads them. Changing either method alone shifts
    /// every later field.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_ID);
        sPack.PutStringNoZeroEnd(this.m_PosterAtlas);
        sPack.PutStringNoZeroEnd(this.m_PosterPic);
        sPack.PutIntAry1(this.m_PosterLvl);
        sPack.PutIntAry1(this.m_PosterReg);
    }
}

/*
 * Holds one world-map ectype entry and converts it to and from a Packet, reading and writing
 * sixteen fields in one fixed order. UnSerialize passes three of the strings through
 * CLanguage.getLanStr right after reading them. Serialize writes whatever the fields hold at that
 * moment, so the order of the two methods must stay identical.
 */
using System.Text;
using ResMgr;
using UnityEngine;//调试用


public class CData_EctypeWorldCfg_Element
{
    public int m_ID ;   //副本编号（原关卡ID）
    public int m_EctypeAbility ;   //副本能力
    public int m_ChapterID ;   //章节ID
    public int m_index ;   //所属副本组
    public int m_EctypeNum ;   //副本数量
    public string m_EctypeFlagName ;   //副本标志名
    public string m_EctypeGName ;   //N星星关卡名
    public string m_EctypeActOpenShow ;   //解锁提示
    public float[] m_EctypePos ;   //节点位置描述
    public string m_EctypeModel ;   //景观物件模型
    public string m_ActLine ;   //绘制路线
    public float[] m_MonsterPos ;   //怪物位置描述
    public string m_UnitName ;   //副本名称
    public float m_MonsterFace ;   //怪物方向
    public string[] m_UnpassState ;   //未通关状态
    public string[] m_PassState ;   //通关状态
    /// <summary>
    /// Starts true and is neither written nor read by the Packet methods, so a caller has to set
    /// it.
    /// </summary>
    public bool m_bError = true;

    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    //反序列化
    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_EctypeAbility = sPack.GetInt();
        m_ChapterID = sPack.GetInt();
        m_index = sPack.GetInt();
        m_EctypeNum = sPack.GetInt();
        m_EctypeFlagName = sPack.GetString();
        // Each of these three strings is replaced by the result of getLanStr, while m_EctypeModel,
        // m_ActLine and m_UnitName are kept as read. Serialize writes back the replaced values, so
        // unpacking, packing and unpacking again passes getLanStr its own earlier output.
        m_EctypeFlagName = CLanguage.getLanStr(m_EctypeFlagName);
        m_EctypeGName = sPack.GetString();
        m_EctypeGName = CLanguage.getLanStr(m_EctypeGName);
        m_EctypeActOpenShow = sPack.GetString();
        m_EctypeActOpenShow = CLanguage.getLanStr(m_EctypeActOpenShow);
        m_EctypePos = sPack.GetFloatAry1();
        m_EctypeModel = sPack.GetString();
        m_ActLine = sPack.GetString();
        m_MonsterPos = sPack.GetFloatAry1();
        m_UnitName = sPack.GetString();
        m_MonsterFace = sPack.GetFloat();
        m_UnpassState = sPack.GetStringAry1();
        m_PassState = sPack.GetStringAry1();
    }
    //序列化
    public void Serialize(ref Packet sPack)
    {
        // Must mirror UnSerialize field for field, including the single float m_MonsterFace
        // between m_UnitName and the two string arrays.
        sPack.PutInt(m_ID);
        sPack.PutInt(m_EctypeAbility);
        sPack.PutInt(m_ChapterID);
        sPack.PutInt(m_index);
        sPack.PutInt(m_EctypeNum);
        sPack.PutStringNoZeroEnd(m_EctypeFlagName);
        sPack.PutStringNoZeroEnd(m_EctypeGName);
        sPack.PutStringNoZeroEnd(m_EctypeActOpenShow);
        sPack.PutFloatAry1(m_EctypePos);
        sPack.PutStringNoZeroEnd(m_EctypeModel);
        sPack.PutStringNoZeroEnd(m_ActLine);
        sPack.PutFloatAry1(m_MonsterPos);
        sPack.PutStringNoZeroEnd(m_UnitName);
        sPack.PutFloat(m_MonsterFace);
        sPack.PutStringAry1(m_UnpassState);
        sPack.PutStringAry1(m_PassState);
    }
    public CData_EctypeWorldCfg_Element()
    {
    }
}//数据结构体 public class CData_EctypeWorldCfg_Element

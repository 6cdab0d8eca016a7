/*
 * Holds one row of the effect configuration as public fields and converts it to and from the
 * packed Packet form. UnSerialize reads every field in a fixed order and Serialize writes the same
 * fields in that same order, so the two methods must be edited together. Inserting, removing or
 * reordering a field in only one of them shifts every later value. Two text fields are localized
 * as they are read, and the error flag starts set until it is cleared.
 */
using UnityEngine;



/// <summary>
/// Plain data holder with no validation. Every value read from the packet is stored as is.
/// </summary>
public class CData_effect_Element
{
    /// <summary>
    /// Starts as true, so an element counts as in error until SetError(false) is called on it.
    /// </summary>
    public bool m_bError = true;
    public int m_EffectID;
    public string m_tip1;
    public int m_Element;
    public int m_HurtType;
    public int m_EffectLV;
    public int m_OperEnum;
    public float m_Value0;
    public float m_Value1;
    public float m_Value2;
    public float m_Value3;
    public int m_ChanTatolTime;
    public int m_ChanIntTime;
    public int m_IsControlEff;
    public int m_IsHover;
    public int m_KoAddTime;
    public int m_CraneAddTime;
    public int m_IsPosition;
    public int m_IsStopSkill;
    public int m_EffType;
    /// <summary>
    /// Moved as whole arrays through GetIntAry1 and PutIntAry1 rather than as fixed slots.
    /// </summary>
    public int[] m_InterType;
    public int[] m_InterIDList;
    public int m_OverMax;
    /// <summary>
    /// Jagged two-level string arrays, read and written as a unit by GetStringAry2 and
    /// PutStringAry2.
    /// </summary>
    public string[][] m_HitEff;
    public string[][] m_KeepEff;
    public int m_LayerEff;
    public int m_BaseHit;
    public int m_IsHit;
    /// <summary>
    /// Covers three layers. Each layer has three attribute ID/value pairs here and three float
    /// parameters further down, all kept as separate fields rather than arrays.
    /// </summary>
    public string m_Layer1AttrID1;
    public int m_Layer1AttrValue1;
    public string m_Layer1AttrID2;
    public int m_Layer1AttrValue2;
    public string m_Layer1AttrID3;
    public int m_Layer1AttrValue3;
    public string m_Layer2AttrID1;
    public int m_Layer2AttrValue1;
    public string m_Layer2AttrID2;
    public int m_Layer2AttrValue2;
    public string m_Layer2AttrID3;
    public int m_Layer2AttrValue3;
    public string m_Layer3AttrID1;
    public int m_Layer3AttrValue1;
    public string m_Layer3AttrID2;
    public int m_Layer3AttrValue2;
    public string m_Layer3AttrID3;
    public int m_Layer3AttrValue3;
    public int m_OperType;
    public string m_OperAttrID;
    public int m_AttType;
    public int m_BaseNum;
    public float m_LvupNum;
    public float m_Layer1Para1;
    public float m_Layer1Para2;
    public float m_Layer1Para3;
    public float m_Layer2Para1;
    public float m_Layer2Para2;
    public float m_Layer2Para3;
    public float m_Layer3Para1;
    public float m_Layer3Para2;
    public float m_Layer3Para3;
    public int m_Shake;
    public string m_HitSound;
    public string m_EffectText;
    public int m_MoveAfterimage;
    public float m_AfterimageInfo;
    public float[] m_AfterimageColor;

    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }


    /// <summary>
    /// Reads the fields in declaration order from the packet's current position. The byte loader
    /// calls this repeatedly on one packet, so these reads must consume exactly what Serialize
    /// writes for one record.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_EffectID = sPack.GetInt();
        m_tip1 = sPack.GetString();
        // The raw string is replaced by its CLanguage.getLanStr result, so m_tip1 holds the
        // looked-up text from here on. m_EffectText below is handled the same way.
        m_tip1 = CLanguage.getLanStr(m_tip1);
        m_Element = sPack.GetInt();
        m_HurtType = sPack.GetInt();
        m_EffectLV = sPack.GetInt();
        m_OperEnum = sPack.GetInt();
        m_Value0 = sPack.GetFloat();
        m_Value1 = sPack.GetFloat();
        m_Value2 = sPack.GetFloat();
        m_Value3 = sPack.GetFloat();
        m_ChanTatolTime = sPack.GetInt();
        m_ChanIntTime = sPack.GetInt();
        m_IsControlEff = sPack.GetInt();
        m_IsHover = sPack.GetInt();
        m_KoAddTime = sPack.GetInt();
        m_CraneAddTime = sPack.GetInt();
        m_IsPosition = sPack.GetInt();
        m_IsStopSkill = sPack.GetInt();
        m_EffType = sPack.GetInt();
        // Each Get call here must match the type written at the same position by Serialize.
        // Reading an int array where a float array was written would misalign the rest of the
        // record.
        m_InterType = sPack.GetIntAry1();
        m_InterIDList = sPack.GetIntAry1();
        m_OverMax = sPack.GetInt();
        m_HitEff = sPack.GetStringAry2();
        m_KeepEff = sPack.GetStringAry2();
        m_LayerEff = sPack.GetInt();
        m_BaseHit = sPack.GetInt();
        m_IsHit = sPack.GetInt();
        m_Layer1AttrID1 = sPack.GetString();
        m_Layer1AttrValue1 = sPack.GetInt();
        m_Layer1AttrID2 = sPack.GetString();
        m_Layer1AttrValue2 = sPack.GetInt();
        m_Layer1AttrID3 = sPack.GetString();
        m_Layer1AttrValue3 = sPack.GetInt();
        m_Layer2AttrID1 = sPack.GetString();
        m_Layer2AttrValue1 = sPack.GetInt();
        m_Layer2AttrID2 = sPack.GetString();
        m_Layer2AttrValue2 = sPack.GetInt();
        m_Layer2AttrID3 = sPack.GetString();
        m_Layer2AttrValue3 = sPack.GetInt();
        m_Layer3AttrID1 = sPack.GetString();
        m_Layer3AttrValue1 = sPack.GetInt();
        m_Layer3AttrID2 = sPack.GetString();
        m_Layer3AttrValue2 = sPack.GetInt();
        m_Layer3AttrID3 = sPack.GetString();
        m_Layer3AttrValue3 = sPack.GetInt();
        m_OperType = sPack.GetInt();
        m_OperAttrID = sPack.GetString();
        m_AttType = sPack.GetInt();
        m_BaseNum = sPack.GetInt();
        m_LvupNum = sPack.GetFloat();
        m_Layer1Para1 = sPack.GetFloat();
        m_Layer1Para2 = sPack.GetFloat();
        m_Layer1Para3 = sPack.GetFloat();
        m_Layer2Para1 = sPack.GetFloat();
        m_Layer2Para2 = sPack.GetFloat();
        m_Layer2Para3 = sPack.GetFloat();
        m_Layer3Para1 = sPack.GetFloat();
        m_Layer3Para2 = sPack.GetFloat();
        m_Layer3Para3 = sPack.GetFloat();
        m_Shake = sPack.GetInt();
        m_HitSound = sPack.GetString();
        m_EffectText = sPack.GetString();
        m_EffectText = CLanguage.getLanStr(m_EffectText);
        m_MoveAfterimage = sPack.GetInt();
        m_AfterimageInfo = sPack.GetFloat();
        m_AfterimageColor = sPack.GetFloatAry1();
    }

    /// <summary>
    /// Writes the fields in exactly the order UnSerialize reads them. Strings go out through
    /// PutStringNoZeroEnd and are read back through GetString.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_EffectID);
        // m_tip1 and m_EffectText are written as they currently stand. After UnSerialize, the
        // packet therefore receives the localized text rather than the string originally read in.
        sPack.PutStringNoZeroEnd(m_tip1);
        sPack.PutInt(m_Element);
        sPack.PutInt(m_HurtType);
        sPack.PutInt(m_EffectLV);
        sPack.PutInt(m_OperEnum);
        sPack.PutFloat(m_Value0);
        sPack.PutFloat(m_Value1);
        sPack.PutFloat(m_Value2);
        sPack.PutFloat(m_Value3);
        sPack.PutInt(m_ChanTatolTime);
        sPack.PutInt(m_ChanIntTime);
        sPack.PutInt(m_IsControlEff);
        sPack.PutInt(m_IsHover);
        sPack.PutInt(m_KoAddTime);
        sPack.PutInt(m_CraneAddTime);
        sPack.PutInt(m_IsPosition);
        sPack.PutInt(m_IsStopSkill);
        sPack.PutInt(m_EffType);
        sPack.PutIntAry1(m_InterType);
        sPack.PutIntAry1(m_InterIDList);
        sPack.PutInt(m_OverMax);
        sPack.PutStringAry2(m_HitEff);
        sPack.PutStringAry2(m_KeepEff);
        sPack.PutInt(m_LayerEff);
        sPack.PutInt(m_BaseHit);
        sPack.PutInt(m_IsHit);
        sPack.PutStringNoZeroEnd(m_Layer1AttrID1);
        sPack.PutInt(m_Layer1AttrValue1);
        sPack.PutStringNoZeroEnd(m_Layer1AttrID2);
        sPack.PutInt(m_Layer1AttrValue2);
        sPack.PutStringNoZeroEnd(m_Layer1AttrID3);
        sPack.PutInt(m_Layer1AttrValue3);
        sPack.PutStringNoZeroEnd(m_Layer2AttrID1);
        sPack.PutInt(m_Layer2AttrValue1);
        sPack.PutStringNoZeroEnd(m_Layer2AttrID2);
        sPack.PutInt(m_Layer2AttrValue2);
        sPack.PutStringNoZeroEnd(m_Layer2AttrID3);
        sPack.PutInt(m_Layer2AttrValue3);
        sPack.PutStringNoZeroEnd(m_Layer3AttrID1);
        sPack.PutInt(m_Layer3AttrValue1);
        sPack.PutStringNoZeroEnd(m_Layer3AttrID2);
        sPack.PutInt(m_Layer3AttrValue2);
        sPack.PutStringNoZeroEnd(m_Layer3AttrID3);
        sPack.PutInt(m_Layer3AttrValue3);
        sPack.PutInt(m_OperType);
        sPack.PutStringNoZeroEnd(m_OperAttrID);
        sPack.PutInt(m_AttType);
        sPack.PutInt(m_BaseNum);
        sPack.PutFloat(m_LvupNum);
        sPack.PutFloat(m_Layer1Para1);
        sPack.PutFloat(m_Layer1Para2);
        sPack.PutFloat(m_Layer1Para3);
        sPack.PutFloat(m_Layer2Para1);
        sPack.PutFloat(m_Layer2Para2);
        sPack.PutFloat(m_Layer2Para3);
        sPack.PutFloat(m_Layer3Para1);
        sPack.PutFloat(m_Layer3Para2);
        sPack.PutFloat(m_Layer3Para3);
        sPack.PutInt(m_Shake);
        sPack.PutStringNoZeroEnd(m_HitSound);
        sPack.PutStringNoZeroEnd(m_EffectText);
        sPack.PutInt(m_MoveAfterimage);
        sPack.PutFloat(m_AfterimageInfo);
        // The float array is the last item of a record. Any field added after it must also be read
        // after GetFloatAry1 in UnSerialize.
        sPack.PutFloatAry1(m_AfterimageColor);
    }
}

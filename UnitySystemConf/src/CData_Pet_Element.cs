/*
 * Describes one pet row: its unlock requirements, display assets, model settings and six pairs of
 * attribute type and bonus. UnSerialize reads every field from a Packet in a fixed order,
 * localizes the name and text fields, and mirrors the six attribute pairs into m_EnumAttr so they
 * can be reached by index. Serialize writes the named fields in the same order but leaves out the
 * index array. GetEnumAttr only returns data after UnSerialize has filled the array.
 */
using UnityEngine;
/// <summary>
/// Field order in UnSerialize and Serialize must match, because the packet carries no field names.
/// </summary>
public class CData_Pet_Element
{
    //宠物编号
    public int m_PetID;
    //加成等级
    public int m_AttLv;
    //需要等级
    public int m_Lvlimite;
    //需要激活武将
    public int[] m_NeedHero;
    //需求武将品质
    public int m_HeroQualityValue;
    //材料
    public int[] m_Material;
    //激活武将加技能
    public int m_AddHeroSkill;
    //宠物重复加技能
    public int m_AddPetSkill;
    //宠物名字
    public string m_Name;
    //宠物头像
    public string m_PetHeadPic;
    //未激活效果说明
    public string m_NoActiveDis;
    //激活效果说明
    public string m_Dis;
    //光环技能图标
    public string m_SkillIcon;
    //光环技能名称
    public string m_HaloSkillName;
    //背景图
    public string m_BgPicture;
    //模型缩放大小
    public float m_ModelScale;
    //模型偏移
    public float m_ModelAngle;
    //播放动画
    public string[] m_PlayAnim;
    //挂点特效
    public string m_ModelEffect;
    //加技能位置类型1辅助2攻击3防御
    public int[] m_HaloPosType;
    //属性类型
    public int m_AttrType1;
    //属性加成
    public int m_Value1;
    //属性类型
    public int m_AttrType2;
    //属性加成
    public int m_Value2;
    //属性类型
    public int m_AttrType3;
    //属性加成
    public int m_Value3;
    //属性类型
    public int m_AttrType4;
    //属性加成
    public int m_Value4;
    //属性类型
    public int m_AttrType5;
    //属性加成
    public int m_Value5;
    //属性类型
    public int m_AttrType6;
    //属性加成
    public int m_Value6;
    /// <summary>
    /// Starts as true, so an element that has not had SetError(false) called on it reports an
    /// error.
    /// </summary>
    public bool m_bError = true;
    /// <summary>
    /// Type n sits at index 2(n-1) and its bonus at 2(n-1)+1. For example, EA_AttrType3 is 4 and
    /// EA_Value3 is 5, and emAttr_Max gives the array size of 12.
    /// </summary>
    public enum emAttr
    {
        EA_AttrType1 = 0,
        EA_Value1 = 1,
        EA_AttrType2 = 2,
        EA_Value2 = 3,
        EA_AttrType3 = 4,
        EA_Value3 = 5,
        EA_AttrType4 = 6,
        EA_Value4 = 7,
        EA_AttrType5 = 8,
        EA_Value5 = 9,
        EA_AttrType6 = 10,
        EA_Value6 = 11,
        emAttr_Max = 12,
    }
    /// <summary>
    /// Filled only by UnSerialize, so an element built any other way holds zeros here.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    //--------------------------------------
    public CData_Pet_Element()
    {
    }
    //--------------------------------------
    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    //--------------------------------------
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }
    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }
    //--------------------------------------
    public void UnSerialize(Packet sPack)
    {
        m_PetID = sPack.GetInt();
        m_AttLv = sPack.GetInt();
        m_Lvlimite = sPack.GetInt();
        m_NeedHero = sPack.GetIntAry1();
        m_HeroQualityValue = sPack.GetInt();
        m_Material = sPack.GetIntAry1();
        m_AddHeroSkill = sPack.GetInt();
        m_AddPetSkill = sPack.GetInt();
        // The name, both descriptions and the halo skill name are replaced by their
        // CLanguage.getLanStr result. Picture, icon and effect names stay raw.
        m_Name = sPack.GetString();
        m_Name = CLanguage.getLanStr(m_Name);
        m_PetHeadPic = sPack.GetString();
        m_NoActiveDis = sPack.GetString();
        m_NoActiveDis = CLanguage.getLanStr(m_NoActiveDis);
        m_Dis = sPack.GetString();
        m_Dis = CLanguage.getLanStr(m_Dis);
        m_SkillIcon = sPack.GetString();
        m_HaloSkillName = sPack.GetString();
        m_HaloSkillName = CLanguage.getLanStr(m_HaloSkillName);
        m_BgPicture = sPack.GetString();
        m_ModelScale = sPack.GetFloat();
        m_ModelAngle = sPack.GetFloat();
        m_PlayAnim = sPack.GetStringAry1();
        m_ModelEffect = sPack.GetString();
        m_HaloPosType = sPack.GetIntAry1();
        // Each attribute field is copied into m_EnumAttr right after it is read, so the named
        // field and the indexed slot hold the same number.
        m_AttrType1 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_AttrType1, m_AttrType1);
        m_Value1 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Value1, m_Value1);
        m_AttrType2 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_AttrType2, m_AttrType2);
        m_Value2 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Value2, m_Value2);
        m_AttrType3 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_AttrType3, m_AttrType3);
        m_Value3 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Value3, m_Value3);
        m_AttrType4 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_AttrType4, m_AttrType4);
        m_Value4 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Value4, m_Value4);
        m_AttrType5 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_AttrType5, m_AttrType5);
        m_Value5 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Value5, m_Value5);
        m_AttrType6 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_AttrType6, m_AttrType6);
        m_Value6 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Value6, m_Value6);
    }
    //--------------------------------------
    public void Serialize(ref Packet sPack)
    {
        // The localized strings are written back as they are currently held, followed by the six
        // attribute pairs. m_EnumAttr is not written, because UnSerialize rebuilds it.
        sPack.PutInt(m_PetID);
        sPack.PutInt(m_AttLv);
        sPack.PutInt(m_Lvlimite);
        sPack.PutIntAry1(m_NeedHero);
        sPack.PutInt(m_HeroQualityValue);
        sPack.PutIntAry1(m_Material);
        sPack.PutInt(m_AddHeroSkill);
        sPack.PutInt(m_AddPetSkill);
        sPack.PutStringNoZeroEnd(m_Name);
        sPack.PutStringNoZeroEnd(m_PetHeadPic);
        sPack.PutStringNoZeroEnd(m_NoActiveDis);
        sPack.PutStringNoZeroEnd(m_Dis);
        sPack.PutStringNoZeroEnd(m_SkillIcon);
        sPack.PutStringNoZeroEnd(m_HaloSkillName);
        sPack.PutStringNoZeroEnd(m_BgPicture);
        sPack.PutFloat(m_ModelScale);
        sPack.PutFloat(m_ModelAngle);
        sPack.PutStringAry1(m_PlayAnim);
        sPack.PutStringNoZeroEnd(m_ModelEffect);
        sPack.PutIntAry1(m_HaloPosType);
        sPack.PutInt(m_AttrType1);
        sPack.PutInt(m_Value1);
        sPack.PutInt(m_AttrType2);
        sPack.PutInt(m_Value2);
        sPack.PutInt(m_AttrType3);
        sPack.PutInt(m_Value3);
        sPack.PutInt(m_AttrType4);
        sPack.PutInt(m_Value4);
        sPack.PutInt(m_AttrType5);
        sPack.PutInt(m_Value5);
        sPack.PutInt(m_AttrType6);
        sPack.PutInt(m_Value6);
    }
    //--------------------------------------
}

/// <summary>
/// Attribute keys of a hero record, the indices into CData_Hero_Element.m_EnumAttr; they are the
/// CData_Hero_Element.emAttr values under the names the table loader uses.
/// </summary>
public static class Attr
{
    /// <summary>
    /// Each constant is the int value of the emAttr member with the same stem, so array indexing
    /// and switch labels can use a plain int. Because they are const, callers receive the value at
    /// compile time, and a reordered emAttr reaches them only when they are rebuilt.
    /// </summary>
    public static class ENUM_ATTR
    {
        /// <summary>
        /// Each value comes from its emAttr member, not from its place in this list, so reordering
        /// or inserting lines here changes no value.
        /// </summary>
        public const int ATTR_HPGROWTH = (int)CData_Hero_Element.emAttr.EA_HpGrowth;
        public const int ATTR_ATTGROWTH = (int)CData_Hero_Element.emAttr.EA_AttGrowth;
        public const int ATTR_LIGHTDEFGROWTH = (int)CData_Hero_Element.emAttr.EA_LightDefGrowth;
        public const int ATTR_DARKDEFGROWTH = (int)CData_Hero_Element.emAttr.EA_DarkDefGrowth;
        public const int ATTR_ATTSPEED = (int)CData_Hero_Element.emAttr.EA_AttSpeed;
        public const int ATTR_MP = (int)CData_Hero_Element.emAttr.EA_Mp;
        public const int ATTR_MPTIMEGROWTH = (int)CData_Hero_Element.emAttr.EA_MpTimeGrowth;
        public const int ATTR_MPTIMEGROWTHPER = (int)CData_Hero_Element.emAttr.EA_MpTimeGrowthPer;
        public const int ATTR_ABILITY = (int)CData_Hero_Element.emAttr.EA_Ability;
        public const int ATTR_HP = (int)CData_Hero_Element.emAttr.EA_Hp;
        public const int ATTR_ATT = (int)CData_Hero_Element.emAttr.EA_Att;
        public const int ATTR_LIGHTDEF = (int)CData_Hero_Element.emAttr.EA_LightDef;
        public const int ATTR_DARKDEF = (int)CData_Hero_Element.emAttr.EA_DarkDef;
        public const int ATTR_LIGHTTHROUGH = (int)CData_Hero_Element.emAttr.EA_LightThrough;
        public const int ATTR_DARKTHROUGH = (int)CData_Hero_Element.emAttr.EA_DarkThrough;
        public const int ATTR_HITODDS = (int)CData_Hero_Element.emAttr.EA_HitOdds;
        public const int ATTR_DODGE = (int)CData_Hero_Element.emAttr.EA_Dodge;
        public const int ATTR_SORB = (int)CData_Hero_Element.emAttr.EA_Sorb;
        public const int ATTR_CRIT = (int)CData_Hero_Element.emAttr.EA_Crit;
        public const int ATTR_CRITSUB = (int)CData_Hero_Element.emAttr.EA_CritSub;
        public const int ATTR_CRITMULTADD = (int)CData_Hero_Element.emAttr.EA_CritMultAdd;
        public const int ATTR_CRITMULTSUB = (int)CData_Hero_Element.emAttr.EA_CritMultSub;
        public const int ATTR_TREATADD = (int)CData_Hero_Element.emAttr.EA_TreatAdd;
        public const int ATTR_BETREATADD = (int)CData_Hero_Element.emAttr.EA_BeTreatAdd;
        /// <summary>
        /// The Per keys from HpPer to DarkDefPer are separate constants beside the flat Hp, Att,
        /// LightDef and DarkDef keys with the same stems. Code that wants both must read both.
        /// </summary>
        public const int ATTR_HPPER = (int)CData_Hero_Element.emAttr.EA_HpPer;
        public const int ATTR_ATTPER = (int)CData_Hero_Element.emAttr.EA_AttPer;
        public const int ATTR_LIGHTDEFPER = (int)CData_Hero_Element.emAttr.EA_LightDefPer;
        public const int ATTR_DARKDEFPER = (int)CData_Hero_Element.emAttr.EA_DarkDefPer;
        public const int ATTR_LIGHTHURTADD = (int)CData_Hero_Element.emAttr.EA_LightHurtAdd;
        public const int ATTR_DARKHURTADD = (int)CData_Hero_Element.emAttr.EA_DarkHurtAdd;
        public const int ATTR_LIGHTHURTSUB = (int)CData_Hero_Element.emAttr.EA_LightHurtSub;
        public const int ATTR_DARKHURTSUB = (int)CData_Hero_Element.emAttr.EA_DarkHurtSub;
        public const int ATTR_FLOATRES = (int)CData_Hero_Element.emAttr.EA_FloatRes;
        public const int ATTR_SILENCERES = (int)CData_Hero_Element.emAttr.EA_SilenceRes;
        public const int ATTR_DIZZYRES = (int)CData_Hero_Element.emAttr.EA_DizzyRes;
        public const int ATTR_PUSHRES = (int)CData_Hero_Element.emAttr.EA_PushRes;
        public const int ATTR_BLOCK = (int)CData_Hero_Element.emAttr.EA_Block;
        public const int ATTR_REALDAMAGE = (int)CData_Hero_Element.emAttr.EA_RealDamage;
        public const int ATTR_BASEMP = (int)CData_Hero_Element.emAttr.EA_BaseMp;
        public const int ATTR_HPPASSGROWTH = (int)CData_Hero_Element.emAttr.EA_HpPassGrowth;
        public const int ATTR_MPPASSGROWTH = (int)CData_Hero_Element.emAttr.EA_MpPassGrowth;
        /// <summary>
        /// There are four Add keys and four Sub keys with matching stems. The code here fixes no
        /// distance between an Add key and its Sub key, so each must be looked up by its own name.
        /// </summary>
        public const int ATTR_HUMANHURTADD = (int)CData_Hero_Element.emAttr.EA_HumanHurtAdd;
        public const int ATTR_BLOODHURTADD = (int)CData_Hero_Element.emAttr.EA_BloodHurtAdd;
        public const int ATTR_WOLFHURTADD = (int)CData_Hero_Element.emAttr.EA_WolfHurtAdd;
        public const int ATTR_DEVILHURTADD = (int)CData_Hero_Element.emAttr.EA_DevilHurtAdd;
        public const int ATTR_HUMANHURTSUB = (int)CData_Hero_Element.emAttr.EA_HumanHurtSub;
        public const int ATTR_BLOODHURTSUB = (int)CData_Hero_Element.emAttr.EA_BloodHurtSub;
        public const int ATTR_WOLFHURTSUB = (int)CData_Hero_Element.emAttr.EA_WolfHurtSub;
        public const int ATTR_DEVILHURTSUB = (int)CData_Hero_Element.emAttr.EA_DevilHurtSub;
        public const int ATTR_KICKOFFRES = (int)CData_Hero_Element.emAttr.EA_KickOffRes;
        public const int ATTR_BITOFFRES = (int)CData_Hero_Element.emAttr.EA_BitOffRes;
        public const int ATTR_COMBOSUSS = (int)CData_Hero_Element.emAttr.EA_ComboSuss;
        public const int ATTR_COMBORES = (int)CData_Hero_Element.emAttr.EA_ComboRes;
        public const int ATTR_TOTALHURTSUB = (int)CData_Hero_Element.emAttr.EA_TotalHurtSub;
        /// <summary>
        /// The numbered Element keys are consecutive only if emAttr makes them so. Loops over them
        /// should name each constant rather than compute ATTR_ELEMENTADD1 + i.
        /// </summary>
        public const int ATTR_ELEMENTADD1 = (int)CData_Hero_Element.emAttr.EA_ElementAdd1;
        public const int ATTR_ELEMENTADD2 = (int)CData_Hero_Element.emAttr.EA_ElementAdd2;
        public const int ATTR_ELEMENTADD3 = (int)CData_Hero_Element.emAttr.EA_ElementAdd3;
        public const int ATTR_ELEMENTADD4 = (int)CData_Hero_Element.emAttr.EA_ElementAdd4;
        public const int ATTR_ELEMENTADD5 = (int)CData_Hero_Element.emAttr.EA_ElementAdd5;
        public const int ATTR_ELEMENTADD6 = (int)CData_Hero_Element.emAttr.EA_ElementAdd6;
        public const int ATTR_ELEMENTSUB1 = (int)CData_Hero_Element.emAttr.EA_ElementSub1;
        public const int ATTR_ELEMENTSUB2 = (int)CData_Hero_Element.emAttr.EA_ElementSub2;
        public const int ATTR_ELEMENTSUB3 = (int)CData_Hero_Element.emAttr.EA_ElementSub3;
        public const int ATTR_ELEMENTSUB4 = (int)CData_Hero_Element.emAttr.EA_ElementSub4;
        public const int ATTR_ELEMENTSUB5 = (int)CData_Hero_Element.emAttr.EA_ElementSub5;
        /// <summary>
        /// This is the last constant listed, which need not be the highest emAttr value. Array
        /// sizes should therefore come from emAttr, not from this list.
        /// </summary>
        public const int ATTR_ELEMENTSUB6 = (int)CData_Hero_Element.emAttr.EA_ElementSub6;
    }
}

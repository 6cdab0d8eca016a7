/// <summary>
/// Attribute keys of a no-man's-land bonus record, the indices into
/// CData_EctypeNoManLandAddValueCfg_Element.m_EnumAttr (its emAttr values).
/// </summary>
public static class EnumRoleAttr
{
    /// <summary>
    /// Each constant is the int value of the named emAttr member. Being const, it is fixed when the
    /// code using it is compiled, so a change to emAttr values reaches other assemblies only once
    /// they are rebuilt. MaxHp is the one name that differs from its member, EA_Hp.
    /// </summary>
    public const int EnumRoleAttr_MaxHp = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_Hp;
    public const int EnumRoleAttr_Att = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_Att;
    /// <summary>
    /// Light and dark keys come in pairs here, and again in the Through, DefPer and HurtSub keys
    /// below.
    /// </summary>
    public const int EnumRoleAttr_LightDef = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_LightDef;
    public const int EnumRoleAttr_DarkDef = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_DarkDef;
    public const int EnumRoleAttr_LightThrough = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_LightThrough;
    public const int EnumRoleAttr_DarkThrough = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_DarkThrough;
    /// <summary>
    /// All the values come from one enum, so two constants here match only if emAttr gives two of
    /// its members the same value.
    /// </summary>
    public const int EnumRoleAttr_HitOdds = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_HitOdds;
    public const int EnumRoleAttr_Dodge = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_Dodge;
    public const int EnumRoleAttr_Crit = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_Crit;
    public const int EnumRoleAttr_CritSub = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_CritSub;
    public const int EnumRoleAttr_RealDamage = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_RealDamage;
    public const int EnumRoleAttr_Sorb = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_Sorb;
    /// <summary>
    /// CritMultAdd and CritMultSub are separate keys, each with its own emAttr value, as are
    /// TreatAdd and BeTreatAdd.
    /// </summary>
    public const int EnumRoleAttr_CritMultAdd = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_CritMultAdd;
    public const int EnumRoleAttr_CritMultSub = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_CritMultSub;
    public const int EnumRoleAttr_TreatAdd = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_TreatAdd;
    public const int EnumRoleAttr_BeTreatAdd = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_BeTreatAdd;
    public const int EnumRoleAttr_LightDefPer = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_LightDefPer;
    public const int EnumRoleAttr_DarkDefPer = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_DarkDefPer;
    public const int EnumRoleAttr_LightHurtSub = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_LightHurtSub;
    public const int EnumRoleAttr_DarkHurtSub = (int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_DarkHurtSub;
}

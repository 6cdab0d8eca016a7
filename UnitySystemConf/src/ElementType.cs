/// <summary>
/// Element of an effect (CData_effect m_Element); StateLogic.ElementDerate reduces the damage by
/// the target's matching HurtSub. none means no element and keeps the damage whole.
/// </summary>
public enum ElementType
{
    none = 0,   //非克制
    human = 1,  //人
    blood = 2,  //血
    wolf = 3,   //兽
    devil = 4,  //魔
    light = 5,  //光
    dark = 6,   //暗
}

/// <summary>
/// Attack type of an effect (CData_effect m_AttType). A state whose m_Value0 is 3 covers both, as
/// StateLogic reads it.
/// </summary>
public enum HurtAttType
{
    Physical = 1,
    Magic = 2,
}

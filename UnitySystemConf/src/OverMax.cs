/// <summary>
/// Stacking limit of an effect (CData_effect m_OverMax): REPLACE means the effect does not stack
/// and a new one of the same level pushes the old one out; any other value is the layer count.
/// </summary>
public enum OverMax
{
    REPLACE = 0,
}

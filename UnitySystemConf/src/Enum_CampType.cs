/// <summary>
/// CData_Hero m_CampType: evil heroes use the dark logo, the others the light one.
/// </summary>
public enum Enum_CampType
{
    good = 0,
    evil = 1,
}

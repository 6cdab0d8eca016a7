/// <summary>
/// Kinds of SystemGlobal.m_EctypeTypeID; 1, its default, is the normal stage.
/// </summary>
public enum EctypeKind
{
    Ek_Normal = 1,
}

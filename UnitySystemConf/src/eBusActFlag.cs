/// <summary>
/// The business activities' flag words (ActivityWrap.m_ucBusActFlag); EBA_MAX is how many the
/// server sends, all 20 of the array.
/// </summary>
public enum eBusActFlag
{
    EBA_MAX = 20,
}

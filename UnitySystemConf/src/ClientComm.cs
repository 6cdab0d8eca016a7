/// <summary>
/// Static holder for two client-wide numbers, both public and writable.
/// </summary>
public class ClientComm
{
    public static int m_MAXNAMELENGTH = 22;

	public static float m_PercentBase = 1000.0f;

};

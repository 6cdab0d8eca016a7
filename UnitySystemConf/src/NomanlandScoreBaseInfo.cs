/// <summary>
/// One row of the no man's land score ranking: the account, its name and its score.
/// </summary>
public class NomanlandScoreBaseInfo
{
    public uint m_uiAccountID;
    public string m_szSrcName;
    public uint m_uiScore;

    /// <summary>
    /// Reads the account ID (uint), the name (string) and the score (uint).
    /// </summary>
    public void SerializeInfo(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_szSrcName = pack.GetString();
        m_uiScore = pack.GetUInt();
    }
}

/// <summary>
/// One entry of the full no man's land ranking: its base row, which the reply reads first into
/// m_BaseInfo.
/// </summary>
public class PoolNomanlandScoreTop
{
    public NomanlandScoreBaseInfo m_BaseInfo;

    /// <summary>
    /// The entry carries nothing after its base row that a screen reads, so nothing more is read.
    /// </summary>
    public void SerializeInfo(Packet pack)
    {
    }
}

/// <summary>
/// A new arena battle report: one report, laid out as CBattleReport reads it.
/// </summary>
public class CCSMsgNotifyNewBattleReport : Wrapper
{
    public CBattleReport m_stReport = new CBattleReport();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_stReport = new CBattleReport();
        m_stReport.UnSerialize(pack);
    }
}

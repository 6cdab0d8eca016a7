/// <summary>
/// Carries a result byte followed by a 32-bit task ID, and reads them back in that same order.
/// </summary>
class ComleteTaskWrap : Wrapper
{
    byte m_ucRet;

    int m_uiTaskID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRet);
        pack.PutInt(m_uiTaskID);
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_uiTaskID = pack.GetInt();
    }
}

/// <summary>
/// One chapter of the world map: pass stars, elite counts and purchases, then the two award bit sets.
/// </summary>
public class CCSMsgResponseWorld : Wrapper
{
    public byte m_ucType;
    public byte[] m_ucNormalPass;
    public byte[] m_ucElitePass;
    public byte[] m_ucEliteCount;
    public byte[] m_ucEliteBuy;
    public uint m_uiNormalAward;
    public uint m_uiEliteAward;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_ucNormalPass = (byte[])PackUtil.Unpack(typeof(byte[]), pack);
        m_ucElitePass = (byte[])PackUtil.Unpack(typeof(byte[]), pack);
        m_ucEliteCount = (byte[])PackUtil.Unpack(typeof(byte[]), pack);
        m_ucEliteBuy = (byte[])PackUtil.Unpack(typeof(byte[]), pack);
        m_uiNormalAward = pack.GetUInt();
        m_uiEliteAward = pack.GetUInt();
    }
}

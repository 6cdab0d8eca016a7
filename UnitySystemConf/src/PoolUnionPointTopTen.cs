/// <summary>
/// One player of the guild war points ranking, as the rank replies fill it field by field.
/// </summary>
public class PoolUnionPointTopTen
{
    public uint m_uiAccountID;
    public string m_szSrcName;
    public byte m_ucLevel;
    public byte m_ucVIPLv;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucQuality;
    public uint m_uiGroupID;
    public string m_strGroupName;
    public byte m_ucIcon;
    public byte m_ucGroupLevel;
    public ushort m_usGroupBattleBasePoint;
    public int m_iGBattleExtraPoint;
}

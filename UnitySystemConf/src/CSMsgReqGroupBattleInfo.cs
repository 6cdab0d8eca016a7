/// <summary>
/// Pairs a body-less request with a reply that writes straight into shared state in
/// UnitySystemConf.SystemData instead of its own fields. The reply reads 18 hero bytes, then gun
/// and pet bytes, and copies the pet into m_CurUnionPVPDefPetID. It finishes with points and battle
/// counts, so callers read the result from SystemData after unserializing.
/// </summary>
internal class CSMsgReqGroupBattleInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {

    }
}
internal class CSMsgResGroupBattleInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        for (int i = 0; i < 18; ++i)
        {
            UnitySystemConf.SystemData.m_UnionPVPInfo.ucDefHero[i] = pack.GetByte();
        }
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucGunID = pack.GetByte();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucPetID = pack.GetByte();
        UnitySystemConf.SystemData.m_CurUnionPVPDefPetID = UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucPetID;

        UnitySystemConf.SystemData.m_UnionPVPInfo.m_uiBasePoint = pack.GetUInt();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_iExtraPoint = pack.GetInt();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum = pack.GetByte();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleBuyNum = pack.GetByte();
    }
}    

/// <summary>
/// Arena info reply: the player's rank and points, the defending team (five hero slots), its gun and
/// pet, kept in SystemData for the arena screens (GetPVPInfoRet shows them right after).
/// </summary>
public class S2CMsgResPvpInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        UnitySystemConf.SystemData.m_PVPInfo.usRank = pack.GetUShort();
        UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint = pack.GetUInt();
        for (int i = 0; i < 5; ++i)
        {
            UnitySystemConf.SystemData.m_PVPInfo.ucDefHero[i] = pack.GetByte();
        }
        UnitySystemConf.SystemData.m_GurPVPDefGunID = pack.GetByte();
        UnitySystemConf.SystemData.m_GurPVPDefPetID = pack.GetByte();
    }
}

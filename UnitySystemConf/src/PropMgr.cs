/*
 * Holds one boss-tower team property object and one world-map property object, created eagerly and
 * exposed read-only.
 */
using UnityEngine;

class PropMgr
{
    BossTowerTeamProp m_bossTeamProp = new BossTowerTeamProp();
    public BossTowerTeamProp BossTeamProp
    {
        get { return m_bossTeamProp; }
    }

    WorldMapProp m_worldMapProp = new WorldMapProp();
    public WorldMapProp WorldMap
    {
        get { return m_worldMapProp; }
    }
}

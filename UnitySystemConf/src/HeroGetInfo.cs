/*
 * Holds a hero id and whether that hero is new.
 */
using UnityEngine;

public class HeroGetInfo
{
    public int m_nHeroID;

    public bool m_bIsNewHero;
}

/*
 * Holds the boss HP reduction and per-hero values for a boss-tower message laid out for
 * marshaling.
 */
using System.Runtime.InteropServices;

internal struct C2SMsgBossTowerReduceHP
{
    public int m_uiBossReduceHP;
    /// <summary>
    /// Marshaled inline as exactly five elements.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray,SizeConst =5)]
    public BossTowerHeroInfo[] m_HeroReduceHP;

    public C2SMsgBossTowerReduceHP(int bossHP,BossTowerHeroInfo[] heroHP)
    {
        m_uiBossReduceHP = bossHP;
        m_HeroReduceHP = heroHP;
    }
}

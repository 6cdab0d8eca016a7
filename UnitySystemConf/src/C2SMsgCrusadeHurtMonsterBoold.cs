/// <summary>
/// Crusade battle result: how much of each monster's blood and of each helper hero's blood was
/// lost, in thousandths. Both blocks have a fixed size, so unused entries go out as zeros.
/// </summary>
public class C2SMsgCrusadeHurtMonsterBoold : Wrapper
{
    public const int MAX_MONSTER_NUM = 6;
    public const int MAX_HERO_NUM = 5;

    /// <summary>
    /// One helper hero: its id, then the blood it lost.
    /// </summary>
    public class CrusadeHeroHurtBlood
    {
        public byte ucHeroID;
        public uint uiHurtBlood;
    }

    public uint[] m_uiHurtMonsterBlood = new uint[MAX_MONSTER_NUM];
    public CrusadeHeroHurtBlood[] m_stHeroHurt = new CrusadeHeroHurtBlood[MAX_HERO_NUM];

    public override void Serialize(Packet pack)
    {
        for (int i = 0; i < MAX_MONSTER_NUM; i++)
        {
            pack.PutUInt(m_uiHurtMonsterBlood[i]);
        }
        for (int i = 0; i < MAX_HERO_NUM; i++)
        {
            CrusadeHeroHurtBlood hero = m_stHeroHurt[i];
            pack.PutByte(hero == null ? (byte)0 : hero.ucHeroID);
            pack.PutUInt(hero == null ? 0u : hero.uiHurtBlood);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/*
 * Builds and holds per-hero property objects from another player's hero data and answers ability
 * queries from them. Init must run first, because GetHeroAbility and TotalAbility read only the
 * m_FinalAbility values it stored.
 */
using System.Collections.Generic;
using static UnitySystemConf.SystemData;

public class OtherHeroProperty
{
    public Dictionary<int, Class_HeroProperty> m_allHeroPro = new Dictionary<int, Class_HeroProperty>();

    public OtherHeroProperty()
    {
    }

    public void Init(PoolHeroDataDB pvpInfo)
    {
        foreach (KeyValuePair<int, HeroKeyInfo> keyValuePair in pvpInfo.m_heroInfos)
        {
            // Key 0 is skipped. m_allHeroPro is never cleared, so calling Init again with a key
            // that is already stored makes Add throw.
            if (keyValuePair.Key != 0)
            {
                Class_HeroProperty heroProperty = new Class_HeroProperty();
                heroProperty.Init(keyValuePair.Key, pvpInfo);
                m_allHeroPro.Add(keyValuePair.Key, heroProperty);
            }
        }
    }

    public int GetHeroAbility(int heroId)
    {
        int num = 0;
        // Unknown ids yield 0 instead of throwing.
        if (m_allHeroPro.ContainsKey(heroId))
            num = m_allHeroPro[heroId].m_FinalAbility;
        return num;
    }

    public int TotalAbility()
    {
        int num = 0;
        using (Dictionary<int, Class_HeroProperty>.ValueCollection.Enumerator enumerator =
                   m_allHeroPro.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
                num += enumerator.Current.m_FinalAbility;
        }

        return num;
    }
}

using System;
using System.Collections.Generic;
using UnitySystemConf;

/// <summary>
/// The player's heroes with their computed properties (one Class_HeroProperty per hero in
/// SystemData.m_heroInfos, built by Init when the hero list has come), the list of their IDs in
/// display order, and the shared bonus rows that every hero of the player adds: suits owned, gun
/// mastery, lord rank and treasures. A bonus row is an array over CData_Hero_Element.emAttr; it is
/// null until first asked for, and a Refresh... rebuilds it. A tutorial battle may add heroes the
/// player does not own; those are kept in m_cacheHero too and left out of the lists and totals.
/// </summary>
public class Data_HeroProperty
{
    private static Data_HeroProperty m_Instance;

    public static int m_MainHeroID;

    public Dictionary<int, Class_HeroProperty> m_Data = new Dictionary<int, Class_HeroProperty>();
    public Dictionary<int, Class_HeroProperty> m_cacheHero = new Dictionary<int, Class_HeroProperty>();
    /// <summary>
    /// Hero IDs by Class_HeroProperty.m_ListSort, highest first, so the main hero leads.
    /// </summary>
    public List<int> m_HeroListSort = new List<int>();

    public float[] m_suitAddPro;
    public float[] m_gunSkillMasterPro;
    public float[] m_nobilityPro;
    public float[] m_treasurePro;

    /// <summary>
    /// The total ability last shown, which ShowTotalPowerChange counts up from.
    /// </summary>
    private int m_ShownTotalAbility;

    public static Data_HeroProperty GetData()
    {
        if (m_Instance == null)
        {
            m_Instance = new Data_HeroProperty();
        }
        return m_Instance;
    }

    public static int MainHeroID
    {
        get { return m_MainHeroID; }
        set { m_MainHeroID = value; }
    }

    /// <summary>
    /// The main hero's model: the worn suit's, if one is worn and the suit table has it, else the
    /// hero table's.
    /// </summary>
    public static string MainHeroName
    {
        get
        {
            if (SystemData.m_stFashion.m_ucFashionID > 0)
            {
                CData_Suit_Element suit = CData_Suit.GetInstance().GetValue_BySuitID(SystemData.m_stFashion.m_ucFashionID);
                if (!suit.GetError())
                {
                    return suit.m_UnitName;
                }
            }
            return CData_Hero.GetInstance().GetValue_ByID(m_MainHeroID).m_UnitName;
        }
    }

    /// <summary>
    /// Each of the player's heroes with its ability (Class_HeroProperty.m_FinalAbility), a new
    /// dictionary on every call.
    /// </summary>
    public static Dictionary<int, int> GetHeroAbility()
    {
        Dictionary<int, int> abilities = new Dictionary<int, int>();
        foreach (KeyValuePair<int, Class_HeroProperty> pair in GetData().OwnHeroes())
        {
            abilities.Add(pair.Key, pair.Value.m_FinalAbility);
        }
        return abilities;
    }

    /// <summary>
    /// Builds every hero of SystemData.m_heroInfos afresh (hero ID 0 is none) and sorts the list.
    /// </summary>
    public void Init()
    {
        Clear();
        foreach (int heroId in new List<int>(SystemData.m_heroInfos.Keys))
        {
            if (heroId == 0)
            {
                continue;
            }
            Class_HeroProperty hero = new Class_HeroProperty();
            hero.Init(heroId);
            m_Data.Add(heroId, hero);
        }
        SortHeroList();
        m_ShownTotalAbility = TotalAbility();
    }

    public void Clear()
    {
        m_Data.Clear();
        m_cacheHero.Clear();
        m_HeroListSort.Clear();
        m_suitAddPro = null;
        m_gunSkillMasterPro = null;
        m_nobilityPro = null;
        m_treasurePro = null;
        m_ShownTotalAbility = 0;
    }

    /// <summary>
    /// Drops the heroes a tutorial battle added.
    /// </summary>
    public void ClearCacheHero()
    {
        foreach (KeyValuePair<int, Class_HeroProperty> pair in m_cacheHero)
        {
            Class_HeroProperty hero;
            if (m_Data.TryGetValue(pair.Key, out hero) && hero == pair.Value)
            {
                m_Data.Remove(pair.Key);
            }
        }
        m_cacheHero.Clear();
        SortHeroList();
    }

    /// <summary>
    /// A hero just added to SystemData.m_heroInfos: it is built, and the bonds of all heroes are
    /// recounted, since it may complete some.
    /// </summary>
    public void AddHero(int heroId)
    {
        m_cacheHero.Remove(heroId);
        Class_HeroProperty hero = new Class_HeroProperty();
        hero.Init(heroId);
        m_Data[heroId] = hero;
        RefreshHeroByRelationShip(heroId);
        SortHeroList();
        m_ShownTotalAbility = TotalAbility();
    }

    public int TotalAbility()
    {
        int total = 0;
        foreach (KeyValuePair<int, Class_HeroProperty> pair in OwnHeroes())
        {
            total += pair.Value.m_FinalAbility;
        }
        return total;
    }

    /// <summary>
    /// The ability of the strongest team: the five highest abilities summed.
    /// </summary>
    public int TopAbility()
    {
        List<int> abilities = new List<int>(GetHeroAbility().Values);
        abilities.Sort();
        abilities.Reverse();
        int total = 0;
        for (int i = 0; i < abilities.Count && i < 5; i++)
        {
            total += abilities[i];
        }
        return total;
    }

    public void SortHeroList()
    {
        List<KeyValuePair<int, Class_HeroProperty>> heroes = OwnHeroes();
        heroes.Sort(delegate(KeyValuePair<int, Class_HeroProperty> a, KeyValuePair<int, Class_HeroProperty> b)
        {
            return b.Value.m_ListSort.CompareTo(a.Value.m_ListSort);
        });
        m_HeroListSort.Clear();
        foreach (KeyValuePair<int, Class_HeroProperty> pair in heroes)
        {
            m_HeroListSort.Add(pair.Key);
        }
    }

    /// <summary>
    /// When the total ability has risen since it was last shown, the total power popup counts up
    /// from the old total to the new.
    /// </summary>
    public void ShowTotalPowerChange()
    {
        int total = TotalAbility();
        if (total > m_ShownTotalAbility)
        {
            Mgr.UI.Active(FrameID.FRAME_TOTALPOWER, m_ShownTotalAbility);
        }
        m_ShownTotalAbility = total;
    }

    public void RefreshSuitPro()
    {
        m_suitAddPro = SuitAddPro(SystemData.m_stFashion.m_uiHaveFashion);
    }

    public void RefreshGunSkillAdd()
    {
        m_gunSkillMasterPro = GunSkillAddPro(GunSkillData.GetInstance().GetCurMasterLv());
    }

    public void RefreshLordAdd()
    {
        m_nobilityPro = LordAddPro(SystemData.m_ucCommandLv);
    }

    public void RefreshTreasurePro()
    {
        m_treasurePro = TreasureAddPro(SystemData.m_vecTreasure);
    }

    /// <summary>
    /// The bonuses of every suit whose bit is set in haveFashion (bit n for suit ID n): up to three
    /// pairs of attribute and value each.
    /// </summary>
    public float[] SuitAddPro(uint haveFashion)
    {
        float[] pro = NewProRow();
        foreach (CData_Suit_Element suit in CData_Suit.GetInstance().GetAll().Values)
        {
            if (suit.m_SuitID < 0 || suit.m_SuitID > 31 || ((haveFashion >> suit.m_SuitID) & 1u) == 0u)
            {
                continue;
            }
            AddAttr(pro, suit.m_AttrType1, suit.m_Val1);
            AddAttr(pro, suit.m_AttrType2, suit.m_Val2);
            AddAttr(pro, suit.m_AttrType3, suit.m_Val3);
        }
        return pro;
    }

    /// <summary>
    /// The bonuses of gun mastery level masterLv; an unknown level gives none.
    /// </summary>
    public float[] GunSkillAddPro(int masterLv)
    {
        float[] pro = NewProRow();
        CData_GunsMaster_Element master = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(masterLv);
        if (master.GetError())
        {
            return pro;
        }
        for (int i = 0; i < (int)CData_GunsMaster_Element.emAttr.emAttr_Max; i++)
        {
            pro[HeroAttr(((CData_GunsMaster_Element.emAttr)i).ToString())] = master.m_EnumAttr[i];
        }
        return pro;
    }

    /// <summary>
    /// The bonuses of lord level lordLv; an unknown level gives none.
    /// </summary>
    public float[] LordAddPro(int lordLv)
    {
        float[] pro = NewProRow();
        CData_Lords_Element lord = CData_Lords.GetInstance().GetValue_ByLordLv(lordLv);
        if (lord.GetError())
        {
            return pro;
        }
        for (int i = 0; i < (int)CData_Lords_Element.emAttr.emAttr_Max; i++)
        {
            pro[HeroAttr(((CData_Lords_Element.emAttr)i).ToString())] = lord.m_EnumAttr[i];
        }
        return pro;
    }

    /// <summary>
    /// treasures[i] is the chip level of treasure i + 1; the treasure table's row at that level
    /// holds the bonuses reached so far, as pairs of attribute and value. Level 0 gives none.
    /// </summary>
    public float[] TreasureAddPro(List<byte> treasures)
    {
        float[] pro = NewProRow();
        for (int i = 0; i < treasures.Count; i++)
        {
            if (treasures[i] == 0)
            {
                continue;
            }
            CData_Treasure_Element treasure = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(i + 1, treasures[i]);
            if (treasure.GetError())
            {
                continue;
            }
            for (int j = 0; j + 1 < treasure.m_EnumAttr.Length; j += 2)
            {
                AddAttr(pro, treasure.m_EnumAttr[j], treasure.m_EnumAttr[j + 1]);
            }
        }
        return pro;
    }

    /// <summary>
    /// Recounts the bonds of every hero, after heroId's quality or ownership changed; the heroes'
    /// totals follow, and the list is resorted where a hero's place moves.
    /// </summary>
    public void RefreshHeroByRelationShip(int heroId)
    {
        foreach (KeyValuePair<int, Class_HeroProperty> pair in OwnHeroes())
        {
            pair.Value.SetRelationshipAdd();
            RecountHero(pair.Value);
        }
    }

    public void RefreshHeroByGunMaster()
    {
        RefreshGunSkillAdd();
        foreach (KeyValuePair<int, Class_HeroProperty> pair in OwnHeroes())
        {
            pair.Value.SetGunMasterAdd();
            RecountHero(pair.Value);
        }
        ShowTotalPowerChange();
    }

    public void RefreshHeroBySuitChange()
    {
        RefreshSuitPro();
        foreach (KeyValuePair<int, Class_HeroProperty> pair in OwnHeroes())
        {
            pair.Value.SetSuitAdd();
            RecountHero(pair.Value);
        }
        ShowTotalPowerChange();
    }

    /// <summary>
    /// The lord level changed.
    /// </summary>
    public void RefreshHeroByLoadChange()
    {
        RefreshLordAdd();
        foreach (KeyValuePair<int, Class_HeroProperty> pair in OwnHeroes())
        {
            pair.Value.SetLordsAdd();
            RecountHero(pair.Value);
        }
        ShowTotalPowerChange();
    }

    public void RefreshHeroByTreasureChange()
    {
        RefreshTreasurePro();
        foreach (KeyValuePair<int, Class_HeroProperty> pair in OwnHeroes())
        {
            pair.Value.SetTreasureAdd();
            RecountHero(pair.Value);
        }
        ShowTotalPowerChange();
    }

    private static void RecountHero(Class_HeroProperty hero)
    {
        hero.CountAllBasePro();
        hero.RefreshSortBase();
    }

    /// <summary>
    /// The player's own heroes: m_Data without the tutorial's.
    /// </summary>
    private List<KeyValuePair<int, Class_HeroProperty>> OwnHeroes()
    {
        List<KeyValuePair<int, Class_HeroProperty>> heroes = new List<KeyValuePair<int, Class_HeroProperty>>();
        foreach (KeyValuePair<int, Class_HeroProperty> pair in m_Data)
        {
            if (!m_cacheHero.ContainsKey(pair.Key))
            {
                heroes.Add(pair);
            }
        }
        return heroes;
    }

    private static float[] NewProRow()
    {
        return new float[(int)CData_Hero_Element.emAttr.emAttr_Max];
    }

    private static int HeroAttr(string name)
    {
        return (int)(CData_Hero_Element.emAttr)Enum.Parse(typeof(CData_Hero_Element.emAttr), name);
    }

    /// <summary>
    /// Attribute 0 marks an empty pair.
    /// </summary>
    private static void AddAttr(float[] pro, int attr, int value)
    {
        if (attr > 0 && attr < pro.Length)
        {
            pro[attr] += value;
        }
    }
}

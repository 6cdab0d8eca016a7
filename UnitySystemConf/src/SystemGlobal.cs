/*
 * Holds battle, menu, shop and tutorial state as statics, plus a lazily created singleton that
 * carries per-battle hero skill data. The static Init restores the listed statics to their
 * defaults but leaves the singleton and s_DeviceType alone. getMySkillLv searches the instance's
 * own battle heroes and falls back to pet syncing or to level 1. initPvpEnemySkills must run
 * before getPvpEnemySklLv, because it builds the map that the lookup reads. The static predicates
 * classify the current battle from s_BattleType, s_IsMorePvp and CPVPEnter's team lists.
 */
using System;
using System.Collections.Generic;


class SystemGlobal : SystemInterface
{
    /// <summary>
    /// s_GroupBattleEctypeID and s_TutorialID4 both equal 4, so a comparison against one also
    /// matches the other.
    /// </summary>
    public const uint s_PvpEctypeID = 0;                                    
    public const uint s_MultPvpEctypeID = 10;           // 个人车轮战   
    public const uint s_GroupBattleEctypeID = 4;    
    public const uint s_GroupFinalEctypeID = 5;
    public const uint s_TutorialID = 1;
    public const uint s_TutorialID2 = 2;
    public const uint s_TutorialID3 = 3;
    public const uint s_TutorialID4 = 4;

    /// <summary>
    /// This Init resets every static to the same value as its field initializer. When a default
    /// changes, both places must be edited.
    /// </summary>
    public const float c_fDefaultTs = 1.3f;

    /// <summary>
    /// GetInstance creates this object on first use. Init does not reset it, so m_BattleHero,
    /// m_comBattleHero and the enemy skill map keep their contents across Init.
    /// </summary>
    private static SystemGlobal systemGlobal = null;
    //用于连战开关
    public static int m_FinishEctypeID = 7;
    public static int m_MaxChapterID = 1;//最大开启的章节号
    public static int m_LvLimit = 1;//开启最大章节号的等级限制
    public static int m_EctypeTypeID = 1;
    public static int m_RemainderNum = 2;
    public static bool m_CollegeTouchMove = false;
    //标识二级菜单
    public static int m_SecondMenuID = 1;
    //标识场景类型（0-静态场景，1-动态场景,2-npc场景，3-幻境npc,4-都头alex的开场动画，5-幻境废土祭坛)
    public static int m_SceneTypeID = 0;
    //认主开启的人物属性
    public static BattleAtttible m_battleAtt = new BattleAtttible();
    public static ActivityWrap m_activity = new ActivityWrap();
    //英雄升阶数限制
    public static int m_HeroQualityLv = 10;
    //等级开启限制，默认为了修为
    public static int m_PlayerlvLimit = 1;
   /// <summary>
   /// A value type, so it is copied on assignment and returned by value from list indexing.
   /// </summary>
   public  struct stHeroSkillInfo
    {
        public int nSkillId;
        public int nSkillLevel;
    }
   public struct stBattleHero
    {
        public int nHeroId;
        /// <summary>
        /// Copies of an stBattleHero share this same list object. getMySkillLv reads listSkil.Count
        /// with no null check, so every hero stored in m_BattleHero needs a non-null list.
        /// </summary>
        public List<stHeroSkillInfo> listSkil;
    }
    public static bool bHasGetActivityPack = false;


    /// <summary>
    /// Init replaces these dictionaries with new instances instead of clearing them, so any
    /// reference held elsewhere keeps the old contents.
    /// </summary>
    public static Dictionary<int, ShopReceiveWrap> ShopData = new Dictionary<int, ShopReceiveWrap>();//商会数据
    public static Dictionary<int, uint> ShopLastRefreshTime = new Dictionary<int, uint>();          //各个商会的上次刷新时间

    public static BattleType s_BattleType = BattleType.BaType_PVE;
    public static subMorePvpBattleType s_morePvpBattleType = subMorePvpBattleType.BaType_NONE;
    public static bool s_IsMorePvp = false;
    public static bool s_IsGroupBattle = false;

    public static byte[] s_Tutor1Heros = new byte[]{ 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID}; //龙炎教派
    public static byte[] s_Tutor2Heros = new byte[]{ 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID};
    public static byte[] s_Tutor3Heros = new byte[]{ 1, 2, 16, 21, 7, 31};
    public static byte[] s_Tutor4Heros = new byte[]{ 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID};




    public static int s_TutorialMainHeroLv = 18;

    public static ushort s_PvpEnemyRank = 0;
    public static List<int> s_PvpBenchHeros = new List<int>();
    public static Dictionary<int, int> s_TutorIDS = new Dictionary<int, int>();

    public static BattleState s_BattleState = BattleState.BaType_None; //战斗阶段 
	
	/// <summary>
	/// Init leaves this value unchanged.
	/// </summary>
	public static EDeviceType s_DeviceType = EDeviceType.Android;//设备类型


    /// <summary>
    /// Stays null until initPvpEnemySkills runs, and getPvpEnemySklLv returns 0 while it is null.
    /// </summary>
    private Dictionary<int, int> m_PvpEnemySkillLv = null;
    public List<stBattleHero> m_BattleHero = new List<stBattleHero>();//参战英雄信息，包括英雄的等级
	public List<int> m_comBattleHero = new List<int>();//战斗状态获取战斗英雄信息不包括等级
    /// <summary>
    /// 获取指定英雄的技能等级
    /// </summary>
    /// <param name="heroid"></param>
    /// <param name="sklid"></param>
    /// <returns></returns>
    public int getMySkillLv(int heroid, int sklid)
    {
        // If an entry has the right hero ID but not the skill, the search goes on to later entries
        // with the same hero ID. The first match found returns immediately.
        for (int i = 0; i < m_BattleHero.Count; i++)
        {
            if (m_BattleHero[i].nHeroId == heroid)
            {
                for (int j = 0; j < m_BattleHero[i].listSkil.Count; ++j)
                {
                    if (m_BattleHero[i].listSkil[j].nSkillId == sklid)
                    {
                        return m_BattleHero[i].listSkil[j].nSkillLevel;
                    }
                }
            }
        }
        // This point is reached only when no battle hero entry has the skill.
        int petID = StaticMethod.GetCurPetID();

        // 如果是带着宠物的，宠物技能等级根据宠物的等级进行同步
        if (heroid == Data_HeroProperty.MainHeroID && petID != 0)
        {
            // For example, if the current pet is at level 3 and that level's m_AddHeroSkill equals
            // sklid, asking for the main hero returns the main hero's m_heroSkills[0] from
            // SystemData.
            int PetLv = LeadSummon.Instance().GetSummonLv(petID);
            if (sklid == CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(petID, PetLv).m_AddHeroSkill)
            {
                return UnitySystemConf.SystemData.m_heroInfos[heroid].m_heroSkills[0];
            }
        }

        // Any skill not found above defaults to level 1.
        return 1;
    }

    /// <summary>
    /// Returns 0 before initPvpEnemySkills has run, and for any unknown skill.
    /// </summary>
    public int getPvpEnemySklLv(int sklid)
    {
        if (m_PvpEnemySkillLv == null)
        {
            return 0;
        }
        else if (!m_PvpEnemySkillLv.ContainsKey(sklid))
        {
            return 0;
        }
        else
        {
            return m_PvpEnemySkillLv[sklid];
        }
    }

    /// <summary>
    /// Skills are keyed by ID across all enemy heroes, so the first hero that brings a skill sets
    /// its level. The born skill at index 0 is always level 1; index i takes m_heroSkills[i-1], or
    /// 0 if there is none.
    /// </summary>
    public void initPvpEnemySkills(Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo> heroInfos)
    {
        if (m_PvpEnemySkillLv == null)
        {
            // The dictionary is created once and then cleared on each call, so each call fully
            // replaces the previous enemy's data.
            m_PvpEnemySkillLv = new Dictionary<int, int>();
        }

        //故先清除
        m_PvpEnemySkillLv.Clear();

        //根据pvp敌方信息数据，将技能学习数据遍历加入
        foreach (UnitySystemConf.SystemData.HeroKeyInfo hero in heroInfos.Values)
        {
            int heroID = hero.m_heroID;
            int skillID = 0;
            CData_Hero_Element data_Hero_Already = CData_Hero.GetInstance().GetValue_ByID(heroID);
            if (data_Hero_Already.GetError())
            {
                continue;
            }
            // For example, born skills [a,b,c] with m_heroSkills [4,7] give a=1, b=4, c=7. If
            // m_heroSkills were [4], c would get 0.
            for (int i = 0; i < data_Hero_Already.m_BornSkill.Length; i++)
            {
                skillID = data_Hero_Already.m_BornSkill[i];
                // This check uses the unsubstituted born skill ID. The check before Add tests the
                // ID again, because it may have been swapped below.
                if (!m_PvpEnemySkillLv.ContainsKey(skillID))
                {
                    int skillLv = 0;
                    if (i > 0)
                    {
                        //蝴蝶刀、罗珊启用大招
                        if (i == 1 && hero.m_heroID != 1 && hero.m_heroID != 2 && hero.m_heroQuality >= 40)
                        {
                            // At index 1, a hero whose ID is neither 1 nor 2 and whose quality is
                            // 40 or more stores the level under m_UseSkill + 40 instead of the
                            // born skill ID.
                            skillID = data_Hero_Already.m_UseSkill + 40;
                        }

                        //技能等级累加
                        if ((i- 1) < hero.m_heroSkills.Count)
                        {
                            skillLv = hero.m_heroSkills[(i - 1)];
                        }
                    }
                    else
                    {
                        skillLv = 1;
                    }

                    if (!m_PvpEnemySkillLv.ContainsKey(skillID))
                    {
                        m_PvpEnemySkillLv.Add(skillID, skillLv);
                    }
                }                
            }
        }
    }

    public static bool isPVE()
    {
        return (s_BattleType == BattleType.BaType_PVE);
    }

    /// <summary>
    /// isNormalPVP and isMorePVP split PVP battles by s_IsMorePvp, and both are false outside PVP.
    /// </summary>
    public static bool isNormalPVP()
    {
        return (s_BattleType == BattleType.BaType_PVP && !s_IsMorePvp);
    }

    public static bool isMorePVP()
    {
        return (s_BattleType == BattleType.BaType_PVP && s_IsMorePvp);
    }

    //判读是否多人剧情（双人战斗剧情）
    public static bool isMorePVE()
    {
        // A PVE battle counts as multi-hero only while CPVPEnter holds second-team enemies.
        return (s_BattleType == BattleType.BaType_PVE && CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Count > 0);
    }

    /// <summary>
    /// Created lazily on first call, and the same instance is returned afterward.
    /// </summary>
    public static SystemGlobal GetInstance()
    {
        if (systemGlobal == null)
        {
            systemGlobal = new SystemGlobal();
        }
        return systemGlobal;
    }

    /// <summary>
    /// 数据变量初始化
    /// </summary>
    public static void Init()
    {
        //用于连战开关
        m_FinishEctypeID = 7;
        m_MaxChapterID = 1;//最大开启的章节号
        m_LvLimit = 1;//开启最大章节号的等级限制
        m_EctypeTypeID = 1;
        m_RemainderNum = 2;
        m_CollegeTouchMove = false;
        //标识二级菜单
        m_SecondMenuID = 1;
        //标识场景类型（0-静态场景，1-动态场景,2-npc场景，3-幻境npc,4-都头alex的开场动画)
        m_SceneTypeID = 0;
        //认主开启的人物属性
        m_battleAtt = new BattleAtttible();
        m_activity = new ActivityWrap();
        //英雄升阶数限制
        m_HeroQualityLv = 10;
        //等级开启限制，默认为了修为
        m_PlayerlvLimit = 1;
        bHasGetActivityPack = false;
        // Fresh collections replace the old ones here, unlike the instance-level dictionary, which
        // is cleared in place.
        ShopData = new Dictionary<int, ShopReceiveWrap>();
        ShopLastRefreshTime = new Dictionary<int, uint>();
        s_BattleType = BattleType.BaType_PVE;
        s_morePvpBattleType = subMorePvpBattleType.BaType_NONE;
        s_IsMorePvp = false;
        s_IsGroupBattle = false;
        s_Tutor1Heros = new byte[] { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID }; //龙炎教派
        s_Tutor2Heros = new byte[] { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID };
        s_Tutor3Heros = new byte[] { 1, 2, 16, 21, 7, 31 };
        s_Tutor4Heros = new byte[] { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID };
        s_TutorialMainHeroLv = 18;
        s_PvpEnemyRank = 0;
        s_PvpBenchHeros = new List<int>(); 
        s_TutorIDS = new Dictionary<int, int>();
        s_BattleState = BattleState.BaType_None; //战斗阶段 
    }


}

/*
 * Per-hero stat record built on UnitProp: plain fields back the overridden properties, while
 * Config and BornSkill read the hero's table row by id on every access. The death test, the
 * skill-chain walk and Clone all build on those fields.
 */
using System.Collections.Generic;

/// <summary>
/// 因为需要区分自己和其他玩家的英雄 所以HeroProp每个玩家都需要保存一份
/// 相对的MonsterProp 则只需要一份   
/// </summary>
class HeroProp : UnitProp
{
    int id;
    int curhp;
    int consumehp;
    int curmp;
    bool dead;
    int level;
    int mainSkill;//英雄的被动技能
    int exp;
    int star;

    /// <summary>
    /// Nested map keyed by two ints; GetAllSkill empties it before walking skills, and Clone gives
    /// the copy a new empty one.
    /// </summary>
    Dictionary<int, Dictionary<int, CData_Skill_Element>> skillInfo = new Dictionary<int, Dictionary<int, CData_Skill_Element>>();

    public HeroProp() 
    {
        
    }
    public HeroProp(int heroId)
    {
        id = heroId; 
    }

    /// <summary>
    /// Looked up in the CData_Hero singleton on every read rather than cached.
    /// </summary>
    public CData_Hero_Element Config { get { return CData_Hero.GetInstance().GetValue_ByID(id); } }
    public int[] BornSkill { get { return Config.m_BornSkill; } }
    public Dictionary<int, Dictionary<int, CData_Skill_Element>> SkillInfo { get { return skillInfo; } }

    public override int ID { get { return id; } }

    public override int CurHP
    {
        get { return curhp; }
        set { curhp = value; }
    }
    public override int ConsumeHP
    {
        get { return consumehp; }
        set { consumehp = value; }
    }
    public override int CurMP
    {
        get { return curmp; }
        set { curmp = value; }
    }
    /// <summary>
    /// Only a negative CurHP counts as dead, so a hero at exactly 0 HP is alive; each read also
    /// stores the result in dead.
    /// </summary>
    public override bool Dead { get { return (dead = CurHP < 0) ? true : false; } }
    public override int Level
    {
        get { return level; }
        set { level = value; }
    }
    public override int MainSkill
    {
        get { return mainSkill; }
        set { mainSkill = value; }
    }
    public override int Exp
    {
        get { return exp; }
        set { exp = value; }
    }
    public override int Star
    {
        get { return star; }
        set { star = value; }
    }
    protected override void GetAllSkill()
    {
        skillInfo.Clear();

        // Each born skill id starts a chain: the next id is the first m_SkillActive entry of the
        // current skill's row, and an id of 0 ends it.
        for (int i = 0; i < BornSkill.Length; ++i)
        {
            int id = BornSkill[i];
            while (id != 0)
            {
                CData_Skill_Element sk = CData_Skill.GetInstance().GetValue_BySkillID(id);
                id = sk.m_SkillActive[0];
            }
        }
    }

    public override UnitProp Clone()
    {
        // The copy keeps id, level, exp, star and the dead flag, but starts with HP, consumed HP
        // and MP at 0; mainSkill is not copied and stays 0.
        HeroProp prop = new HeroProp();
        prop.id = this.id;
        prop.curhp = 0;
        prop.consumehp = 0;
        prop.curmp = 0;
        prop.dead = this.dead;
        prop.level = this.level;
        prop.exp = this.exp;
        prop.star = this.star;

        return prop;
    }

   
}

/*
 * Monster stat record on UnitProp: HP fields are held locally, while level and born skills come
 * from the monster table row by id. GetAllSkill flattens each born skill's chain into two parallel
 * lists, one of ids and one of rows.
 */
using System.Collections.Generic;

class MonsterProp : UnitProp
{
    int id;
    int curhp;
    int consumehp;
    int level;

    /// <summary>
    /// Parallel to allSkillCfg: index i of both lists refers to the same skill.
    /// </summary>
    List<int>                   allSkillID = new List<int>();
    List<CData_Skill_Element> allSkillCfg = new List<CData_Skill_Element>();


    public MonsterProp() { }
    public MonsterProp(int id)
    {
        this.id = id; 
    }

    public CData_Monster_Element Config { get { return CData_Monster.GetInstance().GetValue_ByID(id); } }
    public int[] BornSkill { get { return Config.m_BornSkill; } }
    public List<int> AllSkillID { get { return allSkillID; } }
    public List<CData_Skill_Element> AllSkillCfg { get { return allSkillCfg; } }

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
    public override bool Dead
    {
        get
        {
            // Unlike heroes, 0 HP already counts as dead, so a freshly built or cloned monster
            // reports Dead until CurHP is set above 0.
            if (CurHP <= 0) { return true; }
            return false;
        }
    }
    public override int Level
    {
        get { return Config.m_Level; }
        set { level = value; }
    }

    protected override void GetAllSkill()
    {
        // Entries are appended without clearing the lists first, so a second call adds the same
        // chains again.
        for (int i = 0; i < BornSkill.Length; ++i)
        {
            int id = BornSkill[i];
            while (id != 0)
            {
                CData_Skill_Element sk = CData_Skill.GetInstance().GetValue_BySkillID(id);
                allSkillID.Add(id);
                allSkillCfg.Add(sk);
                id = sk.m_SkillActive[0];
            }
        }
    }

    public override UnitProp Clone()
    {
        // Only the id carries over; HP and consumed HP start at 0.
        return new MonsterProp(id);
    }
}

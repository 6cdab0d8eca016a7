/// <summary>
/// Base shape for unit stats: ID, HP, consumed HP, the death test, level, cloning and skill
/// collection are abstract, while MP, main skill, experience and star are virtual auto-properties.
/// </summary>
abstract class UnitProp
{
    public abstract int ID { get; }
    public abstract int CurHP { get; set; }
    public abstract int ConsumeHP { get; set; }
    public virtual int CurMP { get; set; }
    public abstract bool Dead { get; }
    public abstract int Level { get; set; }
    public virtual int MainSkill { get; set; }
    public virtual int Exp { get; set; }
    public virtual int Star { get; set; }

    public abstract UnitProp Clone();
    protected abstract void GetAllSkill();
}

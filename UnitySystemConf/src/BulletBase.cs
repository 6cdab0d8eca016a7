/// <summary>
/// The bullet launcher of a skill, on the battle side of UnitySystemConf.BulletBaseObject; a skill
/// state keeps the one that fired it (stSkillState.bulfired).
/// </summary>
public class BulletBase : UnitySystemConf.BulletBaseObject
{
}

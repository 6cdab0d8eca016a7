/// <summary>
/// Holds global on/off switches, all set to true by the static constructor, and toggles them from
/// typed commands. ProcCmd compares the whole text exactly and case-sensitively against eleven
/// @-prefixed command strings. A match inverts one flag and returns true, so sending the same
/// command twice restores the earlier value. Any other text changes no flag and returns false.
/// s_EnableBurnBody has no command and stays true unless other code assigns it. The flags are plain
/// static fields with no change notification, so code that uses one must read it again to see a
/// toggle.
/// </summary>
public class CGMCmd
{
    public static bool s_ComTextON;

    public static bool s_ComEffON;

    public static bool s_HPTextON;

    public static bool s_SoundON;

    public static bool s_EffectON;

    public static bool s_ShowSkillName;

    public static bool s_BulletRes;

    public static bool s_EnableDropItem;

    public static bool s_EnableKillEff;

    public static bool s_EnableBurnBody;

    public static bool s_EnableFullScr;

    public static bool s_EnableChangeL;

    static CGMCmd()
    {
        CGMCmd.s_ComTextON = true;
        CGMCmd.s_ComEffON = true;
        CGMCmd.s_HPTextON = true;
        CGMCmd.s_SoundON = true;
        CGMCmd.s_EffectON = true;
        CGMCmd.s_ShowSkillName = true;
        CGMCmd.s_BulletRes = true;
        CGMCmd.s_EnableDropItem = true;
        CGMCmd.s_EnableKillEff = true;
        CGMCmd.s_EnableBurnBody = true;
        CGMCmd.s_EnableFullScr = true;
        CGMCmd.s_EnableChangeL = true;
    }

    public static bool ProcCmd(string text)
    {
        if (text == "@CombText")
        {
            CGMCmd.s_ComTextON = !CGMCmd.s_ComTextON;
            return true;
        }
        if (text == "@CombEff")
        {
            CGMCmd.s_ComEffON = !CGMCmd.s_ComEffON;
            return true;
        }
        if (text == "@HPText")
        {
            CGMCmd.s_HPTextON = !CGMCmd.s_HPTextON;
            return true;
        }
        if (text == "@Sound")
        {
            CGMCmd.s_SoundON = !CGMCmd.s_SoundON;
            return true;
        }
        if (text == "@FightEff")
        {
            CGMCmd.s_EffectON = !CGMCmd.s_EffectON;
            return true;
        }
        if (text == "@ShowSkillName")
        {
            CGMCmd.s_ShowSkillName = !CGMCmd.s_ShowSkillName;
            return true;
        }
        if (text == "@BulletRes")
        {
            CGMCmd.s_BulletRes = !CGMCmd.s_BulletRes;
            return true;
        }
        if (text == "@DropItem")
        {
            CGMCmd.s_EnableDropItem = !CGMCmd.s_EnableDropItem;
            return true;
        }
        if (text == "@KillEff")
        {
            CGMCmd.s_EnableKillEff = !CGMCmd.s_EnableKillEff;
            return true;
        }
        if (text == "@FullScr")
        {
            CGMCmd.s_EnableFullScr = !CGMCmd.s_EnableFullScr;
            return true;
        }
        if (text == "@ChangeL")
        {
            CGMCmd.s_EnableChangeL = !CGMCmd.s_EnableChangeL;
            return true;
        }
        return false;
    }
}
